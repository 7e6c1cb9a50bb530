/*
 * Models a member that carries a type and a list of accessors, keeping both in step with the
 * syntax node. AdjustNode rebuilds them from a node: the accessor list is emptied, the type is
 * refreshed, the base member is adjusted, and a Filler repopulates the accessors. Reference visits
 * and position lookups descend into the type and then into each accessor. The member acts as a
 * container whose objects are its accessors but which refuses pastes. The com.elrevia.tg.sci
 * members forward to the Elrevia.SCI implementations.
 */
using System;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Methods, constructors and others that can have Accessors and a type.
	/// </summary>
	[Serializable]
	public abstract class SourceCompoundMember: SourceMember, SciCompoundMember, SciContainer, com.elrevia.tg.sci.SciCompoundMember, com.elrevia.tg.sci.SciContainer
	{
		protected readonly SourceAbstractType type;
		/// <summary>
		/// SourceAccessor.Delete removes entries from this list directly.
		/// </summary>
		public readonly AccessorsElements accessors = new AccessorsElements();

		/// <summary>
		/// CreateType is virtual and runs here, before any derived constructor body.
		/// </summary>
		internal SourceCompoundMember(SciElementKind kind, SourceFile file, SourceObject owner) : base(kind, file, owner) {
			type = CreateType();
		}

		/// <summary>
		/// Accessors are dropped first and refilled last, after the type and the base data are
		/// current.
		/// </summary>
		public override void AdjustNode(INode n) {
			accessors.DropChilds();
			type.AdjustNode(file.Helper.Characteristics.GetTypeNode(n));
			base.AdjustNode(n);
			new Filler().FillAccessors(this, n, file);
		}

		protected virtual SourceAbstractType CreateType() {
			return new SourceAbstractType(file, this);
		}
		
		/// <summary>
		/// Copies this member's type data into the target's type before the base clone runs; the
		/// target must be a SourceCompoundMember.
		/// </summary>
		public override void CloneTo(SourceObject owner) {
			((SourceCompoundMember)owner).type.AdjustData(type);
			base.CloneTo(owner);
		}

		protected internal override void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly) {
			base.Visit(visitor, inDeclarationsOnly);
			type.VisitReferences(visitor, inDeclarationsOnly);
			// Iterates a snapshot of the accessors, so changes to the list during a visit do not
			// affect this loop.
			foreach (SourceElement ae in new ArrayList(accessors.AsCollection)) {
				ae.Visit(visitor, inDeclarationsOnly);
			}
		}
		
		/// <summary>
		/// Only the member-resolution level looks inside. Bounds are inclusive: if the type spans
		/// offsets 10 to 15, offset 15 still returns the type. The type is checked before the
		/// accessors, and the first accessor whose span holds the offset handles the lookup. Any
		/// other case returns the member itself.
		/// </summary>
		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset) {
			if (level == SciObjectAtPositionLevel.RESOLVE_REFERENCES_TO_MEMBERS) {
				SciTextPositions typepos = type.GetPositions();
				if (typepos.StartOffset <= offset && typepos.EndOffset >= offset) {
					return type;
				}
				foreach(SourceObject accessor in accessors) {
					SciTextPositions pos = accessor.GetPositions();
					if (pos.StartOffset <= offset && pos.EndOffset >= offset) {
						return accessor.ObjectAtPosition(level, offset);
					}
				}
			}
			return this;
		}
		
		
		
		System.Collections.IEnumerable SciCompoundMember.Accessors{
			get{ return accessors; }
		}

		bool SciCompoundMember.CanSetType(SciType value){
			return true;
		}

		SciType SciCompoundMember.Type{
			get { return type; }
			// Setting converts the given type to this file's language form relative to the
			// containing scope and writes that text into the existing type object, which is kept.
			set { ((SciType)type).SetText(SciModelAccess.Model.GetLanguageHelper(file.Language).ConvertToLanguageForm(value, ContainingScope)); }
		}

		/// <summary>
		/// Pasting is refused here, so the accessor list cannot grow through the container
		/// interface.
		/// </summary>
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before){return false;}
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before){return null;}

		IEnumerable SciContainer.Objects{get{return accessors;}}
		
		private SciContainer AsSciContainer { get { return this; } }
		internal SciCompoundMember AsSciCompoundMember { get { return this; } }
		com.elrevia.tg.sci.enums.SciAccessorEnumeration com.elrevia.tg.sci.SciCompoundMember.accessors() { return new Elrevia.SCI.Impl.JSciEnum.SciAccessorEnumerationAdapter(AsSciCompoundMember.Accessors); }
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciCompoundMember.getType() { return (com.elrevia.tg.sci.SciType) AsSciCompoundMember.Type; }
		void com.elrevia.tg.sci.SciCompoundMember.setType(com.elrevia.tg.sci.SciType type) { AsSciCompoundMember.Type = (SciType) type; }
		bool com.elrevia.tg.sci.SciCompoundMember.canSetType(com.elrevia.tg.sci.SciType type) { return AsSciCompoundMember.CanSetType((SciType) type); }

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before) { return (com.elrevia.tg.sci.SciObject) AsSciContainer.Paste((SciObject) obj, (SciObject) anchor, before); }
		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before) { return AsSciContainer.CanPaste((SciObject) obj, (SciObject) anchor, before); }
		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() { return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects); }
	}
}
