/*
 * Closed plan circuit that reports whether a room already occupies it.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IPlanCircuitWrapper
    {
        bool IsRoomLocated { get; }
    }
}
