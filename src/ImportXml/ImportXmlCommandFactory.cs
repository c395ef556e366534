/*
 * Builds the real open-file and folder dialogs and a UTF-8 stream reader, each wrapped behind an
 * interface, for the XML import command.
 */
using Brameria.Wrappers.Revit;
using Microsoft.Win32;
using System;
using System.IO;
using System.Text;

namespace Brameria.ImportXml;

internal class ImportXmlCommandFactory : IImportXmlCommandFactory
{
    public IOpenFileDialogWrapper NewOpenFileDialog() => new OpenFileDialogWrapper(new OpenFileDialog());
    public IFolderBrowserDialogWrapper NewFolderBrowserDialog() => new FolderBrowserDialogWrapper(new System.Windows.Forms.FolderBrowserDialog());
    public IStreamReaderWrapper NewStreamReader(string fileName)
    {
        // Rejects blank names before any file is opened.
        if (string.IsNullOrWhiteSpace(fileName)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(fileName));
        return new StreamReaderWrapper(new StreamReader(fileName, Encoding.UTF8));
    }
}
