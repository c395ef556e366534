/*
 * Curve wrapper for arcs; it adds no members of its own.
 */
namespace Brameria.Wrappers.Revit;

public interface IArcWrapper : ICurveWrapper
{
}
