/*
 * Level element with a settable elevation and a read-only project elevation.
 */
namespace Brameria.Wrappers.Revit
{
    public interface ILevelWrapper : IElementWrapper
    {
        double Elevation { get; set; }
        double ProjectElevation { get; }
    }
}
