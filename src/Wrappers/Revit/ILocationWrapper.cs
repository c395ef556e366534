/*
 * Base location contract; Move shifts the element by a translation vector.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface ILocationWrapper
    {
        void Move(XYZ translation);
    }
}
