/*
 * Spatial element wrapper for areas; it adds no members of its own.
 */
namespace Brameria.Wrappers.Revit;

public interface IAreaWrapper : ISpatialElementWrapper, IElementWrapper
{
}
