/*
 * Wraps a boundary segment. GetCurve wraps the segment's curve through CreateWrapper and casts the
 * result to a curve wrapper.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class BoundarySegmentWrapper : IBoundarySegmentWrapper
{
    public BoundarySegment BoundarySegment { get; }

    public BoundarySegmentWrapper(BoundarySegment boundarySegment)
    {
        BoundarySegment = boundarySegment ?? throw new ArgumentNullException(nameof(boundarySegment));
    }

    public ICurveWrapper GetCurve() => (ICurveWrapper)BoundarySegment.GetCurve().CreateWrapper();
}
