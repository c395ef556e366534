/*
 * Plan view with its area scheme; Duplicate returns the id of the new view.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IViewPlanWrapper : IViewWrapper, IElementWrapper
    {
        IAreaSchemeWrapper AreaScheme { get; }
        ElementId Duplicate(ViewDuplicateOption duplicateOption);
    }
}
