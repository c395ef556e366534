/*
 * Another ICurveWrapper with no added members, distinct only by its type.
 */
namespace Brameria.Wrappers.Revit;

public interface INurbSplineWrapper : ICurveWrapper
{
}
