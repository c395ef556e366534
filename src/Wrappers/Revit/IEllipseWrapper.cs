/*
 * Ellipse curve contract that adds the center point and the plane normal to the curve members.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IEllipseWrapper : ICurveWrapper, IGeometryObjectWrapper
    {
        XYZ Center { get; }
        XYZ Normal { get; }
    }
}
