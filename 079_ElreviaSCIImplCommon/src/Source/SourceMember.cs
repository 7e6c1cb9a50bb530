/*
 * Adds a cached signature and a containing-class lookup to class-member source elements, and uses
 * them to build qualified names and copies.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Used for methods, enumerations and constructors. Holds the parameter list.
	/// </summary>
	[Serializable] 
	public abstract class SourceMember: SourceElement, SciMember, com.elrevia.tg.sci.SciMember
	{
		/// <summary>
		/// Cached; stays as it is until UpdateSig recomputes it through GetSignature.
		/// </summary>
		private string signature;
		
		internal SourceMember(SciElementKind kind, SourceFile file, SourceObject owner) : base(kind, file, owner) {}
		
		/// <summary>
		/// A copy is made by asking the project's generic factory for a new member built from the
		/// paste text for the containing class's kind.
		/// </summary>
		protected override SourceElement CopyElement() {
			SciClass cl = GetContainingClass();
			string text = GetTextToPaste(((SciElement)cl).Kind);
			return (SourceElement) (file.project.GetGenericFactory().NewMember(text, cl));
		}

		internal void UpdateSig() {
			signature = GetSignature();
		}
		internal string Signature {
			get {
				return signature;
			}
		}

		protected abstract string GetSignature();

		/// <summary>
		/// Members have no definition unless a subclass overrides this.
		/// </summary>
		protected virtual SciMemberDefinition GetDefinition() {
			return null;
		}

		/// <summary>
		/// Uses the cached signature: class N.C with signature M(int) gives N.C.M(int).
		/// </summary>
		public sealed override string GetQualifiedName() {
			return ((SciElement)GetContainingClass()).QualifiedName + '.' + signature;
		}

		/// <summary>
		/// Owner is either the class itself or a class part, which is mapped to its corresponding
		/// class.
		/// </summary>
		public SciClass GetContainingClass() {
			SciClass cl = Owner as SciClass;
			if (cl == null) return ((SourceClassPart)Owner).GetCorrespondingClass();
			return cl;
		}

		SciMemberDefinition SciMember.Definition{ get {return GetDefinition();} }

		string SciMember.Signature { get {return signature;} }

		SciClass SciMember.ContainingClass {get {return GetContainingClass();}}
		
		private SciMember AsSciMember { get { return this; } }
		string com.elrevia.tg.sci.SciMember.getSignature() { return AsSciMember.Signature; }
		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition() { return (com.elrevia.tg.sci.SciMemberDefinition) AsSciMember.Definition; }
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass() { return (com.elrevia.tg.sci.SciClass) AsSciMember.ContainingClass; }
	}
}
