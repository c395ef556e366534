/*
 * Adds nothing to IElementWrapper and exists as a type of its own.
 */
namespace Brameria.Wrappers.Revit;

public interface IParameterElementWrapper : IElementWrapper
{
}
