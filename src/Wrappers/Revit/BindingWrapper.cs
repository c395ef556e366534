/*
 * Holds a Revit parameter binding and rejects null, so binding maps can unwrap it.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class BindingWrapper : IBindingWrapper
{
    public Binding Binding { get; }

    public BindingWrapper(Binding binding)
    {
        Binding = binding ?? throw new ArgumentNullException(nameof(binding));
    }
}
