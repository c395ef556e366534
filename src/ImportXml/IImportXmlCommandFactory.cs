/*
 * Creates the file dialog, folder dialog and stream reader that the XML import command uses.
 */
using Brameria.Wrappers.Revit;

namespace Brameria.ImportXml;

internal interface IImportXmlCommandFactory
{
    IOpenFileDialogWrapper NewOpenFileDialog();
    IStreamReaderWrapper NewStreamReader(string fileName);
    IFolderBrowserDialogWrapper NewFolderBrowserDialog();
}
