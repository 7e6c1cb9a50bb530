/*
 * Wraps a parsed expression statement as both an Elrevia and an openapi statement object. Its one
 * child, the statement's expression, is built from the syntax node by ExpressionFactory on each
 * read of the Expression property. Hit testing and both visitor passes delegate to that child, and
 * the openapi getter reads the same property and casts the result.
 */
using System.IO;
using com.tormera.openapi.sci;
using com.tormera.openapi.sci.@enum;

internal class ExpressionStatementNode : StatementBase, com.tormera.openapi.sci.SciExpressionStatement, Elrevia.SCI.SciExpressionStatement
{
	public ExpressionStatementNode(Elrevia.SCI.SciFile sciFile, SyntaxNode node, Elrevia.SCI.SciObject owner, CodeBlock bodyBlock) : base(sciFile, node, owner, bodyBlock)
	{
	}

	internal override Elrevia.SCI.SciObject ObjectAtPosition(int offset)
	{
		// Hit testing descends into the expression when it spans the offset; otherwise the
		// statement itself is the answer.
		ExpressionBase expression = AsExpressionStatement().Expression as ExpressionBase;
		if (ContainsOffset(expression, offset))
			return expression.ObjectAtPosition(offset);
		return this;
	}

	Elrevia.SCI.SciStatementKind Elrevia.SCI.SciStatement.Kind
	{
		get
		{
			return Elrevia.SCI.SciStatementKind.EXPRESSION_STATEMENT;
		}
	}

	public override void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
	{
		ExpressionAcceptor.Visit(AsExpressionStatement().Expression, visitor);
	}

	public override void VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor)
	{
		ExpressionAcceptor.Visit(AsExpressionStatement().Expression, visitor);
	}

	Elrevia.SCI.SciExpression Elrevia.SCI.SciExpressionStatement.Expression
	{
		get
		{
			return ExpressionFactory.CreateExpression(sciFile, ((Elrevia.SCI.SciObject)this).ContainingScope, (node as ExpressionStatement).Expression, this, null, BodyBlock());
		}
	}

	#region @@

	/// <summary>
	/// Explicit interface members can only be reached through an interface-typed reference, so this
	/// gives the class access to its own Elrevia members.
	/// </summary>
	private Elrevia.SCI.SciExpressionStatement AsExpressionStatement()
	{
		return this;
	}

	SciExpression com.tormera.openapi.sci.SciExpressionStatement.getExpression()
	{
		// The cast assumes the created object also implements the openapi interface; a null result
		// passes through as null.
		return (SciExpression)AsExpressionStatement().Expression;
	}

	#endregion

}
