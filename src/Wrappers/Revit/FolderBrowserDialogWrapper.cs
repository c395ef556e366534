/*
 * Wraps a Windows Forms FolderBrowserDialog so folder selection goes through
 * IFolderBrowserDialogWrapper. The three properties read and write the dialog directly, and
 * ShowDialog opens it modally and returns its DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Brameria.Wrappers.Revit
{
    internal class FolderBrowserDialogWrapper : IFolderBrowserDialogWrapper
    {
        public FolderBrowserDialog FolderBrowserDialog { get; }

        public string Description
        {
            get { return FolderBrowserDialog.Description; }
            set { FolderBrowserDialog.Description = value; }
        }

        /// <summary>
        /// Set it before ShowDialog to choose the starting folder. After the dialog closes with OK,
        /// it holds the folder the user picked.
        /// </summary>
        public string SelectedPath
        {
            get { return FolderBrowserDialog.SelectedPath; }
            set { FolderBrowserDialog.SelectedPath = value; }
        }

        public bool ShowNewFolderButton
        {
            get { return FolderBrowserDialog.ShowNewFolderButton; }
            set { FolderBrowserDialog.ShowNewFolderButton = value; }
        }

        public FolderBrowserDialogWrapper(FolderBrowserDialog folderBrowserDialog)
        {
            FolderBrowserDialog = folderBrowserDialog ?? throw new ArgumentNullException(nameof(folderBrowserDialog));
        }

        /// <summary>
        /// Blocks until the user closes the dialog. Read SelectedPath only when the result is OK.
        /// </summary>
        public DialogResult ShowDialog()
        {
            return FolderBrowserDialog.ShowDialog();
        }
    }
}
