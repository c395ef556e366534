/*
 * Creates model elements through the Revit creation document held here: model curves, room and
 * area boundary lines, rooms, areas and their tags. Most methods check their arguments for null,
 * then unwrap wrapper interfaces by casting them to the concrete wrapper classes. Each calls the
 * matching Autodesk.Revit.Creation.Document method and returns the result in one of three forms:
 * wrapped directly, wrapped through CreateWrapper and cast to the expected interface, or as the
 * raw Revit object. Curve sequences are first gathered into a Revit CurveArray.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brameria.Wrappers.Revit
{
    public class CreationDocumentWrapper : ICreationDocumentWrapper
    {
        public Autodesk.Revit.Creation.Document Document { get; }

        public CreationDocumentWrapper(Autodesk.Revit.Creation.Document document)
        {
            Document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public IModelCurveWrapper NewModelCurve(ICurveWrapper curve, ISketchPlaneWrapper sketchPlane)
        {
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            if (sketchPlane == null)
            {
                throw new ArgumentNullException(nameof(sketchPlane));
            }

            // Unwrapping casts to the concrete CurveWrapper and SketchPlaneWrapper; other
            // implementations of these interfaces throw InvalidCastException.
            var curveValue = ((CurveWrapper)curve).Curve;
            var sketchPlaneValue = ((SketchPlaneWrapper)sketchPlane).SketchPlane;

            return new ModelCurveWrapper(Document.NewModelCurve(curveValue, sketchPlaneValue));
        }

        public IEnumerable<IModelCurveWrapper> NewModelCurveArray(
            IEnumerable<ICurveWrapper> curves,
            ISketchPlaneWrapper sketchPlane)
        {
            if (curves == null)
            {
                throw new ArgumentNullException(nameof(curves));
            }

            if (sketchPlane == null)
            {
                throw new ArgumentNullException(nameof(sketchPlane));
            }

            // The curves are copied into a Revit CurveArray in enumeration order, because the
            // Revit method takes that array type rather than a sequence.
            var array = new CurveArray();
            curves.Select(c => ((CurveWrapper)c).Curve).ForEach(c => array.Append(c));

            var sketchPlaneValue = ((SketchPlaneWrapper)sketchPlane).SketchPlane;

            // Revit creates the model curves here, when the method is called; only the wrapping is
            // deferred. Each enumeration of the result therefore builds new ModelCurveWrapper
            // objects over the same curves.
            return Document.NewModelCurveArray(array, sketchPlaneValue)
                .Cast<ModelCurve>()
                .Select(c => new ModelCurveWrapper(c));
        }

        /// <summary>
        /// Overload for callers already holding a Revit Curve, so no CurveWrapper unwrapping is
        /// needed.
        /// </summary>
        public IModelCurveWrapper NewModelCurve(Curve curve, ISketchPlaneWrapper sketchPlane)
        {
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            if (sketchPlane == null)
            {
                throw new ArgumentNullException(nameof(sketchPlane));
            }

            var sketchPlaneValue = ((SketchPlaneWrapper)sketchPlane).SketchPlane;

            return new ModelCurveWrapper(Document.NewModelCurve(curve, sketchPlaneValue));
        }

        /// <summary>
        /// Unlike the model-curve methods above, returns Revit's ModelCurveArray without wrapping
        /// it.
        /// </summary>
        public ModelCurveArray NewRoomBoundaryLines(ISketchPlaneWrapper sketchPlane, IEnumerable<ICurveWrapper> curves, IViewWrapper view)
        {
            if (sketchPlane == null)
            {
                throw new ArgumentNullException(nameof(sketchPlane));
            }

            if (curves == null)
            {
                throw new ArgumentNullException(nameof(curves));
            }

            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            var array = new CurveArray();
            curves.Select(c => ((CurveWrapper)c).Curve).ForEach(c => array.Append(c));

            return Document.NewRoomBoundaryLines(((SketchPlaneWrapper)sketchPlane).SketchPlane, array, ((ViewWrapper)view).View);
        }

        public ModelCurve NewAreaBoundaryLine(ISketchPlaneWrapper sketchPlane, ICurveWrapper curve, IViewPlanWrapper areaView)
        {
            if (sketchPlane == null)
            {
                throw new ArgumentNullException(nameof(sketchPlane));
            }

            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            if (areaView == null)
            {
                throw new ArgumentNullException(nameof(areaView));
            }

            var curveValue = ((CurveWrapper)curve).Curve;

            return Document.NewAreaBoundaryLine(((SketchPlaneWrapper)sketchPlane).SketchPlane, curveValue, ((ViewPlanWrapper)areaView).ViewPlan);
        }

        public IRoomWrapper NewRoom(ILevelWrapper level, UV uv)
        {
            if (level == null)
            {
                throw new ArgumentNullException(nameof(level));
            }

            if (uv == null)
            {
                throw new ArgumentNullException(nameof(uv));
            }

            // CreateWrapper chooses the wrapper type; the cast throws InvalidCastException if the
            // result does not implement IRoomWrapper.
            return (IRoomWrapper)Document.NewRoom(((LevelWrapper)level).Level, uv).CreateWrapper();
        }

        /// <summary>
        /// Passes its arguments to Revit unchecked and without unwrapping, since they are already
        /// Revit types.
        /// </summary>
        public IRoomTagWrapper NewRoomTag(LinkElementId roomId, UV point, ElementId viewId)
        {
            return new RoomTagWrapper(Document.NewRoomTag(roomId, point, viewId));
        }

        public IAreaWrapper NewArea(IViewPlanWrapper areaView, UV areaPosition)
        {
            // Has no null checks: a null areaView throws NullReferenceException when its ViewPlan
            // is read, before Revit is called.
            return (IAreaWrapper)Document.NewArea(((ViewPlanWrapper)areaView).ViewPlan, areaPosition).CreateWrapper();
        }

        public IAreaTagWrapper NewAreaTag(IViewPlanWrapper areaView, IAreaWrapper area, UV point)
        {
            if (areaView == null)
            {
                throw new ArgumentNullException(nameof(areaView));
            }

            if (area == null)
            {
                throw new ArgumentNullException(nameof(area));
            }

            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            // The area is unwrapped through AreaWrapper.AreaObject. The new tag is wrapped by
            // CreateWrapper and cast to IAreaTagWrapper.
            return (IAreaTagWrapper)Document.NewAreaTag(((ViewPlanWrapper)areaView).ViewPlan, ((AreaWrapper)area).AreaObject, point).CreateWrapper();
        }
    }
}
