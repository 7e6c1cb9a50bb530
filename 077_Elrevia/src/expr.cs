/*
 * Wraps parsed syntax nodes as expression objects in a code model: prefix, argument, conditional,
 * assignment, new and named-reference expressions. Each class derives from ExpressionBase and
 * overrides GetOperands. That override builds a new ArrayList of child expressions on every read,
 * using OperandCollector.AddOperands or ExpressionFactory. It passes itself as owner, along with a
 * scope and its body block. The com.tormera.openapi.sci interface methods forward to the matching
 * Elrevia.SCI explicit members through a private self-cast property. NamedExpressionBase resolves
 * its target lazily and caches it, and can also stand for a this/base constructor initializer that
 * has no syntax node.
 */
using Elrevia.SCI;
using System;
using System.Collections;

internal class PrefixExpression : ExpressionBase, SciExpression, SciObject
    {
        public PrefixExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
            : base(sciFile, scope, node, owner, bodyBlock)
        {
        }

        /// <summary>
        /// A new list is built on each read and nothing is cached, so every enumeration produces
        /// fresh child expression objects.
        /// </summary>
        protected override IEnumerable GetOperands
        {
            get
            {
                ArrayList operands = new ArrayList();

                // The whole node is handed to the collector, which adds whatever child expressions
                // it finds under it.
                OperandCollector.AddOperands(node, ref operands, sciFile,
                    AsObject().ContainingScope, this, GetBodyBlock());

                return operands;
            }
        }

        /// <summary>
        /// Reported as an object-initializer expression with no type of its own.
        /// </summary>
        SciExpressionKind SciExpression.Kind => SciExpressionKind.E_OBJECT_INIT;
        SciType SciExpression.Type => null;
    }

internal partial class ArgumentExpression : ExpressionBase, SciExpression, SciObject
    {
        public ArgumentExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
            : base(sciFile, scope, node, owner, bodyBlock)
        {
        }

        protected override IEnumerable GetOperands
        {
            get
            {
                ArrayList operands = new ArrayList();

                // For a binary node only the left side is collected as operands; the right child
                // is not walked here.
                if ((node is BinaryNode))
                {
                    OperandCollector.AddOperands(((BinaryNode)node).Left, ref operands, sciFile, AsObject().ContainingScope, this, GetBodyBlock());
                }
                else
                {
                    OperandCollector.AddOperands(node, ref operands, sciFile, AsObject().ContainingScope, this, GetBodyBlock());
                }

                return operands;
            }
        }

        SciExpressionKind SciExpression.Kind => SciExpressionKind.E_ARGUMENT_LIST;

        /// <summary>
        /// The type is known only when this argument list belongs to a new-expression, in which
        /// case it is that expression's type; any other owner gives null.
        /// </summary>
        SciType SciExpression.Type
        {
            get
            {
                if (!(AsExpression().Owner is SciNewExpression))
                {
                    return null;
                }

                return ((SciExpression)(SciNewExpression)AsExpression().Owner).Type;
            }
        }
    }

    internal class ConditionalExpression : ExpressionBase
    {
        public ConditionalExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
            : base(sciFile, scope, node, owner, bodyBlock)
        {
        }

        protected override IEnumerable GetOperands
        {
            get
            {
                ArrayList operands = new ArrayList();

                // The cast throws if the node is not an IfStatement, so this class must only be
                // created for conditional nodes.
                IfStatement conditionalNode = (IfStatement)node;
                // The condition is built in the scope passed to the constructor, while the two
                // branches below use the containing scope.
                SciExpression conditionExpression = ExpressionFactory.CreateExpression(sciFile, scope,
                    conditionalNode.Condition, this, null, GetBodyBlock());

                // Operands are always three entries in fixed order: condition, then branch, else
                // branch. Callers can rely on position.
                operands.Add(conditionExpression);

                SciExpression thenExpression = ExpressionFactory.CreateExpression(sciFile, AsObject().ContainingScope,
                    conditionalNode.ThenStatement, this, null, GetBodyBlock());

                operands.Add(thenExpression);

                SciExpression elseExpression = ExpressionFactory.CreateExpression(sciFile, AsObject().ContainingScope,
                    conditionalNode.ElseStatement, this, null, GetBodyBlock());

                operands.Add(elseExpression);

                return operands;
            }
        }
    }

