/*
 * Supplies the shared behaviour of the Delphi SCI expression objects. Each object holds a parser
 * node plus a private copy of the ExpressionCreationContext, which gives the file, owner, body
 * block and scope it belongs to. Derived expressions override GetOperands, Kind or Type. The base
 * caches operands and type on first read, and derives the kind from the node when none was given.
 * Visitor walks, reference walks and position lookups all descend through Operands, so they reach
 * only the children a subclass exposes there; the com.elrevia.tg.sci methods forward to the
 * SciExpression members and cast the results.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using com.elrevia.tg.sci.enums;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{	
    /// <summary>
    /// Summary description for DelphiExpressionBase.
    /// </summary>
    internal class DelphiExpressionBase : DelphiDeepObject, SciExpression, com.elrevia.tg.sci.SciExpression
    {
        /// <summary>
        /// Marks an expression that is not a call argument; in that case ParameterPassingMode
        /// reports ByValue.
        /// </summary>
        private const int NO_ARGUMENT = -1;

        #region SciExpression Members
        /// <summary>
        /// Expression kind; NA means the Kind getter derives it from Node on first read.
        /// </summary>
        protected   SciExpressionKind       _kind;        
        protected   IEnumerable             _operands;           
        protected   SciType                 _type;        

        protected ExpressionCreationContext     context;
        protected SciParameterPassingMode       parmPassingMode = SciParameterPassingMode.ByValue;
        /// <summary>
        /// Set on the first read of ParameterPassingMode; after that, parmPassingMode is returned
        /// unchanged.
        /// </summary>
        private   bool                          passingModeCalculated = false;
        private   int                           parameterIndex = NO_ARGUMENT;
        #endregion SciExpression Members

        public DelphiExpressionBase(IDelphiNode node, ExpressionCreationContext context)
            : base((SourceFile)context.ContainingFile, (SourceObjectBase)context.Owner, context.ContainingScope, node)
        {
            // Copied so the expression keeps its own context instance. SetContext later replaces
            // it with the caller's object without copying.
            this.context = context.Clone();
        }

        /// <summary>
        /// Set this before the first read of ParameterPassingMode. The mode is computed once, so a
        /// later index change is not picked up.
        /// </summary>
        internal int ParameterIndex
        {
            set
            {
                parameterIndex = value;
            }
        }
		
        internal SciParameterPassingMode ParameterPassingMode
		{
			get
			{
			    // Walks from this argument to its call. The owner must be a
			    // SciFunctionCallExpression whose Function is a reference to a SciFunction with a
			    // parameter list; any missing link leaves ByValue. If the parameter at
			    // parameterIndex has Parameter_ByRef set, the result is ByRef; if it has
			    // Parameter_Out set, the result is Output. ByRef is tested first, so a parameter
			    // with both flags reports ByRef.
			    if (!passingModeCalculated)
			    {
			        passingModeCalculated = true;
			        if (NO_ARGUMENT == parameterIndex)
			        {
			            parmPassingMode = SciParameterPassingMode.ByValue;
			        }
			        else
			        {
					    parmPassingMode = SciParameterPassingMode.ByValue;
                        SciFunctionCallExpression fnCallExpr = context.Owner as SciFunctionCallExpression;
					    if (null != fnCallExpr)
					    {
                            SciReferenceExpression refExpr = fnCallExpr.Function as SciReferenceExpression;
                            SciFunction fn = refExpr != null ? refExpr.ReferencedElement as SciFunction : null;
                            if (null != fn)
					        {
					            SciParameterList parmList = fn.ParameterList;
					            if (null != parmList)
					            {
					                SciParameter prm = ImplUtils.GetNthObject(parmList.Parameters, (uint)parameterIndex) as SciParameter;
					                if (null != prm)
					                {
					                    if (prm.SciProperties[SciProperty.Parameter_ByRef])
					                    {
					                        parmPassingMode = SciParameterPassingMode.ByRef;
					                    }
					                    else if (prm.SciProperties[SciProperty.Parameter_Out])
					                    {
					                        parmPassingMode = SciParameterPassingMode.Output;
					                    } //if
					                } //if
					            } //if
					        } //if
					    } //if
			        } //if
			    } //if
			    return this.parmPassingMode;
			}
		}

		/// <summary>
		/// Re-parents an expression after creation, as DelphiExpressionFunctionCall does with its
		/// function expression. A null context leaves everything unchanged. Otherwise the inherited
		/// Owner becomes the context owner, or null if that owner is not a SourceObjectBase, and
		/// scope is refreshed from the context.
		/// </summary>
		internal void SetContext(ExpressionCreationContext context)
		{
            if (null == context)
                return;
            this.context = context;

			base.Owner		= context.Owner as SourceObjectBase;
			scope			= context.ContainingScope;
		}

        /// <summary>
        /// Finds the deepest expression that covers a source offset. It recurses into the first
        /// operand whose range contains the offset; if no operand does, it returns this expression.
        /// Every operand must be a DelphiExpressionBase, or the foreach cast throws.
        /// </summary>
        internal virtual SciObject ObjectAtPosition(int offset)
        {
            foreach (DelphiExpressionBase operand in AsSciExpression.Operands)
            {
                if (DelphiStatementBase.ContainsPosition(operand, offset))
                {
                    return operand.ObjectAtPosition(offset);
                }
            }
            return this;
        }

        internal SourceCodeBlock BodyBlock
        {
            get
            {
                return context.BodyBlock;
            }
        }

        #region SciExpression members --------------------
        IEnumerable SciExpression.Operands
        {
            get
            {
                // Computed once, so later changes to the nodes are not seen. Every caller receives
                // the same collection instance.
                if (_operands == null)
                {
                    _operands = GetOperands;
                }
                return _operands;
            }
        }

        /// <summary>
        /// Default for expressions without children: an empty enumerable. Subclasses return their
        /// child expressions here.
        /// </summary>
        protected virtual IEnumerable GetOperands
        {
            get
            {
                return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
            }
        }

        SciObject SciExpression.Owner
        {
            get
            {
                return context.Owner;
            }
        }

        SciExpression SciExpression.Parent
        {
            get { return context.Parent; }
        }

        public virtual SciExpressionKind Kind
        {
            get
            {
                // Constructors that set _kind skip the node lookup. Otherwise the first read maps
                // Node through DeepSciHelper and stores the result; if the mapping yields NA, it
                // is tried again on the next read.
                if (_kind == SciExpressionKind.NA && Node != null)
                {
                    _kind = DeepSciHelper.SciExpressionKindFromNode(NodeHelper, Node);
                } //if
                return _kind;
            } //get
        }

        protected virtual SciType CalcType()
        {
            SciType res = null;
            // Any exception from the resolver is swallowed, and the type is reported as null.
            try
            {
                res = DelphiDeepResolver.EvaluateExpressionType(this);
            }
            catch
            {
            }
            return res;
        }

        public virtual SciType Type
        {
            get
            {
                // Only a non-null type counts as cached. An expression whose type cannot be
                // resolved is therefore evaluated again on every read.
                if (_type == null)
                {
                    _type = CalcType();
                }
                return _type;
            }
        }

        /// <summary>
        /// Passes each operand to VisitorWithCheck.Accept and returns null; this expression itself
        /// is not handed to the visitor here.
        /// </summary>
        object SciExpression.Accept(SciExpressionVisitor visitor)
        {
            foreach (SciExpression operand in AsSciExpression.Operands)
            {
                VisitorWithCheck.Accept(operand, visitor);
            } //foreach
            return null;
        }

        void SciExpression.VisitReferences(SciReferenceVisitor visitor)
        {
            foreach (SciExpression operand in AsSciExpression.Operands)
            {
                VisitorExpressionToReference.VisitReferences(operand, visitor, null);
            } //foreach
        }

        void SciExpression.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
        {
          // Wraps the visitor in a VisitorReferenceFilter built with referencedElement. It then
          // runs the one-argument walk, passing the filter's OnReference method as the delegate.
          AsSciExpression.VisitReferences(
              new VisitorReferenceFilter(visitor, referencedElement).OnReference);
        }


        SciScope SciObject.ContainingScope
        {
            get
            {
                // Read live from the context, so the value follows any later SetContext call.
                return context.ContainingScope;
            }
        }

        protected SciExpression AsSciExpression
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
               return this;
            }
        }
        #endregion SciExpression Members

        int com.elrevia.tg.sci.SciExpression.getKind()
        {
            return (int)AsSciExpression.Kind;
        }

        // SciEnumeration
        //-------------------------------
        com.elrevia.tg.sci.enums.SciExpressionEnumeration com.elrevia.tg.sci.SciExpression.operands()
        {
            return new SciExpressionEnumerationAdapter(AsSciExpression.Operands);
        }

        // SciObjectHelper
        //-------------------------------
        com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciExpression.getParent() 
        {
            return (com.elrevia.tg.sci.SciExpression) AsSciExpression.Parent;
        }
  
        // SciObjectHelper
        //-------------------------------
        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciExpression.getOwner() 
        { 
            return (com.elrevia.tg.sci.SciObject) AsSciExpression.Owner;
        }
  
        // SciElementHelper
        //--------------------------------
        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciExpression.getType() 
        { 
            return (com.elrevia.tg.sci.SciType) AsSciExpression.Type;
        }  

        // com.elrevia.tg.sci.SciExpression
        //---------------------------------
        object com.elrevia.tg.sci.SciExpression.accept(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
        {
            throw new Exception("The method or operation is not implemented.");
        } //accept(SciExpressionVisitor visitor)

        // com.elrevia.tg.sci.SciExpression
        //---------------------------------
        void com.elrevia.tg.sci.SciExpression.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
        {
            // Adapts the com.elrevia.tg.sci visitor to the SciReferenceVisitor delegate through
            // ReferenceVisitorProxy before walking the operands.
            ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
            AsSciExpression.VisitReferences(proxy.ReferenceVisitor);
        } //visitReferences(SciReferenceVisitor visitor)

        // com.elrevia.tg.sci.SciExpression
        //---------------------------------
        void com.elrevia.tg.sci.SciExpression.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
        {
            ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
            AsSciExpression.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
        } //visitReferences(SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)

    } // DelphiExpressionBase
} // Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
