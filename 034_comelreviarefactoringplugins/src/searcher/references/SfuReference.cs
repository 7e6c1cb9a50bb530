/*
 * Plain holder for one reference hit: the element, the file it lies in, and its start and end text
 * offsets.
 */
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    public class SfuReference
    {
        public SciElement element;
        public SciFile file;
        public int startOffset;
        public int endOffset;

        public SfuReference(int s, int e, SciElement el, SciFile f)
        {
            this.startOffset = s;
            this.endOffset = e;
            this.element = el;
            this.file = f;
        }
    }
}
