/*
 * Wraps a polyline and returns its vertex coordinates from Revit. The null check follows the base
 * constructor call.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class PolyLineWrapper : GeometryObjectWrapper, IPolyLineWrapper {
    public PolyLine PolyLine { get; }

    public PolyLineWrapper(PolyLine polyLine) : base(polyLine) {
        if (polyLine == null) {
            throw new ArgumentNullException(nameof(polyLine));
        }

        PolyLine = polyLine;
    }

    public IList<XYZ> GetCoordinates() {
        return PolyLine.GetCoordinates();
    }
}
