namespace com.elrevia.refactoring.plugins.changes
{
    using com.elrevia.refactoring.plugins.changer;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.tg.sci;
    /// <summary>
    /// This change sets access modifier for property accessor
    /// </summary>
    public class AccessorVisibilityChange : VisibilityChange
    {
        private SciAccessor accessor;

        /// <summary>
        /// Base element and name are null because this change works only through the accessor.
        /// </summary>
        public AccessorVisibilityChange(SciAccessor acc, int visibility)
            : base(null, null, visibility)
        {
            accessor = acc;
        }

        /// <summary>
        /// Adds preview node for this change to node builder
        /// </summary>
        /// <roseuid>4336CA6D0080</roseuid>
        public override void createPreviewNode(PreviewTreeBuilder builder, NodesKeeper vault)
        {
            // Unlike other changes, no node is registered with the vault, so no open info is
            // updated later.
            builder.addNode(accessor, true);
        }

        /// <summary>
        /// Performes change with the help of changer
        /// </summary>
        /// <roseuid>433406C201FB</roseuid>
        public override void perform(Changer changer, NodesKeeper vault)
        {
            changer.changeProperty(accessor, getVisibility(), true);
        }

        public override SciFile[] getAffectedFiles()
        {
            SciFile[] res = new SciFile[] { accessor.getContainingFile() };
            
            return res;
        }
    }
} 
