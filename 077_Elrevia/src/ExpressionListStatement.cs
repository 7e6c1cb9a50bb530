using Elrevia.SCI;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using Elrevia.SCI.CSharp;
#endif
internal partial class ExpressionListStatement : StatementBase, SciExpressionListStatement, SciStatement, SciObject,
    com.tormera.openapi.sci.SciExpressionListStatement, com.tormera.openapi.sci.SciStatement,
    com.tormera.openapi.sci.SciObject {
    /// <summary>
    /// Stored from the constructor; nothing in this file reads it.
    /// </summary>
    private bool leftToRight;

    public ExpressionListStatement(SciFile sciFile, SyntaxNode node, SciObject owner, bool leftToRight,
        CodeBlock bodyBlock) :
        base(sciFile, node, owner, bodyBlock) {
        this.leftToRight = leftToRight;
    }

    /// <summary>
    /// Returns the first expression that contains the offset, or the list itself when the offset is
    /// between expressions or outside all of them.
    /// </summary>
    internal override SciObject ObjectAtPosition(int offset) {
        foreach (ExpressionBase a in AsExpressionListStatement().Expressions) {
            if (StatementBase.ContainsOffset(a, offset)) {
                return a.ObjectAtPosition(offset);
            }
        }
        return (SciExpressionListStatement) this;
    }

    SciStatementKind SciStatement.Kind {
        get { return SciStatementKind.ExpressionList; }
    }

    public override void VisitReferences(SciReferenceVisitor visitor) {
        foreach (SciExpression a in AsExpressionListStatement().Expressions) {
            a.VisitReferences(visitor);
        }
    }

    /// <summary>
    /// Each expression is given to the visitor itself first, and only then are its subexpressions
    /// visited.
    /// </summary>
    public override void VisitExpressions(SciExpressionVisitor visitor) {
        foreach (SciExpression a in AsExpressionListStatement().Expressions) {
            visitor.Invoke(a);
            a.Accept(visitor);
        }
    }

    /// <summary>
    /// One expression an item of the node's list (a for loop's increments), or the node alone.
    /// </summary>
    System.Collections.IEnumerable SciExpressionListStatement.Expressions {
        get {
            System.Collections.ArrayList expressions = new System.Collections.ArrayList();
            if (node is NodeList) {
                foreach (SyntaxNode item in (NodeList) node) {
                    expressions.Add(ExpressionFactory.CreateExpression(sciFile, scope, item, this, BodyBlock()));
                }
            } else if (node != null) {
                expressions.Add(ExpressionFactory.CreateExpression(sciFile, scope, node, this, BodyBlock()));
            }
            return expressions;
        }
    }

    private SciExpressionListStatement AsExpressionListStatement() {
        return (SciExpressionListStatement) this;
    }

    /// <summary>
    /// Adapts the list for the second interface family.
    /// </summary>
    com.tormera.openapi.sci.@enum.SciExpressionEnumeration
        com.tormera.openapi.sci.SciExpressionListStatement.expressions() {
        return new Elrevia.SCI.VS.SciExpressionEnumerationAdapter(AsExpressionListStatement().Expressions);
    }
}
