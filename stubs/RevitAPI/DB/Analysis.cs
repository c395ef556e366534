// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB.Analysis
{
    public class EnergyAnalysisDetailModel : Element { }
    public class EnergyAnalysisDetailModelOptions { }
    public class EnergyAnalysisSpace : Element { }
    public class EnergyAnalysisSurface : Element { }
    public class EnergyAnalysisOpening : Element { }
    public enum EnergyAnalysisSurfaceType { Roof, ExteriorWall, InteriorWall, Ceiling, InteriorFloor, ExposedFloor, Shade, Air, UndergroudCeilingUndergroundSlab, UndergroundWall, UndergroundSlab, SlabOnGrade, RaisedFloor, FreestandingColumn, EmbeddedColumn }
    public enum EnergyAnalysisOpeningType { Door, Window, Skylight, Air }
    public class Polyloop { }
    public class EnergyDataSettings : Element { }
    public enum gbXMLBuildingType { NoOfBuildingTypes, Office }
    public enum gbXMLExportBuildingEnvelope { UseFunctionParameter, IdentifyExteriorSurfaces }
    public enum gbXMLExportComplexity { Simple, SimpleWithShadingSurfaces, Complex, ComplexWithShadingSurfaces, ComplexWithMullionsAndShadingSurfaces }
    public enum gbXMLOpeningType { Air, FixedWindow, OperableWindow, FixedSkylight, OperableSkylight, SlidingDoor, NonSlidingDoor }
}
