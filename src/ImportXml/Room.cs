/*
 * XML shape of one Piece element, with its Id attribute and its Dimensionnement child.
 */
using System.Xml.Serialization;

namespace Brameria.ImportXml;

[XmlType("Piece")]
public class Room
{
    [XmlAttribute("Id")] public string Id { get; set; }
    [XmlElement("Dimensionnement")] public Dimensioning Dimensioning { get; set; }
}
