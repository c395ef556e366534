/*
 * Location based on a point, exposing the single placement point.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface ILocationPointWrapper : ILocationWrapper
    {
        XYZ Point { get; }
    }
}
