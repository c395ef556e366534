/*
 * Grows a BoundingBoxXYZ in place so that it encloses a point or another box, taking the min and
 * max on each axis separately.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria
{
    public static class BoundingBoxXYZExtensions
    {
        public static void AddPoint(this BoundingBoxXYZ boundingBoxXYZ, XYZ point)
        {
            if (boundingBoxXYZ == null)
            {
                throw new ArgumentNullException(nameof(boundingBoxXYZ));
            }
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }
            // Example: a box with Min (0,0,0) and Max (1,1,1), given the point (2,-1,0.5), ends
            // with Min (0,-1,0) and Max (2,1,1). Min and Max get new XYZ values rather than being
            // edited in place.
            boundingBoxXYZ.Min = new XYZ(Math.Min(boundingBoxXYZ.Min.X, point.X), Math.Min(boundingBoxXYZ.Min.Y, point.Y), Math.Min(boundingBoxXYZ.Min.Z, point.Z));
            boundingBoxXYZ.Max = new XYZ(Math.Max(boundingBoxXYZ.Max.X, point.X), Math.Max(boundingBoxXYZ.Max.Y, point.Y), Math.Max(boundingBoxXYZ.Max.Z, point.Z));
        }

        public static void AddBoundingBox(this BoundingBoxXYZ boundingBoxXYZ, BoundingBoxXYZ other)
        {
            if (boundingBoxXYZ == null)
            {
                throw new ArgumentNullException(nameof(boundingBoxXYZ));
            }
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            // The two stored corners of the other box are enough to enclose it. They are used as
            // stored, and neither box's Transform is applied.
            boundingBoxXYZ.AddPoint(other.Min);
            boundingBoxXYZ.AddPoint(other.Max);
        }
    }
}
