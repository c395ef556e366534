/*
 * Lists seven station identifier kinds, numbered from 0 in the declared order.
 */
namespace Brameria.gbXML;

public enum StationIdTypeEnum
{
    WMO,
    WBAN,
    ICAO,
    NWSLI,
    FAA,
    COOP,
    Modeled
}
