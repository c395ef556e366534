/*
 * Element contract that lists the GUIDs of the schemas whose entities are stored on it.
 */
using System;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IDataStorageWrapper : IElementWrapper
    {
        IList<Guid> GetEntitySchemaGuids();
    }
}
