/*
 * A named material with optional unit-tagged thermal values, and a value left null is omitted from
 * the XML. R-value needs XmlElement because a C# name cannot hold a hyphen.
 */
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class Material : ElementWithId
{
    public Material()
    {
    }

    public Material(string id) : base(id)
    {
    }

    public string Name { get; set; }

    [XmlElement("R-value")]
    public RValue RValue { get; set; }

    public Thickness Thickness { get; set; }

    public Conductivity Conductivity { get; set; }

    public Density Density { get; set; }

    public SpecificHeat SpecificHeat { get; set; }
}
