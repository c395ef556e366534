/*
 * Wraps a room tag and exposes its room, or null when it has none, and its tag type, both as
 * wrappers.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace Brameria.Wrappers.Revit;

public class RoomTagWrapper : ElementWrapper, IRoomTagWrapper {
    public RoomTag RoomTag { get; }

    public IRoomWrapper? Room => RoomTag.Room == null ? null : new RoomWrapper(RoomTag.Room);

    public IRoomTagTypeWrapper RoomTagType {
        get => new RoomTagTypeWrapper(RoomTag.RoomTagType);
        // Only a RoomTagTypeWrapper value works here; any other implementation throws
        // InvalidCastException.
        set => RoomTag.RoomTagType = ((RoomTagTypeWrapper) value).RoomTagType;
    }

    public RoomTagWrapper(RoomTag roomTag) : base(roomTag) {
        RoomTag = roomTag ?? throw new ArgumentNullException(nameof(roomTag));
    }
}
