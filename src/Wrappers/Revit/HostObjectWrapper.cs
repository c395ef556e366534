/*
 * Wraps a Revit host object, forwards insert lookup, and turns the face references that
 * HostObjectUtils finds into ReferenceWrapper objects.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class HostObjectWrapper : ElementWrapper, IHostObjectWrapper {
    public HostObject HostObject { get; }

    public HostObjectWrapper(HostObject hostObject) : base(hostObject) {
        HostObject = hostObject;
    }

    public IList<ElementId> FindInserts(
        bool addRectOpenings,
        bool includeShadows,
        bool includeEmbeddedWalls,
        bool includeSharedEmbeddedInserts) {
        return HostObject.FindInserts(
            addRectOpenings,
            includeShadows,
            includeEmbeddedWalls,
            includeSharedEmbeddedInserts);
    }

    public IEnumerable<IReferenceWrapper> GetSideFaces(Autodesk.Revit.DB.ShellLayerType side) {
        // Revit is queried when this is called, but each reference is wrapped only as the result
        // is enumerated, and again on every enumeration.
        return HostObjectUtils.GetSideFaces(HostObject, side)
            .Select(r => new ReferenceWrapper(r));
    }

    public IList<IReferenceWrapper> GetTopFaces() {
        IList<Reference> topFaces = HostObjectUtils.GetTopFaces(HostObject);
        // The explicit cast makes ToList build a list of IReferenceWrapper that fits the return
        // type, because IList is invariant.
        return topFaces.Select(r => (IReferenceWrapper)new ReferenceWrapper(r)).ToList();
    }
}
