/*
 * Gives the undo system file access through the source code model. A file is found by qualified
 * name in a SciProject. Creation and text writes go to the platform project and platform file
 * behind the model objects, reached by casting to SourceProject and SourceFile. The undo history
 * is not switched off here.
 */
using System;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using VFS;

namespace Elrevia.Studio.Together.Impl.Undo
{
    class SciFileProxy : IFileProxy
    {
        private SciProject project;
        private string fileName;

        /// <summary>
        /// Name and project are captured now; a later rename of the file is not followed.
        /// </summary>
        public SciFileProxy(SciFile sciFile) {
            this.fileName = sciFile.QualifiedName;
            this.project = sciFile.Project;
        }

        public SciFileProxy(string fileName, SciProject project) {
            this.project = project;
            this.fileName = fileName;
        }

        public string GetContent() {
            SciFile f = this.GetSciFile();
            // Returns null when the file is no longer in the model, because FindFile may return
            // null.
            if (f == null) {
                return null;
            }
            String text = f.GetText();
            return text;
        }

        public string FilePath
        {
            get { return this.fileName; }
        }

        /// <summary>
        /// The cast requires the model project to be a SourceProject, or it throws
        /// InvalidCastException.
        /// </summary>
        public void Create() {
            ((SourceProject)this.project).platformProject.CreateFile(this.fileName, null);
        }

        public void SetContent(string content) {
            SciFile file = this.GetSciFile();
            // A missing file is created empty through the platform project and then given the
            // text.
            if (file != null){
                ((SourceFile)file).platformFile.Text = content;
            }else{
                ((SourceProject)this.project).platformProject.CreateFile(this.fileName, null).Text = content;
            }
        }

        public bool IsDirectory
        {
            get { return false; }
        }

        public void Delete() {
            SciFile file = this.GetSciFile();
            // Delete does nothing when the file is no longer in the model.
            if (file != null) {
                file.Delete();
            }
        }

        public void PrepareForUndo() {
        }

        private SciFile GetSciFile() {
            // The file is sought afresh on every call by the stored qualified name.
            return this.project.FindFile(this.fileName);           
        }

     }
}
