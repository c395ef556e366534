// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using System.Globalization;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        internal const double Tolerance = 1e-9;
        public XYZ() { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static XYZ Zero => new XYZ(0, 0, 0);
        public static XYZ BasisX => new XYZ(1, 0, 0);
        public static XYZ BasisY => new XYZ(0, 1, 0);
        public static XYZ BasisZ => new XYZ(0, 0, 1);
        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double s) => a.Multiply(s);
        public static XYZ operator *(double s, XYZ a) => a.Multiply(s);
        public static XYZ operator /(XYZ a, double s) => a.Divide(s);
        public XYZ Add(XYZ other) => new XYZ(X + other.X, Y + other.Y, Z + other.Z);
        public XYZ Subtract(XYZ other) => new XYZ(X - other.X, Y - other.Y, Z - other.Z);
        public XYZ Multiply(double value) => new XYZ(X * value, Y * value, Z * value);
        public XYZ Divide(double value) => Math.Abs(value) < double.Epsilon ? throw new DivideByZeroException() : new XYZ(X / value, Y / value, Z / value);
        public XYZ Negate() => new XYZ(-X, -Y, -Z);
        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);
        public XYZ Normalize() { var l = GetLength(); return l < Tolerance ? this : this / l; }
        public bool IsZeroLength() => GetLength() < Tolerance;
        public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;
        public XYZ CrossProduct(XYZ source) => new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        public double DistanceTo(XYZ source) => (this - source).GetLength();
        public double AngleTo(XYZ source) => Math.Atan2(CrossProduct(source).GetLength(), DotProduct(source));
        public bool IsAlmostEqualTo(XYZ source) => IsAlmostEqualTo(source, Tolerance);
        public bool IsAlmostEqualTo(XYZ source, double tolerance) => source != null && Math.Abs(X - source.X) <= tolerance && Math.Abs(Y - source.Y) <= tolerance && Math.Abs(Z - source.Z) <= tolerance;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F9}, {1:F9}, {2:F9})", X, Y, Z);
    }

    public class UV
    {
        public UV() { }
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; }
        public double V { get; }
        public static UV Zero => new UV(0, 0);
        public static UV operator -(UV a, UV b) => new UV(a.U - b.U, a.V - b.V);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F9}, {1:F9})", U, V);
    }

    public class Transform
    {
        public Transform(Transform source) : this(source.Origin, source.BasisX, source.BasisY, source.BasisZ) { }
        private Transform(XYZ origin, XYZ x, XYZ y, XYZ z) { Origin = origin; BasisX = x; BasisY = y; BasisZ = z; }
        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }
        public static Transform Identity => new Transform(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);
        public static Transform CreateTranslation(XYZ vector) => new Transform(vector, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);
        public static Transform CreateRotation(XYZ axis, double angle) => CreateRotationAtPoint(axis, angle, XYZ.Zero);
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ origin)
        {
            var k = axis.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle);
            XYZ R(XYZ v) => v * c + k.CrossProduct(v) * s + k * (k.DotProduct(v) * (1 - c));
            var t = new Transform(XYZ.Zero, R(XYZ.BasisX), R(XYZ.BasisY), R(XYZ.BasisZ));
            t.Origin = origin - t.OfVector(origin);
            return t;
        }
        public XYZ OfVector(XYZ vec) => BasisX * vec.X + BasisY * vec.Y + BasisZ * vec.Z;
        public XYZ OfPoint(XYZ point) => Origin + OfVector(point);
        public Transform Multiply(Transform right) => new Transform(OfPoint(right.Origin), OfVector(right.BasisX), OfVector(right.BasisY), OfVector(right.BasisZ));
        public static Transform operator *(Transform left, Transform right) => left.Multiply(right);
        public double Determinant => BasisX.DotProduct(BasisY.CrossProduct(BasisZ));
        public Transform Inverse
        {
            get
            {
                var d = Determinant;
                if (Math.Abs(d) < XYZ.Tolerance) throw new Autodesk.Revit.Exceptions.InvalidOperationException();
                XYZ r0 = BasisY.CrossProduct(BasisZ) / d, r1 = BasisZ.CrossProduct(BasisX) / d, r2 = BasisX.CrossProduct(BasisY) / d;
                return new Transform(new XYZ(-r0.DotProduct(Origin), -r1.DotProduct(Origin), -r2.DotProduct(Origin)),
                    new XYZ(r0.X, r1.X, r2.X), new XYZ(r0.Y, r1.Y, r2.Y), new XYZ(r0.Z, r1.Z, r2.Z));
            }
        }
    }

    public abstract class GeometryObject : IDisposable
    {
        /// <summary>
        /// Settable in this stub, while Revit's GraphicsStyleId is read-only and reports the style
        /// the geometry was produced with.
        /// </summary>
        public ElementId GraphicsStyleId { get; set; } = ElementId.InvalidElementId;
        /// <summary>
        /// Empty body: Revit's Dispose releases the underlying native object, after which the
        /// object can no longer be used, but here nothing is released and the object keeps working;
        /// CurveLoop's Dispose is empty in the same way.
        /// </summary>
        public void Dispose() { }
    }

    public abstract class Surface : GeometryObject { }

    public class Plane : Surface
    {
        private Plane(XYZ origin, XYZ xVec, XYZ yVec) { Origin = origin; XVec = xVec; YVec = yVec; Normal = xVec.CrossProduct(yVec).Normalize(); }
        public XYZ Origin { get; }
        public XYZ Normal { get; }
        public XYZ XVec { get; }
        public XYZ YVec { get; }
        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            if (normal == null) throw new ArgumentNullException(nameof(normal));
            if (origin == null) throw new ArgumentNullException(nameof(origin));
            if (normal.IsZeroLength()) throw new Autodesk.Revit.Exceptions.ArgumentException();
            var n = normal.Normalize();
            var x = XYZ.BasisZ.CrossProduct(n);
            x = x.GetLength() < 1e-6 ? XYZ.BasisX : x.Normalize();
            return new Plane(origin, x, n.CrossProduct(x));
        }
        public static Plane CreateByOriginAndBasis(XYZ origin, XYZ basisX, XYZ basisY)
        {
            if (origin == null) throw new ArgumentNullException(nameof(origin));
            if (basisX == null) throw new ArgumentNullException(nameof(basisX));
            if (basisY == null) throw new ArgumentNullException(nameof(basisY));
            if (basisX.IsZeroLength() || basisY.IsZeroLength() || Math.Abs(basisX.Normalize().DotProduct(basisY.Normalize())) > 1e-6) throw new Autodesk.Revit.Exceptions.ArgumentException();
            return new Plane(origin, basisX.Normalize(), basisY.Normalize());
        }
        public static Plane CreateByThreePoints(XYZ point1, XYZ point2, XYZ point3)
        {
            var x = point2 - point1;
            var n = x.CrossProduct(point3 - point1);
            if (n.GetLength() < XYZ.Tolerance) throw new Autodesk.Revit.Exceptions.ArgumentException();
            x = x.Normalize();
            return new Plane(point1, x, n.Normalize().CrossProduct(x));
        }
    }

    public abstract class Curve : GeometryObject
    {
        private protected double P0, P1;
        private protected virtual XYZ At(double parameter) => throw new NotSupportedException();
        private protected virtual int Segments => 64;
        /// <summary>
        /// Always true because this stub has no unbound curves, whereas Revit also builds unbound
        /// curves (for example with Line.CreateUnbound), for which IsBound is false.
        /// </summary>
        public bool IsBound => true;
        public XYZ GetEndPoint(int index) => index switch { 0 => At(P0), 1 => At(P1), _ => throw new ArgumentOutOfRangeException(nameof(index)) };
        public XYZ Evaluate(double parameter, bool normalized) => At(normalized ? P0 + parameter * (P1 - P0) : parameter);
        public virtual IList<XYZ> Tessellate() => Enumerable.Range(0, Segments + 1).Select(i => At(P0 + (P1 - P0) * i / Segments)).ToList();
        /// <summary>
        /// Curves without their own override, such as Ellipse, get their length as the sum of
        /// chords between the 65 points of a 64-segment tessellation, which falls slightly short of
        /// the true length; Revit returns the exact curve length.
        /// </summary>
        public virtual double Length { get { var p = Tessellate(); return Enumerable.Range(0, p.Count - 1).Sum(i => p[i].DistanceTo(p[i + 1])); } }
        public virtual Curve CreateTransformed(Transform transform) => throw new NotSupportedException();
        public virtual Curve CreateReversed() => throw new NotSupportedException();
        public Curve Clone() => (Curve)MemberwiseClone();
    }

    public class Line : Curve
    {
        internal const double ShortCurveTolerance = 1.0 / 256;
        private Line(XYZ origin, XYZ direction, double length) { Origin = origin; Direction = direction; P0 = 0; P1 = length; }
        public XYZ Origin { get; }
        public XYZ Direction { get; }
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            if (endpoint1 == null) throw new ArgumentNullException(nameof(endpoint1));
            if (endpoint2 == null) throw new ArgumentNullException(nameof(endpoint2));
            var d = endpoint2 - endpoint1;
            var l = d.GetLength();
            if (l < ShortCurveTolerance) throw new Autodesk.Revit.Exceptions.ArgumentException();
            return new Line(endpoint1, d / l, l);
        }
        private protected override XYZ At(double parameter) => Origin + Direction * parameter;
        public override double Length => P1 - P0;
        public override IList<XYZ> Tessellate() => new List<XYZ> { GetEndPoint(0), GetEndPoint(1) };
        public override Curve CreateTransformed(Transform transform) => CreateBound(transform.OfPoint(GetEndPoint(0)), transform.OfPoint(GetEndPoint(1)));
        public override Curve CreateReversed() => CreateBound(GetEndPoint(1), GetEndPoint(0));
    }

    public class Arc : Curve
    {
        private Arc(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            if (radius <= 0 || endAngle <= startAngle || xAxis.IsZeroLength() || yAxis.IsZeroLength()) throw new Autodesk.Revit.Exceptions.ArgumentException();
            Center = center; Radius = radius; P0 = startAngle; P1 = endAngle; XDirection = xAxis.Normalize(); YDirection = yAxis.Normalize();
        }
        public XYZ Center { get; }
        public double Radius { get; }
        public XYZ XDirection { get; }
        public XYZ YDirection { get; }
        public XYZ Normal => XDirection.CrossProduct(YDirection).Normalize();
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis) => new Arc(center, radius, startAngle, endAngle, xAxis, yAxis);
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            XYZ u = pointOnArc - end0, v = end1 - end0, w = u.CrossProduct(v);
            if (w.GetLength() < XYZ.Tolerance) throw new Autodesk.Revit.Exceptions.ArgumentException();
            var center = end0 + (w.CrossProduct(u) * v.DotProduct(v) + v.CrossProduct(w) * u.DotProduct(u)) / (2 * w.DotProduct(w));
            var x = (end0 - center).Normalize();
            var y = w.Normalize().CrossProduct(x);
            var e = end1 - center;
            var end = Math.Atan2(e.DotProduct(y), e.DotProduct(x));
            return new Arc(center, end0.DistanceTo(center), 0, end <= 0 ? end + 2 * Math.PI : end, x, y);
        }
        private protected override XYZ At(double parameter) => Center + XDirection * (Radius * Math.Cos(parameter)) + YDirection * (Radius * Math.Sin(parameter));
        private protected override int Segments => Math.Max(2, (int)Math.Ceiling((P1 - P0) / (Math.PI / 36)));
        public override double Length => Radius * (P1 - P0);
        public override Curve CreateTransformed(Transform transform) => new Arc(transform.OfPoint(Center), transform.OfVector(XDirection * Radius).GetLength(), P0, P1, transform.OfVector(XDirection), transform.OfVector(YDirection));
        public override Curve CreateReversed() => new Arc(Center, Radius, -P1, -P0, XDirection, YDirection.Negate());
    }

    public class Ellipse : Curve
    {
        private Ellipse(XYZ center, double radiusX, double radiusY, XYZ xDirection, XYZ yDirection, double startParameter, double endParameter)
        {
            if (radiusX <= 0 || radiusY <= 0 || endParameter <= startParameter) throw new Autodesk.Revit.Exceptions.ArgumentException();
            Center = center; RadiusX = radiusX; RadiusY = radiusY; XDirection = xDirection.Normalize(); YDirection = yDirection.Normalize(); P0 = startParameter; P1 = endParameter;
        }
        public XYZ Center { get; }
        public double RadiusX { get; }
        public double RadiusY { get; }
        public XYZ XDirection { get; }
        public XYZ YDirection { get; }
        public XYZ Normal => XDirection.CrossProduct(YDirection).Normalize();
        public static Curve CreateCurve(XYZ center, double radiusX, double radiusY, XYZ xDirection, XYZ yDirection, double startParameter, double endParameter) => new Ellipse(center, radiusX, radiusY, xDirection, yDirection, startParameter, endParameter);
        private protected override XYZ At(double parameter) => Center + XDirection * (RadiusX * Math.Cos(parameter)) + YDirection * (RadiusY * Math.Sin(parameter));
        public override Curve CreateTransformed(Transform transform) => new Ellipse(transform.OfPoint(Center), transform.OfVector(XDirection * RadiusX).GetLength(), transform.OfVector(YDirection * RadiusY).GetLength(), transform.OfVector(XDirection), transform.OfVector(YDirection), P0, P1);
        public override Curve CreateReversed() => new Ellipse(Center, RadiusX, RadiusY, XDirection, YDirection.Negate(), -P1, -P0);
    }

    /// <summary>
    /// Neither spline overrides At, so GetEndPoint, Evaluate, Tessellate and Length throw
    /// NotSupportedException and there is no public factory, whereas Revit's HermiteSpline and
    /// NurbSpline come from static Create methods and evaluate like any other curve.
    /// </summary>
    public class HermiteSpline : Curve { internal HermiteSpline() { } }
    public class NurbSpline : Curve { internal NurbSpline() { } }

    public class PolyLine : GeometryObject
    {
        private readonly List<XYZ> coordinates;
        private PolyLine(IEnumerable<XYZ> coordinates) => this.coordinates = coordinates.ToList();
        public static PolyLine Create(IList<XYZ> coordinates) => coordinates == null ? throw new ArgumentNullException(nameof(coordinates)) : new PolyLine(coordinates);
        public IList<XYZ> GetCoordinates() => coordinates.ToList();
    }

    public class CurveLoop : IEnumerable<Curve>, IDisposable
    {
        internal const double VertexTolerance = 0.0005;
        private readonly List<Curve> curves = new List<Curve>();
        public static CurveLoop Create(IList<Curve> curves)
        {
            if (curves == null) throw new ArgumentNullException(nameof(curves));
            var loop = new CurveLoop();
            foreach (var curve in curves) loop.Append(curve);
            return loop;
        }
        public void Append(Curve curve)
        {
            if (curve == null) throw new ArgumentNullException(nameof(curve));
            if (curves.Count > 0 && !curves[^1].GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(0), VertexTolerance)) throw new Autodesk.Revit.Exceptions.ArgumentException();
            curves.Add(curve);
        }
        public int NumberOfCurves() => curves.Count;
        public bool IsOpen() => curves.Count == 0 || !curves[^1].GetEndPoint(1).IsAlmostEqualTo(curves[0].GetEndPoint(0), VertexTolerance);
        /// <summary>
        /// Sums each curve's Length, so a loop holding an ellipse gets the tessellated estimate
        /// instead of the exact total Revit's GetExactLength gives, and a loop holding a spline
        /// throws.
        /// </summary>
        public double GetExactLength() => curves.Sum(c => c.Length);
        internal List<XYZ> Vertices() => curves.SelectMany(c => c.Tessellate().SkipLast(1)).ToList();
        internal static XYZ Newell(IList<XYZ> p) => Enumerable.Range(0, p.Count).Aggregate(XYZ.Zero, (n, i) => n + p[i].CrossProduct(p[(i + 1) % p.Count]));
        public bool IsCounterclockwise(XYZ normal) => Newell(Vertices()).DotProduct(normal) > 0;
        public bool HasPlane() => FindPlane() != null;
        public Plane GetPlane() => FindPlane() ?? throw new Autodesk.Revit.Exceptions.InvalidOperationException();
        private Plane FindPlane()
        {
            var points = curves.SelectMany(c => c.Tessellate()).ToList();
            var n = Newell(points);
            if (points.Count < 3 || n.GetLength() < XYZ.Tolerance) return null;
            n = n.Normalize();
            if (points.Any(p => Math.Abs((p - points[0]).DotProduct(n)) > VertexTolerance)) return null;
            var x = curves[0].GetEndPoint(1) - curves[0].GetEndPoint(0);
            x = (x - n * x.DotProduct(n)).Normalize();
            return Plane.CreateByOriginAndBasis(points[0], x, n.CrossProduct(x));
        }
        public bool IsRectangular(Plane plane) => Rectangle(plane) != null;
        public double GetRectangularWidth(Plane plane) => (Rectangle(plane) ?? throw new Autodesk.Revit.Exceptions.InvalidOperationException()).U;
        public double GetRectangularHeight(Plane plane) => (Rectangle(plane) ?? throw new Autodesk.Revit.Exceptions.InvalidOperationException()).V;
        private UV Rectangle(Plane plane)
        {
            if (plane == null) throw new ArgumentNullException(nameof(plane));
            if (curves.Count != 4 || IsOpen() || curves.Any(c => c is not Line)) return null;
            var uv = curves.Select(c => { var v = c.GetEndPoint(0) - plane.Origin; return new UV(plane.XVec.DotProduct(v), plane.YVec.DotProduct(v)); }).ToList();
            bool? alongU = null;
            for (var i = 0; i < 4; i++)
            {
                var d = uv[(i + 1) % 4] - uv[i];
                bool u = Math.Abs(d.V) <= VertexTolerance, v = Math.Abs(d.U) <= VertexTolerance;
                if (u == v || alongU == u) return null;
                alongU = u;
            }
            return new UV(uv.Max(p => p.U) - uv.Min(p => p.U), uv.Max(p => p.V) - uv.Min(p => p.V));
        }
        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public abstract class GeometryArray<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();
        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public T get_Item(int index) => items[index];
        public void Append(T item) => items.Add(item);
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public class CurveArray : GeometryArray<Curve> { }
    public class ModelCurveArray : GeometryArray<ModelCurve> { }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; } = XYZ.Zero;
        public XYZ Max { get; set; } = XYZ.Zero;
        public Transform Transform { get; set; } = Transform.Identity;
        public bool Enabled { get; set; } = true;
    }

    public class BoundingBoxUV
    {
        public BoundingBoxUV() { }
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV) { Min = new UV(minU, minV); Max = new UV(maxU, maxV); }
        public UV Min { get; set; } = UV.Zero;
        public UV Max { get; set; } = UV.Zero;
    }

    public class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint) { MinimumPoint = minimumPoint; MaximumPoint = maximumPoint; }
        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }
    }
}
