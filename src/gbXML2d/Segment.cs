/*
 * Wall segments, their openings and room separators in the 2d model. A segment carries
 * construction and base and top constraint references as attributes, its offsets and height as
 * elements, an orientation point and a repeated list of points. Each opening carries a window type
 * reference and a rectangle placed by position, width, height and sill height; a room separator is
 * only a list of points.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Brameria.gbXML;

namespace Brameria.gbXML2d;

public class Segment : GBXmlElementOriginatingFromElement
{
    public Segment()
    {
    }

    public Segment(string id) : base(id)
    {
    }

    [XmlAttribute("constructionIdRef")]
    public string ConstructionIdRef { get; set; }

    [XmlAttribute("baseConstraintIdRef")]
    public string BaseConstraintIdRef { get; set; }

    [XmlAttribute("topConstraintIdRef")]
    public string TopConstraintIdRef { get; set; }

    public bool RoomBounding { get; set; }

    public double BaseOffset { get; set; }

    public double TopOffset { get; set; }

    public double UserHeight { get; set; }

    /// <summary>
    /// Written as an Orientation element that holds Coordinate children, so it stays apart from the
    /// CartesianPoint siblings below.
    /// </summary>
    public CartesianPoint Orientation { get; set; }

    [XmlElement("CartesianPoint")]
    public List<CartesianPoint> CartesianPoints { get; } = new();

    [XmlElement("Opening")]
    public List<Opening2d> Openings { get; } = new();
}

/// <summary>
/// Opening2d has only the parameterless constructor, so its Id is set through the property and no
/// blank-id check applies.
/// </summary>
public class Opening2d : GBXmlElementOriginatingFromElement
{
    [XmlAttribute("openingType")]
    public OpeningTypeEnum OpeningType { get; set; }

    [XmlAttribute("windowTypeIdRef")]
    public string WindowTypeIdRef { get; set; }

    public RectangularGeometry2d RectangularGeometry { get; set; }
}

public class RectangularGeometry2d : ElementWithId
{
    public RectangularGeometry2d()
    {
    }

    public RectangularGeometry2d(string id) : base(id)
    {
    }

    [XmlAttribute("buildingStoreyIdRef")]
    public string BuildingStoreyIdRef { get; set; }

    public double Position { get; set; }

    public double Width { get; set; }

    public double Height { get; set; }

    public double SillHeight { get; set; }

    /// <summary>
    /// These three values are stored next to Width, Height and SillHeight as separate numbers, and
    /// nothing here keeps the two sets in step.
    /// </summary>
    public double WidthParameterValue { get; set; }

    public double HeightParameterValue { get; set; }

    public double SillHeightParameterValue { get; set; }

    public double FamilyInstanceElevationRelativeToLevel { get; set; }
}

public class RoomSeparator : GBXmlElementOriginatingFromElement
{
    public RoomSeparator()
    {
    }

    public RoomSeparator(string id) : base(id)
    {
    }

    [XmlElement("CartesianPoint")]
    public List<CartesianPoint> CartesianPoints { get; } = new();
}
