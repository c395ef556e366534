/*
 * Location based on a curve, which can be read or replaced.
 */
namespace Brameria.Wrappers.Revit
{
    public interface ILocationCurveWrapper : ILocationWrapper
    {
        ICurveWrapper Curve { get; set; }
    }
}
