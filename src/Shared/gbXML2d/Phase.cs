/*
 * A gbXML2d phase with an id and a name.
 */
using System;
using Brameria.gbXML;

namespace Shared.gbXML2d
{
    public class Phase : ElementWithId
    {
	    public string Name { get; set; }

	    public Phase(string id, string name):base(id)
	    {
		    // The named constructor rejects null, empty and whitespace names, while the
		    // parameterless one leaves Name null.
		    if (string.IsNullOrWhiteSpace(name)) {
			    throw new ArgumentException("Value cannot be null or whitespace.", "name");
		    }
		    Name = name;
	    }

	    public Phase()
	    {
	    }
    }
}
