/*
 * Geometry reference that exposes only its global point.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IReferenceWrapper
    {
        XYZ GlobalPoint { get; }
    }
}
