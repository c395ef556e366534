/*
 * XmlSerializer shapes for a gbXML document history. CreatedBy records a program id, a date and a
 * person id as attributes. ProgramInfo and PersonInfo are child records that get their id
 * attribute from ElementWithId.
 */
using System;
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class DocumentHistory
{
    public CreatedBy CreatedBy { get; set; }

    public ProgramInfo ProgramInfo { get; set; }

    public PersonInfo PersonInfo { get; set; }
}

public class CreatedBy
{
    [XmlAttribute("programId")]
    public string ProgramId { get; set; }

    [XmlAttribute("date")]
    public DateTime Date { get; set; }

    [XmlAttribute("personId")]
    public string PersonId { get; set; }
}

public class ProgramInfo : ElementWithId
{
    public ProgramInfo()
    {
    }

    public ProgramInfo(string id) : base(id)
    {
    }

    public string CompanyName { get; set; }

    public string ProductName { get; set; }

    public string Version { get; set; }

    public string Platform { get; set; }
}

public class PersonInfo : ElementWithId
{
    public PersonInfo()
    {
    }

    public PersonInfo(string id) : base(id)
    {
    }

    public string LastName { get; set; }
}
