// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB
{
    public class XYZ { }
    public class UV { }
    public class Transform { }
    public class Plane : Surface { }
    public abstract class Surface : GeometryObject { }
    public abstract class GeometryObject { }
    public abstract class Curve : GeometryObject { }
    public class Line : Curve { }
    public class Arc : Curve { }
    public class Ellipse : Curve { }
    public class HermiteSpline : Curve { }
    public class NurbSpline : Curve { }
    public class PolyLine : GeometryObject { }
    public class CurveLoop : IEnumerable<Curve> { public IEnumerator<Curve> GetEnumerator() => throw new NotSupportedException(); System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator(); }
    public class CurveArray { }
    public class ModelCurveArray { }
    public class BoundingBoxXYZ { }
    public class BoundingBoxUV { }
    public class Outline { }
    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject> { public IEnumerator<GeometryObject> GetEnumerator() => throw new NotSupportedException(); System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator(); }
    public class Solid : GeometryObject { }
    public abstract class Face : GeometryObject { }
    public class PlanarFace : Face { }
    public class Edge : GeometryObject { }
    public class EdgeArray { }
    public class EdgeArrayArray { }
    public class FaceArray { }
    public class Options { }
    public class Reference { }
    public class CompoundStructure { }
    public class CompoundStructureLayer { }
    public enum ShellLayerType { Interior, Exterior }
    public enum WallKind { Unknown = -1, Basic = 0, Curtain = 1, Stacked = 2 }
    public static class HostObjectUtils { }
    public class Location { }
    public class LocationCurve : Location { }
    public class LocationPoint : Location { }
    public class ProjectPosition { }
    public class SpatialElementBoundaryOptions { }
    public class BoundarySegment { }
    public enum SpatialElementBoundaryLocation { Finish, Center, CoreBoundary, CoreCenter }
    public class SpatialElementGeometryCalculator { }
    public class SpatialElementGeometryResults { }
    public class SpatialElementBoundarySubface { }
    public enum SubfaceType { Top, Bottom, Side }
}
