/*
 * Represents a type named in Delphi source, acting both as a reference expression and as a SciType
 * whose answers come from the type it names. That type is resolved on first use and then cached. A
 * fully qualified name is used when one was given; otherwise the type reference node is resolved
 * through NewResolver and the type of the found element is derived. Every SciType query and the
 * referenced element go through this type, giving empty, false, null or Unknown answers while it
 * is unresolved. The Java-facing methods forward to these .NET members.
 */
using System;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;


using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;//Node



namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	internal class DelphiExpressionType : DelphiExpressionReference, SciTypeExpression, com.elrevia.tg.sci.SciReference, com.elrevia.tg.sci.SciType
	{
		SciType	referencedType;
		IDelphiNode nodesForTypeReference;
		string typeFullName;

		public DelphiExpressionType(IDelphiNode node, ExpressionCreationContext context, IDelphiNode nodesForTypeReference) : base(node, context)
		{
			this.nodesForTypeReference = nodesForTypeReference;
		}

		public DelphiExpressionType(IDelphiNode node, ExpressionCreationContext context, string typeFullName) : base(node, context)
		{
			this.typeFullName = typeFullName;
		}

		private SciType ReferencedType
		{
			get{
				if(null == referencedType)
				{
					// A non-null full name takes precedence, and the node is then never consulted.
					if(null != typeFullName)
					{
						referencedType = DelphiDeepResolver.TypeFromQn(this, typeFullName);
					}
					else
					{
						// A node without a symbol returns null without caching, so the lookup is
						// retried on the next read.
						IDelphiSymbol symbol = NodeHelper.SymbolFromNode(nodesForTypeReference);
						if(null == symbol)
							return null;
						SciElement elem = NewResolver.Resolve(AsSciExpression.Project, (Node)nodesForTypeReference, this);
						referencedType = DelphiDeepResolver.GetTypeOfReferenceExpression(new DelphiDeepTypeCreationContext(this), elem);
					}
				}
				return referencedType;
			}
		}
		
		/// <summary>
		/// Callers going through SciExpression get Type, while the public Kind inherited from
		/// DelphiExpressionReference still returns Reference.
		/// </summary>
		SciExpressionKind SciExpression.Kind {get{return SciExpressionKind.Type;}}

		/// <summary>
		/// The expression's type is the named type itself rather than a type derived from a
		/// referenced element.
		/// </summary>
		public override SciType Type{get{return ReferencedType;} }

		string SciType.CanonicalText => ((SciType)this).GetCanonicalText();
		string SciType.GetCanonicalText()
		{
			// An unresolved type gives an empty canonical text rather than null.
			if(null!=ReferencedType)return ReferencedType.GetCanonicalText();
			return "";
		}

		bool SciType.CanSetText( string text )
		{
			return false;
		}

		void SciType.SetText( string text )
		{
		}

		bool SciType.isVoid()
		{
			return ReferencedType!=null && ReferencedType.isVoid();
		}

		bool SciType.isArray()
		{ 
			return ReferencedType!=null && ReferencedType.isArray();
		}

		bool SciType.isNull()
		{
			return ReferencedType!=null && ReferencedType.isNull();
		}

		SciType SciType.BaseType
		{
			get{
				if(null==ReferencedType)return null;
				return ReferencedType.BaseType;
			}
		} 

		SciTypeKind SciType.Kind 
		{ 
			get
			{
				// isArray is false while ReferencedType is null, so this path yields Unknown, and
				// ArrayRank below yields 0.
				if(null==ReferencedType){ return AsSciType.isArray() ? SciTypeKind.Array : SciTypeKind.Unknown;}

				return ReferencedType.Kind;
			}
		}
		
		int SciType.ArrayRank
		{
			get{
				if(null==ReferencedType){ return AsSciType.isArray() ? 1 : 0;}

				return ReferencedType.ArrayRank;
			}
		}

		/// <summary>
		/// Replaces the inherited lookup: the element comes from the resolved type, which must be a
		/// SciReference for the cast to succeed. The setter ignores its value.
		/// </summary>
		SciElement SciReference.ReferencedElement
		{
			get{
				if(null == this.ReferencedType) return null;
				return ((SciReference)this.ReferencedType).ReferencedElement;
			}
			set{}
		}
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
		#region - SciType delegates -
		#region public methods

		private SciReference AsSciReference{ get{return this;}}

		private SciType AsSciType{ get{return this;}}

		string com.elrevia.tg.sci.SciType.getCanonicalText()
		{
			return AsSciType.GetCanonicalText();
		}

		void com.elrevia.tg.sci.SciType.setText(string text)
		{
			AsSciType.SetText(text);
		}

		bool com.elrevia.tg.sci.SciType.canSetText(string text)
		{
			return AsSciType.CanSetText(text);
		}

		bool com.elrevia.tg.sci.SciType.isVoid()
		{
			return AsSciType.isVoid();
		}

		bool com.elrevia.tg.sci.SciType.isArray()
		{
			return AsSciType.isArray();
		}

		bool com.elrevia.tg.sci.SciType.isNull()
		{
			return AsSciType.isNull();
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType()
		{
			return (com.elrevia.tg.sci.SciType)AsSciType.BaseType;
		}

		/// <summary>
		/// Returns the numeric value of the SciTypeKind member.
		/// </summary>
		int com.elrevia.tg.sci.SciType.getTypeKind()
		{
			return (int)AsSciType.Kind;
		}

		int com.elrevia.tg.sci.SciType.getArrayRank()
		{
			return AsSciType.ArrayRank;
		}

		/// <summary>
		/// Const and volatile are always reported as false for these types.
		/// </summary>
		bool com.elrevia.tg.sci.SciType.isConst()
		{
			return false;
		}

		bool com.elrevia.tg.sci.SciType.isVolatile()
		{
			return false;
		}
		#endregion
		#endregion - SciType delegates -
	}
}
