/*
 * Turns Revit XYZ values into gbXML CartesianPoint objects. Points get each coordinate through
 * ToMeters, either in 3D or as X and Y only, while vectors are normalized and then rounded; null
 * input throws.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.gbXML;

namespace Brameria;

public static class XYZExtensions
{
    public static CartesianPoint ToCartesianPoint3d(this XYZ point)
    {
        if (point == null) throw new ArgumentNullException(nameof(point));
        return new CartesianPoint(point.X.ToMeters(), point.Y.ToMeters(), point.Z.ToMeters());
    }

    public static CartesianPoint ToCartesianPoint2d(this XYZ point)
    {
        if (point == null) throw new ArgumentNullException(nameof(point));
        return new CartesianPoint(point.X.ToMeters(), point.Y.ToMeters());
    }

    public static CartesianPoint ToCartesianUnitVector(this XYZ vector)
    {
        if (vector == null) throw new ArgumentNullException(nameof(vector));
        var unit = vector.Normalize();
        return new CartesianPoint(Round(unit.X), Round(unit.Y), Round(unit.Z));
    }

    /// <summary>
    /// Magnitudes below 1e-6 become exactly 0, so (1e-9, 0, 1) gives (0, 0, 1); other values round
    /// to Digits.HIGH decimals.
    /// </summary>
    private static double Round(double value) => Math.Abs(value) < 1e-6 ? 0 : Math.Round(value, Digits.HIGH);
}
