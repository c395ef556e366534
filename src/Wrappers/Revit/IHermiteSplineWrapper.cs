/*
 * Adds no members to ICurveWrapper; callers tell it apart only by type.
 */
namespace Brameria.Wrappers.Revit;

public interface IHermiteSplineWrapper : ICurveWrapper
{
}
