/*
 * Lists the two U-value units; WPerSquareMeterK is value 0 and so the default.
 */
namespace Brameria.gbXML;

public enum UValueUnitEnum
{
    WPerSquareMeterK,
    BtuPerHourSquareFtF
}
