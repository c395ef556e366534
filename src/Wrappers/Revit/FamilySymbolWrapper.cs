/*
 * Wraps a FamilySymbol as an ElementTypeWrapper. Family creates a new FamilyWrapper on each read,
 * and thermal properties come straight from the symbol.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public class FamilySymbolWrapper : ElementTypeWrapper, IFamilySymbolWrapper
    {
        public FamilySymbol FamilySymbol { get; }

        public IFamilyWrapper Family => new FamilyWrapper(FamilySymbol.Family);

        public FamilySymbolWrapper(FamilySymbol familySymbol) : base(familySymbol)
        {
            FamilySymbol = familySymbol;
        }

        public FamilyThermalProperties GetThermalProperties()
        {
            return FamilySymbol.GetThermalProperties();
        }
    }
}
