/*
 * Presents a parsed if statement through the Elrevia and openapi statement interfaces. The
 * condition, then branch and else branch are produced from the IfStatement syntax node by
 * LanguageConstants and ExpressionFactory on each property read, using the node's scope and body
 * block, and every other member works through those properties. Hit testing checks the condition,
 * then the then branch, then the else branch, and returns the first part that spans the offset.
 * Both visitor passes walk the same three parts in that order, and the openapi getters cast the
 * Elrevia results.
 */
using System;
using System.IO;
using com.tormera.openapi.sci;
using com.tormera.openapi.sci.@enum;

internal class IfStatementNode : StatementBase, com.tormera.openapi.sci.SciIfStatement, Elrevia.SCI.SciIfStatement
{
	public IfStatementNode(Elrevia.SCI.SciFile sciFile, SyntaxNode node, Elrevia.SCI.SciObject owner, CodeBlock bodyBlock)
		: base(sciFile, node, owner, bodyBlock)
	{
	}

	Elrevia.SCI.SciStatementKind Elrevia.SCI.SciStatement.Kind
	{
		get { return Elrevia.SCI.SciStatementKind.IF_STATEMENT; }
	}

	private IfStatement IfNode()
	{
		// A direct cast, so a node of any other type throws InvalidCastException here.
		return (IfStatement)node;
	}

	internal override Elrevia.SCI.SciObject ObjectAtPosition(int offset)
	{
		ExpressionBase condition = AsIfStatement().Condition as ExpressionBase;
		if (ContainsOffset(condition, offset))
			return condition.ObjectAtPosition(offset);
		
		StatementBase thenStmt = AsIfStatement().ThenStatement as StatementBase;
		// A branch that is not a StatementBase comes back as null from the as-cast and is skipped.
		if (thenStmt != null && ContainsOffset(thenStmt, offset))
			return thenStmt.ObjectAtPosition(offset);

		thenStmt = AsIfStatement().ElseStatement as StatementBase;
		if (thenStmt != null && ContainsOffset(thenStmt, offset))
			return thenStmt.ObjectAtPosition(offset);
		
		return this;
	}

	Elrevia.SCI.SciStatement Elrevia.SCI.SciIfStatement.ThenStatement
	{
		get
		{
			Statement thenStatement = (Statement)IfNode().ThenStatement;
			return LanguageConstants.CreateStatement(sciFile, scope, thenStatement, this, BodyBlock());
		}
	}

	Elrevia.SCI.SciStatement Elrevia.SCI.SciIfStatement.ElseStatement
	{
		get
		{
			Statement elseStatement = (Statement)IfNode().ElseStatement;
			return LanguageConstants.CreateStatement(sciFile, scope, elseStatement, this, BodyBlock());
		}
	}

	Elrevia.SCI.SciExpression Elrevia.SCI.SciIfStatement.Condition
	{
		get
		{
			SyntaxNode condition = IfNode().Condition;
			return ExpressionFactory.CreateExpression(sciFile, scope, condition, this, null, BodyBlock());
		}
	}

	Object Elrevia.SCI.SciStatement.Accept(Elrevia.SCI.SciStatementVisitor visitor)
	{
		// Statement visiting walks into the then branch and the else branch only; the condition is
		// an expression and is not handed to this visitor.
		AsIfStatement().ThenStatement.Accept(visitor);
		ExpressionAcceptor.Visit(AsIfStatement().ElseStatement, visitor);
		return null;
	}

	public override void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
	{
		ExpressionAcceptor.Visit(AsIfStatement().Condition, visitor);
		ExpressionAcceptor.Visit(AsIfStatement().ThenStatement, visitor);
		ExpressionAcceptor.Visit(AsIfStatement().ElseStatement, visitor);
	}

	public override void VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor)
	{
		ExpressionAcceptor.Visit(AsIfStatement().Condition, visitor);
		ExpressionAcceptor.Visit(AsIfStatement().ThenStatement, visitor);
		ExpressionAcceptor.Visit(AsIfStatement().ElseStatement, visitor);
	}

	#region @@

	/// <summary>
	/// Gives the class's own code access to its explicit Elrevia.SCI.SciIfStatement members.
	/// </summary>
	private Elrevia.SCI.SciIfStatement AsIfStatement()
	{
		return this;
	}

	SciStatement com.tormera.openapi.sci.SciIfStatement.getThenStatement()
	{
		return (SciStatement)AsIfStatement().ThenStatement;
	}

	SciStatement com.tormera.openapi.sci.SciIfStatement.getElseStatement()
	{
		return (SciStatement)AsIfStatement().ElseStatement;
	}

	SciExpression com.tormera.openapi.sci.SciIfStatement.getCondition()
	{
		return (SciExpression)AsIfStatement().Condition;
	}

	#endregion

}
