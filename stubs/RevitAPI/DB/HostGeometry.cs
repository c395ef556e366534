// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB
{
    public class Location
    {
        public virtual bool Move(XYZ translation) => false;
    }

    public class LocationCurve : Location
    {
        private Curve curve;
        public LocationCurve(Curve curve) => Curve = curve;
        public Curve Curve { get => curve; set => curve = value ?? throw new ArgumentNullException(nameof(value)); }
        /// <summary>
        /// Both Move overrides change the location without checking for an open transaction, while
        /// Revit throws when a document is modified outside one.
        /// </summary>
        public override bool Move(XYZ translation) { Curve = Curve.CreateTransformed(Transform.CreateTranslation(translation)); return true; }
    }

    public class LocationPoint : Location
    {
        private XYZ point;
        public LocationPoint(XYZ point, double rotation = 0) { Point = point; Rotation = rotation; }
        public XYZ Point { get => point; set => point = value ?? throw new ArgumentNullException(nameof(value)); }
        public double Rotation { get; set; }
        public override bool Move(XYZ translation) { Point += translation; return true; }
    }

    public class ProjectPosition
    {
        public ProjectPosition(double eastWest, double northSouth, double elevation, double angle) { EastWest = eastWest; NorthSouth = northSouth; Elevation = elevation; Angle = angle; }
        public double EastWest { get; set; }
        public double NorthSouth { get; set; }
        public double Elevation { get; set; }
        public double Angle { get; set; }
    }

    public enum ShellLayerType { Interior, Exterior }
    public enum WallKind { Unknown = -1, Basic = 0, Curtain = 1, Stacked = 2 }
    public enum MaterialFunctionAssignment { None, Structure, Substrate, Insulation, Finish1, Finish2, Membrane, StructuralDeck }

    public class CompoundStructureLayer
    {
        public CompoundStructureLayer() { }
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId) { Width = width; Function = function; MaterialId = materialId; }
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
        public int LayerId { get; set; }
    }

    // Layer 0 is the exterior face; the shells are the layers outside the first and last structural layers.
    public class CompoundStructure
    {
        private readonly List<CompoundStructureLayer> layers;
        private readonly int exteriorShell, interiorShell;
        public CompoundStructure(IList<CompoundStructureLayer> layers)
        {
            this.layers = layers?.ToList() ?? throw new ArgumentNullException(nameof(layers));
            for (var i = 0; i < this.layers.Count; i++) this.layers[i].LayerId = i;
            var first = this.layers.FindIndex(l => l.Function == MaterialFunctionAssignment.Structure);
            var last = this.layers.FindLastIndex(l => l.Function == MaterialFunctionAssignment.Structure);
            // Revit keeps the core boundaries as stored shell-layer counts that are set apart from
            // layer functions, but here they are derived. Layers Finish1, Structure, Insulation,
            // Structure, Finish2 give one shell layer on each side and a core from index 1 to 3.
            // With no Structure layer, both counts stay 0 and every layer is core.
            if (first >= 0) { exteriorShell = first; interiorShell = this.layers.Count - 1 - last; }
        }
        public int LayerCount => layers.Count;
        public IList<CompoundStructureLayer> GetLayers() => layers.ToList();
        public double GetWidth() => layers.Sum(l => l.Width);
        public double GetLayerWidth(int layerIdx) => layers[layerIdx].Width;
        public ElementId GetMaterialId(int layerIdx) => layers[layerIdx].MaterialId;
        public int GetNumberOfShellLayers(ShellLayerType shellLayerType) => shellLayerType == ShellLayerType.Exterior ? exteriorShell : interiorShell;
        public int GetFirstCoreLayerIndex() => exteriorShell;
        public int GetLastCoreLayerIndex() => layers.Count - 1 - interiorShell;
    }

    public static class HostObjectUtils
    {
        public static IList<Reference> GetTopFaces(HostObject hostObject) => Faces(hostObject, n => n.Z > 1e-6);
        public static IList<Reference> GetSideFaces(HostObject hostObject, ShellLayerType side)
        {
            var orientation = (hostObject as Wall)?.Orientation ?? throw new Autodesk.Revit.Exceptions.ArgumentException();
            var sign = side == ShellLayerType.Exterior ? 1 : -1;
            return Faces(hostObject, n => sign * n.DotProduct(orientation.Normalize()) > 1 - 1e-6);
        }
        private static IList<Reference> Faces(HostObject hostObject, Func<XYZ, bool> normal)
        {
            if (hostObject == null) throw new ArgumentNullException(nameof(hostObject));
            IEnumerable<PlanarFace> Planar(GeometryObject o) => o switch
            {
                Solid s => s.Faces.OfType<PlanarFace>(),
                PlanarFace f => new[] { f },
                GeometryElement g => g.SelectMany(Planar),
                _ => Enumerable.Empty<PlanarFace>(),
            };
            var geometry = hostObject.get_Geometry(new Options { ComputeReferences = true });
            return geometry == null ? new List<Reference>() : Planar(geometry).Where(f => normal(f.FaceNormal)).Select(f => { f.Reference.Element = hostObject; return f.Reference; }).ToList();
        }
    }

    public enum SpatialElementBoundaryLocation { Finish, Center, CoreBoundary, CoreCenter }

    public class SpatialElementBoundaryOptions
    {
        public SpatialElementBoundaryLocation SpatialElementBoundaryLocation { get; set; } = SpatialElementBoundaryLocation.Finish;
        public bool StoreFreeBoundaryFaces { get; set; }
    }

    public class BoundarySegment
    {
        private readonly Curve curve;
        public BoundarySegment(ElementId elementId, Curve curve) { ElementId = elementId; this.curve = curve ?? throw new ArgumentNullException(nameof(curve)); }
        public ElementId ElementId { get; }
        public Curve GetCurve() => curve;
    }

    public class SpatialElementGeometryCalculator
    {
        public SpatialElementGeometryCalculator(Document document) : this(document, new SpatialElementBoundaryOptions()) { }
        public SpatialElementGeometryCalculator(Document document, SpatialElementBoundaryOptions options)
        {
            Document = document ?? throw new ArgumentNullException(nameof(document));
            Options = options ?? throw new ArgumentNullException(nameof(options));
        }
        public Document Document { get; }
        public SpatialElementBoundaryOptions Options { get; }
        public bool CanCalculateGeometry(SpatialElement spatialElement) => (spatialElement ?? throw new ArgumentNullException(nameof(spatialElement))).Area > 0;
        /// <summary>
        /// Throws NotSupportedException here, and SpatialElementGeometryResults cannot be built
        /// either, while Revit computes the element's solid and its boundary faces.
        /// </summary>
        public SpatialElementGeometryResults CalculateSpatialElementGeometry(SpatialElement spatialElement) => throw new NotSupportedException();
    }

    public class SpatialElementGeometryResults
    {
        private SpatialElementGeometryResults() { }
        public Solid GetGeometry() => throw new NotSupportedException();
        public IList<SpatialElementBoundarySubface> GetBoundaryFaceInfo(Face face) => throw new NotSupportedException();
    }

    public enum SubfaceType { Top, Bottom, Side }

    public class SpatialElementBoundarySubface
    {
        public SubfaceType SubfaceType { get; set; }
        public bool SubfaceArisesFromElementFace { get; set; }
        public LinkElementId SpatialBoundaryElement { get; set; }
    }
}
