/*
 * Maps the XML "value" attribute to a roughness enum, defaulting to Rough.
 */
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class Roughness
{
    #region Properties
    [XmlAttribute(AttributeName = "value")]
    public RoughnessValueEnum Value
    {
        get;
        set;
    } = RoughnessValueEnum.Rough;
    #endregion
}
