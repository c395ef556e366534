/*
 * A number stored as element text, with its unit in the Unite attribute.
 */
using System.Xml.Serialization;

namespace Brameria.ImportXml;

public class ValueWithUnit
{
    [XmlAttribute("Unite")] public string Unit { get; set; }
    [XmlText] public double Value { get; set; }
}
