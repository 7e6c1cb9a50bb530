namespace com.elrevia.refactoring.plugins.changes
{
    using com.elrevia.refactoring.plugins.changer;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.service;
    using com.elrevia.tg.sci;

    /// <summary>
    /// This change types name of element. However it types the name
    /// only after element it was created for is created by another changes (see ThrowsChange)
    /// </summary>
    public class FutureReferenceChange : Change
    {
        private SciElementGetter toTraverse; // who will give us future references
        private int refNum; // which reference is this
        private string newText; // new content
        private SciReference oldReference; // original reference

        public FutureReferenceChange(SciElementGetter toTraverse, int refNum, string newText, SciReference oldReference):
            base()
        {
            this.toTraverse = toTraverse;
            this.refNum = refNum;
            this.newText = newText;
            this.oldReference = oldReference;
        }
        public virtual void createPreviewNode(PreviewTreeBuilder builder, NodesKeeper vault)
        {
            MutablePreviewNode cell = builder.addNode(this.oldReference);
            // Open info is cleared because the target element does not exist until the change
            // runs.
            cell.setOpenInfo(null, true);
        }

        public virtual void perform(Changer changer, NodesKeeper vault)
        {
            changer.changeFutureReference(toTraverse, refNum, newText);
        }
        public virtual SciFile[] getAffectedFiles()
        {
            // No files are listed because the target file is known only after other changes create
            // the element.
            SciFile[] res = new SciFile[0 ];
            return res;
        }
    }
}
