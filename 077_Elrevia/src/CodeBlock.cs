using System.Collections;
using Elrevia.SCI;

/// <summary>
/// A block of statements of the C# syntax tree (a method's body, a compound statement's block, a
/// catch clause's): its statements, one a statement node of the block's chain, the local variables
/// they declare, and the blocks it stands in, which the resolver looks names up through. Written
/// from its callers (StatementBase2, the statements and expressions that keep their body block).
/// </summary>
internal class CodeBlock : NamedElementBase, SciCodeBlock, SciScope, SciContainer, SciObject,
    com.tormera.openapi.sci.SciCodeBlock, com.tormera.openapi.sci.SciScope, com.tormera.openapi.sci.SciContainer, com.tormera.openapi.sci.SciObject
{
    private SciObject owner;
    private CodeBlock parentBlock;
    private ArrayList statements;

    internal CodeBlock(SciFile sciFile, SciScope containingScope, SyntaxNode node, SciObject owner, CodeBlock parentBlock)
        : base(sciFile, containingScope, node)
    {
        this.owner = owner;
        this.parentBlock = parentBlock;
    }

    /// <summary>
    /// The statements, built once: a block node's chain from its first statement, else the chain
    /// the node itself starts.
    /// </summary>
    private ArrayList GetStatements()
    {
        if (statements == null)
        {
            statements = new ArrayList();
            Statement first = node is BlockStatement && node.Kind == SyntaxNode.NodeKind.N_block ? ((BlockStatement)node).FirstStatement : node as Statement;
            for (Statement statement = first; statement != null; statement = statement.NextStatement)
            {
                SciStatement created = LanguageConstants.CreateStatement(sciFile, this, statement, this, this);
                if (created != null)
                    statements.Add(created);
            }
        }
        return statements;
    }

    /// <summary>
    /// The innermost object at the offset: inside the statement that holds it, else the block.
    /// </summary>
    internal SciObject ObjectAtOffset(int offset)
    {
        foreach (StatementBase statement in GetStatements())
        {
            if (StatementBase.ContainsOffset(statement, offset))
                return statement.ObjectAtPosition(offset);
        }
        return this;
    }

    /// <summary>
    /// The statement a statement of this block stands in: the block's owner where that is one.
    /// </summary>
    internal SciStatement GetEnclosingStatement(StatementBase statement)
    {
        return owner as SciStatement;
    }

    internal CodeBlock ParentBlock
    {
        get { return parentBlock; }
    }

    internal static com.tormera.openapi.sci.SciCodeBlock Unwrap(CodeBlock block)
    {
        return block;
    }

    internal static com.tormera.openapi.sci.SciCodeBlock GetResolveContext(CodeBlock block)
    {
        return block;
    }

    /// <summary>
    /// The block and the blocks it stands in, innermost first.
    /// </summary>
    internal static com.tormera.openapi.sci.SciCodeBlock[] GetEnclosingContexts(CodeBlock block)
    {
        ArrayList blocks = new ArrayList();
        for (CodeBlock current = block; current != null; current = current.parentBlock)
            blocks.Add(current);
        return (com.tormera.openapi.sci.SciCodeBlock[])blocks.ToArray(typeof(com.tormera.openapi.sci.SciCodeBlock));
    }

    IEnumerable SciCodeBlock.Statements
    {
        get { return GetStatements(); }
    }

    SciObject SciCodeBlock.Owner
    {
        get { return owner; }
    }

    /// <summary>
    /// The local variables the block's declarations declare.
    /// </summary>
    IEnumerable SciScope.DeclaredElements
    {
        get
        {
            ArrayList elements = new ArrayList();
            foreach (SciStatement statement in GetStatements())
            {
                if (statement is SciDeclarationStatement)
                    elements.AddRange(new ArrayList((ICollection)((SciDeclarationStatement)statement).Elements));
            }
            return elements;
        }
    }

    bool SciScope.IsDeleted
    {
        get { return false; }
    }

    void SciScope.VisitReferences(SciReferenceVisitor visitor)
    {
        foreach (SciStatement statement in GetStatements())
            statement.VisitReferences(visitor);
    }

    void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
        foreach (SciStatement statement in GetStatements())
            statement.VisitReferences(visitor, referencedElement);
    }

    void SciScope.VisitExpressions(SciExpressionVisitor visitor)
    {
        foreach (SciStatement statement in GetStatements())
            statement.VisitExpressions(visitor);
    }

    void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
    {
        foreach (SciStatement statement in GetStatements())
            statement.VisitExpressions(visitor, expressionKind);
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor)
    {
        foreach (SciStatement statement in GetStatements())
            visitor(statement);
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
    {
        foreach (SciStatement statement in GetStatements())
        {
            if ((int)statement.Kind == statementKind)
                visitor(statement);
        }
    }

    IEnumerable SciContainer.Objects
    {
        get { return GetStatements(); }
    }

    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
    {
        return null;
    }

    bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
    {
        return false;
    }

    private SciCodeBlock AsCodeBlock()
    {
        return this;
    }

    private SciScope AsScope()
    {
        return this;
    }

    private SciContainer AsContainer()
    {
        return this;
    }

    com.tormera.openapi.sci.@enum.SciStatementEnumeration com.tormera.openapi.sci.SciCodeBlock.statements()
    {
        return new Elrevia.SCI.VS.SciStatementEnumerationAdapter(AsCodeBlock().Statements);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciCodeBlock.getOwner()
    {
        return (com.tormera.openapi.sci.SciObject)AsCodeBlock().Owner;
    }

    bool com.tormera.openapi.sci.SciScope.isDeleted()
    {
        return AsScope().IsDeleted;
    }

    com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements()
    {
        return new Elrevia.SCI.VS.SciElementEnumerationAdapter(AsScope().DeclaredElements);
    }

    void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
    {
        AsScope().VisitReferences(new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor).ReferenceVisitor, (SciElement)referencedElement);
    }

    void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
    {
        AsScope().VisitReferences(new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor).ReferenceVisitor);
    }

    void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind)
    {
        foreach (com.tormera.openapi.sci.SciStatement statement in GetStatements())
        {
            if (statement.getKind() == statementKind)
                statement.accept(visitor);
        }
    }

    void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
    {
        foreach (com.tormera.openapi.sci.SciStatement statement in GetStatements())
            statement.accept(visitor);
    }

    void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
    {
        foreach (com.tormera.openapi.sci.SciStatement statement in GetStatements())
            statement.visitExpressions(visitor, expressionKind);
    }

    void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
    {
        foreach (com.tormera.openapi.sci.SciStatement statement in GetStatements())
            statement.visitExpressions(visitor);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
    {
        return (com.tormera.openapi.sci.SciObject)AsContainer().Paste((SciObject)@object, (SciObject)anchor, before);
    }

    bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
    {
        return AsContainer().CanPaste((SciObject)@object, (SciObject)anchor, before);
    }

    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
    {
        return new Elrevia.SCI.VS.SciObjectEnumerationAdapter(AsContainer().Objects);
    }
}
