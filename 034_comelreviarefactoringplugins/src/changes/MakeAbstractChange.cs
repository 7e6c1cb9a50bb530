/*
 * Queues one call to changer.makeAbstract for a single element, always passing true as the flag.
 * The preview shows the element through builder.addNode(element, true), and the only affected file
 * is the element's containing file. Nothing is registered in the vault, so no preview node has its
 * open info updated after the change is performed.
 */
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
namespace com.elrevia.refactoring.plugins.changes
{
    public class MakeAbstractChange : Change
    {
        private SciElement element;

        public MakeAbstractChange(SciElement elt)
        {
            this.element = elt;
        }

        /// <summary>
        /// Adds preview node for this change to node builder
        /// </summary>
        /// <roseuid>4336CA6D0080</roseuid>
        public virtual void createPreviewNode(PreviewTreeBuilder builder, NodesKeeper vault)
        {
            builder.addNode(element, true);
        }

        /// <summary>
        /// Performes change with the helpd of changer
        /// </summary>
        /// <roseuid>433406C201FB</roseuid>
        public virtual void perform(Changer changer, NodesKeeper vault)
        {
            changer.makeAbstract(element, true);
        }

        public virtual SciFile[] getAffectedFiles()
        {
            SciFile[] res = new SciFile[] { element.getContainingFile() };
            return res;
        }
    }
}
