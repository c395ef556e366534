/*
 * Declares one conversion of a value from internal units into a given unit.
 */
namespace Shared.Wrappers.Revit;

public interface IUnitUtilsWrapper
{
    double ConvertFromInternalUnits(
        double value,
        IForgeTypeIdWrapper unitTypeId);
}