internal class AssignmentExpression : ExpressionBase, SciAssignmentExpression, SciExpression, SciObject,
        com.tormera.openapi.sci.SciAssignmentExpression, com.tormera.openapi.sci.SciExpression, com.tormera.openapi.sci.SciObject
    {
        public AssignmentExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
            : base(sciFile, scope, node, owner, bodyBlock)
        {
        }

        /// <summary>
        /// Each read creates a new expression for the left child. A node that is not binary reports
        /// a diagnostic and yields null.
        /// </summary>
        SciExpression SciAssignmentExpression.LValue
        {
            get
            {
                if (!(this.node is BinaryNode))
                {
                    Diagnostics.Fail("invalid node type");
                    return null;
                }

                BinaryNode node = (BinaryNode)this.node;

                return ExpressionFactory.CreateExpression(sciFile, AsObject().ContainingScope,
                    node.Left, this, null, GetBodyBlock());
            }
        }

        /// <summary>
        /// Mirrors LValue for the right child, again creating a new object on every read.
        /// </summary>
        SciExpression SciAssignmentExpression.RValue
        {
            get
            {
                if (!(this.node is BinaryNode))
                {
                    Diagnostics.Fail("invalid node type");
                    return null;
                }

                BinaryNode node = (BinaryNode)this.node;

                return ExpressionFactory.CreateExpression(sciFile, AsObject().ContainingScope,
                    node.Right, this, null, GetBodyBlock());
            }
        }

        protected override IEnumerable GetOperands
        {
            get
            {
                ArrayList operands = new ArrayList();

                // Left before right, so operand 0 is the target and operand 1 the assigned value.
                // Either may be null when the node is not binary.
                operands.Add(((SciAssignmentExpression)this).LValue);
                operands.Add(((SciAssignmentExpression)this).RValue);

                return operands;
            }
        }

        #region SciAssignmentExpression Members

        /// <summary>
        /// Casting this to the Elrevia.SCI interface lets the openapi methods below reach the
        /// explicit implementations, which are not callable through this directly.
        /// </summary>
        private SciAssignmentExpression _sciAssignmentExpression => this;

        /// <summary>
        /// The cast to the openapi type assumes the expression from the factory implements both
        /// interface families.
        /// </summary>
        com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciAssignmentExpression.getLValue()
        {
            return (com.tormera.openapi.sci.SciExpression)_sciAssignmentExpression.LValue;
        }

        com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciAssignmentExpression.getRValue()
        {
            return (com.tormera.openapi.sci.SciExpression)_sciAssignmentExpression.RValue;
        }


        #endregion
    }

internal partial class NewExpression : ExpressionBase, SciNewExpression, SciExpression, SciObject,
        com.tormera.openapi.sci.SciNewExpression, com.tormera.openapi.sci.SciExpression, com.tormera.openapi.sci.SciObject
    {
        public NewExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
            : base(sciFile, scope, node, owner, bodyBlock)
        {
        }

		/// <summary>
		/// Array-ness depends only on the Kind reported through the SciExpression interface being
		/// E_NEWARRAY.
		/// </summary>
		bool SciNewExpression.IsArray()
        {
            return (SciExpressionKind.E_NEWARRAY == ((SciExpression)this).Kind);
        }

        protected override IEnumerable GetOperands
        {
            get
            {
                // Any exception while collecting, such as a failed cast below, is swallowed and
                // turned into an empty stub enumerable.
                try
                {
                    // A non-binary node reports a diagnostic and yields an empty enumerable rather
                    // than null.
                    if (!(this.node is BinaryNode))
                    {
                        Diagnostics.Fail("invalid node type");
                        return new EmptyEnumerable();
                    }

                    ArrayList operands = new ArrayList();

                    if (((SciNewExpression)this).IsArray())
                    {
                        // For arrays the left child must itself be a binary node holding the array
                        // type. Otherwise the cast throws and the catch below returns an empty
                        // result.
                        BinaryNode arrayTypeNode = (BinaryNode)(node as BinaryNode).Left;
                        OperandCollector.AddOperands(arrayTypeNode, ref operands, sciFile,
                            AsObject().ContainingScope, this, false, GetBodyBlock());

                        // The right child is the initializer. It is null for an array created
                        // without one, and then only the type operands are returned.
                        SyntaxNode initializerNode = (node as BinaryNode).Right;
                        if (initializerNode != null)
                        {
                            OperandCollector.AddOperands(initializerNode, ref operands, sciFile, AsObject().ContainingScope, this, GetBodyBlock());
                        }
                    }
                    else
                    {
                        // For a non-array new, the whole node is turned into a single type
                        // expression. If that yields null, the list stays empty.
                        SciExpression expr = ExpressionFactory.CreateTypeExpression(sciFile, AsObject().ContainingScope,
                            node, this, GetBodyBlock());

                        if (expr != null)
                        {
                            operands.Add(expr);
                        }
                    }

                    return operands;
                }
                catch
                {
                    return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
                }
            }
        }

        private SciNewExpression _sciNewExpression => this;

        bool com.tormera.openapi.sci.SciNewExpression.isArray()
        {
            return _sciNewExpression.IsArray();
        }
    }

