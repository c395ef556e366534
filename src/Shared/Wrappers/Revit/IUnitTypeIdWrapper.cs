/*
 * Exposes five unit identifiers as read-only properties, each returned through the
 * IForgeTypeIdWrapper abstraction.
 */
namespace Shared.Wrappers.Revit;

public interface IUnitTypeIdWrapper
{
    IForgeTypeIdWrapper Meters { get; }
    IForgeTypeIdWrapper WattsPerMeterKelvin { get; }
    IForgeTypeIdWrapper Degrees { get; }
    IForgeTypeIdWrapper SquareMeters { get; }
    IForgeTypeIdWrapper CubicMeters { get; }
}
