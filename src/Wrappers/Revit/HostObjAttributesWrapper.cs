/*
 * Wraps a host-object type and hands out its compound structure as a wrapper.
 */
namespace Brameria.Wrappers.Revit;

internal class HostObjAttributesWrapper : ElementTypeWrapper, IHostObjAttributesWrapper {
    public Autodesk.Revit.DB.HostObjAttributes HostObjAttributes { get; }

    public HostObjAttributesWrapper(Autodesk.Revit.DB.HostObjAttributes hostObjAttributes) : base(hostObjAttributes) {
        HostObjAttributes = hostObjAttributes;
    }

    public ICompoundStructureWrapper? GetCompoundStructure() {
        var compoundStructure = HostObjAttributes.GetCompoundStructure();

        // Revit can return no compound structure for a type, and that null is passed on rather
        // than wrapped.
        if (compoundStructure == null) {
            return null;
        }

        return new CompoundStructureWrapper(compoundStructure);
    }
}
