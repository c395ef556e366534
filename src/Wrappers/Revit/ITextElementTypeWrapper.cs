/*
 * Joins IElementTypeWrapper and IElementWrapper without adding any members.
 */
namespace Brameria.Wrappers.Revit;

public interface ITextElementTypeWrapper : IElementTypeWrapper, IElementWrapper
{
}
