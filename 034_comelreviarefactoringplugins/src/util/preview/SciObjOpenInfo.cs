using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.preview
{
    /// <summary>
    /// Opens a file, or the text of a code-model object in its file: the whole text when
    /// selected, else the caret at its start.
    /// </summary>
    public class SciObjOpenInfo : PreviewInfoNode.OpenInfo
    {
        private SciFile file;
        private int start;
        private int end;

        public SciObjOpenInfo(SciFile file) : this(file, false)
        {
        }

        public SciObjOpenInfo(SciFile file, bool selected)
        {
            this.file = file;
        }

        public SciObjOpenInfo(SciObject obj, bool selected) : this(obj.getContainingFile(), obj.getPositions(), selected)
        {
        }

        public SciObjOpenInfo(SciFile file, SciTextPositions positions, bool selected)
        {
            this.file = file;
            if (positions != null)
            {
                start = positions.getStartOffset();
                end = selected ? positions.getEndOffset() : start;
            }
        }

        public virtual SciFile getFile() { return file; }
        public virtual int getStart() { return start; }
        public virtual int getEnd() { return end; }
    }
}
