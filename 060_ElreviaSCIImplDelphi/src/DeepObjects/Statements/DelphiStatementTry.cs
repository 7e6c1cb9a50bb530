/*
 * Models a Delphi try statement made of three parts, each built lazily from nodes and cached. The
 * try part becomes a compound statement over a SourceCodeBlock, or an Empty statement when there
 * is no try node. Catch clauses are found by enumerating the statement's node, and each becomes a
 * DelphiStatementCompoundCatch. A finally part exists only when a finally node was given. Position
 * lookups, Accept, and reference and expression visiting all walk the parts in source order: try,
 * catch, finally.
 */
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
	/// <summary>
	/// Summary description for DelphiStatementTry.
	/// </summary>
	internal class DelphiStatementTry : DelphiStatementBase, SciTryStatement, com.elrevia.tg.sci.SciTryStatement
	{
		/// <summary>
		/// Catch clauses are not passed in. They are discovered from node the first time
		/// CatchBlocks is read.
		/// </summary>
		public DelphiStatementTry(
			IEnumerable /*IDelphiNode*/ labelsNodes, 
			IDelphiNode node, 
			IDelphiNode tryStatements, 
			IDelphiNode finallyStatements, 
			StatementCreationContext context) 
			: base(labelsNodes, node, context)
		{
			this.tryStatements = tryStatements;
			this.finallyStatements = finallyStatements;
		}

		SciStatementKind SciStatement.Kind
		{
			get { return SciStatementKind.Try; }
		}

		// -------------------------------------------------------- 

		private SciTryStatement AsSciTryStatement
		{
			get { return this; }
		}

		SciStatement SciTryStatement.TryBlock
		{
			get 
			{
				if (tryBlock == null)
				{
					// With no try node, an Empty statement using this statement's positions is
					// cached, so the try part is still an object.
					if (tryStatements == null)
					{
						tryBlock = new DelphiStatementGeneric
							(
							null,
							null,
							SciStatementKind.Empty, 
							AsSciStatement.Positions,
							new StatementCreationContext(this));
						
					}
					else
					{
						// The try node is wrapped in a code block whose enclosing body block comes
						// from the context. That block is then wrapped as a compound statement so
						// the try part counts as a single statement.
						SourceCodeBlock block = new SourceCodeBlock
							(
							(SourceFile) context.ContainingFile,
							context.ScopeFromOwner(),
							tryStatements,
							this,
							context.BodyBlock,
							null,
							true
							);

						tryBlock = new DelphiStatementCompound
							(
							block,
							new StatementCreationContext(this)
							);
					}
				}
				return tryBlock;
			}
		}

		// -------------------------------------------------------- 

		private void OnCatch
			(IDelphiNode catchClauseNode, 
			 string localName, 
			 IDelphiNode parameterNameNode, 
			 IDelphiNode parameterTypeNode, 
			 IDelphiNode onDecl, 
			 IDelphiNode statemets)
		{
			// Null clause nodes from the enumeration are skipped, so catchBlocks holds only built
			// catch statements.
			if (catchClauseNode == null)
			{
				return;
			}

			// The clause's local name, parameter name and type nodes, and on-declaration are
			// passed straight through to the catch statement.
			SciStatement stmt = new DelphiStatementCompoundCatch
				(
				null,
				catchClauseNode,
				statemets,
				localName,
				parameterNameNode,
				parameterTypeNode,
				onDecl,
				new StatementCreationContext(this));


			catchBlocks.Add(stmt);
		}

		IEnumerable SciTryStatement.CatchBlocks
		{
			get 
			{
				if (catchBlocks == null)
				{
					// The list must exist before the enumeration starts because OnCatch appends to
					// it. Collection happens once, and later reads return the same list.
					catchBlocks = new ArrayList();

					NodeHelper.EnumerateCatchClauses(this.Node, new DelphiCatchClauseVisitor(this.OnCatch));
				}
				return catchBlocks;
			}
		}

		SciStatement SciTryStatement.FinallyBlock
		{
			get 
			{
				if (finallyBlock == null)
				{
					// FinallyBlock stays null when there is no finally node. The visitors below
					// send it through VisitorWithCheck for that reason.
					if (finallyStatements != null)
					{
						finallyBlock = new DelphiStatementCompound
							(
							null,
							finallyStatements,
							null,
							new StatementCreationContext(this)
							);
					}

				}
				return finallyBlock;
			}
		}

		internal override SciObject ObjectAtPosition(int offset)
		{

			DelphiStatementBase block = AsSciTryStatement.TryBlock as DelphiStatementBase;

			// An Empty try part carries the whole try statement's positions and would capture
			// every offset, so it is skipped.
			if (block != null
				&& ((SciStatement) block).Kind != SciStatementKind.Empty
				&& DelphiStatementBase.ContainsPosition(block, offset))
			{

				return block.ObjectAtPosition(offset);
			}

			// The first catch block that contains the offset wins. The foreach cast expects every
			// catch block to be a DelphiStatementBase.
			foreach (DelphiStatementBase stmt in AsSciTryStatement.CatchBlocks )
			{
				if (DelphiStatementBase.ContainsPosition(stmt, offset))
				{
					return stmt.ObjectAtPosition(offset);
				}
			}

			block = AsSciTryStatement.FinallyBlock as DelphiStatementBase;

			if (block != null
				&& DelphiStatementBase.ContainsPosition(block, offset))
			{

				return block.ObjectAtPosition(offset);
			}
			// Offsets that fall on keywords or between parts resolve to the try statement itself.
			return this;
		}

		object SciStatement.Accept(SciStatementVisitor visitor)
		{
			SciStatement block = AsSciTryStatement.TryBlock;

			// Each part is handed to the visitor before its own Accept descends into it. The
			// finally part, which may be null, goes through VisitorWithCheck instead.
			visitor(block);

			block.Accept(visitor);

			foreach (SciStatement stmt in AsSciTryStatement.CatchBlocks)
			{
				visitor(stmt);

				stmt.Accept(visitor);
			}

			VisitorWithCheck.Accept(AsSciTryStatement.FinallyBlock, visitor);

			return null;
		}

		public override void VisitReferences(SciReferenceVisitor visitor)
		{
			VisitorWithCheck.VisitReferences(AsSciTryStatement.TryBlock, visitor);

			foreach (SciStatement st in AsSciTryStatement.CatchBlocks)
			{
				VisitorWithCheck.VisitReferences(st, visitor);
			}

			VisitorWithCheck.VisitReferences(AsSciTryStatement.FinallyBlock, visitor);
		}

		public override void VisitExpressions(SciExpressionVisitor visitor)
		{
			VisitorWithCheck.VisitExpressions(AsSciTryStatement.TryBlock, visitor);

			foreach (SciStatement st in AsSciTryStatement.CatchBlocks)
			{
				VisitorWithCheck.VisitExpressions(st, visitor);
			}

			VisitorWithCheck.VisitExpressions(AsSciTryStatement.FinallyBlock, visitor);
		}

		#region JSci

		com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciTryStatement.getTryBlock()
		{
			return AsSciTryStatement.TryBlock as com.elrevia.tg.sci.SciStatement;
		}

		/// <summary>
		/// The adapter wraps the cached list, so the first call also triggers catch-clause
		/// collection.
		/// </summary>
		com.elrevia.tg.sci.enums.SciStatementEnumeration com.elrevia.tg.sci.SciTryStatement.catchBlocks()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciStatementEnumerationAdapter(AsSciTryStatement.CatchBlocks);
		}

		com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciTryStatement.getFinallyBlock()
		{
			return AsSciTryStatement.FinallyBlock as com.elrevia.tg.sci.SciStatement;
		}

		#endregion JSci

		// ------------------------------------------------------------------ 
		// data members
		// ------------------------------------------------------------------ 

		IDelphiNode tryStatements;
		IDelphiNode finallyStatements;

		SciStatement tryBlock;
		SciStatement finallyBlock;
		ArrayList catchBlocks;

	}

}
