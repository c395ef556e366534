/*
 * Wraps a Revit UI document; Document builds a new DocumentWrapper on each read, while Selection
 * is Revit's own object.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace Brameria.Wrappers.Revit;

public class UIDocumentWrapper : IUIDocumentWrapper
{
    public UIDocument UIDocument { get; }

    public IDocumentWrapper Document => new DocumentWrapper(UIDocument.Document);

    public Selection Selection => UIDocument.Selection;

    public UIDocumentWrapper(UIDocument uiDocument)
    {
        UIDocument = uiDocument ?? throw new ArgumentNullException(nameof(uiDocument));
    }
}
