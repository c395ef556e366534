/*
 * An element wrapper type with no members beyond those of IElementWrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface IPhaseWrapper : IElementWrapper
{
}
