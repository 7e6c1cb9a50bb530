/*
 * Models a get, set, add or remove accessor of a compound member as a source element. Its name is
 * derived from its owner, its parameter is fixed at construction, and its body is reached through
 * the abstract GetBody and SetBody that subclasses implement. Cloning, copying, pasting and
 * renaming are all refused, and deletion goes through the file updater and the owning member's
 * accessor list. The com.elrevia.tg.sci members forward to the Elrevia.SCI interface
 * implementations.
 */
using Elrevia.SCI;
using System;
namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// An abstract accessor ( get or set method ) of a class property, event or valueType property.
	/// </summary>
	[Serializable]
	public abstract class SourceAccessor : SourceElement, SciAccessor, com.elrevia.tg.sci.SciAccessor, com.elrevia.tg.sci.SciRoutine
	{
		/// <summary>
		/// Captured once by the constructor from GetParameter and exposed as SciAccessor.Parameter.
		/// </summary>
		protected readonly SourceAccessorParameter parameter;

		protected abstract SourceAccessorParameter GetParameter();

		public abstract SciCodeBlock GetBody();

		protected abstract void SetBody(SciCodeBlock newBody);

		/// <summary>
		/// GetParameter is called here, before any derived constructor body runs, so an override
		/// can only use state set by base constructors. The name is the prefix plus the owner's
		/// name: a Property_Get accessor of a property named Count becomes get_Count.
		/// </summary>
		public SourceAccessor(SourceFile file, SourceObject owner, SciElementKind kind): base(kind, file, owner) {
			parameter = GetParameter();
			this.AdjustName(KindToNamePreffix(kind) + ((SourceElement) owner).GetName());
		}

		public override void AdjustNode(INode n) {
			modifiers = file.Helper.Characteristics.GetProperties(n);
		}

		/// <summary>
		/// Maps the four accessor kinds to prefixes; any other kind yields SourceUtil.UNDEFINED,
		/// which then becomes the name's prefix.
		/// </summary>
		private static string KindToNamePreffix(SciElementKind kind) {
			switch(kind){
				case SciElementKind.Property_Get:	return "get_";
				case SciElementKind.Property_Set:	return "set_";
				case SciElementKind.Event_Add:	return "add_";
				case SciElementKind.Event_Remove:	return "remove_";
				default: return SourceUtil.UNDEFINED;
			}
		}


		/// <summary> Don't do anything, as cloning accessors doesn't make sense.
		/// </summary>
		public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner) {return null;}

		/// <summary> Don't do anything, as copy-pasting accessors doesn't make sense.
		/// </summary>
		protected sealed override SourceElement CopyElement() {return null;}
		
		/// <summary>
		/// Detaches the node and removes this accessor from the owner's accessor list inside one
		/// updater scope; MarkDeleted runs only after that scope is disposed. Owner must be a
		/// SourceCompoundMember or the cast throws.
		/// </summary>
		protected internal override void Delete() {
			using(file.GetUpdater()) {
				doDelete();
				((SourceCompoundMember) Owner).accessors.Remove(this);
			}
			MarkDeleted();
		}

		public sealed override void resolveColision(SciScope container){}

		public sealed override string GuessNameAfterPaste(SciContainer container) {
			return null;
		}
		
		protected sealed override Boolean CanSetName(string newName) {
			return false;
		}

		/// <summary>
		/// Body references are visited only on a full visit and only when a body exists.
		/// </summary>
		protected internal override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly) {
			base.Visit(visitor, inDelarationsOnly);
			if (!inDelarationsOnly) {
				SciCodeBlock body = GetBody();
				if (body != null) {
					((SciScope) body).VisitReferences(visitor);
				}
			}
		}
		
		SciCompoundMember SciAccessor.ContainingMember { get{ return (SciCompoundMember)Owner; } }

		SciParameter SciAccessor.Parameter { get { return parameter; }}

		SciCodeBlock SciRoutine.Body {
			get { return GetBody(); }
			set { SetBody(value); }
		}

		/// <summary>
		/// Setting the body is allowed unless the accessor is read-only; the block itself is not
		/// checked.
		/// </summary>
		bool SciRoutine.CanSetBody(SciCodeBlock block){
			if (ReadOnly) return false;
			return true;
		}
		
		/// <summary>
		/// Views this object as SciAccessor so the com.elrevia.tg.sci methods below reach the
		/// explicit implementations above, casting arguments and results between the two interface
		/// families.
		/// </summary>
		private SciAccessor AsSciAccessor { get { return this; } }
		com.elrevia.tg.sci.SciCompoundMember com.elrevia.tg.sci.SciAccessor.getContainingMember() { return (com.elrevia.tg.sci.SciCompoundMember) AsSciAccessor.ContainingMember; }
		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody() { return (com.elrevia.tg.sci.SciCodeBlock) ((SciRoutine) AsSciAccessor).Body; }
		void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock block) { ((SciRoutine) AsSciAccessor).Body = (SciCodeBlock) (block); }
		bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock block) { return ((SciRoutine) AsSciAccessor).CanSetBody((SciCodeBlock) block); }
		com.elrevia.tg.sci.SciParameter com.elrevia.tg.sci.SciAccessor.getParameter() { return (com.elrevia.tg.sci.SciParameter) AsSciAccessor.Parameter; }
	} // class Source Accessor

}//namespace
