/*
 * Solid geometry that exposes its bounding faces as a face array.
 */
namespace Brameria.Wrappers.Revit
{
    public interface ISolidWrapper : IGeometryObjectWrapper
    {
        IFaceArrayWrapper Faces { get; }  
    }
}
