/*
 * Immutable pair of room ids, both required; a null id throws ArgumentNullException.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria;

public class RoomsOverlapPair
{
    public ElementId BottomRoomId { get; }

    public ElementId TopRoomId { get; }

    public RoomsOverlapPair(ElementId bottomRoomId, ElementId topRoomId)
    {
        BottomRoomId = bottomRoomId ?? throw new ArgumentNullException(nameof(bottomRoomId));

        TopRoomId = topRoomId ?? throw new ArgumentNullException(nameof(topRoomId));
    }
}
