/*
 * Element wrapper for area schemes, with no extra members.
 */
namespace Brameria.Wrappers.Revit;

public interface IAreaSchemeWrapper : IElementWrapper
{
}
