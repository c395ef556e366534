/*
 * A glazing type with thermal values, a repeated SolarHeatGainCoeff list and extra carpentry,
 * construction and export fields. DeepClone copies it by serializing to memory and reading the
 * result back.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class WindowType : ElementWithId
{
    private static readonly XmlSerializer serializer = new(typeof(WindowType));

    public WindowType()
    {
    }

    public WindowType(string id) : base(id)
    {
    }

    public string Name { get; set; }

    public string Description { get; set; }

    [XmlElement("U-value")]
    public UValue UValue { get; set; }

    [XmlElement("SolarHeatGainCoeff")]
    public List<SolarHeatGainCoeff> SolarHeatGainCoeffs { get; } = new();

    public Transmittance Transmittance { get; set; }

    public CarpentryType Type { get; set; }

    public string AnalyticConstruction { get; set; }

    public string PleiadesCarpentry { get; set; }

    public bool MarkedForExport { get; set; }

    /// <summary>
    /// The copy holds only what XmlSerializer writes, that is, public settable properties and the
    /// get-only lists.
    /// </summary>
    public WindowType DeepClone()
    {
        using var stream = new MemoryStream();
        serializer.Serialize(stream, this);
        // Without rewinding, Deserialize would start at the end of the written data and find
        // nothing to read.
        stream.Position = 0;
        return (WindowType)serializer.Deserialize(stream)!;
    }
}
