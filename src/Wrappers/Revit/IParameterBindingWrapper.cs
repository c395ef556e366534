/*
 * Pairs an internal parameter definition with the element binding that maps it to categories.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IParameterBindingWrapper
    {
        IElementBindingWrapper Binding { get; }
        IInternalDefinitionWrapper Definition { get; }
    }
}
