/*
 * Maps a dimensioning XML element onto an object through XmlSerializer: each property reads the
 * child element named in its XmlElement attribute, and PieceRef stays plain text.
 */
using System.Xml.Serialization;

namespace Brameria.ImportXml;

public class Dimensioning
{
    [XmlElement("PuissanceChaud")] public ValueWithUnit HotPower { get; set; }
    [XmlElement("PuissanceFroid")] public ValueWithUnit CoolingPower { get; set; }
    [XmlElement("DebitAirExtrait")] public ValueWithUnit FlowRateExtractedAir { get; set; }
    [XmlElement("DebitAirSouffle")] public ValueWithUnit FlowRateSupplyAir { get; set; }
    [XmlElement("EntreeAirSouffle")] public ValueWithUnit SupplyAirInlet { get; set; }
    [XmlElement("PieceRef")] public string PieceRef { get; set; }
}
