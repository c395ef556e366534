/*
 * A boundary segment whose curve is returned as a curve wrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface IBoundarySegmentWrapper
{
    ICurveWrapper GetCurve();
}
