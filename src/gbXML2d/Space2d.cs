/*
 * A space on a storey: name, number, area, volume, offsets, occupancy and department as elements,
 * phase and upper level references as attributes, an export flag, and a planar boundary that
 * starts out empty.
 */
using System.Xml.Serialization;
using Brameria.gbXML;

namespace Brameria.gbXML2d;

public class Space2d : ElementWithId
{
    public Space2d()
    {
    }

    public Space2d(string id) : base(id)
    {
    }

    [XmlAttribute("phaseId")]
    public string PhaseId { get; set; }

    [XmlAttribute("upperLevelIdRef")]
    public string UpperLevelIdRef { get; set; }

    public string Name { get; set; }

    public string Number { get; set; }

    public double Area { get; set; }

    public double Volume { get; set; }

    public double LowerOffset { get; set; }

    public double UpperOffset { get; set; }

    public string Occupancy { get; set; }

    public string Department { get; set; }

    public bool MarkedForExport { get; set; }

    public PlanarGeometry PlanarGeometry { get; set; } = new();

    public string CADObjectId { get; set; }
}
