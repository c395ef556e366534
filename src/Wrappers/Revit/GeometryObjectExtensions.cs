/*
 * Maps a Revit geometry object to the most specific wrapper by matching its runtime type, and
 * falls back to a plain GeometryObjectWrapper for anything not listed. Callers such as the room
 * and location-curve wrappers then cast the result to a narrower interface.
 */
namespace Brameria.Wrappers.Revit;

internal static class GeometryObjectExtensions {
    public static IGeometryObjectWrapper CreateWrapper(this Autodesk.Revit.DB.GeometryObject geometryObject) {
        if (geometryObject == null) {
            throw new ArgumentNullException(nameof(geometryObject));
        }

        // The first matching arm wins, so PlanarFace must stay above Face, and any subtype must
        // sit above its base type's arm.
        return geometryObject switch {
            Autodesk.Revit.DB.Arc arc => new ArcWrapper(arc),
            Autodesk.Revit.DB.Edge edge => new EdgeWrapper(edge),
            Autodesk.Revit.DB.Ellipse ellipse => new EllipseWrapper(ellipse),
            Autodesk.Revit.DB.GeometryElement geometryElement => new GeometryElementWrapper(geometryElement),
            Autodesk.Revit.DB.HermiteSpline hermiteSpline => new HermiteSplineWrapper(hermiteSpline),
            Autodesk.Revit.DB.Line line => new LineWrapper(line),
            Autodesk.Revit.DB.NurbSpline nurbSpline => new NurbSplineWrapper(nurbSpline),
            Autodesk.Revit.DB.PlanarFace planarFace => new PlanarFaceWrapper(planarFace),
            Autodesk.Revit.DB.PolyLine polyLine => new PolyLineWrapper(polyLine),
            Autodesk.Revit.DB.Solid solid => new SolidWrapper(solid),
            Autodesk.Revit.DB.Face face => new FaceWrapper(face),
            _ => new GeometryObjectWrapper(geometryObject),
        };
    }
}
