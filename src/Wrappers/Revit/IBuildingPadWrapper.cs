/*
 * Ceiling-and-floor wrapper for building pads; it declares no members of its own.
 */
namespace Brameria.Wrappers.Revit;

public interface IBuildingPadWrapper : ICeilingAndFloorWrapper, IElementWrapper
{
}
