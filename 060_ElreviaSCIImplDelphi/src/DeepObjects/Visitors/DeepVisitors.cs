/*
 * Small wrapper classes that adapt and filter SCI visitor delegates. Filters pass on only
 * references to one element or statements and expressions of one kind; bridges turn a statement or
 * expression visitor into calls that visit the expressions or references inside it;
 * VisitorWithCheck offers null-tolerant entry points. Each wrapper keeps the target delegate and
 * its criterion in fields and exposes an instance method that is itself passed on as a delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.elrevia.tg;
using com.elrevia.tg.sci;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Impl.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors
{
	/// <summary>
	/// Encapsulates filtering visitor
	/// </summary>
	internal class ElementFilter
	{
		private SciReferenceVisitor visitor;
		private SciElement sciElement;

		public ElementFilter( SciReferenceVisitor visitor, SciElement sciElement )
		{
			this.visitor = visitor;
			this.sciElement = sciElement;
		}

		public void OnReference( SciReference r )
		{
			// A null element or null reference disables filtering, so the visitor gets every
			// reference, including null. Comparison here is by reference identity, unlike
			// VisitorReferenceFilter, which uses Equals.
			if( sciElement != null && r != null )
			{
				if( r.ReferencedElement == sciElement )
					visitor( r );
			}
			else
				visitor( r );
		}

		public static SciReferenceVisitor CreateFilter( SciReferenceVisitor visitor, SciElement sciElement )
		{
			// Returns the filter's OnReference wrapped as a new delegate, ready to pass wherever a
			// SciReferenceVisitor is expected.
			return new SciReferenceVisitor( new ElementFilter( visitor, sciElement ).OnReference );
		}
	}


	/// <summary>
	/// Encapsulates visitor wrapping
	/// </summary>
	internal class VisitorStatementToExpression
	{
		private SciExpressionVisitor exprVis;
		/// <summary>
		/// -1 means no kind filter, selecting the statement's unfiltered VisitExpressions.
		/// </summary>
		private int expressionKind = -1;

		public VisitorStatementToExpression( SciExpressionVisitor exprVis, int expressionKind )
		{
			this.exprVis = exprVis;
			this.expressionKind = expressionKind;
		}

		public void OnStatement( SciStatement s )
		{
			if( -1 == expressionKind )
				s.VisitExpressions( exprVis );
			else
				s.VisitExpressions( exprVis, expressionKind );
		}
	}

	/// <summary>
	/// Encapsulates visitor wrapping
	/// </summary>
	internal class VisitorStatementToReference
	{
		private SciReferenceVisitor refVis;
		private SciElement refElement;

		public VisitorStatementToReference( SciReferenceVisitor refVis )
		{
			this.refVis = refVis;
		}

		public VisitorStatementToReference( SciReferenceVisitor refVis, SciElement refElement ) : this( refVis )
		{
			this.refElement = refElement;
		}

		public void OnStatement( SciStatement s )
		{
			// A null element selects the unfiltered overload.
			if( refElement == null )
				s.VisitReferences( refVis );
			else
				s.VisitReferences( refVis, refElement );
		}
	}

	/// <summary>
	/// Encapsulates visitor wrapping
	/// </summary>
	internal class VisitorExpressionToReference
	{
		private SciReferenceVisitor refVis;
		private SciElement refElement;

		public VisitorExpressionToReference( SciReferenceVisitor refVis, SciElement refElement )
		{
			this.refVis = refVis;
			this.refElement = refElement;
		}

		public void OnExpression( SciExpression e )
		{
			// Goes through VisitorWithCheck so a null expression is skipped.
			if( refElement == null )
				VisitorWithCheck.VisitReferences( e, refVis );
			else
				VisitorWithCheck.VisitReferences( e, refVis, refElement );
		}

		static public void VisitReferences( SciExpression e, SciReferenceVisitor v, SciElement refElement )
		{
			// Convenience entry point that builds a one-shot bridge for a single expression.
			VisitorExpressionToReference exprVisitorIndexer = new VisitorExpressionToReference( v, refElement );
			exprVisitorIndexer.OnExpression( e );
		}
	}


	/// <summary>
	/// Filter visitor
	/// </summary>
	internal class VisitorStatementFilter
	{
		private SciStatementVisitor v;
		private SciStatementKind statementKind;

		public VisitorStatementFilter( SciStatementVisitor v, int statementKind )
		{
			this.v = v;
			// The int kind is stored as SciStatementKind, so OnStatement compares enum values.
			this.statementKind = (SciStatementKind)statementKind;
		}

		public void OnStatement( SciStatement s )
		{
			if( s.Kind == statementKind )
				v( s ); 
		}

		public static void Accept( SciStatement s, SciStatementVisitor v, int statementKind )
		{
			// Accept receives the filtering wrapper, so only nested statements matching the kind
			// reach v; the statement itself is not tested here, which is why callers pair this
			// with KindEquals.
			s.Accept( new SciStatementVisitor( new VisitorStatementFilter( v, statementKind ).OnStatement ) );
		}

		public static bool KindEquals( SciStatement s, int statementKind )
		{
			return (int)s.Kind == statementKind;
		}
	}

	/// <summary>
	/// Filter visitor
	/// </summary>
	internal class VisitorExpressionFilter
	{
		private SciExpressionVisitor v;
		private SciExpressionKind expressionKind;

		public VisitorExpressionFilter( SciExpressionVisitor v, int expressionKind )
		{
			this.v = v;
			// Mirrors VisitorStatementFilter for expressions.
			this.expressionKind = (SciExpressionKind)expressionKind;
		}

		public void OnExpression( SciExpression e )
		{
			if( e.Kind == expressionKind )
				v( e ); 
		}

		public static void Accept( SciExpression e, SciExpressionVisitor v, int expressionKind )
		{
			e.Accept( new SciExpressionVisitor( new VisitorExpressionFilter( v, expressionKind ).OnExpression ) );
		}

		public static bool KindEquals( SciExpression e, int expressionKind )
		{
			return (int)e.Kind == expressionKind;
		}
	}
   

	/// <summary>
	/// Filter visitor
	/// </summary>
	internal class VisitorReferenceFilter
	{
		private SciReferenceVisitor v;
		private SciElement referencedElement;

		public VisitorReferenceFilter( SciReferenceVisitor v, SciElement referencedElement )
		{
			this.v = v;
			this.referencedElement = referencedElement;
		}

		public void OnReference( SciReference r )
		{
			// Null references and references with no resolved element are dropped without a call.
			if( r == null )
				return;

			SciElement refElement = r.ReferencedElement;
			if( refElement == null )
				return;

			if( refElement.Equals( referencedElement ) )
				v( r );			
		}
	}

	/// <summary>
	/// Encapsulates visitor back
	/// </summary>
	internal class VisitorWithCheck
	{
		/// <summary>
		/// The visitor is applied to the statement first, then Accept passes the same visitor to
		/// its nested statements, giving a pre-order walk; a null statement does nothing.
		/// </summary>
		public static void Accept( SciStatement s, SciStatementVisitor v )
		{
			if( s == null )
				return;

			v( s );
			s.Accept( v );
		}

		public static void VisitReferences( SciParameter p, SciReferenceVisitor v )
		{
			if( p == null )
				return;

			p.VisitReferences( v );
		}

		public static void VisitReferences( SciStatement s, SciReferenceVisitor v )
		{
			if( s == null )
				return;

			s.VisitReferences( v );
		}

		public static void VisitReferences( SciStatement s, SciReferenceVisitor v, SciElement refElement )
		{
			if( s == null )
				return;

			s.VisitReferences( v, refElement );
		}

		public static void VisitReferences( SciExpression s, SciReferenceVisitor v )
		{
			if( s == null )
				return;

			s.VisitReferences( v );
		}

		/// <summary>
		/// A null list, visitor, Expressions or item is skipped; each remaining expression visits
		/// its own references.
		/// </summary>
		public static void VisitReferences( SciExpressionList l, SciReferenceVisitor v )
		{
			if( l == null )
				return;

			if( v == null )
				return;

			IEnumerable exprs = l.Expressions;
			if( exprs == null )
				return;

			foreach( SciExpression expr in exprs )
			{
				if( expr != null )
					expr.VisitReferences( v );
			}
		}

		public static void VisitReferences( SciExpression s, SciReferenceVisitor v, SciElement refElement )
		{
			if( s == null )
				return;

			s.VisitReferences( v, refElement );
		}

		public static void VisitReferences( SciCodeBlock c, SciReferenceVisitor v )
		{
			if( c == null )
				return;

			c.VisitReferences( v );
		}

		public static void VisitExpressions( SciStatement s, SciExpressionVisitor v )
		{
			if( s == null )
				return;

			s.VisitExpressions( v );
		}

		public static void VisitExpressions( SciCodeBlock c, SciExpressionVisitor v )
		{
			if( c == null )
				return;

			c.VisitExpressions( v );
		}

		public static void VisitExpressions( SciStatement s, SciExpressionVisitor v, int expressionKind )
		{
			if( s == null )
				return;

			s.VisitExpressions( v, expressionKind );
		}

		public static void VisitExpressions( SciExpressionList l, SciExpressionVisitor v )
		{
			if( l == null )
				return;

			if( v == null )
				return;

			IEnumerable exprs = l.Expressions;
			if( exprs == null )
				return;

			// Unlike the reference overload above, each expression goes through Accept, so the
			// visitor sees the expression itself and then its nested expressions; a null item is
			// skipped there.
			foreach( SciExpression expr in exprs )
				Accept( expr, v );
		}	

		public static void Accept( SciExpression s, SciExpressionVisitor v )
		{
			if( s == null )
				return;

			v( s );
			s.Accept( v );
		}

		/// <summary>
		/// The expression itself is tested by kind and handed to v on a match; its nested
		/// expressions then pass through a filter wrapper. With kind 5, a root of kind 5 is visited
		/// and so is each nested kind-5 expression.
		/// </summary>
		public static void Accept( SciExpression s, SciExpressionVisitor v, int expressionKind )
		{
			if( s == null )
				return;

			if( VisitorExpressionFilter.KindEquals( s, expressionKind ) )
				v( s );

			VisitorExpressionFilter.Accept( s, v, expressionKind );
		}
	}
}
