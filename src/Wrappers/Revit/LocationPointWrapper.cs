/*
 * Wraps a point-based location and exposes its point, read live from Revit on each access.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class LocationPointWrapper : LocationWrapper, ILocationPointWrapper {
    public LocationPoint LocationPoint { get; }

    public XYZ Point => LocationPoint.Point;

    public LocationPointWrapper(LocationPoint locationPoint) : base(locationPoint) {
        LocationPoint = locationPoint;
    }
}
