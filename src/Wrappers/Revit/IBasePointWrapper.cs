/*
 * Element wrapper for base points, with nothing beyond the element members.
 */
namespace Brameria.Wrappers.Revit;

public interface IBasePointWrapper : IElementWrapper
{
}
