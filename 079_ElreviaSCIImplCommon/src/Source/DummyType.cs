/*
 * Represents a type reference that exists without source text, built from plain values: a name, an
 * owner, a base type, a kind, an array rank and optional parameters. Two static factories make
 * such references, one from an element name and one from an existing type. Every DummyType reports
 * no left side of member access and no namespace alias qualifier. The com.elrevia.tg.sci methods
 * forward through private As* properties to the explicit implementations of the unqualified
 * interfaces, so both views report the same values. NameReference carries the name handed out by
 * ReferenceName.
 */
using System;
using System.Collections;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Its state is set once in the constructor, except the owner, which CreateNoLeftSide sets
	/// afterwards on its placeholder parameters.
	/// </summary>
	public class DummyType : SciType, SciReference, SciObject, Elrevia.SCI.Ext.SourceReferenceEx, com.elrevia.tg.sci.SciType, com.elrevia.tg.sci.SciReference, com.elrevia.tg.sci.SciObject
	{
		private readonly string typeName;

		/// <summary>
		/// Not readonly because CreateNoLeftSide must point each placeholder parameter at the
		/// parent that is created after them.
		/// </summary>
		private SciObject owner;
		private readonly SciType baseType;
		private readonly SciTypeKind kind;
		private readonly int arrayRank;
		/// <summary>
		/// Null when there are no parameters; from CreateNoLeftSide it is an ArrayList of DummyType
		/// placeholders, one per specialized parameter.
		/// </summary>
		private readonly IEnumerable parameters;

		/// <summary>
		/// Stores its arguments without checks; a null owner is accepted, but Language and Project
		/// then fail because both read through the owner.
		/// </summary>
		public DummyType(string typeName_, SciObject owner_, SciType baseType_, SciTypeKind kind_, int arrayRank_, IEnumerable parameters_)
		{
			typeName = typeName_;
			owner = owner_;
			baseType = baseType_;
			kind = kind_;
			arrayRank = arrayRank_;
			parameters = parameters_;
		}

		/// <summary>
		/// Copies an existing type under its plain name. The text of its ReferenceName, its owner,
		/// base type, kind, rank and parameters are kept, while any left side of member access or
		/// alias qualifier is dropped, since this class returns null for both. The argument must
		/// also implement SourceReferenceEx and SciReference, or the casts throw
		/// InvalidCastException.
		/// </summary>
		internal static DummyType CreateNoLeftSideType(SciType t)
		{
			Elrevia.SCI.Ext.SourceReferenceEx reference = (Elrevia.SCI.Ext.SourceReferenceEx)t;

			return new DummyType(reference.ReferenceName.ReferenceText, ((SciReference)t).Owner, t.BaseType, t.Kind, t.ArrayRank, reference.Parameters);
		}

		/// <summary>
		/// Builds a reference named after value. If value is a template instantiation, each
		/// specialized parameter adds a placeholder DummyType named "T" and the kind becomes
		/// Parametrized: two specialized parameters give a two-item list and Kind Parametrized. A
		/// plain element, or an instantiation with no specialized parameters, leaves parameters
		/// null and Kind Unknown. Rank is always 0 and base type null.
		/// </summary>
		public static SciType CreateNoLeftSide(SciElement value, SciObject owner)
		{
			SciTemplateInstantiation si = value as SciTemplateInstantiation;
			ArrayList parameters = null;

			if (si != null)
			{
				foreach (object o in si.SpecializedParameters)
				{
					// The cast throws InvalidCastException if an item of SpecializedParameters is
					// not a SciTemplateSpecializedParameter.
					SciTemplateSpecializedParameter tsp = (SciTemplateSpecializedParameter)o;

					// The list is created only on the first item, so an empty sequence keeps
					// parameters null and the kind chosen below stays Unknown.
					if (parameters == null)
						parameters = new ArrayList();

					// The placeholder gets a null owner here because its parent does not exist
					// yet; the loop after construction fills it in.
					parameters.Add(new DummyType("T", null, null, SciTypeKind.Unknown, 0, null));
				}
			}

			DummyType ret = new DummyType(value.Name, owner, null, parameters == null ? SciTypeKind.Unknown : SciTypeKind.Parametrized, 0, parameters);
 
			// Back-patches each placeholder's owner to the new reference, so the Language and
			// Project of each placeholder resolve through ret to ret's owner.
			if (parameters != null)
				foreach (DummyType p in parameters)
					p.owner = ret;

			return ret;
		}

		// Not read from source text, so its references are worked out again, as for instantiated types.
		bool Elrevia.SCI.Ext.SourceReferenceEx.UpdateNeeded => true;
		/// <summary>
		/// Hands out the stored parameters list itself, null when there are none.
		/// </summary>
		IEnumerable Elrevia.SCI.Ext.SourceReferenceEx.Parameters
		{
			get
			{
				return parameters;
			}
		}

		/// <summary>
		/// A new NameReference is made on every call, owned by this object and carrying typeName;
		/// CreateNoLeftSideType reads its ReferenceText.
		/// </summary>
		Elrevia.SCI.SciReference Elrevia.SCI.Ext.SourceReferenceEx.ReferenceName
		{
			get
			{
				return new NameReference(this, typeName);
			}
		}

		/// <summary>
		/// Always null, so callers see a bare name with nothing before a dot.
		/// </summary>
		Elrevia.SCI.SciReference Elrevia.SCI.Ext.SourceReferenceEx.LeftSideOfMemeberAccess
		{
			get
			{
				return null;
			}
		}

		string Elrevia.SCI.Ext.SourceReferenceEx.ReferenceNamespaceAliaseQualifier
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Goes through GetCanonicalText, so both return null.
		/// </summary>
		string SciType.CanonicalText => ((SciType)this).GetCanonicalText();
		string SciType.GetCanonicalText()
		{
			return null;
		}

		bool SciType.CanSetText(string text)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void SciType.SetText(string text)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciType.isVoid()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciType.isArray()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciType.isNull()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Base type, kind and array rank return the constructor's values; CreateNoLeftSide always
		/// gives null, Unknown or Parametrized, and 0.
		/// </summary>
		SciType SciType.BaseType
		{
			get
			{
				return baseType;
			}
		}

		SciTypeKind SciType.Kind
		{
			get
			{
				return kind;
			}
		}

		int SciType.ArrayRank
		{
			get
			{
				return arrayRank;
			}
		}

		/// <summary>
		/// The getter returns null: this reference is never bound to an element.
		/// </summary>
		SciElement SciReference.ReferencedElement
		{
			get
			{
				return null;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		bool SciReference.CanSetReferencedElement(SciElement element)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// The same name that ReferenceName wraps.
		/// </summary>
		string SciReference.ReferenceText
		{
			get
			{
				return typeName;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		bool SciReference.CanSetReferenceText(string text)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// For placeholders this is the parent set by CreateNoLeftSide; for other instances it is
		/// whatever was passed in, possibly null.
		/// </summary>
		SciObject SciReference.Owner
		{
			get
			{
				return owner;
			}
		}

		/// <summary>
		/// Dereferences owner, so a null owner raises NullReferenceException here and in Project.
		/// </summary>
		string SciObject.Language
		{
			get
			{
				return owner.Language;
			}
		}

		SciProject SciObject.Project
		{
			get
			{
				return owner.Project;
			}
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciTextPositions SciObject.Positions
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		string SciObject.GetText()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciObject.ReadOnly
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciUserData SciObject.UserData
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciObject SciObject.Copy()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciObject SciObject.Cut()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciObject.CanCut()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void SciObject.Delete()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciObject.CanDelete()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Casting this to an interface is how the class reaches its own explicit implementations,
		/// which cannot be called through the class type.
		/// </summary>
		private SciType AsSciType
		{
			get
			{
				return this;
			}
		}

		private SciReference AsSciReference
		{
			get
			{
				return this;
			}
		}

		private SciObject AsSciObject
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// From here the com.elrevia.tg.sci members forward to the matching explicit members,
		/// casting arguments and results between the two interface families; a cast throws
		/// InvalidCastException when the object lacks the target interface.
		/// </summary>
		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			// UserData is indexed by key for reading here and for writing in setUserProperty.
			return AsSciObject.UserData[key];
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
		}

		bool com.elrevia.tg.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete();
		}

		void com.elrevia.tg.sci.SciObject.delete()
		{
			AsSciObject.Delete();
		}

		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}

		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
		}

		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut();
		}

		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			// Positions is wrapped in a new JTextPositions on each call rather than cast.
			return new Elrevia.SCI.Impl.JTextPositions(AsSciObject.Positions);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
		}

		string com.elrevia.tg.sci.SciObject.getText()
		{
			return AsSciObject.GetText();
		}

		string com.elrevia.tg.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}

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

		/// <summary>
		/// The enum is cast to int, so callers of this view see SciTypeKind's numeric values.
		/// </summary>
		int com.elrevia.tg.sci.SciType.getTypeKind()
		{
			return (int) AsSciType.Kind;
		}

		int com.elrevia.tg.sci.SciType.getArrayRank()
		{
			return AsSciType.ArrayRank;
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType()
		{
			// A null base type, as CreateNoLeftSide always sets, comes back as null, since casting
			// a null reference does not throw.
			return (com.elrevia.tg.sci.SciType)AsSciType.BaseType;
		}

		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
		{
			// Returns null, because ReferencedElement's getter does.
			return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
		}

		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			AsSciReference.ReferencedElement = (SciElement)element;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			return AsSciReference.CanSetReferencedElement((SciElement)element);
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

		/// <summary>
		/// Public members outside the explicit interface implementations; both always return false.
		/// </summary>
		public bool isConst()
		{
			return false;
		}

		public bool isVolatile()
		{
			return false;
		}
	}

	/// <summary>
	/// Holds just a name and an owner for DummyType's ReferenceName. ReferenceText is the only
	/// member that returns a value, and its com.elrevia.tg.sci members forward to the explicit ones
	/// as DummyType's do.
	/// </summary>
	internal class NameReference : SciReference, SciObject, com.elrevia.tg.sci.SciReference, com.elrevia.tg.sci.SciObject
	{
		private SciObject owner_;
		private string typeName_;

		/// <summary>
		/// owner is the DummyType that created it; typeName is returned by ReferenceText.
		/// </summary>
		internal NameReference(SciObject owner, string typeName)
		{
			owner_ = owner;
			typeName_ = typeName;
		}

		SciElement SciReference.ReferencedElement
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		bool SciReference.CanSetReferencedElement(SciElement element)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Returns the name given at construction; CreateNoLeftSideType reads it to name its copy.
		/// </summary>
		string SciReference.ReferenceText
		{
			get
			{
				return typeName_;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		bool SciReference.CanSetReferenceText(string text)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciObject SciReference.Owner
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		string SciObject.Language
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciProject SciObject.Project
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciTextPositions SciObject.Positions
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		string SciObject.GetText()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciObject.ReadOnly
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciUserData SciObject.UserData
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciObject SciObject.Copy()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciObject SciObject.Cut()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciObject.CanCut()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void SciObject.Delete()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciObject.CanDelete()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Same role as in DummyType: reaching the explicit implementations from inside the class.
		/// </summary>
		private SciReference AsSciReference
		{
			get
			{
				return this;
			}
		}

		private SciObject AsSciObject
		{
			get
			{
				return this;
			}
		}

		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject.UserData[key];
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
		}

		bool com.elrevia.tg.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete();
		}

		void com.elrevia.tg.sci.SciObject.delete()
		{
			AsSciObject.Delete();
		}

		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}

		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
		}

		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut();
		}

		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			return new Elrevia.SCI.Impl.JTextPositions(AsSciObject.Positions);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
		}

		string com.elrevia.tg.sci.SciObject.getText()
		{
			return AsSciObject.GetText();
		}

		string com.elrevia.tg.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}

		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
		{
			return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
		}

		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			AsSciReference.ReferencedElement = (SciElement)element;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			return AsSciReference.CanSetReferencedElement((SciElement)element);
		}

		/// <summary>
		/// Forwards to ReferenceText, the one path here that yields the stored name.
		/// </summary>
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
	}
}
