/*
 * Names five display unit kinds, each pinned to an explicit integer value rather than numbered in
 * order.
 */
namespace Shared.Wrappers.Revit;

public enum DisplayUnitTypeWrapper
{
    DUT_METERS = 0,
    DUT_SQUARE_METERS = 12,
    DUT_CUBIC_METERS = 14,
    DUT_DECIMAL_DEGREES = 15,
    DUT_WATTS_PER_METER_KELVIN = 226
}
