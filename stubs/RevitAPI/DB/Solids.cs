// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Builds geometry in memory: planar faces take their plane, area and projection from closed
    /// curve loops, solids sum over their faces, and a geometry element gathers tessellated points
    /// into a bounding box. Unlike Revit, faces, solids and geometry elements can be constructed
    /// directly from curve loops, faces or object lists.
    /// </summary>
    public class IntersectionResult
    {
        public UV UVPoint { get; set; }
        public XYZ XYZPoint { get; set; }
        public double Distance { get; set; }
    }

    public class Edge : GeometryObject
    {
        private readonly Curve curve;
        internal Edge(Curve curve) => this.curve = curve;
        public Curve AsCurve() => curve;
    }
    public class EdgeArray : GeometryArray<Edge> { }
    public class EdgeArrayArray : GeometryArray<EdgeArray> { }
    public class FaceArray : GeometryArray<Face> { }

    public abstract class Face : GeometryObject
    {
        private protected readonly List<CurveLoop> Loops;
        private protected Face(IList<CurveLoop> edgeLoops)
        {
            if (edgeLoops == null) throw new ArgumentNullException(nameof(edgeLoops));
            if (edgeLoops.Count == 0 || edgeLoops.Any(l => l == null || l.IsOpen())) throw new Autodesk.Revit.Exceptions.ArgumentException();
            Loops = edgeLoops.ToList();
            Reference = new Reference(this);
        }
        /// <summary>
        /// Always set here, unlike Revit, where a face's Reference is null unless the geometry was
        /// read with ComputeReferences turned on.
        /// </summary>
        public Reference Reference { get; }
        public abstract double Area { get; }
        public EdgeArrayArray EdgeLoops
        {
            get
            {
                var loops = new EdgeArrayArray();
                foreach (var loop in Loops)
                {
                    var edges = new EdgeArray();
                    foreach (var curve in loop) edges.Append(new Edge(curve));
                    loops.Append(edges);
                }
                return loops;
            }
        }
        public IList<CurveLoop> GetEdgesAsCurveLoops() => Loops.Select(l => CurveLoop.Create(l.ToList())).ToList();
        public abstract XYZ ComputeNormal(UV point);
        public abstract IntersectionResult Project(XYZ point);
        public abstract Surface GetSurface();
    }

    public class PlanarFace : Face
    {
        public PlanarFace(IList<CurveLoop> edgeLoops) : base(edgeLoops)
        {
            var plane = Loops[0].GetPlane();
            Origin = plane.Origin; XVector = plane.XVec; YVector = plane.YVec; FaceNormal = plane.Normal;
        }
        public XYZ Origin { get; }
        public XYZ XVector { get; }
        public XYZ YVector { get; }
        public XYZ FaceNormal { get; }
        public override double Area => Loops.Select((l, i) => (i == 0 ? 0.5 : -0.5) * CurveLoop.Newell(l.Vertices()).GetLength()).Sum();
        public override XYZ ComputeNormal(UV point) => FaceNormal;
        public override IntersectionResult Project(XYZ point)
        {
            if (point == null) throw new ArgumentNullException(nameof(point));
            var v = point - Origin;
            var d = FaceNormal.DotProduct(v);
            return new IntersectionResult { UVPoint = new UV(XVector.DotProduct(v), YVector.DotProduct(v)), XYZPoint = point - FaceNormal * d, Distance = Math.Abs(d) };
        }
        public override Surface GetSurface() => Plane.CreateByOriginAndBasis(Origin, XVector, YVector);
    }

    public class Solid : GeometryObject
    {
        public Solid(IEnumerable<Face> faces)
        {
            if (faces == null) throw new ArgumentNullException(nameof(faces));
            foreach (var face in faces) Faces.Append(face);
        }
        public FaceArray Faces { get; } = new FaceArray();
        public double SurfaceArea => Faces.Sum(f => f.Area);
        /// <summary>
        /// Only planar faces count toward the volume, and curved faces add nothing, unlike Revit,
        /// which gives the volume of any solid.
        /// </summary>
        public double Volume => Faces.OfType<PlanarFace>().Sum(f => f.Origin.DotProduct(f.FaceNormal) * f.Area) / 3;
    }

    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> objects;
        public GeometryElement(IEnumerable<GeometryObject> objects) => this.objects = objects?.ToList() ?? throw new ArgumentNullException(nameof(objects));
        public BoundingBoxXYZ GetBoundingBox()
        {
            var points = objects.SelectMany(Points).ToList();
            if (points.Count == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)),
            };
        }
        private static IEnumerable<XYZ> Points(GeometryObject o) => o switch
        {
            Curve c => c.Tessellate(),
            PolyLine p => p.GetCoordinates(),
            Face f => f.GetEdgesAsCurveLoops().SelectMany(l => l.SelectMany(c => c.Tessellate())),
            Solid s => s.Faces.SelectMany(Points),
            GeometryElement g => g.objects.SelectMany(Points),
            _ => Enumerable.Empty<XYZ>(),
        };
        public IEnumerator<GeometryObject> GetEnumerator() => objects.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Options
    {
        public bool ComputeReferences { get; set; }
        public bool IncludeNonVisibleObjects { get; set; }
        public View View { get; set; }
    }

    public class Reference
    {
        private ElementId elementId;
        public Reference(Element element) => Element = element ?? throw new ArgumentNullException(nameof(element));
        public Reference(ElementId elementId) => this.elementId = elementId ?? throw new ArgumentNullException(nameof(elementId));
        internal Reference(GeometryObject geometryObject) => GeometryObject = geometryObject;
        internal Element Element { get; set; }
        internal GeometryObject GeometryObject { get; }
        public ElementId ElementId => elementId ?? Element?.Id ?? ElementId.InvalidElementId;
        public XYZ GlobalPoint { get; set; }
    }
}
