/*
 * File-save dialog; ShowDialog returns a nullable bool, and FileName holds the chosen path
 * afterwards.
 */
namespace Brameria.Wrappers.Revit
{
    public interface ISaveFileDialogWrapper
    {
        string Filter { get; set; }
        string FileName { get; set; }
        string InitialDirectory { get; set; }
        bool? ShowDialog();
    }
}
