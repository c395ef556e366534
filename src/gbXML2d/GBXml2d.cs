/*
 * Root of the 2d form of the gbXML document. Besides the shared lists, it holds one Campus with a
 * location and a single Building. The building holds phases, design option sets, storeys, wall
 * segments and roofs, and each storey holds spaces, floors and room separators. Everything nests
 * as child elements, and repeated items are written as siblings without wrapper elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Autodesk.Revit.DB.Analysis;
using Brameria.gbXML;
using Shared.gbXML2d;

namespace Brameria.gbXML2d;

/// <summary>
/// Same root name and namespace as GBXml, so one file can be read as either class; XmlSerializer
/// skips elements that the chosen class has no property for.
/// </summary>
[XmlRoot("gbXML", Namespace = "http://www.gbxml.org/schema")]
public class GBXml2d : GBXmlBase
{
    [XmlElement("Campus")]
    public Campus2d Campus { get; set; }
}

public class Campus2d : ElementWithId
{
    public Campus2d()
    {
    }

    public Campus2d(string id) : base(id)
    {
    }

    public gbXML.Location Location { get; set; }

    [XmlElement("Building")]
    public Building2d Building { get; set; }
}

public class Building2d : ElementWithId
{
    public Building2d()
    {
    }

    public Building2d(string id) : base(id)
    {
    }

    /// <summary>
    /// Written as the enum member name, for example buildingType="Office".
    /// </summary>
    [XmlAttribute("buildingType")]
    public gbXMLBuildingType BuildingType { get; set; }

    public string StreetAddress { get; set; }

    [XmlElement("Phase")]
    public List<Phase> Phases { get; } = new();

    [XmlElement("DesignOptionSet")]
    public List<DesignOptionSet> DesignOptionSets { get; } = new();

    [XmlElement("BuildingStorey")]
    public List<BuildingStorey2d> BuildingStoreys { get; } = new();

    [XmlElement("Segment")]
    public List<Segment> Segments { get; } = new();

    [XmlElement("Roof")]
    public List<Roof> Roofs { get; } = new();
}

public class BuildingStorey2d : ElementWithId
{
    public BuildingStorey2d()
    {
    }

    public BuildingStorey2d(string id) : base(id)
    {
    }

    public string Name { get; set; }

    public double Level { get; set; }

    public string CADObjectId { get; set; }

    [XmlElement("Space")]
    public List<Space2d> Spaces { get; } = new();

    [XmlElement("Floor")]
    public List<Floor> Floors { get; } = new();

    [XmlElement("RoomSeparator")]
    public List<RoomSeparator> RoomSeparators { get; } = new();
}

public class DesignOptionSet : ElementWithId
{
    public DesignOptionSet()
    {
    }

    public DesignOptionSet(string id) : base(id)
    {
    }

    public string Name { get; set; }

    [XmlElement("DesignOption")]
    public List<DesignOption> DesignOptions { get; } = new();
}

public class DesignOption : ElementWithId
{
    public DesignOption()
    {
    }

    public DesignOption(string id) : base(id)
    {
    }

    public string Name { get; set; }

    /// <summary>
    /// Written as an IsPrimary element with the text true or false.
    /// </summary>
    public bool IsPrimary { get; set; }
}
