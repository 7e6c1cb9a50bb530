/*
 * Models a guarded statement whose body is exposed as a code block and whose guard is exposed
 * separately as the parameter object. The base class builds the code block from getBlockNode,
 * which here returns the guarded body rather than the whole node. ObjectAtPosition checks the
 * guard before it falls back to the block.
 */
using Elrevia.SCI;

internal partial class ParametrizedCompoundStatement : StatementBase2, SciParametrizedCompoundStatement, global::com.tormera.openapi.sci.@SciParametrizedCompoundStatement
{
    public ParametrizedCompoundStatement(SciFile sciFile, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        : base(sciFile, node, owner, bodyBlock)
    {
    }

    /// <summary>
    /// A guard that declares its variables is a declaration statement, any other an expression.
    /// </summary>
    internal static SciObject CreateParameter(SciFile sciFile, SciScope scope, SyntaxNode guard, SciObject owner, CodeBlock bodyBlock)
    {
        // The guard's node kind alone decides the wrapper, and a null guard is passed to the
        // expression factory unchanged.
        if (guard != null && guard.Kind == SyntaxNode.NodeKind.N_local_variable_declaration)
            return new DeclarationStatement(sciFile, guard, owner, bodyBlock);
        return ExpressionFactory.CreateExpression(sciFile, scope, guard, owner, bodyBlock);
    }

    SciObject SciParametrizedCompoundStatement.ParameterObject
    {
        // Rebuilt on every read, so each caller gets a separate wrapper over the same guard node.
        get { return CreateParameter(sciFile, scope, ((GuardedStatement)this.node).GuardExpression, this, base.BodyBlock()); }
    }

    protected override SyntaxNode getBlockNode()
    {
        return ((GuardedStatement)this.node).GuardedBody;
    }

    SciParametrizedCompoundStatement AsParametrizedCompoundStatement()
    {
        return this;
    }

    internal override SciObject ObjectAtPosition(int offset)
    {
        // The guard is checked first, so an offset inside it never reaches the body block.
        SciObject @object = AsParametrizedCompoundStatement().ParameterObject;
        if (StatementBase.ContainsOffset(@object, offset))
        {
            return @object;
        }
        return base.ObjectAtPosition(offset);
    }

    public override void VisitReferences(SciReferenceVisitor visitor)
    {
        base.VisitReferences(visitor);
    }

    public override void VisitExpressions(SciExpressionVisitor visitor)
    {
        base.VisitExpressions(visitor);
    }

    #region SciParametrizedCompoundStatement Members

    global::com.tormera.openapi.sci.@SciObject global::com.tormera.openapi.sci.@SciParametrizedCompoundStatement.getParameterObject()
    {
        return AsParametrizedCompoundStatement().ParameterObject as global::com.tormera.openapi.sci.@SciObject;
    }

    #endregion
}
