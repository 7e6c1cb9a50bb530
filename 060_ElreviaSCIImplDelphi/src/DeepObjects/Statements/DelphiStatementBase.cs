/*
 * Provides the abstract base for Delphi statement objects. The constructor keeps its own clone of
 * the creation context and wraps every label node in a DelphiLabel owned by the new statement.
 * Each statement is exposed through two interfaces: the .NET SciStatement and the
 * com.elrevia.tg.sci one, whose members forward to the .NET members through AsSciStatement and
 * cast the results. The filtered VisitReferences and VisitExpressions overloads wrap the caller's
 * visitor and hand it to the subclass's abstract one-argument overloads. EndPoint climbs the owner
 * chain to find the statement that control reaches after this one.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
    internal abstract class DelphiStatementBase : DelphiDeepObject, SciStatement, com.elrevia.tg.sci.SciStatement
    {
        /// <summary>
        /// Clone made in the constructor; Owner, BodyBlock and subclasses such as the compound
        /// statement's code block read it later.
        /// </summary>
        protected StatementCreationContext context;

        public abstract void VisitReferences(SciReferenceVisitor visitor);

        public abstract void VisitExpressions(SciExpressionVisitor visitor);

        /// <summary>
        /// Holds one DelphiLabel per label node given to the constructor; it stays empty for an
        /// unlabeled statement.
        /// </summary>
        protected ArrayList labels = new ArrayList();

        public DelphiStatementBase(IEnumerable labelsNodes, IDelphiNode node, StatementCreationContext context)
            : base((SourceFile)context.ContainingFile, (SourceObjectBase)context.Owner, context.ScopeFromOwner(), node)
        {
            this.context = context.Clone();

            // A null label sequence means the statement has no labels.
            if (labelsNodes != null)
            {
                foreach (IDelphiNode labelNode in labelsNodes)
                {
                    DelphiLabel label = new DelphiLabel(NodeHelper, labelNode, this);
                    labels.Add(label);
                }
            }
        }

        /// <summary>
        /// Body block taken from the creation context; the flow-change subclass searches it for
        /// goto targets and returns no target when it is null.
        /// </summary>
        internal SourceCodeBlock BodyBlock
        {
            get { return context.BodyBlock; }
        }

        #region SciStatement Members

        internal IEnumerable getLabelsList()
        {
            return labels;
        }

        object SciStatement.Accept(SciStatementVisitor visitor)
        {
            return null;
        }

        SciCodeBlock SciStatement.ContainingBlock
        {
            get { return DeepSciHelper.GetOwnerCodeBlock(this); }
        }

        SciObject SciStatement.Owner
        {
            get { return context.Owner; }
        }

        SciStatementKind SciStatement.Kind
        {
            get { return SciStatementKind.NA; }
        }

        /// <summary>
        /// The filter's OnReference is passed as the callback to the subclass's one-argument
        /// VisitReferences, so the filter sees every reference and decides what reaches visitor.
        /// </summary>
        public void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
        {
            AsSciStatement.VisitReferences(new Visitors.VisitorReferenceFilter(visitor, referencedElement).OnReference);
        }

        /// <summary>
        /// Same pattern as the reference overload, with the filter keyed on expressionKind instead
        /// of an element.
        /// </summary>
        public void VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
        {
            AsSciStatement.VisitExpressions(new Visitors.VisitorExpressionFilter(visitor, expressionKind).OnExpression);
        }

        /// <summary>
        /// Loops are SciLoopStatement or SciForeachStatement; a null argument gives false. EndPoint
        /// and the break/continue target search use this.
        /// </summary>
        public static bool IsLoopStatement(SciStatement s)
        {
            return (s is SciLoopStatement) || (s is SciForeachStatement);
        }

        // Check if there are statements after this one. If there are not we have to go up
        // until we found one
        public SciStatement EndPoint
        {
            // Inside a block [A, B, C], A.EndPoint is B. C.EndPoint is the EndPoint of the
            // statement that owns the block, or null when the block's owner is not a statement. A
            // statement owned directly by a loop gets the loop, because control goes back to it.
            // Owners reached by the casts must be DelphiStatementBase, or the cast throws.
            get
            {
                if (Owner is SciCodeBlock)
                {
                    SciCodeBlock block = (SciCodeBlock)Owner;
                    bool found = false;
                    foreach (SciStatement current in block.Statements)
                    {
                        if (found)
                            return current;

                        // Once this statement is matched, the next iteration returns the statement
                        // after it.
                        if (current.Equals(this))
                            found = true;
                    }

                    if (!(block.Owner is SciStatement))
                        return null;

                    return ((DelphiStatementBase)block.Owner).EndPoint;
                }

                if (IsLoopStatement(Owner as SciStatement))
                    return (SciStatement)Owner;

                return ((DelphiStatementBase)Owner).EndPoint;
            }
        }

        /// <summary>
        /// Gives a typed view of this so that explicitly implemented SciStatement members can be
        /// called from inside the class.
        /// </summary>
        protected SciStatement AsSciStatement
        {
            get { return this; }
        }

        /// <summary>
        /// Both ends are inclusive: with start 10 and end 20, offsets 10 and 20 match and 21 does
        /// not. Null gives false.
        /// </summary>
        internal static bool ContainsPosition(SciObject objToTest, int offset)
        {
            if (objToTest == null)
                return false;

            SciTextPositions positions = objToTest.Positions;
            return positions.StartOffset <= offset && positions.EndOffset >= offset;
        }

        /// <summary>
        /// Leaf statements return themselves; subclasses override this to descend into the block or
        /// expression that covers the offset.
        /// </summary>
        internal virtual SciObject ObjectAtPosition(int offset)
        {
            return this;
        }

        #endregion // SciStatement Members

        #region JSciStatement Members

        /// <summary>
        /// Java-style members forward to the .NET members and cast the results to the
        /// com.elrevia.tg.sci types.
        /// </summary>
        int com.elrevia.tg.sci.SciStatement.getKind()
        {
            return (int)AsSciStatement.Kind;
        }

        com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciStatement.getContainingBlock()
        {
            return (com.elrevia.tg.sci.SciCodeBlock)AsSciStatement.ContainingBlock;
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciStatement.getOwner()
        {
            return (com.elrevia.tg.sci.SciObject)AsSciStatement.Owner;
        }

        object com.elrevia.tg.sci.SciStatement.accept(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void com.elrevia.tg.sci.SciStatement.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void com.elrevia.tg.sci.SciStatement.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void com.elrevia.tg.sci.SciStatement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
        {
            // The proxy adapts the Java-style visitor into the .NET SciReferenceVisitor callback
            // that the .NET overload expects.
            ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
            AsSciStatement.VisitReferences(proxy.ReferenceVisitor);
        }

        void com.elrevia.tg.sci.SciStatement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
        {
            ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
            AsSciStatement.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
        }

        com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciStatement.getLabelsList()
        {
            // Wraps the same labels list in an enumeration adapter for Java-style callers.
            return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(getLabelsList());
        }

        #endregion // JSciStatement Members
    }
}
