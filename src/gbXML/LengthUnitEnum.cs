/*
 * XmlSerializer writes these units by member name, for example unit="Meters".
 */
namespace Brameria.gbXML;

public enum LengthUnitEnum
{
    Kilometers,
    Centimeters,
    Millimeters,
    Meters,
    Miles,
    Yards,
    Feet,
    Inches
}
