/*
 * Straight-line curve that adds its origin and direction to the curve members.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface ILineWrapper : ICurveWrapper
    {
        XYZ Origin { get; }
        XYZ Direction { get; }
    }
}
