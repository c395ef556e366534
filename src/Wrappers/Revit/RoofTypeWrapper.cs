/*
 * Wraps a roof type and adds its thermal properties as a wrapper.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class RoofTypeWrapper : HostObjAttributesWrapper, IRoofTypeWrapper {
    public RoofType RoofType { get; }

    /// <summary>
    /// Yields null when the type has no thermal properties. Each read queries Revit twice.
    /// </summary>
    public IThermalPropertiesWrapper? ThermalProperties => RoofType.ThermalProperties == null
        ? null
        : new ThermalPropertiesWrapper(RoofType.ThermalProperties);

    public RoofTypeWrapper(RoofType roofType) : base(roofType) {
        RoofType = roofType;
    }
}
