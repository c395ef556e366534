/*
 * Declares no members; it only joins ICeilingAndFloorWrapper and IElementWrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface ICeilingWrapper : ICeilingAndFloorWrapper, IElementWrapper
{
}
