/*
 * Supplies the export command with its filters window and save dialog, so the command can run
 * against substitutes instead of real windows.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Brameria.Wrappers.Revit;

namespace Brameria.ExportGBXml2d;

internal interface IExportGBXml2dCommandFactory
{
    IFiltersWindow NewFiltersWindow(IDocumentWrapper document, IList<ElementId>? selectedSpatialElementIds, IList<ElementId>? selectedElementTypeIds, IntPtr mainWindowHandle);

    ISaveFileDialogWrapper NewSaveFileDialog();
}
