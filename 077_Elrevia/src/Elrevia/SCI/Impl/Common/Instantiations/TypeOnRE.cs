/*
 * Describes a type as a value built around a referenced element, a kind, and, for array and
 * pointer kinds, a base type and an array rank. The three constructors fill those fields from an
 * element alone, by copying another SciType (recursively through its base type), or from explicit
 * parts. GetCanonicalText derives the type's text from these fields. The remaining .NET-style
 * object and reference members mostly answer with null, false or fixed values, and every
 * Java-style com.elrevia.tg.sci method forwards to its .NET-style counterpart through an
 * interface-typed view of this. Language and Project read through the owner given to SetOwner.
 */
using System;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
  public class TypeOnRE : ObjectImpl, SciType, com.elrevia.tg.sci.SciType
  {
    /// <summary>
    /// The element this type names. It may be null, in which case ct supplies the name for normal
    /// and parametrized kinds.
    /// </summary>
    private readonly SciElement re;
    /// <summary>
    /// Set only by SetOwner. Language and Project dereference it, so SetOwner must have been called
    /// with a non-null object before they are read.
    /// </summary>
    private SciObject owner;

    private SciTypeKind kind;

    private SciType baseType;
    private int arrayRank;
    /// <summary>
    /// Canonical text for types whose name cannot come from re; GetCanonicalText consults it only
    /// when re is null.
    /// </summary>
    private string ct;
    
    public TypeOnRE(SciElement re_)
	{
		this.re = re_;
		// A template instantiation is recorded as a parametrized type and any other element as a
		// normal one; base type and rank stay at null and 0.
		if (this.re is SciTemplateInstantiation)
		{
			this.kind = SciTypeKind.Parametrized;
		}
		else
		{
			this.kind = SciTypeKind.Normal;
		}

	}

    /// <summary>
    /// t must also be a SciReference. ct is captured only when t references no element, and the
    /// base type and rank are copied only when t has a base type; copying int[][] builds a TypeOnRE
    /// for each level: int[][], int[] and int.
    /// </summary>
    public TypeOnRE(SciType t) {
      this.re = ((SciReference)t).ReferencedElement;
      if (re == null) this.ct = t.GetCanonicalText();
      kind = t.Kind;
      if (t.BaseType != null) {
        baseType = new TypeOnRE(t.BaseType);
        arrayRank = t.ArrayRank;
      }
    }
    
    /// <summary>
    /// With a base type, re is taken from that base type's referenced element (so baseType_ must be
    /// a SciReference) and referencedelement is ignored. Without one, referencedelement is used and
    /// arrayRank_ is dropped. canonicalText and typeKind are kept in both cases.
    /// </summary>
    public TypeOnRE(SciElement referencedelement, String canonicalText, SciTypeKind typeKind, SciType baseType_, int arrayRank_) {
			ct = canonicalText;
			kind = typeKind;
			if (baseType_ != null) {
				this.baseType = baseType_;
				re = ((SciReference)baseType_).ReferencedElement;
				this.arrayRank = arrayRank_;
			} else {
				re = referencedelement;
			}
    }

    protected override SciObject CorrespondingObject { get { return owner; } }

	public void SetOwner(SciObject o) {
		owner = o;
	}
		
		string SciType.CanonicalText => ((SciType)this).GetCanonicalText();
		string SciType.GetCanonicalText() {
			String t;
			// Array and pointer kinds need a non-null baseType, and arrays need a rank of at least
			// 1, since new String(',', arrayRank - 1) needs a non-negative count. With base text
			// int, rank 1 gives int[], rank 3 gives int[,,] and a pointer gives int*.
			switch (kind) {
				case SciTypeKind.Normal:
				case SciTypeKind.Parametrized:
					// A named element takes precedence, so ct matters only when re is null.
					if (re != null) {
						t = re.QualifiedName;
					}
					else {
						t = ct;
					}
					break;
				case SciTypeKind.Array:
					{
						t = (baseType.GetCanonicalText() + "[");
						t = (t + new String(',', arrayRank - 1));
						t = (t + "]");
					}
					break;
				case SciTypeKind.Pointer:
					t = ((baseType.GetCanonicalText() + "*"));
					break;
				case SciTypeKind.Void:
					t = "void";
					break;
				default:
					// Kinds without a case above, Null among them, give the text Unknown.
					t = "Unknown";
					break;
			}
			return t;
		}
		
		bool SciType.CanSetText(String text) {
			return false;
		}
		
		void SciType.SetText(String text) {
			{ throw new Exception("The method or operation is not implemented."); }
		}
		
		

		bool SciType.isVoid() {
			return kind == SciTypeKind.Void;
		}
		
		
		bool SciType.isArray() {
			return kind == SciTypeKind.Array;
		}
		
		
		bool SciType.isNull() {
			return kind == SciTypeKind.Null;
		}
		
		
		SciType SciType.BaseType {
			get {
				return baseType;
			}
		}
		
		SciTypeKind SciType.Kind {
			get {
				return kind;
			}
		}
		
		int SciType.ArrayRank {
			get {
				return arrayRank;
			}
		}
		
		/// <summary>
		/// Exposes re as fixed by the constructor; CanSetReferencedElement always refuses a change.
		/// </summary>
		SciElement SciReference.ReferencedElement {
			get {
				return re;
			}
			set { throw new System.Exception("The method or operation is not implemented."); }
		}
		
		bool SciReference.CanSetReferencedElement(SciElement element) {
			return false;
		}
		
		String SciReference.ReferenceText {
			get { throw new System.Exception("The method or operation is not implemented."); }
			set { throw new System.Exception("The method or operation is not implemented."); }
		}
		
		bool SciReference.CanSetReferenceText(String text) {
			return false;
		}
				
		/// <summary>
		/// This reference owner is always null and is separate from the owner field set through
		/// SetOwner.
		/// </summary>
		SciObject SciReference.Owner { get { return null;} }
		
		string SciObject.Language { get { return owner.Language; } }
				
		SciProject SciObject.Project { get { return owner.Project; } }
		
		SciFile SciObject.ContainingFile { get { return null; } }
		
		SciScope SciObject.ContainingScope { get { return null; } }
		
		/// <summary>
		/// Reports no source location: fresh empty positions, empty text, and no file or scope.
		/// </summary>
		SciTextPositions SciObject.Positions { get { return new SciTextPositions();} }
		
		String SciObject.GetText() { return "";}
		
		bool SciObject.ReadOnly { get { return true;} }
		
		SciUserData SciObject.UserData {
			get { throw new System.Exception("The method or operation is not implemented."); }
		}
		
		SciObject SciObject.Copy() { return null;}
		
		SciObject SciObject.Cut() { return null;}
		
		bool SciObject.CanCut() { return false;}
		
		void SciObject.Delete() { throw new System.Exception("The method or operation is not implemented."); }
		
		bool SciObject.CanDelete() { return false;}
		
		SciObject SciObject.Replace(SciObject newObj) { throw new System.Exception("The method or operation is not implemented."); }
		
		bool SciObject.CanReplace(SciObject newObj) { return false;}

		/// <summary>
		/// Explicit interface members need an interface-typed reference, so these give this as
		/// SciObject, SciType and SciReference for the Java-style forwarders below.
		/// </summary>
		private SciObject AsSciObject {
			get { return this; }
		}
		private SciType AsSciType {
			get { return this; }
		}
		private SciReference AsSciReference {
			get { return this; }
		}

		string com.elrevia.tg.sci.SciType.getCanonicalText() {
			return AsSciType.GetCanonicalText();
		}
		void com.elrevia.tg.sci.SciType.setText(string text) {
			AsSciType.SetText(text);
		}
		bool com.elrevia.tg.sci.SciType.canSetText(string text) {
			return AsSciType.CanSetText(text);
		}
		bool com.elrevia.tg.sci.SciType.isVoid() {
			return AsSciType.isVoid();
		}
		bool com.elrevia.tg.sci.SciType.isArray() {
			return AsSciType.isArray();
		}
		bool com.elrevia.tg.sci.SciType.isNull() {
			return AsSciType.isNull();
		}
		/// <summary>
		/// The Java view receives the kind as its underlying integer value.
		/// </summary>
		int com.elrevia.tg.sci.SciType.getTypeKind() {
			return (int)AsSciType.Kind;
		}
		int com.elrevia.tg.sci.SciType.getArrayRank() {
			return AsSciType.ArrayRank;
		}
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType() {
			return (com.elrevia.tg.sci.SciType)AsSciType.BaseType;
		}
		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement() {
			return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
		}
		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element) {
			AsSciReference.ReferencedElement = (SciElement)element;
		}
		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element) {
			return AsSciReference.CanSetReferencedElement((SciElement)element);
		}
		string com.elrevia.tg.sci.SciReference.getReferenceText() {
			return AsSciReference.ReferenceText;
		}
		void com.elrevia.tg.sci.SciReference.setReferenceText(string text) {
			AsSciReference.ReferenceText = text;
		}
		bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text) {
			return AsSciReference.CanSetReferenceText(text);
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner() {
			return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
		}
		bool com.elrevia.tg.sci.SciObject.isReadOnly() {
			return AsSciObject.ReadOnly;
		}
		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject() {
			return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
		}
		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile() {
			return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
		}
		object com.elrevia.tg.sci.SciObject.getUserProperty(object key) {
			return AsSciObject.UserData[key];
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject) {
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
		}
		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope() {
			return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
		}
		bool com.elrevia.tg.sci.SciObject.canDelete() {
			return AsSciObject.CanDelete();
		}
		void com.elrevia.tg.sci.SciObject.delete() {
			AsSciObject.Delete();
		}
		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value) {
			AsSciObject.UserData[key] = value;
		}
		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject) {
			return AsSciObject.CanReplace((SciObject)newObject);
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy() {
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
		}
		bool com.elrevia.tg.sci.SciObject.canCut() {
			return AsSciObject.CanCut();
		}
		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions() {
			// The freshly made empty .NET positions are wrapped in JTextPositions for the Java
			// view.
			return new Impl.JTextPositions(AsSciObject.Positions);
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut() {
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
		}
		string com.elrevia.tg.sci.SciObject.getText() {
			return AsSciObject.GetText();
		}
		string com.elrevia.tg.sci.SciObject.getLanguage() {
			return AsSciObject.Language;
		}

		public bool isConst()
		{
			return false;
		}

		public bool isVolatile()
		{
			return false;
		}
	}
}
