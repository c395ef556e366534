/*
 * Adds no members; it narrows ITextElementTypeWrapper to a separate type.
 */
namespace Brameria.Wrappers.Revit;

public interface ITextNoteTypeWrapper : ITextElementTypeWrapper, IElementWrapper
{
}
