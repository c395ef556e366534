/*
 * Room with its volume, closed-shell geometry, and a settable upper level and limit offset that
 * bound its height.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IRoomWrapper : ISpatialElementWrapper, IElementWrapper
    {
        double Volume { get; }
        double LimitOffset { get; set; }
        ILevelWrapper UpperLimit { get; set; }
        IGeometryElementWrapper ClosedShell { get; }
    }
}