internal class NamedExpressionBase : ExpressionBase, SciReferenceExpression, SciExpression, SciReference, SciObject,
        com.tormera.openapi.sci.SciReferenceExpression, com.tormera.openapi.sci.SciExpression,
        com.tormera.openapi.sci.SciReference, com.tormera.openapi.sci.SciObject
    {
        /// <summary>
        /// Argument-list factory supplied by the second constructor.
        /// </summary>
        private ExpressionListFactory initializesBase;
        /// <summary>
        /// True only when built from a ConstructorInitializer. It then switches ReferenceText,
        /// GetText and Positions to use the initializer instead of the null syntax node.
        /// </summary>
        private bool useInitReference = false;
        private ConstructorInitializer initReference;
        /// <summary>
        /// Cached resolution result; null means not yet resolved, so a lookup that resolves to null
        /// is retried on every call.
        /// </summary>
        private SciElement referencedElement = null;

        public NamedExpressionBase(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
            : base(sciFile, scope, node, owner, bodyBlock)
        {
        }

        public NamedExpressionBase(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, ExpressionListFactory getArgList, CodeBlock bodyBlock)
            : this(sciFile, scope, node, owner, bodyBlock)
        {
            this.initializesBase = getArgList;
        }

        /// <summary>
        /// Built for a constructor initializer: scope, node and body block are all null, so
        /// everything textual must come from initNode.
        /// </summary>
        public NamedExpressionBase(SciMethod method, ConstructorInitializer initNode, SciObject owner)
            : base(((SciObject)method).ContainingFile, null, null, owner, null)
        {
            useInitReference = true;
            initReference = initNode;
        }

        /// <summary>
        /// Resolves once through the C# resolver, passing the containing scope, no argument list
        /// and the contexts enclosing the body block, then reuses the cached element.
        /// </summary>
        private SciElement _getElement()
        {
            if (referencedElement != null)
            {
                return referencedElement;
            }

            referencedElement = (SciElement)
                com.elrevia.sci.csharp.Resolver.resolveReference((com.tormera.openapi.sci.SciReferenceExpression)this,
                    (com.tormera.openapi.sci.SciScope)base.AsObject().ContainingScope,
                    (com.tormera.openapi.sci.SciExpressionList)null, SciTypeFactoryHolder.Instance(),
                    CodeBlock.GetEnclosingContexts(base.GetBodyBlock())
                );


            return referencedElement;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against the two keywords.
        /// </summary>
        private bool _isThisOrBase()
        {
            string text = _sciReference.ReferenceText;

            return (text.Equals("this") || text.Equals("base"));
        }

        /// <summary>
        /// True only when the parent is a function call whose Function is this very expression, as
        /// in this(1) or base(x) used as a call.
        /// </summary>
        private bool _isInvokedExplicitInConstructor()
        {
            if (base.AsExpression().Parent != null &&
                SciExpressionKind.E_FUNCTION_CALL == base.AsExpression().Parent.Kind &&
                ((SciFunctionCallExpression)base.AsExpression().Parent).Function == this)
            {
                return true;
            }

            return false;
        }

        #region SciReference interface

        /// <summary>
        /// A this or base reference resolves only when it is itself the called function. In any
        /// other position it reports no referenced element, while ordinary names always go through
        /// the resolver.
        /// </summary>
        SciElement SciReference.ReferencedElement
        {
            get
            {
                if (_isThisOrBase())
                {
                    return (_isInvokedExplicitInConstructor() ? _getElement() : null);
                }
                return _getElement();
            }
            // References are read-only here; setting reports a diagnostic and changes nothing.
            set => Diagnostics.Fail();
        }

        bool SciReference.CanSetReferencedElement(SciElement element)
        {
            Diagnostics.Fail();
            return false;
        }

        string SciReference.ReferenceText
        {
            get
            {
                // Initializer references have no node, so the keyword text is derived from the
                // initializer kind.
                if (useInitReference)
                    return initReference.InitKind == InitializerKind.Base ? "base" : "this";
                // A plain identifier gives its own text; any other node gives its full source
                // text.
                return node is IdentifierNode ? ((IdentifierNode)node).Text : SyntaxText.FromNode(node);
            }
            set => Diagnostics.Fail();
        }

        bool SciReference.CanSetReferenceText(string text)
        {
            Diagnostics.Fail();
            return false;
        }

        SciObject SciReference.Owner => ((SciExpression)this).Owner;

        #endregion

        /// <summary>
        /// A named reference has no child operands, so the list is always empty.
        /// </summary>
        protected override IEnumerable GetOperands
        {
            get
            {
                ArrayList operands = new ArrayList();
                return operands;
            }
        }

		/// <summary>
		/// Virtual so subclasses can report a different kind for the same reference handling.
		/// </summary>
		public virtual SciExpressionKind Kind => SciExpressionKind.E_REFERENCE;

		/// <summary>
		/// A type already set in ResolvedType wins. Otherwise the referenced element is resolved,
		/// and an unresolved reference gives null.
		/// </summary>
		public SciType Type {
			get {
				if (null != ResolvedType)
				{
					return ResolvedType;
				}

				SciElement element = _getElement();

				if (element == null)
                {
					return (SciType)null;
				}

				return ExpressionBase.ResolveType(this, element);
			}
		}

		/// <summary>
		/// The visitor is called once, with this reference itself; no children are visited.
		/// </summary>
		void SciExpression.VisitReferences(SciReferenceVisitor visitor)
        {
            visitor((SciReference)this);
        }

        private SciReference _sciReference => this;

        string SciObject.GetText()
        {
            if (useInitReference)
            {
                return _sciReference.ReferenceText;
            }
            else
            {
                return GetText(sciFile, node);
            }
        }

        /// <summary>
        /// For initializer references the span is found by text search in the parent expression,
        /// checking for "this" first and then "base".
        /// </summary>
        SciTextPositions SciObject.Positions
        {
            get
            {
                SciTextPositions positions = default(SciTextPositions);

                if (useInitReference)
                {
                    string text = ((SciObject)base.AsExpression().Parent).GetText();
                    int thisIndex = text.IndexOf("this");
                    if (thisIndex == -1)
                    {
                        thisIndex = text.IndexOf("base");
                    }

                    // If neither keyword occurs, both offsets are set to -1 to mark an unknown
                    // position.
                    if (thisIndex == -1)
                    {
                        positions.StartOffset = -1;
                        positions.EndOffset = -1;
                    }
                    else
                    {
                        // The index within the parent text is shifted by the initializer's start.
                        // For example, start 100 and "base" at index 2 give offsets 102 to 106.
                        // The end adds 4 because both keywords are four characters long.
                        positions.StartOffset = initReference.StartPosition + thisIndex;
                        positions.EndOffset = positions.StartOffset + 4;
                    }

                    return positions;
                }
                else
                {
                    // Ordinary references take their positions from the named-element
                    // implementation.
                    return ((NamedElementBase)this).GetPositions();
                }
            }
        }

        #region SciReference Members

        com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement()
        {
            return (com.tormera.openapi.sci.SciElement)_sciReference.ReferencedElement;
        }

        /// <summary>
        /// Forwards to the Elrevia.SCI setter, which only reports a diagnostic.
        /// </summary>
        void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element)
        {
            _sciReference.ReferencedElement = (Elrevia.SCI.SciElement)element;
        }

        bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element)
        {
            return _sciReference.CanSetReferencedElement((Elrevia.SCI.SciElement)element);
        }

        string com.tormera.openapi.sci.SciReference.getReferenceText()
        {
            return _sciReference.ReferenceText;
        }

        /// <summary>
        /// Likewise forwards to a setter that only reports a diagnostic and leaves the text
        /// unchanged.
        /// </summary>
        void com.tormera.openapi.sci.SciReference.setReferenceText(string text)
        {
            this._sciReference.ReferenceText = text;
        }

        bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text)
        {
            return _sciReference.CanSetReferenceText(text);
        }

        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner()
        {
            return (com.tormera.openapi.sci.SciObject)_sciReference.Owner;
        }


        #endregion
    }
