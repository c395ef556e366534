/*
 * Site location used by the campus: coordinates, elevation, azimuth and name as child elements,
 * and a station id whose type is an attribute and whose id is the element text.
 */
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class Location
{
    public StationId StationId { get; set; }

    public double Latitude { get; set; }

    public double Longitude { get; set; }

    public double Elevation { get; set; }

    public double CADModelAzimuth { get; set; }

    public string Name { get; set; }
}

public class StationId
{
    [XmlAttribute("IDType")]
    public StationIdTypeEnum IDType { get; set; }

    [XmlText]
    public string Id { get; set; }
}
