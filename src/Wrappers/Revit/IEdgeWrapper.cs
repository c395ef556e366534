/*
 * Adds no members to IGeometryObjectWrapper and serves only as a distinct type.
 */
namespace Brameria.Wrappers.Revit;

public interface IEdgeWrapper : IGeometryObjectWrapper
{
}
