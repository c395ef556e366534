/*
 * Exposes Revit unit ids as IForgeTypeIdWrapper values and is installed into GBXmlUtils at
 * startup. Each getter builds a new wrapper on every read, so two reads are never the same object.
 */
using Autodesk.Revit.DB;

namespace Shared.Wrappers.Revit;

internal class UnitTypeIdWrapper : IUnitTypeIdWrapper
{
    public IForgeTypeIdWrapper Meters=>new ForgeTypeIdWrapper(UnitTypeId.Meters);

    public IForgeTypeIdWrapper WattsPerMeterKelvin=>new ForgeTypeIdWrapper(UnitTypeId.WattsPerMeterKelvin);

    public IForgeTypeIdWrapper Degrees=>new ForgeTypeIdWrapper(UnitTypeId.Degrees);

    public IForgeTypeIdWrapper SquareMeters=>new ForgeTypeIdWrapper(UnitTypeId.SquareMeters);

    public IForgeTypeIdWrapper CubicMeters=>new ForgeTypeIdWrapper(UnitTypeId.CubicMeters);
}
