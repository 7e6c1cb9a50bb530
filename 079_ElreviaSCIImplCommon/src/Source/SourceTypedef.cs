/*
 * Base for type definition elements, which give a name to another type exposed by OriginalType. A
 * reference visit walks the original type first, then the element itself. Properties can never be
 * set or cleared, copying yields no element, and a name clash after paste is settled by renaming.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.JSciEnum;


namespace Elrevia.SCI.Impl.Common.Source
{
	public abstract class SourceTypedef
		: SourceElement, SciTypeDef
	{
		#region abstract members

		public abstract SciType OriginalType {get;}

		#endregion

		#region constructors

		public SourceTypedef(SourceFile file, SourceObject owner)
			: base(SciElementKind.TypeDef, file, owner)
		{
		}

		#endregion

		#region SourceObject members

		protected internal override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			VisitType(OriginalType, visitor, inDelarationsOnly);
			base.Visit(visitor, inDelarationsOnly);
		}

		/// <summary>
		/// Only SourceAbstractType instances are walked; any other type, or null, is skipped.
		/// </summary>
		public static void VisitType(SciType type, SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			SourceAbstractType st = type as SourceAbstractType;
			if(st != null)
			{
				st.VisitReferences(visitor, inDeclarationsOnly);
			}
		}

		protected override SourceElement CopyElement()
		{
			return null;
		}

		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
		{
			return this;
		}

		protected override bool doCanClearProperty(SciProperty p)
		{
			return false;
		}


		public override void doClearProperty(SciProperty p)
		{
		}


		protected override void doSetProperty(SciProperty p_)
		{
		}


		protected override bool doCanSetProperty(SciProperty p_)
		{
			return false;
		}


		public override void resolveColision(SciScope container_)
		{
			base.SetName(GuessNameAfterPaste(container_), false);
		}

		/// <summary>
		/// Keeps the current name if it is already safe. Otherwise it steps through
		/// NextAutomaticName until the project's name comparator finds no clash in the container.
		/// </summary>
		public override string GuessNameAfterPaste(SciContainer container)
		{
			string name = GetName();
			while(!SourceUtil.IsSafeName(name, container, file.project.NameComparator))
				name = SourceUtil.NextAutomaticName(name);
			return name;
		}
		#endregion

		#region SciTypedef Members

		public com.elrevia.tg.sci.SciType getOriginalType()
		{
			return (com.elrevia.tg.sci.SciType)(object)OriginalType;
		}

		#endregion
	}
}
