/*
 * Wraps a planar face and exposes its normal and origin by recasting the base geometry object,
 * which the constructor guarantees is a PlanarFace.
 */
namespace Brameria.Wrappers.Revit;

internal class PlanarFaceWrapper : FaceWrapper, IPlanarFaceWrapper {
    public Autodesk.Revit.DB.PlanarFace PlanarFace => (Autodesk.Revit.DB.PlanarFace) GeometryObject;

    public Autodesk.Revit.DB.XYZ FaceNormal => PlanarFace.FaceNormal;

    public Autodesk.Revit.DB.XYZ Origin => PlanarFace.Origin;

    public PlanarFaceWrapper(Autodesk.Revit.DB.PlanarFace planarFace) : base(planarFace) { }
}
