namespace com.elrevia.refactoring.plugins.changes
{
    using com.elrevia.refactoring.plugins.changer;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.service;
    using com.elrevia.tg.sci;
    /// <summary>
    /// Replaces the text of one expression and keeps the node so the preview can be updated after
    /// the change runs.
    /// </summary>
    public class ExpressionChange : Change
    {
        private SciExpression expression; // expression to change
        private string newText; // new content

        public ExpressionChange(SciExpression expression, string newText)
            : base()
        {
            this.expression = expression;
            this.newText = newText;
        }

        ///<summary>
        /// Method for ref. param processing.
        /// It canot modify this.newText direclty. But
        /// this cchange will hold it, and allows
        /// to obtain under its own job :)
        /// </summary>
        public virtual SciExpression getExpression()
        {
            return this.expression;
        }
        public virtual string getNewText()
        {
            return this.newText;
        }

        /// <summary>
        /// This method creates node in NodeBuilder AFTER this
        /// class traversal on source finished
        /// </summary>
        /// <roseuid>4196F9270151</roseuid>
        public virtual void createPreviewNode(PreviewTreeBuilder builder, NodesKeeper vault)
        {
            // Registering the node under this change lets perform() later attach open info through
            // vault.changeOpenInfo.
            MutablePreviewNode node = builder.addNode(this.expression);
            vault.registerPreviewNode(node, this);
        }

        /// <summary>
        /// Performes change with the help of changer
        /// </summary>
        /// <roseuid>4196F64F035F</roseuid>
        public virtual void perform(Changer changer, NodesKeeper vault)
        {
            // A null result means no text was written, so the preview node keeps no open position.
            SciTextPositions val = changer.replaceExpression(this.expression, this.newText);
            if (null != val)
            {
                vault.changeOpenInfo(this, expression.getContainingFile(), val);
            }
        }

        /// <summary>
        /// Method, used to accumulate Files to be open after operation.
        /// </summary>
        public virtual SciFile[] getAffectedFiles()
        {
            SciFile[] res = new SciFile[] { expression.getContainingFile() };
            return res;
        }
    }
}
