/*
 * Wraps a roof host object. RoofBase recasts the base Element on each access.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class RoofBaseWrapper : HostObjectWrapper, IRoofBaseWrapper {
    public RoofBase RoofBase => (RoofBase) Element;

    public RoofBaseWrapper(RoofBase roofBase) : base(roofBase) { }
}
