/*
 * Wraps an instance element. Instance recasts the base Element on each access.
 */
namespace Brameria.Wrappers.Revit;

internal class InstanceWrapper : ElementWrapper, IInstanceWrapper {
    public Autodesk.Revit.DB.Instance Instance => (Autodesk.Revit.DB.Instance) Element;

    public InstanceWrapper(Autodesk.Revit.DB.Instance instance) : base(instance) { }
}
