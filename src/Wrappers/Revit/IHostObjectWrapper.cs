/*
 * Host element contract that finds inserts, with flags choosing which kinds of insert count, and
 * returns references to its side faces and top faces.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IHostObjectWrapper : IElementWrapper
    {
        IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts);
        IEnumerable<IReferenceWrapper> GetSideFaces(ShellLayerType side);
        IList<IReferenceWrapper> GetTopFaces();
    }
}
