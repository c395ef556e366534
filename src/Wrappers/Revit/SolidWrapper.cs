/*
 * Wraps a Revit solid; each read of Faces builds a new FaceArrayWrapper over the solid's faces.
 */
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class SolidWrapper : GeometryObjectWrapper, ISolidWrapper
{
    public Solid Solid { get; }
    public IFaceArrayWrapper Faces => new FaceArrayWrapper(Solid.Faces);

    public SolidWrapper(Solid solid) : base(solid)
    {
        Solid = solid;
    }
}
