/*
 * Models one entry of a class part's base-type list as a source element that is also a reference.
 * AdjustNode parses the entry into a type name, an optional member-access prefix and, for
 * parametrized types, a list of type arguments; these parts build the qualified name when the
 * reference cannot be resolved. Resolution, the implementation-or-extension decision and the text
 * form of a new target all go through the file's helper. Name and property changes are refused,
 * while retargeting rewrites the reference text through the file updater and queues the element
 * for re-adjustment. The com.elrevia.tg.sci members forward to the Elrevia.SCI implementations.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Used for base types and implemented interfaces.
	/// </summary>
	[Serializable]
	public abstract class SourceInheritance: SourceElement, SourceReferenceEx, SciInheritance, SciReference, com.elrevia.tg.sci.SciInheritance, com.elrevia.tg.sci.SciReference
	{
		/// <summary>
		/// The bare type name from the node, without prefix or type arguments; it is also the
		/// element's text.
		/// </summary>
		protected string typeName;
		/// <summary>
		/// Null unless the type is parametrized; RefQN uses that null to decide whether to print
		/// angle brackets.
		/// </summary>
		private ArrayList parameters; // of SourceAbstractType
		private SciType memberAccess; // null for no member access, SourceAbstractType otherwise

		protected abstract void doSetReferenceText(string newText);
		
		public SourceInheritance(SourceFile file, SourceObject owner) : base(SciElementKind.Inheritance, file, owner) {}

		/// <summary>
		/// Detaching the node and removing the entry from the owning class part's inheritance list
		/// happen in one updater scope.
		/// </summary>
		protected internal override void Delete() {
			using(file.GetUpdater()) {
				doDelete();
				this.RemoveFromOwner();
			}
		}
		
		/// <summary>
		/// No properties are readable or writable, and the set and clear requests below are refused
		/// or ignored.
		/// </summary>
		protected override SciPropertiesAsFlags GetReadible() {
			return SciPropertiesAsFlags.None; // all can be determined from text
		}

		protected override SciPropertiesAsFlags GetWritable() {
			return SciPropertiesAsFlags.None;
		}
		
		protected override bool doCanSetProperty(SciProperty p) {
			return false;
		}

		protected override bool doCanClearProperty(SciProperty p) {
			return false;
		}

		public override void doClearProperty(SciProperty p) {}
		
		protected override void doSetProperty(SciProperty p) {}


		/// <summary>
		/// Returns the raw list, which is null for a non-parametrized reference.
		/// </summary>
		// Read from the file's own text.
		bool SourceReferenceEx.UpdateNeeded => false;
		IEnumerable SourceReferenceEx.Parameters {
			get { return parameters; }
		}

		/// <summary>
		/// A fresh NameReference over the bare type name is built on each read.
		/// </summary>
		SciReference SourceReferenceEx.ReferenceName {
			get{ return new NameReference(this, typeName); }
		}
	
		SciReference SourceReferenceEx.LeftSideOfMemeberAccess {
			get{ return memberAccess; }
		}

		string SourceReferenceEx.ReferenceNamespaceAliaseQualifier {
			get { return null; }
		}

		// ===============[ SciObject overrides ]================================================
		protected internal sealed override string GetName() {
			return SourceUtil.UNDEFINED;
		}

		/// <summary>
		/// Puts the inheriting class's qualified name and a colon before the reference; for class
		/// N.C extending a resolved N.Base the result is N.C:N.Base.
		/// </summary>
		public sealed override string GetQualifiedName() {
			StringBuilder sb = new StringBuilder();
			sb.Append(((SourceClassPart)Owner).GetCorrespondingClass().GetQualifiedName())
			  .Append(":");
			
			return RefQN(sb).ToString();
		}
		
		/// <summary>
		/// A resolved target contributes only its qualified name. Otherwise the text is rebuilt
		/// from its parts: with member-access text Outer, type name List and arguments int and
		/// string, the result is Outer.List&lt;int,string&gt;. A null builder starts a new one.
		/// </summary>
		internal StringBuilder RefQN(StringBuilder sb) {
			if (sb == null) sb = new StringBuilder();
			SciElement referencedElement = GetReferencedElement();
			if (referencedElement != null) {
				sb.Append(referencedElement.QualifiedName);
			}
			else {
				if (memberAccess != null) {
					sb.Append(memberAccess.GetCanonicalText()).Append(".").Append(typeName);
				} else {
					sb.Append(typeName);
				}
				if (parameters != null) {
					sb.Append('<');
					bool flag = false;
					// The flag puts a comma before every argument except the first.
					foreach(SciType param in parameters) {
						if (flag) sb.Append(',');
						sb.Append(param.GetCanonicalText());
						flag = true;
					}
					sb.Append('>');
				}
			}
			return sb;
		}
		
		protected override void RemoveDocComment() {}

		protected override void UpdateTagList(SourceElement copy) {}
			
		
		// SourceElement overrides
		protected sealed override SourceElement CopyElement() {
			// Copies by cloning with no file and no owner.
			return (SourceElement) CloneTo((SourceFile) null, (SourceObject) null);
		}

		public sealed override string GetText() {
			return typeName;
		}

		/// <summary>
		/// memberAccess is shared with the source, while the parameter list is copied into a new
		/// ArrayList; a null source list leaves this one unchanged.
		/// </summary>
		protected void AdjustData(SourceInheritance source) {
			typeName = source.typeName;
			memberAccess = source.memberAccess;
			if (source.parameters != null) {
				parameters = new ArrayList(source.parameters);
			}
		}

		/// <summary>
		/// Each adjust rebuilds all three parts; memberAccess and parameters are reset to null when
		/// the node lacks them, so earlier values don't survive.
		/// </summary>
		public sealed override void AdjustNode(INode inhnode) {
			INode typeNode = file.Helper.Characteristics.GetInheritanceTypeNode(inhnode);
			SourceTypeKind typeKind = file.Helper.Characteristics.GetTypeKind(typeNode);
			typeName = file.Helper.Characteristics.GetTypeNameEx(typeNode);
			INode memberAccessNode = file.Helper.Characteristics.GetTypeMemberAcess(typeNode);
			if (memberAccessNode != null) {
				SourceAbstractType memberAccessType = new SourceAbstractType(file, this);
				memberAccessType.AdjustNode(memberAccessNode);
				memberAccess = memberAccessType;
			} else {
				memberAccess = null;
			}
			if (typeKind == SourceTypeKind.ParametrizedType) {
				parameters = new ArrayList();
				foreach(INode p in file.Helper.ChildPerformer.TypeParameters(typeNode)) {
					SourceAbstractType pt = new SourceAbstractType(file, this);
					pt.AdjustNode(p);
					parameters.Add(pt);
				}
			} else {
				parameters = null;
			}
		}

		/// <summary>
		/// Maps a child type back to its syntax node: the member-access node when the child is
		/// memberAccess, otherwise the type-parameter node at the child's position in parameters.
		/// </summary>
		internal INode GetChildNode(SourceAbstractType child) {
			using(IFileUpdater updater = file.GetUpdater()) {
				INode n = updater.Get(this);
				if (memberAccess == child) return file.Helper.Characteristics.GetTypeMemberAcess(n);
				int index = parameters.IndexOf(child);
				System.Collections.IEnumerable tpars = file.Helper.ChildPerformer.TypeParameters(n);
				return (INode) AlgUtil.Nth(tpars, index);
			}
		}
		
		public sealed override void resolveColision(SciScope container) {}

		public sealed override string GuessNameAfterPaste(SciContainer container) {
			return null;
		}

		protected sealed override Boolean CanSetName(string newName) {
				return false;
		}
		
		/// <summary>
		/// The element is queued for adjustment even when the text write is skipped.
		/// </summary>
		protected void SetReferenceText(string newText) {
			using(IFileUpdater updater = file.GetUpdater()) {
				if (file != null) {
					doSetReferenceText(newText);
				}
					updater.AddToAdjustList(this);
			}
		}

		internal string TypeName {
			get {return typeName;}
		}

		protected sealed override void RemoveFromOwner() {
			SourceClassPart ownerClassPart = (SourceClassPart) Owner;
			ownerClassPart.inheritances.Remove(this);
		}

		/// <summary>
		/// Only this reference is reported; the type arguments and member-access prefix are not
		/// visited separately, and the declarations-only flag has no effect.
		/// </summary>
		protected internal override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly) {
			visitor(this);
		}

		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset) {
			return this;
		}

		/// <summary>
		/// With no owner there is nothing to resolve against; otherwise the helper resolves the
		/// reference from the containing scope.
		/// </summary>
		protected internal virtual SciElement GetReferencedElement() {
			if (Owner == null) {
				return null;
			} else {
				return Owner.file.Helper.ResolveInheritance((SciReference) this, ContainingScope);
			}
		}
		/// <summary>
		/// For a class, an entry is an implementation unless the helper reports it as the extends
		/// entry; interface entries never are, struct entries always are, and other kinds give
		/// false.
		/// </summary>
		bool SciInheritance.Implementation {
			get {
				SciElementKind ownerClassKind = 
					((SourceClassPart)Owner).GetCorrespondingClass().Kind;
				switch (ownerClassKind) {
					case SciElementKind.Class : 
						return !Owner.file.Helper.Identification.isExtends(this, ownerClassKind);
					case SciElementKind.Interface : 
						return false;
					case SciElementKind.Struct : 
						return true;
						
					default: return false;
				}
			}
		}
		SciClass SciInheritance.Inheritor { get{ return ((SourceClassPart)Owner).GetCorrespondingClass(); } }

		SciObject SciReference.Owner {get {return Owner;}}

		/// <summary>
		/// Writes the target's qualified name, shortened to its simple name when the inheriting
		/// class has a parent and the simple name resolves from this scope to the same element, so
		/// N.Base becomes Base if Base resolves to it. The helper then turns the name into its
		/// verbatim form before it is written.
		/// </summary>
		protected virtual void SetReferenceElement(SciElement value) {
			String refname = value.QualifiedName;
			if (((SourceClassPart)Owner).GetCorrespondingClass().parent != null) {
					SciElement elem = Owner.file.Helper.ResolveInheritance(value.Name, ContainingScope);
					if (elem == value) {
						refname = value.Name;
					}
			}
			refname = file.Helper.LanguageType.ToVerbatimForm(refname);
			SetReferenceText(refname);
		}
		SciElement SciReference.ReferencedElement {
			get { return GetReferencedElement(); }
			set { SetReferenceElement(value); }
		}

		/// <summary>
		/// Any element is accepted as a new target.
		/// </summary>
		bool SciReference.CanSetReferencedElement(SciElement element){
			return true;
		}

		string SciReference.ReferenceText {get{return TypeName;} set{SetReferenceText(value);}}

		bool SciReference.CanSetReferenceText(string text) {return false;}
		
		private SciInheritance AsSciInheritance { get { return this; } }
		private SciReference AsSciReference { get { return this; } }
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciInheritance.getInheritor() {
			return (com.elrevia.tg.sci.SciClass) AsSciInheritance.Inheritor;
		}

		bool com.elrevia.tg.sci.SciInheritance.isImplementation() {
			return AsSciInheritance.Implementation;
		}


		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement() { return (com.elrevia.tg.sci.SciElement) AsSciReference.ReferencedElement; }
		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element) { AsSciReference.ReferencedElement = (SciElement)element; }
		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element) { return AsSciReference.CanSetReferencedElement((SciElement)element); }
		string com.elrevia.tg.sci.SciReference.getReferenceText() { return AsSciReference.ReferenceText; }
		void com.elrevia.tg.sci.SciReference.setReferenceText(string text) { AsSciReference.ReferenceText = text; }
		bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text) { return AsSciReference.CanSetReferenceText(text); }

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner() { return (com.elrevia.tg.sci.SciObject) AsSciReference.Owner; }
	}
}
