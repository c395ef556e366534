/*
 * Room tag linking to the room it tags and to its settable tag type.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IRoomTagWrapper : IElementWrapper
    {
        IRoomWrapper Room { get; }
        IRoomTagTypeWrapper RoomTagType { get; set; }
    }
}
