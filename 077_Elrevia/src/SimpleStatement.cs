/*
 * Represents a statement whose kind is fixed once, at construction, as Empty, Label or NA, based
 * on its syntax node. It re-implements both the Elrevia.SCI and com.tormera.openapi.sci statement
 * and object interfaces. The com.tormera members forward through AsObject or AsStatement to the
 * Elrevia members, casting results and arguments between the two interface families, so any object
 * passed across must implement both. Expression and reference visiting reports nothing here,
 * because the overrides have empty bodies.
 */
using System;

internal class SimpleStatement : StatementBase, Elrevia.SCI.SciStatement, Elrevia.SCI.SciObject, com.tormera.openapi.sci.SciStatement, com.tormera.openapi.sci.SciObject
{
    /// <summary>
    /// Set in the constructor and never reassigned. It is read only through the explicit
    /// SciStatement.Kind property.
    /// </summary>
    private Elrevia.SCI.SciStatementKind kind;

    public SimpleStatement(Elrevia.SCI.SciFile sciFile, SyntaxNode node, Elrevia.SCI.SciObject owner, CodeBlock bodyBlock)
        : base(sciFile, node, owner, bodyBlock)
    {
        // A null node, or any node kind other than an empty or label statement, yields NA. For
        // example, a label statement node gives Label.
        kind = node != null && node.Kind == SyntaxNode.NodeKind.N_empty_statement ? Elrevia.SCI.SciStatementKind.Empty
            : node != null && node.Kind == SyntaxNode.NodeKind.N_label_statement ? Elrevia.SCI.SciStatementKind.Label
            : Elrevia.SCI.SciStatementKind.NA;
    }

    // Ovveriden methods

    public override void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor) 
    {
    }

    /// <summary>
    /// This override and the VisitReferences override above have empty bodies. A visitor passed
    /// here, or routed here by the interface methods, is never called.
    /// </summary>
    public override void VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor)
    {
    }

    // Statements >>
    Elrevia.SCI.SciStatementKind Elrevia.SCI.SciStatement.Kind
    {
        // This class re-declares SciStatement, so for interface calls this explicit property
        // replaces StatementBase's version. The constructor's kind is returned instead of the
        // enum's default value.
        get
        {
            return kind;
        }
    }

    /// <summary>
    /// Casting this to the interface sends later member accesses through the Elrevia.SCI.SciObject
    /// interface mapping, which reaches the explicit implementations for that interface.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    private Elrevia.SCI.SciObject AsObject()
    {
        return this;
    }

    /// <summary>
    /// Because of this cast, AsStatement().Kind resolves to the explicit Kind property above and
    /// not to the base class's default.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    private Elrevia.SCI.SciStatement AsStatement()
    {
        return this;
    }

    // << Statements

    bool com.tormera.openapi.sci.SciObject.isReadOnly()
    {
        return this.AsObject().ReadOnly;
    }

    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
    {
        // Each com.tormera getter forwards to the Elrevia member and casts the result. The cast
        // throws InvalidCastException if a non-null result does not also implement the com.tormera
        // type.
        return (com.tormera.openapi.sci.SciProject)this.AsObject().Project;
    }

    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
    {
        return (com.tormera.openapi.sci.SciFile)this.AsObject().ContainingFile;
    }

    Object com.tormera.openapi.sci.SciObject.getUserProperty(Object key)
    {
        // Reads and writes go straight to the UserData indexer, so a missing key behaves however
        // that indexer does.
        return this.AsObject().UserData[key];
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
    {
        // The argument is cast to the Elrevia interface before forwarding, so a newObject that
        // implements only the com.tormera interface makes the cast throw.
        return (com.tormera.openapi.sci.SciObject)this.AsObject().Replace((Elrevia.SCI.SciObject)newObject);
    }

    com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
    {
        return (com.tormera.openapi.sci.SciScope)this.AsObject().ContainingScope;
    }

    bool com.tormera.openapi.sci.SciObject.canDelete()
    {
        return this.AsObject().CanDelete();
    }

    void com.tormera.openapi.sci.SciObject.delete()
    {
        this.AsObject().Delete();
    }

    void com.tormera.openapi.sci.SciObject.setUserProperty(Object key, Object value)
    {
        this.AsObject().UserData[key] = value;
    }

    bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
    {
        return this.AsObject().CanReplace((Elrevia.SCI.SciObject)newObject);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
    {
        return (com.tormera.openapi.sci.SciObject)this.AsObject().Copy();
    }

    bool com.tormera.openapi.sci.SciObject.canCut()
    {
        return this.AsObject().CanCut();
    }

    com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
    {
        // Positions are not cast. They are wrapped in a new JTextPositions on every call.
        return new Elrevia.SCI.VS.JTextPositions(this.AsObject().Positions);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
    {
        return (com.tormera.openapi.sci.SciObject)this.AsObject().Cut();
    }

    String com.tormera.openapi.sci.SciObject.getText()
    {
        return this.AsObject().GetText();
    }

    String com.tormera.openapi.sci.SciObject.getLanguage()
    {
        return this.AsObject().Language;
    }

    int com.tormera.openapi.sci.SciStatement.getKind()
    {
        // Converts the enum to its underlying integer, so callers of the com.tormera interface see
        // the numeric value of Empty, Label or NA.
        return (int)this.AsStatement().Kind;
    }

    com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciStatement.getContainingBlock()
    {
        return (com.tormera.openapi.sci.SciCodeBlock)this.AsStatement().ContainingBlock;
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciStatement.getOwner()
    {
        return (com.tormera.openapi.sci.SciObject)this.AsStatement().Owner;
    }

    Object com.tormera.openapi.sci.SciStatement.accept(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
    {
        // Returns null without ever calling the visitor.
        return null;
    }

    void com.tormera.openapi.sci.SciStatement.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
    {
    }

    void com.tormera.openapi.sci.SciStatement.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
    {
    }

    void com.tormera.openapi.sci.SciStatement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
    {
        // Wraps the com.tormera visitor in a proxy whose ReferenceVisitor delegate fits the
        // Elrevia visitor type. With this class's empty VisitReferences, that delegate is never
        // invoked.
        Elrevia.SCI.VS.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        this.AsStatement().VisitReferences(visitorProxy.ReferenceVisitor);
    }
    
    void com.tormera.openapi.sci.SciStatement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
    {
        Elrevia.SCI.VS.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        // Routes through the interface's two-argument VisitReferences, with the element cast to
        // the Elrevia interface.
        this.AsStatement().VisitReferences(visitorProxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
    }
    
}
