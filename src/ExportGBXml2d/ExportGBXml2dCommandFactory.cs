/*
 * Creates the real filters window from the document, the earlier selection and the owner handle,
 * and wraps a new Win32 SaveFileDialog for the export command.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Brameria.Wrappers.Revit;
using Microsoft.Win32;

namespace Brameria.ExportGBXml2d;

internal class ExportGBXml2dCommandFactory : IExportGBXml2dCommandFactory
{
    public IFiltersWindow NewFiltersWindow(IDocumentWrapper document, IList<ElementId>? selectedSpatialElementIds, IList<ElementId>? selectedElementTypeIds, IntPtr mainWindowHandle) =>
        new FiltersWindow(document, selectedSpatialElementIds, selectedElementTypeIds, mainWindowHandle);

    public ISaveFileDialogWrapper NewSaveFileDialog() => new SaveFileDialogWrapper(new SaveFileDialog());
}
