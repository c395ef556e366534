/*
 * Declares nothing itself; it combines ICeilingAndFloorWrapper and IElementWrapper as one type.
 */
namespace Brameria.Wrappers.Revit;

public interface IFloorWrapper : ICeilingAndFloorWrapper, IElementWrapper
{
}
