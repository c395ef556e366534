/*
 * Property set element that holds a structural asset or a thermal asset.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IPropertySetElementWrapper : IElementWrapper
    {
        StructuralAsset GetStructuralAsset();
        ThermalAsset GetThermalAsset();
    }
}
