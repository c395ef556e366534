/*
 * Wraps an instance binding, keeps the typed binding beside the base element-binding wrapper, and
 * rejects null.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class InstanceBindingWrapper : ElementBindingWrapper, IInstanceBindingWrapper {
    public InstanceBinding InstanceBinding { get; }

    public InstanceBindingWrapper(InstanceBinding instanceBinding) : base(instanceBinding) {
        InstanceBinding = instanceBinding ?? throw new ArgumentNullException(nameof(instanceBinding));
    }
}
