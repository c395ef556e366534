/*
 * Adds no members to IElementBindingWrapper and only marks a separate binding type.
 */
namespace Brameria.Wrappers.Revit;

public interface IInstanceBindingWrapper : IElementBindingWrapper
{
}
