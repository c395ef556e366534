/*
 * View type element reporting the view family it belongs to.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IViewFamilyTypeWrapper : IElementWrapper
    {
        ViewFamily ViewFamily { get; }
    }
}
