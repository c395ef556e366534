/*
 * Family type element linking to its family and to its thermal properties.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IFamilySymbolWrapper : IElementTypeWrapper, IElementWrapper
    {
        IFamilyWrapper Family { get; }
        FamilyThermalProperties GetThermalProperties();
    }
}
