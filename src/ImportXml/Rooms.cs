/*
 * The root Pieces element is deserialized directly into a list of rooms.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brameria.ImportXml;

[XmlRoot("Pieces")]
public class Rooms : List<Room>
{
}
