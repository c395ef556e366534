/*
 * Like the instance binding type, it adds nothing to IElementBindingWrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface ITypeBindingWrapper : IElementBindingWrapper
{
}
