/*
 * Wraps a Revit area tag and keeps the typed object beside the element base.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class AreaTagWrapper : ElementWrapper, IAreaTagWrapper
{
    public AreaTag AreaTag { get; }

    public AreaTagWrapper(AreaTag areaTag) : base(areaTag)
    {
        AreaTag = areaTag ?? throw new ArgumentNullException(nameof(areaTag));
    }
}
