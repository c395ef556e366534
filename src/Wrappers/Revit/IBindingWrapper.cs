/*
 * Empty interface standing for a wrapped Revit parameter binding.
 */
namespace Brameria.Wrappers.Revit;

public interface IBindingWrapper
{
}
