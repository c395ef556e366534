/*
 * Typed view of a Hermite spline. The cast of the base Curve holds because the constructor accepts
 * only a HermiteSpline.
 */
namespace Brameria.Wrappers.Revit;

internal class HermiteSplineWrapper : CurveWrapper, IHermiteSplineWrapper {
    public Autodesk.Revit.DB.HermiteSpline HermiteSpline => (Autodesk.Revit.DB.HermiteSpline) Curve;

    public HermiteSplineWrapper(Autodesk.Revit.DB.HermiteSpline hermiteSpline) : base(hermiteSpline) { }
}
