/*
 * gbXML construction element. The U-value maps to the U-value element, and LayerId writes its
 * reference as the layerIdRef attribute. The other properties carry no XML attributes, so they
 * serialize under their own names.
 */
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class Construction : ElementWithId
{
    public Construction()
    {
    }

    public Construction(string id) : base(id)
    {
    }

    [XmlElement("U-value")]
    public UValue UValue { get; set; }

    public Absorptance Absorptance { get; set; }

    public Roughness Roughness { get; set; }

    public LayerId LayerId { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Starts as Unknown until a kind is assigned.
    /// </summary>
    public ConstructionKind Kind { get; set; } = ConstructionKind.Unknown;

    public WallLocationLineType WallLocationLine { get; set; }

    /// <summary>
    /// Starts at -1, which is not a valid index and differs from the first layer index, 0.
    /// </summary>
    public int WallLocationLayerIndex { get; set; } = -1;

    public string PleiadesComposition { get; set; }

    public bool MarkedForExport { get; set; }
}

public class LayerId
{
    [XmlAttribute("layerIdRef")]
    public string LayerIdRef { get; set; }
}
