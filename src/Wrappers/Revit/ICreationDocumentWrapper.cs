/*
 * Creation calls for model curves, room and area boundary lines, rooms, areas and their tags. Some
 * calls take and return wrappers. Others take or return raw Revit types such as Curve, ModelCurve
 * or ModelCurveArray.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public interface ICreationDocumentWrapper
{
    IModelCurveWrapper NewModelCurve(ICurveWrapper curve, ISketchPlaneWrapper sketchPlane);
    /// <summary>
    /// Overload that takes a raw Revit curve instead of a curve wrapper.
    /// </summary>
    IModelCurveWrapper NewModelCurve(Curve curve, ISketchPlaneWrapper sketchPlane);
    IEnumerable<IModelCurveWrapper> NewModelCurveArray(IEnumerable<ICurveWrapper> curves, ISketchPlaneWrapper sketchPlane);
    ModelCurveArray NewRoomBoundaryLines(ISketchPlaneWrapper sketchPlane, IEnumerable<ICurveWrapper> curves, IViewWrapper view);
    ModelCurve NewAreaBoundaryLine(ISketchPlaneWrapper sketchPlane, ICurveWrapper curve, IViewPlanWrapper areaView);
    IRoomWrapper NewRoom(ILevelWrapper level, UV uv);
    IRoomTagWrapper NewRoomTag(LinkElementId roomId, UV point, ElementId viewId);
    IAreaWrapper NewArea(IViewPlanWrapper areaView, UV areaPosition);
    IAreaTagWrapper NewAreaTag(IViewPlanWrapper areaView, IAreaWrapper area, UV point);
}
