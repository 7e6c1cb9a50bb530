namespace com.elrevia.refactoring.plugins.changes
{
    using com.elrevia.refactoring.plugins.changer;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.service;
    using com.elrevia.tg.sci;
    public class AliasChange : Change
    {
        private SciClass refClass; // reference to change
        private string newNspName; // new namespace FQN
        private SciAliasDirective alias; // The alias

        public AliasChange(SciAliasDirective alias, SciClass refClass, string newNspName)
        {
            this.alias = alias;
            this.refClass = refClass;
            this.newNspName = newNspName;
        }

        /// <summary>
        /// This method creates node in NodeBuilder AFTER this
        /// class traversal on source finished
        /// </summary>
        /// <roseuid>4196F9270151</roseuid>
        public virtual void createPreviewNode(PreviewTreeBuilder builder, NodesKeeper vault)
        {
            MutablePreviewNode res = builder.addNode(this.alias);
            vault.registerPreviewNode(res, this);
        }

        /// <summary>
        /// Execute the change
        /// </summary>
        /// <roseuid>4196FC2302FA</roseuid>
        public virtual void perform(Changer changer, NodesKeeper vault)
        {
            // The fact that refClass == null is used by NestedMoveRefactoring
            // when alias refers to class contained in class moved, in this case
            // alias will be removed
            if (null == refClass)
            {
                // A null reference text removes the alias, and null open info means there is
                // nothing to open afterward.
                changer.changeReference(this.alias, (string)null);
                vault.changeOpenInfo(this, null, null);
                return;
            }
            // With no new namespace the alias is pointed at refClass as it stands; otherwise it
            // gets the class name built under newNspName.
            SciTextPositions val = (null == newNspName) ? changer.changeReference(alias, refClass) : changer.changeReference(alias, SciTools.buildNewFQName(newNspName, refClass));
            // A null result means nothing was written, so the preview open info is left as it was.
            if (null != val)
            {
                vault.changeOpenInfo(this, alias.getContainingFile(), val);
            }
        }

        public virtual SciFile[] getAffectedFiles()
        {
            SciFile[] res = new SciFile[] { alias.getContainingFile() };
            return res;
        }
    }
}
