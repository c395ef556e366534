/*
 * Geometry helpers for a Revit Plane, all measured from its Origin along its Normal, XVec and
 * YVec, and all rejecting null arguments. Example with origin (0,0,0), normal (0,0,1) and
 * XVec/YVec along X/Y, for point (1,2,5): SignedDistance gives 5, GetClosestPointTo gives (1,2,0)
 * and Project gives (1,2).
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria;

public static class PlaneExtensions
{
    public static XYZ GetClosestPointTo(this Plane plane, XYZ point)
    {
        if (plane == null)
        {
            throw new ArgumentNullException(nameof(plane));
        }

        if (point == null)
        {
            throw new ArgumentNullException(nameof(point));
        }

        // Subtracting the point's distance along the normal moves it straight onto the plane; with
        // a unit normal this is the foot of the perpendicular.
        var signedDistance = (point - plane.Origin).DotProduct(plane.Normal);

        return point - (signedDistance * plane.Normal);
    }

    public static double SignedDistance(this Plane plane, XYZ point)
    {
        if (plane == null)
        {
            throw new ArgumentNullException(nameof(plane));
        }

        if (point == null)
        {
            throw new ArgumentNullException(nameof(point));
        }
        return plane.Normal.DotProduct(point - plane.Origin);
    }

    public static UV Project(this Plane plane, XYZ point)
    {
        if (plane == null)
        {
            throw new ArgumentNullException(nameof(plane));
        }

        if (point == null)
        {
            throw new ArgumentNullException(nameof(point));
        }

        var vector = point - plane.Origin;

        return new UV(plane.XVec.DotProduct(vector), plane.YVec.DotProduct(vector));
    }
}
