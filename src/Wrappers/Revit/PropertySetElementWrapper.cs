/*
 * Wraps an element that stores material asset data and forwards reads of its structural or thermal
 * asset. MaterialWrapper's asset ids refer to elements of this kind.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class PropertySetElementWrapper : ElementWrapper, IPropertySetElementWrapper {
    public PropertySetElement PropertySetElement { get; }

    public PropertySetElementWrapper(PropertySetElement propertySetElement) : base(propertySetElement) {
        PropertySetElement = propertySetElement;
    }

    public StructuralAsset GetStructuralAsset() {
        return PropertySetElement.GetStructuralAsset();
    }

    public ThermalAsset GetThermalAsset() {
        return PropertySetElement.GetThermalAsset();
    }
}
