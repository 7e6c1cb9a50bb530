/*
 * Gives the undo system file access through a platform project by file name. Create, SetContent
 * and Delete each turn the undo provider's history off around the change. A finally block turns it
 * back on even when the change throws. The platform file is looked up again on every call rather
 * than held.
 */
using System.Collections.Generic;
using Elrevia.Together.InternalAPI.Undo;
using VFS;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Studio.Together.Impl.Undo
{
    class PlatformFileProxy : IFileProxy
    {
        private PlatformProject project;
        private string fileName;
        private SciUndoProvider undoProvider;

        public PlatformFileProxy(SciUndoProvider provider, string fileName, VFS.PlatformProject project) {
            this.project = project;
            this.fileName = fileName;
            this.undoProvider = provider;
        }

        public string GetContent() {
            string text = null;
            // Returns null when the project has no such file.
            PlatformFile f = this.GetPlatformFile();
            if(f != null){
                text = f.Text;
            }
            return text;
        }

        public string FilePath
        {
            get { return this.fileName; }
        }

        public void Create() {
            undoProvider.HistoryIsEnabled = false;
            try {
                // Null content makes a file with no content attached.
                this.project.CreateFile(this.fileName, null);
            } finally {
                undoProvider.HistoryIsEnabled = true;
            }
            
        }

        public void SetContent(string content) {
            undoProvider.HistoryIsEnabled = false;
            try {
                PlatformFile file = this.GetPlatformFile();
                // A missing file is created with the content; an existing one has its Text
                // replaced.
                if (file == null) {
                    file = this.project.CreateFile(this.fileName, content);
                } else {
                    file.Text = content;
                }
            } finally {
                this.undoProvider.HistoryIsEnabled = true;
            }

        }

        public bool IsDirectory
        {
            get { return false; }
        }

        public void Delete() {
            this.undoProvider.HistoryIsEnabled = false;
            try {
                PlatformFile f = this.GetPlatformFile();
                // Deleting a file that is already gone does nothing.
                if (f != null) {
                    f.Remove();
                }
            } finally {
                this.undoProvider.HistoryIsEnabled = true;
            }
        }

        /// <summary>
        /// Looked up per call, so a file created or removed since the proxy was made is seen.
        /// </summary>
        private PlatformFile GetPlatformFile() {
            return this.project.GetPlatformFile(this.fileName);           
        }

        public void PrepareForUndo() {}
    }
}
