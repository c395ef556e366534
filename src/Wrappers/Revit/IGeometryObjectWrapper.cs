/*
 * Base geometry contract that exposes only the graphics style id; the curve, face, solid and
 * polyline wrappers extend it.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IGeometryObjectWrapper
    {
        ElementId GraphicsStyleId { get; }
    }
}
