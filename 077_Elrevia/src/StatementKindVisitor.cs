using Elrevia.SCI;

/// <summary>
/// Hands a statement visitor the statements of one kind among those a statement accepts. Written
/// from its callers (the loop, foreach and guarded statements).
/// </summary>
internal class StatementKindVisitor
{
    private SciStatementVisitor visitor;
    private int statementKind;

    private StatementKindVisitor(SciStatementVisitor visitor, int statementKind)
    {
        this.visitor = visitor;
        this.statementKind = statementKind;
    }

    private void VisitStatement(SciStatement statement)
    {
        if (statement != null && (int)statement.Kind == statementKind)
            visitor(statement);
    }

    internal static void Visit(SciStatement root, SciStatementVisitor visitor, int statementKind)
    {
        root.Accept(new SciStatementVisitor(new StatementKindVisitor(visitor, statementKind).VisitStatement));
    }
}
