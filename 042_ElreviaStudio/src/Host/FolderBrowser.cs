/*
 * Lets the caller ask for a folder by wrapping the framework's FolderBrowserDialog. Description
 * passes straight through to the dialog, ShowDialog shows it modally over the owner, and
 * DirectoryPath reads the selected folder afterwards.
 */
using System;
using System.Windows.Forms;

namespace Elrevia.Studio.Host {
    /// <summary>
    /// Asks for a folder with the framework's folder dialog.
    /// </summary>
    public class FolderBrowser {
        private FolderBrowserDialog dialog = new FolderBrowserDialog();
        private bool showTextBox;

        public bool ShowTextBox {
            get { return showTextBox; }
            set { showTextBox = value; }
        }

        public string Description {
            get { return dialog.Description; }
            set { dialog.Description = value; }
        }

        /// <summary>
        /// Meaningful only after ShowDialog has returned DialogResult.OK; before that it gives
        /// whatever the dialog currently holds.
        /// </summary>
        public string DirectoryPath {
            get { return dialog.SelectedPath; }
        }

        public DialogResult ShowDialog(IWin32Window owner) {
            return dialog.ShowDialog(owner);
        }
    }
}
