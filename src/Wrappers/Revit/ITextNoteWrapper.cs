/*
 * An IElementWrapper with no extra members, told apart only by type.
 */
namespace Brameria.Wrappers.Revit;

public interface ITextNoteWrapper : IElementWrapper
{
}
