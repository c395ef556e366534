/*
 * Base wrapper that holds any Revit geometry object and reads its graphics style id live from that
 * object on each access.
 */
namespace Brameria.Wrappers.Revit;

internal class GeometryObjectWrapper : IGeometryObjectWrapper {
    public Autodesk.Revit.DB.GeometryObject GeometryObject { get; }

    public Autodesk.Revit.DB.ElementId GraphicsStyleId => GeometryObject.GraphicsStyleId;

    public GeometryObjectWrapper(Autodesk.Revit.DB.GeometryObject geometryObject) {
        GeometryObject = geometryObject;
    }
}
