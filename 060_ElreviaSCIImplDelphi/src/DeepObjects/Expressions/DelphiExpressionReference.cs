/*
 * Represents a name in Delphi source that refers to some element, or to the enclosing class or its
 * base class. The referenced element is resolved lazily: normal references go through NewResolver
 * with the parse node, while This and Base references ask DelphiDeepResolver for the containing
 * class or its base. The element's type is derived from it and cached in turn. The reference has
 * no operands, setting its element or text is refused, and the Java-facing SciReference methods
 * forward to the .NET explicit members.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;


using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;//Node



namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	internal class DelphiExpressionReference : DelphiExpressionBase, SciReferenceExpression, com.elrevia.tg.sci.SciExpression, com.elrevia.tg.sci.SciObject, com.elrevia.tg.sci.SciReference
	{
		/// <summary>
		/// Normal names resolve through the parse tree; This and Base stand for the containing
		/// class and its base class.
		/// </summary>
		public enum DelphiReferenceKind
		{
			Normal,
			Base,
			This
		};
		protected	SciElement _referencedElement;
		DelphiReferenceKind refKind;
		bool isResultReference;
		bool isParameterReference;
		bool fromInherited;

		/// <summary>
		/// Returns the source slice covered by the node. For startLoc 10 and endLoc 14 that is the
		/// four characters starting at offset 10. Without a node the text is empty.
		/// </summary>
		string SciObject.GetText()
		{
			if (null == Node)
				return string.Empty;
			Node node = (Node) Node;
			return ((Elrevia.SCI.SciObject)@file).GetText().Substring(node.startLoc, node.endLoc-node.startLoc);
		}

		string refElementName = string.Empty;
		public DelphiExpressionReference(IDelphiNode node, ExpressionCreationContext context) : base(node, context)
		{
			refKind = DelphiReferenceKind.Normal;
			base._kind = SciExpressionKind.Reference;
		}
		/// <summary>
		/// Builds a reference with no parse node; a non-null element given here is returned by
		/// GetReferencedElement as is and never resolved.
		/// </summary>
		public DelphiExpressionReference(SciElement refElement, ExpressionCreationContext context) : base(null,  context)
		{
			refKind = DelphiReferenceKind.Normal;
			base._kind = SciExpressionKind.Reference;
			this._referencedElement = refElement;
		}

		public DelphiExpressionReference(IDelphiNode node, ExpressionCreationContext context, string refElementName
			, bool isResultVarRef, bool isParameterReference) : base(node, context)
		{
			base._kind = SciExpressionKind.Reference;
			refKind = DelphiReferenceKind.Normal;
			this.refElementName = refElementName;
			this.isResultReference = isResultVarRef;
			this.isParameterReference = isParameterReference;
		}

		/// <summary>
		/// This constructor does not assign _kind; the Kind override below reports Reference
		/// regardless.
		/// </summary>
		public DelphiExpressionReference(IDelphiNode node, ExpressionCreationContext context, DelphiReferenceKind refKind) : base(node, context)
		{
			this.refKind = refKind;
		}
		
		#region - SciReferenceExpression Delegates -

		private SciReferenceExpression AsSciReferenceExpression{ get{return this;}}

		internal bool FromInherited
		{
			set
			{
				fromInherited = value;
			}
		}

		protected virtual SciElement GetReferencedElement( )
		{
			// A null result is not cached, so an unresolved reference is retried on every read.
			if (null == _referencedElement)
			{
				if (refKind == DelphiReferenceKind.Normal)
				{
					_referencedElement = NewResolver.Resolve(AsSciExpression.Project, (Node) this.Node, this);
				}
				else 
				if (refKind == DelphiReferenceKind.This)
				{
					_referencedElement = DelphiDeepResolver.GetContainingClass(this);
				}
				else if (refKind == DelphiReferenceKind.Base)
				{
					_referencedElement = DelphiDeepResolver.GetBaseClassOfContainingClass(this);
				}
			}

			return _referencedElement;
		}

		bool isThisOrBaseReference()
		{
			return refKind != DelphiReferenceKind.Normal;
		}
		/// <summary>
		/// True only when the parent is a function call whose Function is this very object, as for
		/// Foo in Foo(x).
		/// </summary>
		bool isFunctionCallFunctionReference()
		{

			if (null != AsSciExpression.Parent
				&& SciExpressionKind.FunctionCall == AsSciExpression.Parent.Kind
				&& (AsSciExpression.Parent as SciFunctionCallExpression).Function == this)
				return true;
			return false;
		}
		SciElement SciReference.ReferencedElement
		{
			get{ return GetReferencedElement();}
			// The setter ignores its value, matching CanSetReferencedElement, which always returns
			// false.
			set{}
		}

		bool SciReference.CanSetReferencedElement(SciElement element)
		{
			return false;
		}

		string SciReference.ReferenceText
		{
			// A StartOffset of -1 means the expression has no source position, so the text is
			// empty instead of being read from the file.
			get{return ((SciObject)this).Positions.StartOffset != -1 ? ((SciObject)this).GetText() : string.Empty;}
			set{}
		}

		bool SciReference.CanSetReferenceText(string text)
		{
			return false;
		}

		SciObject SciReference.Owner
		{
			get{return ((SciExpression)this).Owner;}
		}
		#endregion

		protected override IEnumerable GetOperands
		{
			get
			{
				ArrayList operandList = new ArrayList();

				return operandList;
			}
		}

		public override SciExpressionKind Kind{ get{return SciExpressionKind.Reference;}}

		SciType SciExpression.Type
		{
			get
			{
				// The type is computed only once the element resolves. While the element stays
				// null, the lookup is repeated on each read.
				if(_type==null)
				{
					SciElement elem = GetReferencedElement(); 
					if(elem == null)
						_type = null;
					else
						_type = DelphiDeepResolver.GetTypeOfReferenceExpression(new DelphiDeepTypeCreationContext(this), elem);
					
				}
				
				return _type;

			}
		}

		#region SciExpression Members

		/// <summary>
		/// Visits the expression references.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		void SciExpression.VisitReferences( SciReferenceVisitor visitor )
		{
			// A single reference visits only itself, since it has no operands.
			visitor( this );
		}

		#endregion

		private SciReference AsSciReference{ get{return this;}}

		#region - SciReference delegates -
		#region public methods

		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
		{
			return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
		}

		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			AsSciReference.ReferencedElement = (Elrevia.SCI.SciElement)element;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			return AsSciReference.CanSetReferencedElement((Elrevia.SCI.SciElement)element);
		}

		string com.elrevia.tg.sci.SciReference.getReferenceText()
		{
			return AsSciReference.ReferenceText;
		}

		void com.elrevia.tg.sci.SciReference.setReferenceText(string text)
		{
			AsSciReference.ReferenceText = text;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text)
		{
			return AsSciReference.CanSetReferenceText(text);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
		}
		#endregion
		#endregion - SciReference delegates -
	}
}
