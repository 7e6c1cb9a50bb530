/*
 * Static helpers that map expressions, by text offsets, to a statement of the code block they sit
 * in. findStatement handles a single expression. findFirstStatement takes a set of found
 * expressions and climbs to the innermost enclosing block covering all of them. It then returns
 * that block's first statement reaching them, asking findDeclarationSwitch when the block belongs
 * to a switch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
namespace com.elrevia.refactoring.plugins.introduce
{

	public class ExpressionStatementSearcher
	{
		/// <summary>
		/// Private constructor: only the static members are used.
		/// </summary>
		private ExpressionStatementSearcher()
		{
		}
		
		/// <summary>
		/// Finds a statement that the expression belongs to.
		/// </summary>
		/// <param name="expr">the expression.</param>
		/// <returns>statement.</returns>
		public static SciStatement findStatement(SciExpression expr)
		{
			if (expr == null)
			{
				return null;
			}
			
			var parent = expr.getContainingScope();
			// Inside a block, the first statement whose end offset reaches the expression's start
			// is returned; statements without positions are skipped.
			if (parent is SciCodeBlock)
			{
				var cb = (SciCodeBlock) parent;
				var pos = expr.getPositions().getStartOffset();
				var sEnum = cb.statements();
				
				while (sEnum.hasMoreElements())
				{
					var st = sEnum.nextSciStatement();
					SciTextPositions stPos = st.getPositions();
					if (stPos != null && stPos.getEndOffset() >= pos)
					{
						return st;
					}
				}
			}
			else if (parent is SciStatement)
			{
				return (SciStatement) parent;
			}
			return null;
		}
		
		public static SciStatement findFirstStatement(SciExpression expr, SciExpressionEnumeration results)
		{
			// Span of all results: minPos is the earliest start and maxPos the latest end. With no
			// results they stay int.MaxValue and 0, so the statement search below matches only a
			// statement ending at int.MaxValue.
			var minPos = int.MaxValue;
			var maxPos = 0;
			var resCount = 0;
			while (results.hasMoreElements())
			{
				var res = results.nextSciExpression();
				var pos = res.getPositions();
				resCount++;
				
				if (pos != null)
				{
					minPos = Math.Min(minPos, pos.getStartOffset());
					maxPos = Math.Max(maxPos, pos.getEndOffset());
				}
			}
			
			SciScope parent = expr.getContainingScope();
			// Climbs outward while the enclosing scope is a code block, stopping at the first
			// scope whose positions cover the whole span; scopes without positions are passed
			// over.
			while (parent.getContainingScope() is SciCodeBlock)
			{
				SciTextPositions eParPos = parent.getPositions();
				if (eParPos != null)
				{
					if (eParPos.getStartOffset() <= minPos)
					{
						if (maxPos <= eParPos.getEndOffset())
						{
							break;
						}
					}
				}
				parent = parent.getContainingScope();
			}
			if (parent is SciCodeBlock)
			{
				var cb = (SciCodeBlock) parent;
				var sEnum = cb.statements();
				while (sEnum.hasMoreElements())
				{
					var st = sEnum.nextSciStatement();
					SciTextPositions stPos = st.getPositions();
					if (stPos != null && stPos.getEndOffset() >= minPos)
					{
						SciObject own = cb.getOwner();
						// With several results in a switch's block, findDeclarationSwitch decides
						// between the found statement and the switch itself.
						if (resCount > 1 && own is SciSwitchStatement)
						{
							return findDeclarationSwitch((SciSwitchStatement) own, cb, st, minPos, maxPos);
						}
						return st;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns defaultResult when the span fits between one statement's start and the next
		/// statement's start, the last range running to int.MaxValue. It also returns defaultResult
		/// when a statement has no positions or starts at 0; otherwise it returns the switch. With
		/// starts 10, 40 and 70, a span of 45-60 gives defaultResult and a span of 30-60 gives the
		/// switch.
		/// </summary>
		private static SciStatement findDeclarationSwitch(SciSwitchStatement statement, SciCodeBlock sciCodeBlock, SciStatement defaultResult, int minPos, int maxPos)
		{
			IList<int?> startOffsets = new List<int?>();
			var sEnum = sciCodeBlock.statements();
			while (sEnum.hasMoreElements())
			{
				var stStat = sEnum.nextSciStatement();
				SciTextPositions stPos = stStat.getPositions();
				if (stPos == null || stPos.getStartOffset() == 0)
				{
					return defaultResult;
				}
				startOffsets.Add(stPos.getStartOffset());
			}
			
			for (var i = 0; i < startOffsets.Count; i++)
			{
				var minOff = startOffsets[i].Value;
				var maxOff = i + 1 >= startOffsets.Count ? int.MaxValue : (int) startOffsets[i + 1].Value;
				if (minOff <= minPos && maxPos <= maxOff)
				{
					return defaultResult;
				}
			}
			return statement;
		}
		
	}
}
