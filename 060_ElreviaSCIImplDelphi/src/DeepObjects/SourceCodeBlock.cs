/*
 * Read-only SCI code block over a Delphi node, exposing both the .NET SCI interfaces and the
 * com.elrevia.tg.sci ones, the latter mostly by wrapping the former through the As* self-casts.
 * Statements are built on first request: fillStatements feeds either a supplied node sequence or
 * the compound statement's children to a PopulatorStatements, and the resulting list is kept for
 * later visits, position lookups and enumerations. Positions come from the node or, when
 * calculatePositions is set, from the span of the first and last statement, computed once. Paste
 * is refused.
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
using Elrevia.SCI.Impl.Delphi.DeepObjects.Populators;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects
{
	/// <summary>
	/// Read-only code block whose statements are populated lazily from delphi nodes.
	/// </summary>
	internal class SourceCodeBlock : DelphiDeepObject, SciCodeBlock, com.elrevia.tg.sci.SciCodeBlock
	{
		/// <summary>
		/// Block handed to statement creation as the body; null means this block serves as its own
		/// body (see BodyBlock).
		/// </summary>
		private SourceCodeBlock bodyBlock;

		// statements
		private ArrayList statements;
		/// <summary>
		/// Optional prebuilt statement source; when set it takes priority over the node's compound
		/// statement, and items that are not nodes are kept as they are.
		/// </summary>
		private IEnumerable statementsNodes;

		// declared elements
		internal ArrayList declared_elements;

		/// <summary>
		/// When true, positions span the statements instead of the node; positionsCalculated makes
		/// that a one-time computation whose result stays in pos.
		/// </summary>
		private bool calculatePositions;
		private bool positionsCalculated = false;

		private SciTextPositions pos;

		public SourceCodeBlock( SourceFile file, SciScope scope, IDelphiNode deepBlock, SourceObjectBase owner, 
			SourceCodeBlock bodyBlock, IEnumerable statementsNodes, bool calculatePositions ) : 
			base ( file, owner, scope, deepBlock )
		{
			this.bodyBlock = bodyBlock;
			this.statementsNodes = statementsNodes;
			this.calculatePositions = calculatePositions;
		}

		public override SciTextPositions GetPositions()
		{			
			if( calculatePositions == false )
				return base.GetPositions();

			// Example: statements at 10–20 and 30–45 give a block span of 10–45; with no
			// statements the block reports (-1, -1). Enumerating Statements here triggers lazy
			// population if it has not run yet.
			if( !positionsCalculated )
			{	positionsCalculated = true;				
			
		        // calculate start position
		        SciObject firstStatement = null;
		        SciObject lastStatement = null;

		        foreach( SciObject obj in AsSciCodeBlock.Statements )
		        {
			        if( firstStatement == null )
				        firstStatement = obj;

			        lastStatement = obj;
		        }

		        if( firstStatement != null && lastStatement != null )
		        {
			        pos.StartOffset = firstStatement.Positions.StartOffset;
			        pos.EndOffset = lastStatement.Positions.EndOffset;
		        }
		        else
			        pos = new SciTextPositions( -1, -1 );
			}

			return pos;
		}

		internal void SetOwner( SourceObjectBase owner )
		{
			base.Owner = owner;
		}

		/// <summary>
		/// Falls back to this block when no separate body block was supplied, so statement creation
		/// always receives a block.
		/// </summary>
		internal SourceCodeBlock BodyBlock
        {
            get
            {
                if( bodyBlock == null )
                    return this;
                else
                    return bodyBlock;
            }
        }


		protected override IDelphiNode Node
		{
			get
			{
				return _node;
			}
		}


		/// <summary>
		/// Delegates to the first statement whose inclusive range contains offset, so an offset on
		/// a shared boundary goes to the earlier statement; otherwise the block itself is returned.
		/// The cast expects each statement to be a DelphiStatementBase.
		/// </summary>
		internal virtual SciObject ObjectAtPosition( int offset )
		{
			foreach( SciStatement s in AsSciCodeBlock.Statements )
			{
				var pos = s.Positions;

				if( pos.StartOffset <= offset && pos.EndOffset >= offset )
					return ((DelphiStatementBase)s).ObjectAtPosition( offset );
			}

			return this;
		}

		// explicit interface implementation of Elrevia.SCI.SciCodeBlock.Owner
		SciObject SciCodeBlock.Owner
		{
			get
			{ 
				return base.Owner; 
			}
		}

        /// <summary>
        /// Does nothing when there is neither a node list nor a compound node. Created statements
        /// get a creation context built from the containing file, this block and BodyBlock.
        /// </summary>
        protected virtual void fillStatements(IDelphiNode compound, ArrayList statements)
        {
	        if( statementsNodes == null && compound == null )
		        return;

	        StatementCreationContext rootCreationContext = new StatementCreationContext( ((Elrevia.SCI.SciObject)this).ContainingFile, this, BodyBlock );
	        PopulatorStatements populatorStatements = new PopulatorStatements(statements, NodeHelper, rootCreationContext);

	        if( statementsNodes != null )
	        {
		        foreach( object node in statementsNodes )
		        {
			        if( node != null )
			        {
				        if( node is IDelphiNode )
					        populatorStatements.OnStatementNode( (IDelphiNode)node );
				        else
					        statements.Add( node );	// lazy object
			        }
		        }
	        }
	        else if( compound != null )
	        {
		        // Without a prebuilt list, the node helper enumerates the compound statement and
		        // calls the populator back once per child statement node.
		        NodeHelper.EnumerateCompoundStatement( compound, new DelphiNodesVisitor( populatorStatements.OnStatementNode ) );
	        }
        }


		/// <summary>
		/// The list is assigned before filling, so a reentrant call during population sees the
		/// partial list rather than starting over.
		/// </summary>
		protected virtual IEnumerable GetStatements()
		{
			if( statements != null )
				return statements;

			statements = new ArrayList();

			fillStatements( Node, statements );
			
			return statements;
		}

		// explicit interface implementation of Elrevia.SCI.SciCodeBlock.Statements
		IEnumerable SciCodeBlock.Statements
		{
			get
			{
				return GetStatements();
			}
		}

		public virtual IEnumerable DeclaredElements
		{
			get
			{
				if( declared_elements != null )
					return declared_elements;

				// An unset declared_elements yields a shared empty enumerable instead of null.
				return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
			}
		}


		bool SciScope.IsDeleted
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Narrows to one expression kind by wrapping the visitor in a filter and routing through
		/// the unfiltered overload.
		/// </summary>
		void SciScope.VisitExpressions( SciExpressionVisitor visitor, int expressionKind )
		{
			// filter visitor stuff - this method is final			
			AsSciScope.VisitExpressions( new VisitorExpressionFilter( visitor, expressionKind ).OnExpression );
		}

		void SciScope.VisitExpressions( SciExpressionVisitor visitor )
		{
			foreach( SciStatement s in AsSciCodeBlock.Statements )
			{
				s.VisitExpressions( visitor );
			}
		}

		/// <summary>
		/// Each top-level statement is checked against the kind here, then its nested statements
		/// are visited through a filtering visitor passed to Accept.
		/// </summary>
		void SciScope.VisitStatements( SciStatementVisitor visitor, int statementKind )
		{
			foreach( SciStatement s in AsSciCodeBlock.Statements )
			{
				if( VisitorStatementFilter.KindEquals( s, statementKind ) ) 
					visitor( s );			
				VisitorStatementFilter.Accept( s, visitor, statementKind );
			}
		}

		/// <summary>
		/// Pre-order: the visitor sees each statement before Accept walks into it.
		/// </summary>
		void SciScope.VisitStatements( SciStatementVisitor visitor )
		{
			foreach( SciStatement s in AsSciCodeBlock.Statements )
			{
				visitor( s );
				s.Accept( visitor );
			}
		}

		/// <summary>
		/// Keeps only references whose element Equals referencedElement; references with no element
		/// are dropped.
		/// </summary>
		public virtual void VisitReferences( SciReferenceVisitor visitor, SciElement referencedElement )
		{			
			VisitReferences( new VisitorReferenceFilter(visitor, referencedElement).OnReference );			
		}

		public virtual void VisitReferences( SciReferenceVisitor visitor )
		{
			foreach( SciStatement s in AsSciCodeBlock.Statements )
			{
				s.VisitReferences( visitor );
			}
		}
		

		bool SciContainer.CanPaste( SciObject obj, SciObject anchor, bool before )
		{
			return false;
		}

		SciObject SciContainer.Paste( SciObject obj, SciObject anchor, bool before )
		{
			return null;
		}

		IEnumerable SciContainer.Objects
		{
			get 
			{
				return DeclaredElements;
			}
		}

		private SciCodeBlock AsSciCodeBlock
		{
			get { return this; }
		}

		private SciScope AsSciScope
		{
			get { return this; }
		}

		private SciContainer AsSciContainer
		{
			get { return this; }
		}

		/// <summary>
		/// Most Java-side members below adapt the .NET SCI members: enumerations are wrapped in
		/// adapters, reference visitors in a ReferenceVisitorProxy, and objects are cast between
		/// the two interface families.
		/// </summary>
		com.elrevia.tg.sci.enums.SciStatementEnumeration com.elrevia.tg.sci.SciCodeBlock.statements()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciStatementEnumerationAdapter(AsSciCodeBlock.Statements);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciCodeBlock.getOwner()
		{			
			return (com.elrevia.tg.sci.SciObject)AsSciCodeBlock.Owner;
		}

		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return AsSciScope.IsDeleted;
		}

		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			ReferenceVisitorProxy referenceVisitorProxy = new ReferenceVisitorProxy(visitor);
			
			AsSciScope.VisitReferences(referenceVisitorProxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy referenceVisitorProxy = new ReferenceVisitorProxy(visitor);
			
			AsSciScope.VisitReferences(referenceVisitorProxy.ReferenceVisitor);
		}


		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste( (SciObject)@object, (SciObject)anchor, before );
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste( (SciObject)@object, (SciObject)anchor, before );
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}
	}
}
