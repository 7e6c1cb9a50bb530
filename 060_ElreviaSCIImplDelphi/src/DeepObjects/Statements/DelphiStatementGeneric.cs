/*
 * Represents a leaf statement whose kind is chosen by the creator. It has no children, so
 * reference and expression visiting do nothing. Positions come from the node when there is one,
 * and otherwise from the explicit positions given to the constructor. Besides the statement
 * members repeated from the base class, it implements the Java-style SciObject interface by
 * forwarding each call to the matching .NET SciObject member through AsSciObject, casting
 * arguments and results between the two type families.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
    internal class DelphiStatementGeneric : DelphiStatementBase, SciStatement, com.elrevia.tg.sci.SciObject, com.elrevia.tg.sci.SciStatement
    {
        /// <summary>
        /// Reported as-is by Kind and getKind.
        /// </summary>
        private SciStatementKind _kind;
        /// <summary>
        /// Used only when Node is null.
        /// </summary>
        private SciTextPositions pos;

        public DelphiStatementGeneric(IEnumerable labelsNodes, IDelphiNode node, SciStatementKind kind, SciTextPositions pos, StatementCreationContext context)
            : base(labelsNodes, node, context)
        {
            _kind = kind;
            this.pos = pos;
        }

        /// <summary>
        /// The (0,0) value is the shared marker for "no position". The static field at the end of
        /// the class holds it.
        /// </summary>
        internal static SciTextPositions InvalidPosition
        {
            get { return invalidPosition; }
        }

        /// <summary>
        /// Only the pair (0,0) counts as invalid: (0,5) and (3,3) are valid, (0,0) is not.
        /// </summary>
        private bool IsPositionsValid(SciTextPositions p)
        {
            return (p.StartOffset != 0 || p.EndOffset != 0);
        }

        public override void VisitReferences(SciReferenceVisitor visitor)
        {
        }

        public override void VisitExpressions(SciExpressionVisitor visitor)
        {
        }

        /// <summary>
        /// The node takes precedence over the stored pair. The positions are rebuilt from the
        /// node's start and end locations on every call.
        /// </summary>
        public override SciTextPositions GetPositions()
        {
             if (Node != null)
                 return new SciTextPositions(NodeHelper.GetStartLoc(Node), NodeHelper.GetEndLoc(Node));

            return pos;
        }

        #region SciStatement Members

        SciStatementKind SciStatement.Kind
        {
            get { return _kind; }
        }

        #endregion // SciStatement Memebrs

        #region SciObject AS

        /// <summary>
        /// Typed view of this, used to reach the explicitly implemented .NET SciObject members.
        /// </summary>
        private SciObject AsSciObject
        {
            get { return this; }
        }

        #endregion // SciObject AS

        #region JSciObject Members

        bool com.elrevia.tg.sci.SciObject.isReadOnly()
        {
            return this.AsSciObject.ReadOnly;
        }

        com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
        {
            return (com.elrevia.tg.sci.SciProject)this.AsSciObject.Project;
        }

        com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
        {
            return (com.elrevia.tg.sci.SciFile)this.AsSciObject.ContainingFile;
        }

        /// <summary>
        /// Reads and writes go to the same UserData dictionary that the .NET interface exposes,
        /// keyed by the caller's object.
        /// </summary>
        object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
        {
            return this.AsSciObject.UserData[key];
        }

        /// <summary>
        /// newObject must also implement the .NET SciObject, or the cast throws; the result is cast
        /// back to the Java type.
        /// </summary>
        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
        {
            return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Replace((SciObject)newObject);
        }

        com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
        {
            return (com.elrevia.tg.sci.SciScope)this.AsSciObject.ContainingScope;
        }

        bool com.elrevia.tg.sci.SciObject.canDelete()
        {
            return this.AsSciObject.CanDelete();
        }

        void com.elrevia.tg.sci.SciObject.delete()
        {
            this.AsSciObject.Delete();
        }

        void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
        {
            this.AsSciObject.UserData[key] = value;
        }

        bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
        {
            return this.AsSciObject.CanReplace((SciObject)newObject);
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
        {
            return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Copy();
        }

        bool com.elrevia.tg.sci.SciObject.canCut()
        {
            return this.AsSciObject.CanCut();
        }

        /// <summary>
        /// Wraps the .NET positions in a new JTextPositions on each call.
        /// </summary>
        com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
        {
            return new JTextPositions(this.AsSciObject.Positions);
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
        {
            return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Cut();
        }

        string com.elrevia.tg.sci.SciObject.getText()
        {
            return this.AsSciObject.GetText();
        }

        string com.elrevia.tg.sci.SciObject.getLanguage()
        {
            return this.AsSciObject.Language;
        }

        #endregion // JSciObject Members

        #region JSciStatement Members

        /// <summary>
        /// Java-style statement members forward to the .NET statement members in the same way as in
        /// the base class.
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
            // The proxy turns the Java-style visitor into the .NET callback.
            ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
            AsSciStatement.VisitReferences(proxy.ReferenceVisitor);
        }

        void com.elrevia.tg.sci.SciStatement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
        {
            ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
            AsSciStatement.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
        }
        #endregion // JSciStatement Members

        /// <summary>
        /// Initialized once and shared by every statement that uses InvalidPosition.
        /// </summary>
        private static SciTextPositions invalidPosition = new SciTextPositions(0, 0);
    }
}
