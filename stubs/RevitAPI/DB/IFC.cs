// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB.IFC
{
    public static class ExporterIFCUtils
    {
        /// <summary>
        /// Always false for a non-null wall, and GetElevationProfile always throws, while Revit
        /// reports and returns the edited profile of walls that have one.
        /// </summary>
        public static bool HasElevationProfile(Wall wall) => wall == null ? throw new ArgumentNullException(nameof(wall)) : false;
        public static IList<CurveLoop> GetElevationProfile(Wall wall) => throw new NotSupportedException();

        // The cutout is the instance's bounding box seen through the wall: a rectangle in the vertical plane of the wall's location line.
        public static CurveLoop GetInstanceCutoutFromWall(Document document, Wall wallElement, FamilyInstance instance, out XYZ cutDir)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            if (wallElement == null) throw new ArgumentNullException(nameof(wallElement));
            if (instance == null) throw new ArgumentNullException(nameof(instance));
            if ((wallElement.Location as LocationCurve)?.Curve is not Line line || Math.Abs(line.Direction.Z) > 1e-9) throw new Autodesk.Revit.Exceptions.InvalidOperationException();
            var box = instance.get_BoundingBox(null) ?? instance.get_Geometry(new Options())?.GetBoundingBox() ?? throw new Autodesk.Revit.Exceptions.InvalidOperationException();
            var corners = new[] { box.Min.X, box.Max.X }.SelectMany(x => new[] { box.Min.Y, box.Max.Y }.SelectMany(y => new[] { box.Min.Z, box.Max.Z }.Select(z => box.Transform.OfPoint(new XYZ(x, y, z))))).ToList();
            var along = corners.Select(p => (p - line.Origin).DotProduct(line.Direction)).ToList();
            double t0 = along.Min(), t1 = along.Max(), z0 = corners.Min(p => p.Z), z1 = corners.Max(p => p.Z);
            XYZ At(double t, double z) => new XYZ(line.Origin.X + line.Direction.X * t, line.Origin.Y + line.Direction.Y * t, z);
            XYZ[] points = { At(t0, z0), At(t1, z0), At(t1, z1), At(t0, z1) };
            cutDir = (wallElement.Orientation ?? XYZ.BasisZ.CrossProduct(line.Direction)).Normalize();
            return CurveLoop.Create(Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(points[i], points[(i + 1) % 4])).ToList());
        }
    }
}
