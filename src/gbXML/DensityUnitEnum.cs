/*
 * Two density units: KgPerCubicM with value 0 and LbsPerCubicF with value 1.
 */
namespace Brameria.gbXML;

public enum DensityUnitEnum
{
    KgPerCubicM,
    LbsPerCubicF
}
