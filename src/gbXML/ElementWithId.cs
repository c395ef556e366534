/*
 * Base for gbXML elements that carry an id attribute. The parameterless constructor serves
 * XmlSerializer and leaves Id null, while the other constructor rejects blank ids.
 */
using System;
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class ElementWithId
{
    public ElementWithId()
    {
    }

    public ElementWithId(string id)
    {
        if (string.IsNullOrWhiteSpace(id)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(id));
        Id = id;
    }

    [XmlAttribute("id")]
    public string Id { get; set; }
}
