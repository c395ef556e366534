/*
 * Wraps a Revit text note, rejecting null and passing it to the ElementWrapper base.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

public class TextNoteWrapper : ElementWrapper, ITextNoteWrapper
{
    public TextNote TextNote { get; }


    public TextNoteWrapper(TextNote textNote) : base(textNote)
    {
        TextNote = textNote ?? throw new ArgumentNullException(nameof(textNote));
    }
}
