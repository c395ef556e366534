/*
 * Wraps a WPF open-file dialog, guards its text settings against null, and returns the result of
 * ShowDialog unchanged.
 */
using Microsoft.Win32;

namespace Brameria.Wrappers.Revit;

internal class OpenFileDialogWrapper : IOpenFileDialogWrapper {
    public OpenFileDialog OpenFileDialog { get; }

    public string Filter {
        // WPF expects description and pattern pairs separated by bars, such as Text files|*.txt,
        // and throws ArgumentException otherwise.
        get => OpenFileDialog.Filter;
        set {
            if (value is null) {
                // No parameter name is passed, so the exception carries none; the same holds in
                // the other two setters.
                throw new ArgumentNullException();
            }

            OpenFileDialog.Filter = value;
        }
    }

    public string FileName {
        get => OpenFileDialog.FileName;
        set {
            if (value is null) {
                throw new ArgumentNullException();
            }

            OpenFileDialog.FileName = value;
        }
    }

    public string InitialDirectory {
        get => OpenFileDialog.InitialDirectory;
        set {
            if (value is null) {
                throw new ArgumentNullException();
            }

            OpenFileDialog.InitialDirectory = value;
        }
    }

    public OpenFileDialogWrapper(OpenFileDialog openFileDialog) {
        OpenFileDialog = openFileDialog ?? throw new ArgumentNullException(nameof(openFileDialog));
    }

    /// <summary>
    /// Returns true when the user confirms and false when they cancel. FileName is meaningful only
    /// after true.
    /// </summary>
    public bool? ShowDialog() {
        return OpenFileDialog.ShowDialog();
    }
}
