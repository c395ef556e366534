/*
 * UI document pairing the model document with Revit's selection object.
 */
using Autodesk.Revit.UI.Selection;

namespace Brameria.Wrappers.Revit
{
    public interface IUIDocumentWrapper
    {
        IDocumentWrapper Document { get; }
        Selection Selection { get; }
    }
}
