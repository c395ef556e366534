/*
 * Host object wrapper for ceilings and floors; it adds no members.
 */
namespace Brameria.Wrappers.Revit;

public interface ICeilingAndFloorWrapper : IHostObjectWrapper, IElementWrapper
{
}
