/*
 * Viewport on a sheet whose box center can be read and moved, and whose box outline can be read.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IViewportWrapper : IElementWrapper
    {
        XYZ GetBoxCenter();
        Outline GetBoxOutline();
        void SetBoxCenter(XYZ newCenterPoint);
    }
}
