/*
 * Flat face that adds its normal and origin to the general face members.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IPlanarFaceWrapper : IFaceWrapper, IGeometryObjectWrapper
    {
        XYZ FaceNormal { get; }
        XYZ Origin { get; }
    }
}
