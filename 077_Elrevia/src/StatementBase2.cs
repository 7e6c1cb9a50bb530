/*
 * Base for statements that own a code block. It builds the block once, from the node that
 * getBlockNode returns, and caches it in codeBlock. Position lookup, reference and expression
 * visits and statement visits are all routed through that block. Subclasses choose the block's
 * node by overriding getBlockNode.
 */
using Elrevia.SCI;

internal partial class StatementBase2 : StatementBase, SciCompoundStatement, global::com.tormera.openapi.sci.@SciCompoundStatement
{
    SciCodeBlock codeBlock;

    public StatementBase2(SciFile sciFile, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        : base(sciFile, node, owner, bodyBlock)
    {
    }

    /// <summary>
    /// The node of the statement's block: the statement's own node, unless a statement that holds
    /// more than its block says otherwise.
    /// </summary>
    protected virtual SyntaxNode getBlockNode()
    {
        return node;
    }

    internal override SciObject ObjectAtPosition(int offset)
    {
        SciCodeBlock block = AsCompoundStatement().CodeBlock;
        // An offset outside the block resolves to this statement; an offset inside it is passed to
        // the block to find the innermost object.
        if (!StatementBase.ContainsOffset(AsCompoundStatement().CodeBlock, offset)) return this;
        return (block as CodeBlock).ObjectAtOffset(offset);
    }

    SciCodeBlock SciCompoundStatement.CodeBlock
    {
        get
        {
            if (codeBlock == null)
            {
                SyntaxNode node = this.getBlockNode();
                // A null block node returns null without caching, so each later read tries again.
                if (node == null) return null;
                SciScope containingScope = null;
                // The block's scope is the owner itself when the owner is a scope, otherwise the
                // owner's containing scope.
                if (OwnerObject is SciScope)
                {
                    containingScope = OwnerObject as SciScope;
                }
                else
                {
                    containingScope = OwnerObject.ContainingScope;
                }
                codeBlock = new CodeBlock(sciFile, containingScope, node, this, base.BodyBlock());
            }
            return codeBlock;
        }
    }

    public override void VisitReferences(SciReferenceVisitor visitor)
    {
        ExpressionAcceptor.Visit(AsCompoundStatement().CodeBlock, visitor);
    }

    public override void VisitExpressions(SciExpressionVisitor visitor)
    {
        ExpressionAcceptor.Visit(AsCompoundStatement().CodeBlock, visitor);
    }

    /// <summary>
    /// Statement visits cover the block's statements through its scope interface, and the return
    /// value is always null.
    /// </summary>
    object SciStatement.Accept(SciStatementVisitor visitor)
    {
        ((SciScope)AsCompoundStatement().CodeBlock).VisitStatements(visitor);
        return null;
    }

    SciCompoundStatement AsCompoundStatement()
    {
        return this;
    }

    #region SciCompoundStatement Members

    global::com.tormera.openapi.sci.@SciCodeBlock global::com.tormera.openapi.sci.@SciCompoundStatement.getCodeBlock()
    {
        return AsCompoundStatement().CodeBlock as global::com.tormera.openapi.sci.@SciCodeBlock;
    }

    #endregion
}
