/*
 * One boundary subface of a room or space, naming the element that bounds it, which may sit in a
 * linked model.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface ISpatialElementBoundarySubfaceWrapper
    {
        SubfaceType SubfaceType { get; }
        bool SubfaceArisesFromElementFace { get; }
        LinkElementId SpatialBoundaryElement { get; }
    }
}
