/*
 * Wraps a Revit Arc and keeps it typed beside the base curve wrapper.
 */
namespace Brameria.Wrappers.Revit;

internal class ArcWrapper : CurveWrapper, IArcWrapper
{
    public Autodesk.Revit.DB.Arc Arc { get; }

    public ArcWrapper(Autodesk.Revit.DB.Arc arc) : base(arc)
    {
        Arc = arc;
    }
}
