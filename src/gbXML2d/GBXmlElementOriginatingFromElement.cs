/*
 * Base for 2d gbXML elements. It adds the created phase id, demolished phase id and design option
 * id as attributes and a CADObjectId child element; any of these left null is omitted from the
 * XML.
 */
using System.Xml.Serialization;
using Brameria.gbXML;

namespace Brameria.gbXML2d;

public abstract class GBXmlElementOriginatingFromElement : ElementWithId
{
    protected GBXmlElementOriginatingFromElement()
    {
    }

    protected GBXmlElementOriginatingFromElement(string id) : base(id)
    {
    }

    [XmlAttribute("createdPhaseId")]
    public string CreatedPhaseId { get; set; }

    [XmlAttribute("demolishedPhaseId")]
    public string DemolishedPhaseId { get; set; }

    [XmlAttribute("designOptionId")]
    public string DesignOptionId { get; set; }

    public string CADObjectId { get; set; }
}
