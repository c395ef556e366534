// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB
{
    public class ElementId { }
    public class Element : IDisposable { public void Dispose() { } }
    public class ElementType : Element { }
    public class HostObject : Element { }
    public class HostObjAttributes : ElementType { }
    public class Wall : HostObject { }
    public class WallType : HostObjAttributes { }
    public class CeilingAndFloor : HostObject { }
    public class Floor : CeilingAndFloor { }
    public class Ceiling : CeilingAndFloor { }
    public class FloorType : HostObjAttributes { }
    public class CeilingType : HostObjAttributes { }
    public class RoofBase : HostObject { }
    public class RoofType : HostObjAttributes { }
    public class Instance : Element { }
    public class FamilyInstance : Instance { }
    public class FamilySymbol : ElementType { }
    public class Family : Element { }
    public class RevitLinkInstance : Instance { }
    public class ImportInstance : Instance { }
    public class Level : Element { }
    public class Phase : Element { }
    public class DesignOption : Element { }
    public class Material : Element { }
    public class PropertySetElement : Element { }
    public class ProjectInfo : Element { }
    public class ProjectLocation : Instance { }
    public class SiteLocation : ElementType { }
    public class BasePoint : Element { }
    public class SpatialElement : Element { }
    public class Area : SpatialElement { }
    public class AreaScheme : Element { }
    public class AreaTag : Element { }
    public class CurveElement : Element { }
    public class ModelCurve : CurveElement { }
    public class ModelLine : ModelCurve { }
    public class CurveElementType : ElementType { }
    public class View : Element { }
    public class ViewPlan : View { }
    public class ViewSheet : View { }
    public class ViewFamilyType : ElementType { }
    public class Viewport : Element { }
    public class TextElement : Element { }
    public class TextNote : TextElement { }
    public class TextElementType : ElementType { }
    public class TextNoteType : TextElementType { }
    public class GraphicsStyle : Element { }
    public class SketchPlane : Element { }
    public class ReferencePlane : Element { }
    public class ParameterElement : Element { }
    public class SharedParameterElement : ParameterElement { }
    public class Extrusion : Element { }
    public class Document : IDisposable { public void Dispose() { } }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement { }
    public class RoomTag : Element { }
    public class RoomTagType : FamilySymbol { }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : SpatialElement { }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}
