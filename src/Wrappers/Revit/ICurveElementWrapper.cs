/*
 * Gives a settable line style plus a read-only element type and geometry curve.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public interface ICurveElementWrapper : IElementWrapper
{
    IElementWrapper LineStyle { get; set; }
    CurveElementType CurveElementType { get; }
    ICurveWrapper GeometryCurve { get; }
}
