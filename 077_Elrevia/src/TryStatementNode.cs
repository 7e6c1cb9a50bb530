/*
 * Presents a parsed try statement, together with its catch and finally clauses, through the
 * Elrevia and openapi statement interfaces. The TryStatement node holds the try block plus a
 * singly linked chain of clauses, each marked as catch or finally. The properties walk that chain
 * on each read and wrap the matching blocks in new StatementBase2 or CatchBlock objects. Hit
 * testing, the statement visitor and both expression and reference passes all go through those
 * properties in the same order: try block, catch clauses in chain order, then the finally block.
 */
using System;
using com.tormera.openapi.sci;
using com.tormera.openapi.sci.@enum;
using Elrevia.SCI.VS;

internal partial class TryStatementNode : StatementBase, com.tormera.openapi.sci.SciTryStatement, Elrevia.SCI.SciTryStatement
{
	public TryStatementNode(Elrevia.SCI.SciFile sciFile, SyntaxNode node, Elrevia.SCI.SciObject owner, CodeBlock bodyBlock)
		: base(sciFile, node, owner, bodyBlock)
	{
	}

	internal override Elrevia.SCI.SciObject ObjectAtPosition(int offset)
	{
		StatementBase tryResource = AsTryStatement().TryBlock as StatementBase;
		// The as-cast yields null when a part is not a StatementBase, and such a part is skipped
		// rather than searched.
		if (tryResource != null && ContainsOffset(tryResource, offset))
			return tryResource.ObjectAtPosition(offset);

		// The first catch clause whose span holds the offset wins; later ones are not checked.
		foreach (StatementBase claus in AsTryStatement().CatchBlocks)
			if (ContainsOffset(claus, offset))
				return claus.ObjectAtPosition(offset);

		tryResource = AsTryStatement().FinallyBlock as StatementBase;
		if (tryResource != null && ContainsOffset(tryResource, offset))
			return tryResource.ObjectAtPosition(offset);

		return this;
	}

	Elrevia.SCI.SciStatementKind Elrevia.SCI.SciStatement.Kind
	{
		get { return Elrevia.SCI.SciStatementKind.TRY_STATEMENT; }
	}

	Elrevia.SCI.SciStatement Elrevia.SCI.SciTryStatement.TryBlock
	{
		get { return new StatementBase2(sciFile, (node as TryStatement).Block, this, BodyBlock()); }
	}

	/// <summary>
	/// The catch clauses of the statement's chain in their order, each as a new CatchBlock.
	/// </summary>
	System.Collections.IEnumerable Elrevia.SCI.SciTryStatement.CatchBlocks
	{
		get
		{
			System.Collections.ArrayList blocks = new System.Collections.ArrayList();
			// Each read rebuilds the list, so callers get fresh wrapper objects. For example, a
			// chain of catch, catch, finally yields two CatchBlocks here, while the finally clause
			// is left for FinallyBlock.
			for (CatchClause clause = (node as TryStatement).Clauses; clause != null; clause = clause.NextClause)
				if (clause.ClauseKind == CatchClauseKind.Catch)
					blocks.Add(new CatchBlock(sciFile, clause, this, BodyBlock()));
			return blocks;
		}
	}

	/// <summary>
	/// The block of the chain's finally clause; null when the statement has none.
	/// </summary>
	Elrevia.SCI.SciStatement Elrevia.SCI.SciTryStatement.FinallyBlock
	{
		get
		{
			// Only the first finally clause in the chain is returned.
			for (CatchClause clause = (node as TryStatement).Clauses; clause != null; clause = clause.NextClause)
				if (clause.ClauseKind == CatchClauseKind.Finally)
					return new StatementBase2(sciFile, clause.Block, this, BodyBlock());
			return null;
		}
	}

	Object Elrevia.SCI.SciStatement.Accept(Elrevia.SCI.SciStatementVisitor visitor)
	{
		Elrevia.SCI.SciStatement tryStatement = AsTryStatement().TryBlock;
		// The visitor is invoked on the try block and on each catch block before descending into
		// it, while the finally block is handed to ExpressionAcceptor instead.
		visitor(tryStatement);
		tryStatement.Accept(visitor);

		foreach (Elrevia.SCI.SciStatement catchClaus in AsTryStatement().CatchBlocks)
		{
			visitor(catchClaus);
			catchClaus.Accept(visitor);
		}
		ExpressionAcceptor.Visit(AsTryStatement().FinallyBlock, visitor);
		return null;
	}

	public override void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
	{
		ExpressionAcceptor.Visit(AsTryStatement().TryBlock, visitor);

		foreach (Elrevia.SCI.SciStatement catchClaus in AsTryStatement().CatchBlocks)
			ExpressionAcceptor.Visit(catchClaus, visitor);
		ExpressionAcceptor.Visit(AsTryStatement().FinallyBlock, visitor);
	}

	public override void VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor)
	{
		ExpressionAcceptor.Visit(AsTryStatement().TryBlock, visitor);

		foreach (Elrevia.SCI.SciStatement catchClaus in AsTryStatement().CatchBlocks)
			ExpressionAcceptor.Visit(catchClaus, visitor);
		ExpressionAcceptor.Visit(AsTryStatement().FinallyBlock, visitor);
	}

	#region @@

	private Elrevia.SCI.SciTryStatement AsTryStatement()
	{
		return this;
	}

	SciStatement com.tormera.openapi.sci.SciTryStatement.getTryBlock()
	{
		return (SciStatement)AsTryStatement().TryBlock;
	}

	/// <summary>
	/// Adapts the Elrevia catch-block collection to the openapi enumeration type.
	/// </summary>
	SciStatementEnumeration com.tormera.openapi.sci.SciTryStatement.catchBlocks()
	{
		return new SciStatementEnumerationAdapter(AsTryStatement().CatchBlocks);
	}

	SciStatement com.tormera.openapi.sci.SciTryStatement.getFinallyBlock()
	{
		return (SciStatement)AsTryStatement().FinallyBlock;
	}

	#endregion

}
