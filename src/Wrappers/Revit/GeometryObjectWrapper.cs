namespace Brameria.Wrappers.Revit;

internal abstract class GeometryObjectWrapper : IGeometryObjectWrapper {
    public Autodesk.Revit.DB.GeometryObject GeometryObject { get; }

    public Autodesk.Revit.DB.ElementId GraphicsStyleId => GeometryObject.GraphicsStyleId;

    protected GeometryObjectWrapper(Autodesk.Revit.DB.GeometryObject geometryObject) {
        GeometryObject = geometryObject;
    }
}
