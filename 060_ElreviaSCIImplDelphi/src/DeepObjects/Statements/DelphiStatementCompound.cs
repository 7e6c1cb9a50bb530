/*
 * Represents a compound statement whose body is a SciCodeBlock. The body is either an existing
 * SourceCodeBlock passed to the second constructor or a block built lazily from the node on first
 * access to CodeBlock. Reference and expression visiting, Accept and position lookup all delegate
 * to that block. A wrapped block also supplies the statement's positions, because that constructor
 * gives the base class no node.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
    internal class DelphiStatementCompound : DelphiStatementBase, SciCompoundStatement, com.elrevia.tg.sci.SciCompoundStatement
    {
        private SciCodeBlock _codeBlock;
        protected IDelphiNode statements;
        /// <summary>
        /// Set to true only by the wrapping constructor, which passes a null node to the base
        /// class.
        /// </summary>
        private bool usePositionsFromCodeBlock;

        public DelphiStatementCompound(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode statements, StatementCreationContext context)
            : base(labelsNodes, node, context)
        {
            this.statements = statements;
        }

        /// <summary>
        /// Re-owns the given block so that owner walks such as EndPoint and GetOwnerStatement pass
        /// through this statement.
        /// </summary>
        public DelphiStatementCompound(SourceCodeBlock block, StatementCreationContext context)
            : base(null, null, context)
        {
            block.SetOwner(this);
            _codeBlock = block;
            usePositionsFromCodeBlock = true;
        }

        /// <summary>
        /// For a wrapped block, the positions are the block's own; otherwise the base class
        /// computes them from the node.
        /// </summary>
        public override SciTextPositions GetPositions()
        {
            if (!usePositionsFromCodeBlock)
                return base.GetPositions();

            return _codeBlock.Positions;
        }

        #region SciStatement Members

        SciStatementKind SciStatement.Kind
        {
            get { return SciStatementKind.Compound; }
        }

        /// <summary>
        /// Offsets outside the code block resolve to the statement itself; offsets inside it are
        /// resolved by the block.
        /// </summary>
        internal override SciObject ObjectAtPosition(int offset)
        {
            SciCodeBlock block = AsSciCompoundStatement.CodeBlock;
            if (!DelphiStatementBase.ContainsPosition(AsSciCompoundStatement.CodeBlock, offset))
                return this;

            return (block as SourceCodeBlock).ObjectAtPosition(offset);
        }

        #endregion // SciStatement Members

        #region SciCompoundStatement AS
        
        private SciCompoundStatement AsSciCompoundStatement
        {
            get { return this; }
        }

        #endregion // SciCompoundStatement AS

        /// <summary>
        /// Virtual so that subclasses can build a different block. This version builds one from the
        /// statement node, with this statement as owner and the context's body block.
        /// </summary>
        protected virtual SciCodeBlock createCodeBlock()
        {
            return new SourceCodeBlock((SourceFile)context.ContainingFile, context.ScopeFromOwner(), Node, this, context.BodyBlock, null, false);
        }

        #region SciCompoundStatement Members

        SciCodeBlock SciCompoundStatement.CodeBlock
        {
            get
            {
                // Built on first access and cached; every later call returns the same block.
                if (_codeBlock == null)
                    _codeBlock = createCodeBlock();

                return _codeBlock;
            }
        }


        public override void VisitReferences(SciReferenceVisitor visitor)
        {
            Visitors.VisitorWithCheck.VisitReferences(AsSciCompoundStatement.CodeBlock, visitor);
        }

        public override void VisitExpressions(SciExpressionVisitor visitor)
        {
            Visitors.VisitorWithCheck.VisitExpressions(AsSciCompoundStatement.CodeBlock, visitor);
        }

        #endregion // SciCompoundStatement Members

        #region JSciCompoundStatement Members

        /// <summary>
        /// Runs the visitor over the statements of the body block through its SciScope view and
        /// returns null.
        /// </summary>
        object SciStatement.Accept(SciStatementVisitor visitor)
        {
            ((SciScope)this.AsSciCompoundStatement.CodeBlock).VisitStatements(visitor);
            return null;
        }

        com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciCompoundStatement.getCodeBlock()
        {
            return (com.elrevia.tg.sci.SciCodeBlock)this.AsSciCompoundStatement.CodeBlock;
        }

        #endregion // JSciCompoundStatement Members
    }
}
