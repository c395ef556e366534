/*
 * Shared base of floors and roofs: a construction reference attribute plus planar geometry that
 * starts out empty.
 */
using System.Xml.Serialization;
using Brameria.gbXML2d;

namespace Brameria.gbXML;

public abstract class SurfaceBase : GBXmlElementOriginatingFromElement
{
    [XmlAttribute("constructionIdRef")]
    public string ConstructionIdRef { get; set; }

    public PlanarGeometry PlanarGeometry { get; set; } = new();
}
