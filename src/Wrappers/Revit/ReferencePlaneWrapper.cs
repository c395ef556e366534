/*
 * Wraps a reference plane. The typed plane is recast from the base Element, and its normal and
 * Plane are read from Revit on each call.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class ReferencePlaneWrapper : ElementWrapper, IReferencePlaneWrapper {
    public ReferencePlane ReferencePlane => (ReferencePlane) Element;

    public XYZ Normal => ReferencePlane.Normal;

    public ReferencePlaneWrapper(ReferencePlane referencePlane) : base(referencePlane) { }

    public Plane GetPlane() {
        return ReferencePlane.GetPlane();
    }
}
