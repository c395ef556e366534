/*
 * Wraps a room and exposes its volume, limit offset, upper limit level and closed shell geometry,
 * with the wrappers rebuilt on each read.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class RoomWrapper : SpatialElementWrapper, IRoomWrapper {
    public Autodesk.Revit.DB.Architecture.Room Room { get; }

    public double Volume => Room.Volume;

    public double LimitOffset {
        get => Room.LimitOffset;
        set => Room.LimitOffset = value;
    }

    public ILevelWrapper? UpperLimit {
        // The as cast gives null both when there is no upper limit and when the wrapper that was
        // built is not an ILevelWrapper.
        get => Room.UpperLimit?.CreateWrapper() as ILevelWrapper;
        set {
            if (value == null) {
                Room.UpperLimit = null;
                return;
            }

            // Only a LevelWrapper value works here; any other implementation throws
            // InvalidCastException.
            Room.UpperLimit = ((LevelWrapper) value).Level;
        }
    }

    public IGeometryElementWrapper? ClosedShell {
        get {
            var geometryObject = Room.ClosedShell;
            // This relies on the GeometryElement arm of CreateWrapper returning a wrapper that
            // implements IGeometryElementWrapper.
            return geometryObject == null
                ? null
                : (IGeometryElementWrapper) geometryObject.CreateWrapper();
        }
    }

    public RoomWrapper(Autodesk.Revit.DB.Architecture.Room room) : base(room) {
        Room = room ?? throw new ArgumentNullException(nameof(room));
    }
}
