/*
 * A layer holds repeated MaterialId children, and each of them carries only a materialIdRef string
 * attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class Layer : ElementWithId
{
    public Layer()
    {
    }

    public Layer(string id) : base(id)
    {
    }

    [XmlElement("MaterialId")]
    public List<MaterialId> MaterialIdList { get; } = new();
}

public class MaterialId
{
    [XmlAttribute("materialIdRef")]
    public string MaterialIdRef { get; set; }
}
