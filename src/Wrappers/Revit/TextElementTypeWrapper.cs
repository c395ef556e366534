/*
 * Wraps a Revit text element type and passes it to the ElementTypeWrapper base; text note type
 * wrappers build on it.
 */
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

public class TextElementTypeWrapper : ElementTypeWrapper, ITextElementTypeWrapper
{
    public TextElementType TextElementType { get; }


    public TextElementTypeWrapper(TextElementType textElementType) : base(textElementType)
    {
        TextElementType = textElementType;
    }
}
