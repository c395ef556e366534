/*
 * Lists the two specific heat units; JPerKgK is value 0 and so the default.
 */
namespace Brameria.gbXML;

public enum SpecificHeatUnitEnum
{
    JPerKgK,
    BTUPerLbF
}
