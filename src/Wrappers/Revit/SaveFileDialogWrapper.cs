/*
 * Exposes a Microsoft.Win32 SaveFileDialog through ISaveFileDialogWrapper; filter, file name and
 * initial directory read and write the wrapped dialog directly.
 */
using Brameria.Exceptions;
using Microsoft.Win32;

namespace Brameria.Wrappers.Revit;

internal class SaveFileDialogWrapper : ISaveFileDialogWrapper
{
    public SaveFileDialog SaveFileDialog { get; }

    public string Filter
    {
        get => SaveFileDialog.Filter;
        set => SaveFileDialog.Filter = value;
    }

    public string FileName
    {
        get => SaveFileDialog.FileName;
        set => SaveFileDialog.FileName = value;
    }

    public string InitialDirectory
    {
        get => SaveFileDialog.InitialDirectory;
        set => SaveFileDialog.InitialDirectory = value;
    }

    public SaveFileDialogWrapper(SaveFileDialog saveFileDialog)
    {
        SaveFileDialog = saveFileDialog;
    }

    public bool? ShowDialog()
    {
        // True when the user confirms a file, false when cancelled; after true, FileName holds the
        // chosen path.
        return SaveFileDialog.ShowDialog();
    }
}
