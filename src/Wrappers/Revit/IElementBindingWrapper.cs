/*
 * Binding that names the set of categories a parameter applies to.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IElementBindingWrapper : IBindingWrapper
    {
        ICategorySetWrapper Categories { get; }
    }
}
