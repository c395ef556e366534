/*
 * Element wrapper for area tags; it declares no members beyond its base.
 */
namespace Brameria.Wrappers.Revit;

public interface IAreaTagWrapper : IElementWrapper
{
}
