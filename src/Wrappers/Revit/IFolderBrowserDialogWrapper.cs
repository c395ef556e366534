/*
 * Folder picker with a description, a preselected path and a new-folder option; ShowDialog returns
 * the Windows Forms result.
 */
using System.Windows.Forms;

namespace Brameria.Wrappers.Revit
{
    public interface IFolderBrowserDialogWrapper
    {
        string Description { get; set; }
        string SelectedPath { get; set; }
        bool ShowNewFolderButton { get; set; }
        DialogResult ShowDialog();
    }
}
