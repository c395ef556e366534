/*
 * Wraps a Revit text note type; the same object is held here and, through the base classes, as a
 * text element type.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;
internal class TextNoteTypeWrapper : TextElementTypeWrapper, ITextNoteTypeWrapper
{
    public TextNoteType TextNoteType { get; }

    public TextNoteTypeWrapper(TextNoteType textNoteType)
        : base(textNoteType)
    {
        TextNoteType = textNoteType ?? throw new ArgumentNullException(nameof(textNoteType));
    }
}
