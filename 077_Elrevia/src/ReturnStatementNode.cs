/*
 * Presents a parsed return statement through the Elrevia and openapi statement interfaces. Its
 * only child is the returned value, which the ReturnExpression property builds from the
 * ReturnStatement node through ExpressionFactory on every read. Hit testing and both visitor
 * passes all go through that property.
 */
using System.IO;
using com.tormera.openapi.sci;
using com.tormera.openapi.sci.@enum;

internal class ReturnStatementNode : StatementBase, com.tormera.openapi.sci.SciReturnStatement, Elrevia.SCI.SciReturnStatement
{
	public ReturnStatementNode(Elrevia.SCI.SciFile sciFile, SyntaxNode node, Elrevia.SCI.SciObject owner, CodeBlock bodyBlock)
		: base(sciFile, node, owner, bodyBlock)
	{
	}

	internal override Elrevia.SCI.SciObject ObjectAtPosition(int offset)
	{
		ExpressionBase returnExpression = AsReturnStatement().ReturnExpression as ExpressionBase;
		// The null check covers a ReturnExpression that is null or not an ExpressionBase; either
		// way the statement itself answers.
		if (returnExpression != null && ContainsOffset(returnExpression, offset))
			return returnExpression.ObjectAtPosition(offset);
		
		return this;
	}

	Elrevia.SCI.SciStatementKind Elrevia.SCI.SciStatement.Kind
	{
		get { return Elrevia.SCI.SciStatementKind.RETURN_STATEMENT; }
	}

	public override void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
	{
		ExpressionAcceptor.Visit(AsReturnStatement().ReturnExpression, visitor);
	}

	public override void VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor)
	{
		ExpressionAcceptor.Visit(AsReturnStatement().ReturnExpression, visitor);
	}

	Elrevia.SCI.SciExpression Elrevia.SCI.SciReturnStatement.ReturnExpression
	{
		get
		{
			return ExpressionFactory.CreateExpression(sciFile, ((Elrevia.SCI.SciObject)this).ContainingScope, (node as ReturnStatement).ReturnValue, this, null, BodyBlock());
		}
	}

	#region @@

	/// <summary>
	/// Lets the class reach its own explicit Elrevia.SCI.SciReturnStatement members.
	/// </summary>
	private Elrevia.SCI.SciReturnStatement AsReturnStatement()
	{
		return this;
	}

	SciExpression com.tormera.openapi.sci.SciReturnStatement.getReturnExpression()
	{
		return (SciExpression)AsReturnStatement().ReturnExpression;
	}

	#endregion

}
