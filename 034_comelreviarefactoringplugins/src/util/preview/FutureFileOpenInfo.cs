using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.preview
{
    /// <summary>
    /// Opens a file that the refactoring makes: the project finds it by name when it is opened.
    /// </summary>
    public class FutureFileOpenInfo : PreviewInfoNode.OpenInfo
    {
        private SciProject project;
        private string fileName;

        public FutureFileOpenInfo(SciProject project, string fileName)
        {
            this.project = project;
            this.fileName = fileName;
        }

        public virtual SciFile getFile() { return project.findFile(fileName); }
        public virtual int getStart() { return 0; }
        public virtual int getEnd() { return 0; }
    }
}
