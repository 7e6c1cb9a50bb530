/*
 * Creates read-only type objects for the Delphi deep resolver, each tied to an
 * ITypeCreationContext that supplies owner, project, file, scope, language, text and positions. A
 * single lazily created factory builds two kinds of type. DelphiDeepType wraps a referenced
 * element, another type (optionally as a pointer to it), or nil; DelphiDeepSetType describes a set
 * over an element type. Standard types are looked up by .NET qualified name in the context's
 * project. Both classes implement the .NET SCI and the Java-style JSCI interfaces, with the JSCI
 * members forwarding to the SCI ones.
 */
using System;
using Elrevia.Studio.Delphi;
using STAPI = Elrevia.Studio.Delphi.STAPI;
using Resolver = Elrevia.SCI.Impl.Delphi.resolver;
using SCI = Elrevia.SCI;
using JSCI = com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver
{
	internal class DelphiDeepTypeFactory
	{
		/// <summary>
		/// Qualified class names that CreateStdType passes to the project's FindKnownClass to build
		/// standard types.
		/// </summary>
		public const string NET_TYPE_BOOLEAN = "System.Boolean";
		public const string NET_TYPE_SINGLE = "System.Single";
		public const string NET_TYPE_DOUBLE = "System.Double";
		public const string NET_TYPE_DECIMAL = "System.Decimal";
		public const string NET_TYPE_INT64 = "System.Int64";
		public const string NET_TYPE_INT32 = "System.Int32";
		public const string NET_TYPE_CHAR = "System.Char";

		/// <summary>
		/// A type formed from one of three sources fixed at construction: a referenced element,
		/// another type (possibly as a pointer to it), or nil. Members test these sources in turn.
		/// A wrapper with isPointer false passes most answers through to the wrapped type, while
		/// the pointer, element and nil forms answer themselves.
		/// </summary>
		class DelphiDeepType : SCI.SciType, SCI.SciReference, SCI.SciObject, JSCI.SciType, JSCI.SciReference, JSCI.SciObject
		{
			/// <summary>
			/// Most members dereference this without a null check, so it must be set for them; only
			/// ReferenceText tolerates a null context.
			/// </summary>
			private ITypeCreationContext context;
			/// <summary>
			/// Set only by the context-only constructor; it marks this instance as the nil type.
			/// </summary>
			bool isNullType;
			private SCI.SciElement referencedElement;
			private SCI.SciType type;
			/// <summary>
			/// True only through the three-argument constructor; it makes this a pointer to type
			/// rather than type itself.
			/// </summary>
			private bool isPointer;


			public DelphiDeepType(ITypeCreationContext context, SCI.SciElement referencedElement)
			{
				this.context = context;
				this.referencedElement = referencedElement;
			}
			public DelphiDeepType(ITypeCreationContext context, SCI.SciType type)
			{
				this.context = context;
				this.type = type;
			}
			public DelphiDeepType(ITypeCreationContext context, SCI.SciType type, bool isPointer)
			{
				this.context = context;
				this.type = type;
				this.isPointer = isPointer;
			}
			public DelphiDeepType(ITypeCreationContext context)
			{
				this.context = context;
				isNullType = true;
			}

			#region SciObject Members

			string SCI.SciObject.Language
			{
				get
				{
					return context.Language;
				}
			}

			SCI.SciProject SCI.SciObject.Project
			{
				get
				{
					return context.Project;
				}
			}

			SCI.SciFile SCI.SciObject.ContainingFile
			{
				get
				{
					return context.ContainingFile;
				}
			}

			SCI.SciScope SCI.SciObject.ContainingScope
			{
				get
				{
					return context.ContainingScope;
				}
			}

			/// <summary>
			/// Context text wins when present. A null from the context, which
			/// DelphiDeepTypeCreationContext always returns, falls back to ReferenceText.
			/// </summary>
			string SCI.SciObject.GetText()
			{
				string contextText = context.GetText();
				if (contextText != null) 
					return contextText;
				
				return AsSciReference.ReferenceText;
			}

			bool SCI.SciObject.ReadOnly
			{
				get { return true; }
			}

			/// <summary>
			/// When the context reports getted false, whatever it returned is dropped and a fresh
			/// empty SciTextPositions is used instead.
			/// </summary>
			SCI.SciTextPositions SCI.SciObject.Positions
			{
				get
				{
					bool getted;
					SCI.SciTextPositions positions = context.GetPositions(out getted);
					if (getted)
						return positions;
					else
						return new Elrevia.SCI.SciTextPositions();
				}
			}

			/// <summary>
			/// Created lazily on first access and then kept, so user properties set through
			/// setUserProperty persist on this instance.
			/// </summary>
			SCI.SciUserData userData;
			SCI.SciUserData SCI.SciObject.UserData
			{
				get
				{
					if (userData == null)
						userData = new Elrevia.SCI.Impl.UserData();
					return userData;
				}
			}


			/// <summary>
			/// The type is read-only: Copy, Cut and Replace return null, Delete does nothing and
			/// every Can* check returns false.
			/// </summary>
			SCI.SciObject SCI.SciObject.Copy()
			{
				return null;
			}

			SCI.SciObject SCI.SciObject.Cut()
			{
				return null;
			}

			bool SCI.SciObject.CanCut()
			{
				return false;
			}

			void SCI.SciObject.Delete()
			{
			}

			bool SCI.SciObject.CanDelete()
			{
				return false;
			}

			SCI.SciObject SCI.SciObject.Replace(SCI.SciObject newObj)
			{
				return null;
			}

			bool SCI.SciObject.CanReplace(SCI.SciObject newObj)
			{
				return false;
			}

			#endregion

			#region SciType Members

			string SCI.SciType.CanonicalText => ((SCI.SciType)this).GetCanonicalText();
			/// <summary>
			/// Nil yields "nil". An element-only type yields the element's qualified name passed
			/// through DelphiLanguage.TransformQN2Canonical, or an empty string if there is no
			/// element. A pointer appends "*" to the wrapped text, so wrapping a type whose
			/// canonical text is T gives T*. Otherwise the wrapped type's text is returned
			/// unchanged.
			/// </summary>
			string SCI.SciType.GetCanonicalText()
			{
				if (isNullType) return "nil";
				if (type == null)
				{
					// Read through the SciReference getter; with type null this returns the
					// element given to the constructor.
					SCI.SciElement refElement = AsSciReference.ReferencedElement;
					if (refElement == null)
						return "";
					return resolver.DelphiLanguage.TransformQN2Canonical(refElement.QualifiedName, refElement);
				}
				if (isPointer)
					 return type.GetCanonicalText() + "*";
				return type.GetCanonicalText();
			}

			bool SCI.SciType.CanSetText(string text)
			{
				return false;
			}

			void SCI.SciType.SetText(string text)
			{
			}

			/// <summary>
			/// Only a wrapped non-pointer type is asked; pointers, element-only and nil forms all
			/// report false.
			/// </summary>
			bool SCI.SciType.isVoid()
			{
				return type != null && !isPointer && type.isVoid();
			}

			bool SCI.SciType.isArray()
			{
				return type != null && !isPointer && type.isArray();
			}

			/// <summary>
			/// A wrapped non-pointer type decides; otherwise only the nil form reports true, so a
			/// pointer over a nil type is not null.
			/// </summary>
			bool SCI.SciType.isNull()
			{
				if (type != null && !isPointer)
					return type.isNull();
				return isNullType;
			}

			/// <summary>
			/// A pointer's base is the pointed-to type itself, and a plain wrapper forwards to the
			/// wrapped type's BaseType. Element-only and nil forms have no base type.
			/// </summary>
			SCI.SciType SCI.SciType.BaseType
			{
				get 
				{ 
					if (type != null)
					{
						if (isPointer)
							return type;
						else
							return type.BaseType;
					}
					return null;
				}
			}

			/// <summary>
			/// The checks run in priority order: pointer, nil, wrapped type, then array. For an
			/// element-only type isArray returns false, so the result is Unknown.
			/// </summary>
			SCI.SciTypeKind SCI.SciType.Kind
			{
				get 
				{
					if (isPointer)
						return SCI.SciTypeKind.Pointer;
					if (isNullType)
						return SCI.SciTypeKind.Null;
					if (type != null)
						return type.Kind;
					if (!AsSciType.isArray())
						return Elrevia.SCI.SciTypeKind.Unknown;
					
					return SCI.SciTypeKind.Array;
				}
			}

			/// <summary>
			/// Follows the same order as Kind: 0 for a pointer and the wrapped type's rank for a
			/// plain wrapper. Other forms give 1 only when isArray is true, and for them it returns
			/// false, so they give 0.
			/// </summary>
			int SCI.SciType.ArrayRank
			{
				get
				{ 
					if (isPointer)
						return 0;
					if (type != null)
						return type.ArrayRank;
					if (!AsSciType.isArray())
						return 0;
					return 1;
				}
			}

			#endregion

			#region SciReference Members

			/// <summary>
			/// With a wrapped type, pointer or not, the element comes from that type, which must
			/// also implement SciReference or the cast throws InvalidCastException. The setter
			/// ignores any assignment.
			/// </summary>
			SCI.SciElement SCI.SciReference.ReferencedElement
			{
				get
				{
					if (type == null)
						return referencedElement;
					return ((SCI.SciReference)type).ReferencedElement;
				}
				set
				{
				}
			}

			bool SCI.SciReference.CanSetReferencedElement(SCI.SciElement element)
			{
				return false;
			}

			/// <summary>
			/// A null context gives an empty string before any other check. A wrapped type supplies
			/// its own reference text, and element-only and nil forms use the context's owner text.
			/// </summary>
			string SCI.SciReference.ReferenceText
			{
				get
				{
					if (context == null) 
						return "";
					if (type != null)
						return ((SCI.SciReference)type).ReferenceText;
					return context.GetOwnerText();
				}
				set
				{
				}
			}

			bool SCI.SciReference.CanSetReferenceText(string text)
			{
				return false;
			}

			SCI.SciObject SCI.SciReference.Owner
			{
				get 
				{
					return context.Owner;
				}
			}

			#endregion

			#region Java SciObject Members

			/// <summary>
			/// Casting this to the .NET interface lets the Java members reach the explicit .NET
			/// implementations, which cannot be called by name on the class itself.
			/// </summary>
			private SCI.SciObject AsSciObject
			{
				get
				{
					return this;
				}
			}

			bool JSCI.SciObject.isReadOnly()
			{
				return AsSciObject.ReadOnly;
			}

			/// <summary>
			/// The Java getters cast the .NET results to JSCI interfaces; a result that does not
			/// also implement the Java interface makes the cast throw.
			/// </summary>
			JSCI.SciProject JSCI.SciObject.getProject()
			{
				return (JSCI.SciProject)AsSciObject.Project;
			}

			JSCI.SciFile JSCI.SciObject.getContainingFile()
			{
				return (JSCI.SciFile)AsSciObject.ContainingFile;
			}

			object JSCI.SciObject.getUserProperty(object key)
			{
				return AsSciObject.UserData[key];
			}

			JSCI.SciObject JSCI.SciObject.replace(JSCI.SciObject newObject)
			{
				return (JSCI.SciObject)AsSciObject.Replace((SCI.SciObject)newObject);
			}

			JSCI.SciScope JSCI.SciObject.getContainingScope()
			{
				return (JSCI.SciScope)AsSciObject.ContainingScope;
			}

			bool JSCI.SciObject.canDelete()
			{
				return AsSciObject.CanDelete();
			}

			void JSCI.SciObject.delete()
			{
				AsSciObject.Delete();
			}

			void JSCI.SciObject.setUserProperty(object key, object value)
			{
				AsSciObject.UserData[key] = value;
			}

			bool JSCI.SciObject.canReplace(JSCI.SciObject newObject)
			{
				return AsSciObject.CanReplace((SCI.SciObject)newObject);
			}

			JSCI.SciObject JSCI.SciObject.copy()
			{
				return (JSCI.SciObject)AsSciObject.Copy();
			}

			bool JSCI.SciObject.canCut()
			{
				return AsSciObject.CanCut();
			}

			/// <summary>
			/// Wraps the .NET positions in JTextPositions for Java callers.
			/// </summary>
			JSCI.SciTextPositions JSCI.SciObject.getPositions()
			{
				return new JTextPositions(AsSciObject.Positions);
			}

			JSCI.SciObject JSCI.SciObject.cut()
			{
				return (JSCI.SciObject)AsSciObject.Cut();
			}

			string JSCI.SciObject.getText()
			{
				return AsSciObject.GetText();
			}

			string JSCI.SciObject.getLanguage()
			{
				return AsSciObject.Language;
			}

			#endregion

			#region Java SciType Members

			private SCI.SciType AsSciType
			{
				get
				{
					return this;
				}
			}

			string JSCI.SciType.getCanonicalText()
			{
				return AsSciType.GetCanonicalText();
			}

			void JSCI.SciType.setText(string text)
			{
				AsSciType.SetText(text);
			}

			bool JSCI.SciType.canSetText(string text)
			{
				return AsSciType.CanSetText(text);
			}

			bool JSCI.SciType.isVoid()
			{
				return AsSciType.isVoid();
			}

			bool JSCI.SciType.isArray()
			{
				return AsSciType.isArray();
			}

			bool JSCI.SciType.isNull()
			{
				return AsSciType.isNull();
			}

			JSCI.SciType JSCI.SciType.getBaseType()
			{
				return (JSCI.SciType)AsSciType.BaseType;
			}

			/// <summary>
			/// Java callers receive the numeric value of the SciTypeKind member that Kind returns.
			/// </summary>
			int JSCI.SciType.getTypeKind()
			{
				return (int)AsSciType.Kind;
			}

			int JSCI.SciType.getArrayRank()
			{
				return AsSciType.ArrayRank;
			}

			/// <summary>
			/// No const or volatile qualifier is modelled; both checks return false.
			/// </summary>
			bool JSCI.SciType.isConst()
			{
				return false;
			}

			bool JSCI.SciType.isVolatile()
			{
				return false;
			}

			#endregion

			#region Java SciReference Members

			private SCI.SciReference AsSciReference
			{
				get
				{
					return this;
				}
			}

			JSCI.SciElement JSCI.SciReference.getReferencedElement()
			{
				return (JSCI.SciElement)AsSciReference.ReferencedElement;
			}

			/// <summary>
			/// Forwards to the .NET setter, which ignores the value, so the referenced element
			/// never changes.
			/// </summary>
			void JSCI.SciReference.setReferencedElement(JSCI.SciElement element)
			{
				AsSciReference.ReferencedElement = (SCI.SciElement)element;
			}

			bool JSCI.SciReference.canSetReferencedElement(JSCI.SciElement element)
			{
				return AsSciReference.CanSetReferencedElement((SCI.SciElement)element);
			}

			string JSCI.SciReference.getReferenceText()
			{
				return AsSciReference.ReferenceText;
			}

			void JSCI.SciReference.setReferenceText(string text)
			{
				AsSciReference.ReferenceText = text;
			}

			bool JSCI.SciReference.canSetReferenceText(string text)
			{
				return AsSciReference.CanSetReferenceText(text);
			}

			JSCI.SciObject JSCI.SciReference.getOwner()
			{
				return (JSCI.SciObject)AsSciReference.Owner;
			}

			#endregion
		}

		/// <summary>
		/// A set type over of_type. Its canonical text is always "set", its Kind is Normal and its
		/// rank is 0, and it is never void, array or null. BaseType and ReferencedElement expose
		/// the element type, while text and reference text come from the context.
		/// </summary>
		class DelphiDeepSetType : SCI.SciType, SCI.SciReference, SCI.SciObject, JSCI.SciType, JSCI.SciReference, JSCI.SciObject
		{
			private ITypeCreationContext context;
			/// <summary>
			/// May be null; then BaseType and ReferencedElement both return null.
			/// </summary>
			private SCI.SciType of_type;

			public DelphiDeepSetType(ITypeCreationContext context, SCI.SciType of_type)
			{
				this.context = context;
				this.of_type = of_type;
			}

			#region SciObject Members

			string SCI.SciObject.Language
			{
				get
				{
					return context.Language;
				}
			}

			SCI.SciProject SCI.SciObject.Project
			{
				get
				{
					return context.Project;
				}
			}

			SCI.SciFile SCI.SciObject.ContainingFile
			{
				get
				{
					return context.ContainingFile;
				}
			}

			SCI.SciScope SCI.SciObject.ContainingScope
			{
				get
				{
					return context.ContainingScope;
				}
			}

			/// <summary>
			/// Uses the same fallback as DelphiDeepType: context text first, then ReferenceText.
			/// </summary>
			string SCI.SciObject.GetText()
			{
				string contextText = context.GetText();
				if (contextText != null)
					return contextText;

				return AsSciReference.ReferenceText;
			}

			bool SCI.SciObject.ReadOnly
			{
				get { return true; }
			}

			SCI.SciTextPositions SCI.SciObject.Positions
			{
				get
				{
					bool getted;
					SCI.SciTextPositions positions = context.GetPositions(out getted);
					if (getted)
						return positions;
					else
						return new Elrevia.SCI.SciTextPositions();
				}
			}

			SCI.SciUserData userData;
			SCI.SciUserData SCI.SciObject.UserData
			{
				get
				{
					if (userData == null)
						userData = new Elrevia.SCI.Impl.UserData();
					return userData;
				}
			}


			SCI.SciObject SCI.SciObject.Copy()
			{
				return null;
			}

			SCI.SciObject SCI.SciObject.Cut()
			{
				return null;
			}

			bool SCI.SciObject.CanCut()
			{
				return false;
			}

			void SCI.SciObject.Delete()
			{
			}

			bool SCI.SciObject.CanDelete()
			{
				return false;
			}

			SCI.SciObject SCI.SciObject.Replace(SCI.SciObject newObj)
			{
				return null;
			}

			bool SCI.SciObject.CanReplace(SCI.SciObject newObj)
			{
				return false;
			}

			#endregion

			#region SciType Members

			string SCI.SciType.CanonicalText => ((SCI.SciType)this).GetCanonicalText();
			string SCI.SciType.GetCanonicalText()
			{
				return "set";
			}

			bool SCI.SciType.CanSetText(string text)
			{
				return false;
			}

			void SCI.SciType.SetText(string text)
			{
			}

			bool SCI.SciType.isVoid()
			{
				return false;
			}

			bool SCI.SciType.isArray()
			{
				return false;
			}

			bool SCI.SciType.isNull()
			{
				return false;
			}

			SCI.SciType SCI.SciType.BaseType
			{
				get 
				{ 
					return of_type;
				}
			}

			SCI.SciTypeKind SCI.SciType.Kind
			{
				get 
				{
					return SCI.SciTypeKind.Normal;
				}
			}

			int SCI.SciType.ArrayRank
			{
				get
				{
					return 0;
				}
			}

			#endregion

			#region SciReference Members

			/// <summary>
			/// Asks the element type for its referenced element, so of_type must implement
			/// SciReference. The setter ignores assignments.
			/// </summary>
			SCI.SciElement SCI.SciReference.ReferencedElement
			{
				get
				{
					if (of_type == null)
						return null;
					return ((SCI.SciReference)of_type).ReferencedElement;
				}
				set
				{
				}
			}

			bool SCI.SciReference.CanSetReferencedElement(SCI.SciElement element)
			{
				return false;
			}

			/// <summary>
			/// Unlike DelphiDeepType, this never consults of_type; whenever a context exists it
			/// returns the context's owner text.
			/// </summary>
			string SCI.SciReference.ReferenceText
			{
				get
				{
					if (context == null)
						return "";
					return context.GetOwnerText();
				}
				set
				{
				}
			}

			bool SCI.SciReference.CanSetReferenceText(string text)
			{
				return false;
			}

			SCI.SciObject SCI.SciReference.Owner
			{
				get
				{
					return context.Owner;
				}
			}

			#endregion

			#region Java SciObject Members

			private SCI.SciObject AsSciObject
			{
				get
				{
					return this;
				}
			}

			bool JSCI.SciObject.isReadOnly()
			{
				return AsSciObject.ReadOnly;
			}

			JSCI.SciProject JSCI.SciObject.getProject()
			{
				return (JSCI.SciProject)AsSciObject.Project;
			}

			JSCI.SciFile JSCI.SciObject.getContainingFile()
			{
				return (JSCI.SciFile)AsSciObject.ContainingFile;
			}

			object JSCI.SciObject.getUserProperty(object key)
			{
				return AsSciObject.UserData[key];
			}

			JSCI.SciObject JSCI.SciObject.replace(JSCI.SciObject newObject)
			{
				return (JSCI.SciObject)AsSciObject.Replace((SCI.SciObject)newObject);
			}

			JSCI.SciScope JSCI.SciObject.getContainingScope()
			{
				return (JSCI.SciScope)AsSciObject.ContainingScope;
			}

			bool JSCI.SciObject.canDelete()
			{
				return AsSciObject.CanDelete();
			}

			void JSCI.SciObject.delete()
			{
				AsSciObject.Delete();
			}

			void JSCI.SciObject.setUserProperty(object key, object value)
			{
				AsSciObject.UserData[key] = value;
			}

			bool JSCI.SciObject.canReplace(JSCI.SciObject newObject)
			{
				return AsSciObject.CanReplace((SCI.SciObject)newObject);
			}

			JSCI.SciObject JSCI.SciObject.copy()
			{
				return (JSCI.SciObject)AsSciObject.Copy();
			}

			bool JSCI.SciObject.canCut()
			{
				return AsSciObject.CanCut();
			}

			JSCI.SciTextPositions JSCI.SciObject.getPositions()
			{
				return new JTextPositions(AsSciObject.Positions);
			}

			JSCI.SciObject JSCI.SciObject.cut()
			{
				return (JSCI.SciObject)AsSciObject.Cut();
			}

			string JSCI.SciObject.getText()
			{
				return AsSciObject.GetText();
			}

			string JSCI.SciObject.getLanguage()
			{
				return AsSciObject.Language;
			}

			#endregion

			#region Java SciType Members

			private SCI.SciType AsSciType
			{
				get
				{
					return this;
				}
			}

			string JSCI.SciType.getCanonicalText()
			{
				return AsSciType.GetCanonicalText();
			}

			void JSCI.SciType.setText(string text)
			{
				AsSciType.SetText(text);
			}

			bool JSCI.SciType.canSetText(string text)
			{
				return AsSciType.CanSetText(text);
			}

			bool JSCI.SciType.isVoid()
			{
				return AsSciType.isVoid();
			}

			bool JSCI.SciType.isArray()
			{
				return AsSciType.isArray();
			}

			bool JSCI.SciType.isNull()
			{
				return AsSciType.isNull();
			}

			JSCI.SciType JSCI.SciType.getBaseType()
			{
				return (JSCI.SciType)AsSciType.BaseType;
			}

			/// <summary>
			/// Java callers get -1 here instead of the integer value of the .NET Kind, which is
			/// Normal.
			/// </summary>
			int JSCI.SciType.getTypeKind()
			{
				return -1;
			}

			int JSCI.SciType.getArrayRank()
			{
				return AsSciType.ArrayRank;
			}

			bool JSCI.SciType.isConst()
			{
				return false;
			}

			bool JSCI.SciType.isVolatile()
			{
				return false;
			}

			#endregion

			#region Java SciReference Members

			private SCI.SciReference AsSciReference
			{
				get
				{
					return this;
				}
			}

			JSCI.SciElement JSCI.SciReference.getReferencedElement()
			{
				return (JSCI.SciElement)AsSciReference.ReferencedElement;
			}

			void JSCI.SciReference.setReferencedElement(JSCI.SciElement element)
			{
				AsSciReference.ReferencedElement = (SCI.SciElement)element;
			}

			bool JSCI.SciReference.canSetReferencedElement(JSCI.SciElement element)
			{
				return AsSciReference.CanSetReferencedElement((SCI.SciElement)element);
			}

			string JSCI.SciReference.getReferenceText()
			{
				return AsSciReference.ReferenceText;
			}

			void JSCI.SciReference.setReferenceText(string text)
			{
				AsSciReference.ReferenceText = text;
			}

			bool JSCI.SciReference.canSetReferenceText(string text)
			{
				return AsSciReference.CanSetReferenceText(text);
			}

			JSCI.SciObject JSCI.SciReference.getOwner()
			{
				return (JSCI.SciObject)AsSciReference.Owner;
			}

			#endregion
		}

		/// <summary>
		/// Created on the first read of Instance and reused afterwards; the private constructor
		/// leaves Instance as the only way to get a factory.
		/// </summary>
		private static DelphiDeepTypeFactory instance;

		public static DelphiDeepTypeFactory Instance
		{
			get
			{
				if (instance == null)
					instance = new DelphiDeepTypeFactory();
				return instance;
			}
		}

		private DelphiDeepTypeFactory()
		{
		}

		/// <summary>
		/// Each Create method returns a new object on every call and nothing is cached, so two
		/// calls with the same arguments yield distinct instances.
		/// </summary>
		public SCI.SciType CreateTypeFromReferencedElement(ITypeCreationContext context, SCI.SciElement typeReferencedElement)
		{
			return new DelphiDeepType(context, typeReferencedElement);
		}

		public SCI.SciType CreateTypeFromType(ITypeCreationContext context, SCI.SciType type)
		{
			return new DelphiDeepType(context, type);
		}

		/// <summary>
		/// The result reports Kind Pointer and rank 0, and its BaseType returns type itself.
		/// </summary>
		public SCI.SciType CreatePointerType(ITypeCreationContext context, SCI.SciType type)
		{
			return new DelphiDeepType(context, type, true);
		}

		/// <summary>
		/// The nil type has canonical text "nil", Kind Null and no base type.
		/// </summary>
		public SCI.SciType CreateNullType(ITypeCreationContext context)
		{
			return new DelphiDeepType(context);
		}

		#region CreateStdTypes
		/// <summary>
		/// Returns null when the context, its project or the class lookup is missing, so callers of
		/// every standard-type method must handle null. A found class becomes an element-based
		/// DelphiDeepType, whose canonical text comes from the class's qualified name.
		/// </summary>
		private SCI.SciType CreateStdType(ITypeCreationContext context, string qn)
		{
			if (context == null)
				return null;
			if (context.Project == null)
				return null;
			SCI.SciElement findType = context.Project.FindKnownClass(qn);
			if (findType == null)
				return null;
			return new DelphiDeepType(context, findType);
		}

		public SCI.SciType CreateBooleanType(ITypeCreationContext context)
		{
			return CreateStdType(context, NET_TYPE_BOOLEAN);
		}

		/// <summary>
		/// Looks up NET_TYPE_DOUBLE for this request.
		/// </summary>
		public SCI.SciType CreateExtendedType(ITypeCreationContext context)
		{
			return CreateStdType(context, NET_TYPE_DOUBLE);
		}

		public SCI.SciType CreateInt64Type(ITypeCreationContext context)
		{
			return CreateStdType(context, NET_TYPE_INT64);
		}

		public SCI.SciType CreateIntType(ITypeCreationContext context)
		{
			return CreateStdType(context, NET_TYPE_INT32);
		}

		public SCI.SciType CreateCharType(ITypeCreationContext context)
		{
			return CreateStdType(context, NET_TYPE_CHAR);
		}

		/// <summary>
		/// Stores of_type as given, including null. No project lookup is done, so this succeeds
		/// even when the context has no project.
		/// </summary>
		public SCI.SciType CreateSetOfType(ITypeCreationContext context, SCI.SciType of_type)
		{
			return new DelphiDeepSetType(context, of_type);
		}

		#endregion

	}
}
