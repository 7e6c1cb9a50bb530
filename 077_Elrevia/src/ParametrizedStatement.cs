/*
 * Wraps a guarded statement, a guard plus one body statement, as a statement that is also a scope
 * and a container. ParameterObject and BodyStatement rebuild the guard and the body from the
 * syntax node on each read. The scope's declared elements are collected only once, from a
 * declaration guard, and kept in declaredElements. Reference and expression walks visit the guard
 * first and then the body. The container members call Diagnostics.NotSupported and return empty
 * results, and the external-API members convert arguments and results through as casts, adapters
 * and visitor proxies.
 */
using System.Collections.Generic;
using Elrevia.SCI;
using System.Collections;

internal partial class ParametrizedStatement : StatementBase, SciParametrizedStatement, SciScope, SciContainer,
    global::com.tormera.openapi.sci.@SciParametrizedStatement,
    global::com.tormera.openapi.sci.@SciScope,
    global::com.tormera.openapi.sci.@SciContainer
{
    /// <summary>
    /// Filled on the first DeclaredElements read and not refreshed afterwards, even though the
    /// guard object itself is rebuilt on each read.
    /// </summary>
    ArrayList declaredElements;
    public ParametrizedStatement(SciFile sciFile, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        : base(sciFile, node, owner, bodyBlock)
    {
    }

    SciParametrizedStatement AsParametrizedStatement()
    {
        return this;
    }

    internal override SciObject ObjectAtPosition(int offset)
    {
        // Only the guard is checked; any other offset returns this statement itself without
        // descending into the body.
        SciObject @object = AsParametrizedStatement().ParameterObject;
        if (StatementBase.ContainsOffset(@object, offset))
        {
            return @object;
        }
        return this;
    }

    SciContainer AsContainer()
    {
        return this;
    }

    SciScope AsScope()
    {
        return this;
    }

    /// <summary>
    /// The guard (a lock's or using's expression, a using's or fixed's declaration), built on each
    /// read as the body is.
    /// </summary>
    SciObject SciParametrizedStatement.ParameterObject
    {
        get { return ParametrizedCompoundStatement.CreateParameter(sciFile, scope, ((GuardedStatement)this.node).GuardExpression, this, base.BodyBlock()); }
    }

    SciStatement SciParametrizedStatement.BodyStatement
    {
        get
        {
            GuardedStatement guarded = (GuardedStatement)this.node;
            // The body node is cast to Statement and built by the shared factory with this
            // statement as owner, giving a new wrapper on each read.
            return global::LanguageConstants.CreateStatement(sciFile, scope, (Statement)guarded.GuardedBody, this, base.BodyBlock());
        }
    }

    IEnumerable SciScope.DeclaredElements
    {
        get
        {
            // An expression guard declares nothing, so the list stays empty but is still cached,
            // and later reads don't rebuild it.
            if (declaredElements == null)
            {
                declaredElements = new ArrayList();
                SciObject @object = AsParametrizedStatement().ParameterObject;
                if (@object is SciDeclarationStatement)
                {
                    SciDeclarationStatement declaration = (SciDeclarationStatement)@object;
                    foreach (SciElement element in declaration.Elements)
                    {
                        declaredElements.Add(element);
                    }
                }
            }
            return declaredElements;
        }
    }

    bool SciScope.IsDeleted
    {
        get
        {
            global::Diagnostics.NotSupported();
            return false;
        }
    }

    void SciScope.VisitReferences(SciReferenceVisitor visitor)
    {
        // Scope visits are handed to the statement interface of this same object.
        base.AsStatement().VisitReferences(visitor);
    }

    void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
        base.AsStatement().VisitReferences(visitor, referencedElement);
    }

    void SciScope.VisitExpressions(SciExpressionVisitor visitor)
    {
        base.AsStatement().VisitExpressions(visitor);
    }

    void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
    {
        base.AsStatement().VisitExpressions(visitor, expressionKind);
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor)
    {
        base.AsStatement().Accept(visitor);
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
    {
        // Kind-filtered statement visits go through StatementKindVisitor with this statement as
        // the root.
        StatementKindVisitor.Visit(this, visitor, statementKind);
    }

    IEnumerable SciContainer.Objects
    {
        get
        {
            global::Diagnostics.NotSupported();
            return new EmptyEnumerable();
        }
    }

    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
    {
        global::Diagnostics.NotSupported();
        return null;
    }

    bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
    {
        global::Diagnostics.NotSupported();
        return false;
    }

    global::com.tormera.openapi.sci.@SciObject global::com.tormera.openapi.sci.@SciParametrizedStatement.getParameterObject()
    {
        return AsParametrizedStatement().ParameterObject as global::com.tormera.openapi.sci.@SciObject;
    }

    global::com.tormera.openapi.sci.@SciStatement global::com.tormera.openapi.sci.@SciParametrizedStatement.getBodyStatement()
    {
        return AsParametrizedStatement().BodyStatement as global::com.tormera.openapi.sci.@SciStatement;
    }

    bool global::com.tormera.openapi.sci.@SciScope.isDeleted()
    {
        return AsScope().IsDeleted;
    }

    global::com.tormera.openapi.sci.@enum.SciElementEnumeration global::com.tormera.openapi.sci.@SciScope.declaredElements()
    {
        // The internal element list is wrapped in an adapter to produce the external enumeration
        // type.
        return new global::Elrevia.SCI.VS.SciElementEnumerationAdapter(AsScope().DeclaredElements);
    }

    void global::com.tormera.openapi.sci.@SciScope.visitReferences(global::com.tormera.openapi.sci.visitor.@SciReferenceVisitor visitor, global::com.tormera.openapi.sci.@SciElement referencedElement)
    {
        // The proxy wraps the external visitor so the internal visit can call it;
        // referencedElement is cast with as, so an element of any other type arrives as null.
        global::Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new global::Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsScope().VisitReferences(proxy.ReferenceVisitor, referencedElement as global::Elrevia.SCI.SciElement);
    }

    void global::com.tormera.openapi.sci.@SciScope.visitReferences(global::com.tormera.openapi.sci.visitor.@SciReferenceVisitor visitor)
    {
        global::Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new global::Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsScope().VisitReferences(proxy.ReferenceVisitor);
    }

    void global::com.tormera.openapi.sci.@SciScope.visitStatements(global::com.tormera.openapi.sci.visitor.@SciStatementVisitor visitor, int statementKind)
    {
    }

    void global::com.tormera.openapi.sci.@SciScope.visitStatements(global::com.tormera.openapi.sci.visitor.@SciStatementVisitor visitor)
    {
    }

    void global::com.tormera.openapi.sci.@SciScope.visitExpressions(global::com.tormera.openapi.sci.visitor.@SciExpressionVisitor visitor, int expressionKind)
    {
    }

    void global::com.tormera.openapi.sci.@SciScope.visitExpressions(global::com.tormera.openapi.sci.visitor.@SciExpressionVisitor visitor)
    {
    }

    global::com.tormera.openapi.sci.@SciObject global::com.tormera.openapi.sci.@SciContainer.paste(global::com.tormera.openapi.sci.@SciObject @object, global::com.tormera.openapi.sci.@SciObject anchor, bool before)
    {
        // Arguments are cast with as to internal types, so objects that aren't internal ones
        // arrive as null.
        return AsContainer().Paste(@object as global::Elrevia.SCI.SciObject, anchor as global::Elrevia.SCI.SciObject, before) as global::com.tormera.openapi.sci.@SciObject;
    }

    bool global::com.tormera.openapi.sci.@SciContainer.canPaste(global::com.tormera.openapi.sci.@SciObject @object, global::com.tormera.openapi.sci.@SciObject anchor, bool before)
    {
        return AsContainer().CanPaste(@object as global::Elrevia.SCI.SciObject, anchor as global::Elrevia.SCI.SciObject, before);
    }

    global::com.tormera.openapi.sci.@enum.SciObjectEnumeration global::com.tormera.openapi.sci.@SciContainer.objects()
    {
        return new global::Elrevia.SCI.VS.SciObjectEnumerationAdapter(AsContainer().Objects);
    }

    public override void VisitReferences(SciReferenceVisitor visitor)
    {
        // A declaration guard visits its references as a statement, an expression guard through
        // its own visit, and any other kind of guard is skipped.
        SciObject object1 = AsParametrizedStatement().ParameterObject;
        if (object1 != null)
        {
            if (object1 is SciStatement)
            {
                (object1 as SciStatement).VisitReferences(visitor);
            }
            else if (object1 is SciExpression)
            {
                (object1 as SciExpression).VisitReferences(visitor);
            }
        }
        // The body is visited after the guard, and a null body is skipped.
        SciStatement s = AsParametrizedStatement().BodyStatement;
        if (s != null)
        {
            s.VisitReferences(visitor);
        }
    }

    public override void VisitExpressions(SciExpressionVisitor visitor)
    {
        SciObject obj = AsParametrizedStatement().ParameterObject;
        if (obj != null)
        {
            if (obj is SciStatement)
            {
                (obj as SciStatement).VisitExpressions(visitor);
            }
            else if (obj is SciExpression)
            {
                // Unlike the reference walk, an expression guard is handed to the visitor delegate
                // itself instead of being walked through its own VisitExpressions.
                visitor((obj as SciExpression));
            }
        }
        // Expressions from the guard reach the visitor before those from the body.
        SciStatement s = AsParametrizedStatement().BodyStatement;
        if (s != null)
        {
            s.VisitExpressions(visitor);
        }
    }
}
