/*
 * Root object of a gbXML document: flat lists of constructions, layers, materials and window
 * types, plus the document history, all shared with the 2d root.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brameria.gbXML;

public abstract class GBXmlBase
{
    /// <summary>
    /// Each item is written as a repeated sibling element, with no wrapping element.
    /// </summary>
    [XmlElement("Construction")]
    public List<Construction> Constructions { get; } = new();

    [XmlElement("Layer")]
    public List<Layer> Layers { get; } = new();

    [XmlElement("Material")]
    public List<Material> Materials { get; } = new();

    [XmlElement("WindowType")]
    public List<WindowType> WindowTypes { get; } = new();

    public DocumentHistory DocumentHistory { get; set; }
}

[XmlRoot("gbXML", Namespace = "http://www.gbxml.org/schema")]
public class GBXml : GBXmlBase
{
}
