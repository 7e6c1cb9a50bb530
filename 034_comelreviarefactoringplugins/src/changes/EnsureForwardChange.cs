/*
 * Queues one call, changer.ensureForward(anchor, neededClass), to be made when the list is
 * performed. It adds nothing to the preview and reports only the anchor's file as affected.
 */
namespace com.elrevia.refactoring.plugins.changes
{
    using com.elrevia.refactoring.plugins.changer;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.tg.sci;
    public class EnsureForwardChange : Change
    {
        private SciObject anchor;
        private SciClass neededClass;

        /// <roseuid>42D021DB0108</roseuid>
        public EnsureForwardChange(SciObject anchor, SciClass neededClass)
            : base()
        {
            this.anchor = anchor;
            this.neededClass = neededClass;
        }

        /// <summary>
        /// Left empty, so this change shows no node in the preview tree.
        /// </summary>
        public virtual void createPreviewNode(PreviewTreeBuilder builder, NodesKeeper vault)
        {
        }

        public virtual void perform(Changer changer, NodesKeeper vault)
        {
            changer.ensureForward(anchor, neededClass);
        }

        public virtual SciFile[] getAffectedFiles()
        {
            // Only the anchor's file is listed, even if neededClass is declared in another file.
            SciFile[] res = new SciFile[] { anchor.getContainingFile() };
            return res;
        }
    }
}
