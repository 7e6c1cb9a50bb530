using System.Collections;
using Elrevia.SCI;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using Elrevia.SCI.CSharp;
#endif
internal partial class ForStatement : StatementBase, SciLoopStatement, SciStatement, SciScope, SciContainer, SciObject,
    com.tormera.openapi.sci.SciLoopStatement, com.tormera.openapi.sci.SciStatement,
    com.tormera.openapi.sci.SciScope, com.tormera.openapi.sci.SciContainer,
    com.tormera.openapi.sci.SciObject {
    /// <summary>
    /// Cache filled on the first DeclaredElements read and never rebuilt after that, so later
    /// changes to the initializer are not reflected.
    /// </summary>
    private ArrayList declaredElements;

    /// <summary>
    /// One class serves while, do and for loops; which one it is comes from the inherited Kind.
    /// </summary>
    public ForStatement(SciFile sciFile, SyntaxNode node, SciObject owner, CodeBlock bodyBlock) : base(sciFile,
        node, owner, bodyBlock) {
    }

    /// <summary>
    /// Returns null for any kind other than while, do or for, and that null is what gets passed to
    /// the expression factory.
    /// </summary>
    private SyntaxNode GetRepeatConditionNode() {
        SyntaxNode a = null;
        switch (((SciStatement) this).Kind) {
            case Elrevia.SCI.SciStatementKind.While:
                a = (node as WhileStatement).Condition;
                break;

            case Elrevia.SCI.SciStatementKind.DoWhile:
                a = (node as DoStatement).Condition;
                break;

            case Elrevia.SCI.SciStatementKind.For:
                a = (node as ForStatement2).Condition;
                break;
        }
        return a;
    }

    /// <summary>
    /// Always null: no loop kind here has a separate exit condition.
    /// </summary>
    private SyntaxNode GetExitConditionNode() {
        return null;
    }

    /// <summary>
    /// Searches the child parts in order: initializer, exit condition, repeat condition, body. If
    /// the offset falls inside none of them, the loop statement itself is returned.
    /// </summary>
    internal override SciObject ObjectAtPosition(int offset) {
        StatementBase a = AsLoopStatement().Initialization as StatementBase;
        if (a != null && StatementBase.ContainsOffset(a, offset)) {
            return a.ObjectAtPosition(offset);
        }
        ExpressionBase b = AsLoopStatement().ExitCondition as ExpressionBase;
        if (b != null && StatementBase.ContainsOffset(b, offset)) {
            return b.ObjectAtPosition(offset);
        }
        b = AsLoopStatement().RepeatCondition as ExpressionBase;
        if (b != null && StatementBase.ContainsOffset(b, offset)) {
            return b.ObjectAtPosition(offset);
        }
        a = AsLoopStatement().BodyStatement as StatementBase;
        if (a != null && StatementBase.ContainsOffset(a, offset)) {
            return a.ObjectAtPosition(offset);
        }
        return (SciLoopStatement) this;
    }

    /// <summary>
    /// Only a for loop has an initialization: its declaration, or its expression list. While and
    /// do loops give null.
    /// </summary>
    SciStatement SciLoopStatement.Initialization {
        get {
            if (SciStatementKind.For != ((SciStatement) this).Kind || (node as ForStatement2).Initialization == null) {
                return null;
            }
            SyntaxNode init = (node as ForStatement2).Initialization;
            if (init.Kind == SyntaxNode.NodeKind.N_local_variable_declaration) {
                return new DeclarationStatement(this.sciFile, init, (SciObject) this, base.BodyBlock());
            }
            return new ExpressionListStatement(this.sciFile, init, (SciObject) this, true, base.BodyBlock());
        }
    }

    SciStatement SciLoopStatement.BodyStatement {
        get {
            SciStatement a = null;
            switch (((SciStatement) this).Kind) {
                case Elrevia.SCI.SciStatementKind.While:
                    a = global::LanguageConstants.CreateStatement(this.sciFile, StatementBase.GetScopeOf(OwnerObject),
                        (Statement) (node as WhileStatement).Body, (SciObject) this, base.BodyBlock());
                    break;

                case Elrevia.SCI.SciStatementKind.DoWhile:
                    a = global::LanguageConstants.CreateStatement(this.sciFile, StatementBase.GetScopeOf(OwnerObject),
                        (Statement) (node as DoStatement).Body, (SciObject) this, base.BodyBlock());
                    break;

                case Elrevia.SCI.SciStatementKind.For:
                    // For a for loop the body comes from the first statement of the loop's block
                    // node. A nested block is wrapped directly rather than going through the
                    // statement factory.
                    if ((node as BlockStatement).FirstStatement is BlockStatement) {
                        a = new StatementBase2(sciFile, (node as BlockStatement).FirstStatement, (SciObject) this,
                            base.BodyBlock());
                    }
                    else {
                        a = global::LanguageConstants.CreateStatement(this.sciFile,
                            StatementBase.GetScopeOf(OwnerObject), (node as BlockStatement).FirstStatement,
                            (SciObject) this, base.BodyBlock());
                    }
                    break;
            }
            return a;
        }
    }

    /// <summary>
    /// A new expression object is built on every read, so two reads do not return the same
    /// instance.
    /// </summary>
    SciExpression SciLoopStatement.RepeatCondition {
        get {
            return global::ExpressionFactory.CreateExpression(this.sciFile, (SciScope) this,
                GetRepeatConditionNode(), (SciObject) this, (ExpressionListFactory) null, base.BodyBlock());
        }
    }

    SciExpression SciLoopStatement.ExitCondition {
        get {
            return global::ExpressionFactory.CreateExpression(this.sciFile, (SciScope) this,
                GetExitConditionNode(), (SciObject) this, (ExpressionListFactory) null, base.BodyBlock());
        }
    }

    /// <summary>
    /// Only a for loop has an iteration part. Its increment list is wrapped as an expression list
    /// with leftToRight set to false. While and do loops give null.
    /// </summary>
    SciStatement SciLoopStatement.Iteration {
        get {
            SciStatement a = null;
            if (SciStatementKind.For == ((SciStatement) this).Kind) {
                a = new ExpressionListStatement(this.sciFile, (node as ForStatement2).Increment,
                    (SciLoopStatement) this, false, base.BodyBlock());
            }
            return a;
        }
    }

    /// <summary>
    /// Statement visitors skip both conditions and only get the initializer, iteration and body.
    /// </summary>
    object SciStatement.Accept(SciStatementVisitor visitor) {
        ExpressionAcceptor.Accept(AsLoopStatement().Initialization, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().Iteration, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().BodyStatement, visitor);
        return null;
    }

    /// <summary>
    /// Unlike Accept, reference and expression visits also cover both conditions, in the same order
    /// as ObjectAtPosition.
    /// </summary>
    public override void VisitReferences(SciReferenceVisitor visitor) {
        ExpressionAcceptor.Accept(AsLoopStatement().Initialization, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().ExitCondition, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().RepeatCondition, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().Iteration, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().BodyStatement, visitor);
    }

    public override void VisitExpressions(SciExpressionVisitor visitor) {
        ExpressionAcceptor.Accept(AsLoopStatement().Initialization, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().ExitCondition, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().RepeatCondition, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().Iteration, visitor);
        ExpressionAcceptor.Accept(AsLoopStatement().BodyStatement, visitor);
    }

    private SciLoopStatement AsLoopStatement() {
        return (SciLoopStatement) this;
    }

    /// <summary>
    /// The container operations only report themselves as unsupported: Objects is always empty,
    /// Paste returns null and CanPaste returns false.
    /// </summary>
    IEnumerable SciContainer.Objects {
        get {
            Diagnostics.NotSupported();
            return new EmptyEnumerable();
        }
    }

    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
        Diagnostics.NotSupported();
        return null;
    }

    bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
        Diagnostics.NotSupported();
        return false;
    }

    private SciContainer AsContainer() {
        return (SciContainer) this;
    }

    /// <summary>
    /// Elements are collected only when the initializer is a declaration statement; any other
    /// initializer leaves the list empty.
    /// </summary>
    IEnumerable SciScope.DeclaredElements {
        get {
            if (declaredElements == null) {
                declaredElements = new ArrayList();
                SciObject a = AsLoopStatement().Initialization;
                // The null check is redundant with "is", which already fails on null.
                if (a != null && a is SciDeclarationStatement) {
                    SciDeclarationStatement b = (SciDeclarationStatement) a;
                    foreach (SciElement c in b.Elements) {
                        declaredElements.Add(c);
                    }
                }
            }
            return (IEnumerable) declaredElements;
        }
    }

    /// <summary>
    /// Reports itself as unsupported and always answers false.
    /// </summary>
    bool SciScope.IsDeleted {
        get {
            Diagnostics.NotSupported();
            return false;
        }
    }

    private SciScope AsScope() {
        return (SciScope) this;
    }

    /// <summary>
    /// These scope visits go through the statement-level visit methods on the base, so they follow
    /// the same part order as above.
    /// </summary>
    void SciScope.VisitReferences(SciReferenceVisitor visitor) {
        base.AsStatement().VisitReferences(visitor);
    }

    void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
        base.AsStatement().VisitReferences(visitor, referencedElement);
    }

    void SciScope.VisitExpressions(SciExpressionVisitor visitor) {
        base.AsStatement().VisitExpressions(visitor);
    }

    void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) {
        base.AsStatement().VisitExpressions(visitor, expressionKind);
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor) {
        base.AsStatement().Accept(visitor);
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) {
        // The kind filter is left to StatementKindVisitor, and this statement is the root of the
        // visit.
        StatementKindVisitor.Visit((SciStatement) this, visitor, statementKind);
    }

    /// <summary>
    /// The second interface family forwards to the first and casts the results. Those casts assume
    /// every returned object also implements the second family's interfaces.
    /// </summary>
    com.tormera.openapi.sci.SciStatement
        com.tormera.openapi.sci.SciLoopStatement.getBodyStatement() {
        return (com.tormera.openapi.sci.SciStatement) AsLoopStatement().BodyStatement;
    }

    com.tormera.openapi.sci.SciExpression
        com.tormera.openapi.sci.SciLoopStatement.getRepeatCondition() {
        return (com.tormera.openapi.sci.SciExpression) AsLoopStatement().RepeatCondition;
    }

    com.tormera.openapi.sci.SciExpression
        com.tormera.openapi.sci.SciLoopStatement.getExitCondition() {
        return (com.tormera.openapi.sci.SciExpression) AsLoopStatement().ExitCondition;
    }

    com.tormera.openapi.sci.SciStatement
        com.tormera.openapi.sci.SciLoopStatement.getInitialization() {
        return (com.tormera.openapi.sci.SciStatement) AsLoopStatement().Initialization;
    }

    com.tormera.openapi.sci.SciStatement
        com.tormera.openapi.sci.SciLoopStatement.getIteration() {
        return (com.tormera.openapi.sci.SciStatement) AsLoopStatement().Iteration;
    }

    bool com.tormera.openapi.sci.SciScope.isDeleted() {
        return AsScope().IsDeleted;
    }

    com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements() {
        return new Elrevia.SCI.VS.SciElementEnumerationAdapter(AsScope().DeclaredElements);
    }

    void com.tormera.openapi.sci.SciScope.visitReferences(
        com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor,
        com.tormera.openapi.sci.SciElement referencedElement) {
        // The proxy wraps the outside visitor so the first-family visit methods can be used.
        Elrevia.SCI.VS.ReferenceVisitorProxy a = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsScope().VisitReferences(a.ReferenceVisitor, (SciElement) referencedElement);
    }

    void com.tormera.openapi.sci.SciScope.visitReferences(
        com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor) {
        Elrevia.SCI.VS.ReferenceVisitorProxy a = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsScope().VisitReferences(a.ReferenceVisitor);
    }

    /// <summary>
    /// The second family's statement and expression visits have empty bodies, so visitors passed
    /// here get no callbacks.
    /// </summary>
    void com.tormera.openapi.sci.SciScope.visitStatements(
        com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind) {
    }

    void com.tormera.openapi.sci.SciScope.visitStatements(
        com.tormera.openapi.sci.visitor.SciStatementVisitor visitor) {
    }

    void com.tormera.openapi.sci.SciScope.visitExpressions(
        com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind) {
    }

    void com.tormera.openapi.sci.SciScope.visitExpressions(
        com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor) {
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(
        com.tormera.openapi.sci.SciObject @object,
        com.tormera.openapi.sci.SciObject anchor, bool before) {
        return (com.tormera.openapi.sci.SciObject) AsContainer().Paste((SciObject) @object,
            (SciObject) anchor, before);
    }

    bool com.tormera.openapi.sci.SciContainer.canPaste(
        com.tormera.openapi.sci.SciObject @object,
        com.tormera.openapi.sci.SciObject anchor, bool before) {
        return AsContainer().CanPaste((SciObject) @object, (SciObject) anchor, before);
    }

    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects() {
        return new Elrevia.SCI.VS.SciObjectEnumerationAdapter(AsContainer().Objects);
    }
}
