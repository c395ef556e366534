/*
 * The curves of a loop, enumerated, with plane checks and a rectangle's width and height measured
 * in a given plane.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public interface ICurveLoopWrapper : IEnumerable<ICurveWrapper>
{
    bool HasPlane();
    Plane GetPlane();
    bool IsRectangular(Plane plane);
    double GetRectangularHeight(Plane plane);
    double GetRectangularWidth(Plane plane);
}
