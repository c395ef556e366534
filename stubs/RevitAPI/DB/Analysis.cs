// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB.Analysis
{
    public enum EnergyModelType { SpatialElement, BuildingElement }
    public enum EnergyAnalysisDetailModelTier { NotComputed, FirstLevelBoundaries, SecondLevelBoundaries, Final }

    public class EnergyAnalysisDetailModelOptions : IDisposable
    {
        public EnergyModelType EnergyModelType { get; set; } = EnergyModelType.SpatialElement;
        public EnergyAnalysisDetailModelTier Tier { get; set; } = EnergyAnalysisDetailModelTier.SecondLevelBoundaries;
        public bool SimplifyCurtainSystems { get; set; }
        public void Dispose() { }
    }

    public class EnergyAnalysisDetailModel : Element
    {
        public ElementId ExportCategory { get; set; }
        public IList<EnergyAnalysisSpace> Spaces { get; } = new List<EnergyAnalysisSpace>();
        public IList<EnergyAnalysisSurface> Surfaces { get; } = new List<EnergyAnalysisSurface>();
        public IList<EnergyAnalysisSurface> ShadingSurfaces { get; } = new List<EnergyAnalysisSurface>();
        public IList<EnergyAnalysisOpening> Openings { get; } = new List<EnergyAnalysisOpening>();
        public IList<EnergyAnalysisSpace> GetAnalyticalSpaces() => Spaces.ToList();
        public IList<EnergyAnalysisSurface> GetAnalyticalSurfaces() => Surfaces.ToList();
        public IList<EnergyAnalysisSurface> GetAnalyticalShadingSurfaces() => ShadingSurfaces.ToList();
        public IList<EnergyAnalysisOpening> GetAnalyticalOpenings() => Openings.ToList();
        /// <summary>
        /// Throws NotSupportedException in this stub, whereas Revit builds and returns the energy
        /// analysis model for the document from the options.
        /// </summary>
        public static EnergyAnalysisDetailModel Create(Document document, EnergyAnalysisDetailModelOptions options) => throw new NotSupportedException();
        public static EnergyAnalysisDetailModel GetMainEnergyAnalysisDetailModel(Document document) => (document ?? throw new ArgumentNullException(nameof(document))).Elements.OfType<EnergyAnalysisDetailModel>().FirstOrDefault();
    }

    public class EnergyAnalysisSpace : Element
    {
        public double Area { get; set; }
        public string CADObjectUniqueId { get; set; }
        public IList<Polyloop> Boundary { get; } = new List<Polyloop>();
        public IList<Polyloop> ClosedShell { get; } = new List<Polyloop>();
        public IList<Polyloop> GetBoundary() => Boundary.ToList();
        public IList<Polyloop> GetClosedShell() => ClosedShell.ToList();
    }

    public class EnergyAnalysisSurface : Element
    {
        public string CADObjectUniqueId { get; set; }
        public string OriginatingElementDescription { get; set; }
        public EnergyAnalysisSurfaceType SurfaceType { get; set; }
        public double Azimuth { get; set; }
        public double Tilt { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public XYZ Corner { get; set; }
        public string SurfaceName { get; set; }
        public string SurfaceId { get; set; }
        public EnergyAnalysisSpace AnalyticalSpace { get; set; }
        public EnergyAnalysisSpace AdjacentAnalyticalSpace { get; set; }
        public IList<Polyloop> Polyloops { get; } = new List<Polyloop>();
        public IList<EnergyAnalysisOpening> Openings { get; } = new List<EnergyAnalysisOpening>();
        public EnergyAnalysisSpace GetAnalyticalSpace() => AnalyticalSpace;
        public EnergyAnalysisSpace GetAdjacentAnalyticalSpace() => AdjacentAnalyticalSpace;
        public IList<Polyloop> GetPolyloops() => Polyloops.ToList();
        public IList<EnergyAnalysisOpening> GetAnalyticalOpenings() => Openings.ToList();
    }

    public class EnergyAnalysisOpening : Element
    {
        public string CADObjectUniqueId { get; set; }
        public XYZ Corner { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public string OpeningId { get; set; }
        public string OpeningName { get; set; }
        public EnergyAnalysisOpeningType OpeningType { get; set; }
        public string OriginatingElementDescription { get; set; }
        public gbXMLOpeningType Type { get; set; }
        public IList<Polyloop> Polyloops { get; } = new List<Polyloop>();
        public IList<Polyloop> GetPolyloops() => Polyloops.ToList();
    }

    public enum EnergyAnalysisSurfaceType { Roof, ExteriorWall, InteriorWall, Ceiling, InteriorFloor, ExposedFloor, Shade, Air, UndergroudCeilingUndergroundSlab, UndergroundWall, UndergroundSlab, SlabOnGrade, RaisedFloor, FreestandingColumn, EmbeddedColumn }
    public enum EnergyAnalysisOpeningType { Door, Window, Skylight, Air }

    public class Polyloop
    {
        private readonly List<XYZ> points;
        public Polyloop(IEnumerable<XYZ> points) => this.points = points?.ToList() ?? throw new ArgumentNullException(nameof(points));
        public IList<XYZ> GetPoints() => points.ToList();
    }

    public class EnergyDataSettings : Element
    {
        public static EnergyDataSettings GetFromDocument(Document cda) => (cda ?? throw new ArgumentNullException(nameof(cda))).Elements.OfType<EnergyDataSettings>().FirstOrDefault() ?? cda.Add(new EnergyDataSettings());
        public gbXMLBuildingType BuildingType { get; set; } = gbXMLBuildingType.Office;
        public gbXMLExportBuildingEnvelope BuildingEnvelopeDeterminationMethod { get; set; } = gbXMLExportBuildingEnvelope.UseFunctionParameter;
        public gbXMLExportComplexity ExportComplexity { get; set; } = gbXMLExportComplexity.Simple;
        public ElementId ExportCategory { get; set; }
    }

    /// <summary>
    /// Only two members here, while Revit's enum lists many building types, so casting these values
    /// to or from integers does not match Revit.
    /// </summary>
    public enum gbXMLBuildingType { NoOfBuildingTypes, Office }
    public enum gbXMLExportBuildingEnvelope { UseFunctionParameter, IdentifyExteriorSurfaces }
    public enum gbXMLExportComplexity { Simple, SimpleWithShadingSurfaces, Complex, ComplexWithShadingSurfaces, ComplexWithMullionsAndShadingSurfaces }
    public enum gbXMLOpeningType { Air, FixedWindow, OperableWindow, FixedSkylight, OperableSkylight, SlidingDoor, NonSlidingDoor }
}
