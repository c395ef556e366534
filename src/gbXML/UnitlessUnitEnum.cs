/*
 * Lists two ways to express a unitless value; Percent is value 0 and so the default.
 */
namespace Brameria.gbXML;

public enum UnitlessUnitEnum
{
    Percent,
    Fraction
}
