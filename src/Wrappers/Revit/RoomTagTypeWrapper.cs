/*
 * Wraps a room tag type and keeps the typed reference beside the base family symbol wrapper.
 */
namespace Brameria.Wrappers.Revit;

public class RoomTagTypeWrapper : FamilySymbolWrapper, IRoomTagTypeWrapper {
    public Autodesk.Revit.DB.Architecture.RoomTagType RoomTagType { get; }

    public RoomTagTypeWrapper(
        Autodesk.Revit.DB.Architecture.RoomTagType roomTagType) : base(roomTagType) {
        RoomTagType = roomTagType;
    }
}
