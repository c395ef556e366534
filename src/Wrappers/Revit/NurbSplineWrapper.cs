/*
 * Wraps a NURBS curve and keeps the typed reference next to the base curve wrapper.
 */
namespace Brameria.Wrappers.Revit;

internal class NurbSplineWrapper : CurveWrapper, INurbSplineWrapper {
    public Autodesk.Revit.DB.NurbSpline NurbSpline { get; }

    public NurbSplineWrapper(Autodesk.Revit.DB.NurbSpline nurbSpline) : base(nurbSpline) {
        NurbSpline = nurbSpline;
    }
}
