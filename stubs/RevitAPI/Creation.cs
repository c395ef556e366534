// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.Revit.Creation
{
    /// <summary>
    /// Every method throws NotSupportedException here, whereas Revit's Creation.Document creates
    /// and returns the requested element.
    /// </summary>
    public class Document
    {
        public Group NewGroup(ICollection<ElementId> elementIds) => throw new NotSupportedException();
        public ModelCurve NewModelCurve(Curve geometryCurve, SketchPlane sketchPlane) => throw new NotSupportedException();
        public ModelCurveArray NewModelCurveArray(CurveArray geometryCurveArray, SketchPlane sketchPlane) => throw new NotSupportedException();
        public ModelCurveArray NewRoomBoundaryLines(SketchPlane sketchPlane, CurveArray curves, View view) => throw new NotSupportedException();
        public ModelCurve NewAreaBoundaryLine(SketchPlane sketchPlane, Curve geometryCurve, ViewPlan areaView) => throw new NotSupportedException();
        public Room NewRoom(Level level, UV point) => throw new NotSupportedException();
        public RoomTag NewRoomTag(LinkElementId roomId, UV point, ElementId viewId) => throw new NotSupportedException();
        public Area NewArea(ViewPlan areaView, UV point) => throw new NotSupportedException();
        public AreaTag NewAreaTag(ViewPlan areaView, Area area, UV point) => throw new NotSupportedException();
    }
}
