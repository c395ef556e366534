/*
 * Three conductivity unit choices, two metric and one imperial.
 */
namespace Brameria.gbXML
{
    public enum ConductivityUnitEnum
    {
        WPerCmC,
        WPerMeterK,
        BtuPerHourFtF
    }
}
