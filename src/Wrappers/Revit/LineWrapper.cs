/*
 * Wraps a Revit line and exposes its origin and direction, read live from the underlying line.
 */
namespace Brameria.Wrappers.Revit;

internal class LineWrapper : CurveWrapper, ILineWrapper {
    public Autodesk.Revit.DB.Line Line { get; }

    public Autodesk.Revit.DB.XYZ Origin => Line.Origin;

    public Autodesk.Revit.DB.XYZ Direction => Line.Direction;

    public LineWrapper(Autodesk.Revit.DB.Line line) : base(line) {
        Line = line;
    }
}
