/*
 * Wraps a Revit area as a spatial element and also keeps the typed Area object.
 */
namespace Brameria.Wrappers.Revit;

internal class AreaWrapper : SpatialElementWrapper, IAreaWrapper
{
    public Autodesk.Revit.DB.Area AreaObject { get; }

    public AreaWrapper(Autodesk.Revit.DB.Area area) : base(area)
    {
        AreaObject = area ?? throw new ArgumentNullException(nameof(area));
    }
}
