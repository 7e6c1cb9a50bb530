/*
 * Rewrites one reference so that it names a class by a new or current fully qualified name, as one
 * of the changes that share preview and perform steps. createPreviewNode adds the reference to the
 * preview tree and registers the node with the NodesKeeper against this change. perform later asks
 * the Changer to rewrite the reference text and, if positions come back, hands them to the same
 * keeper under this change.
 */
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changes
{
	[JavaInterfaces("1;com/elrevia/refactoring/plugins/changes/Change;")]
	public class ReferenceChange : Change
	{
		private SciReference reference;
		private SciElement referencedElement;
		private string dstNspName;

		public ReferenceChange(SciReference reference, SciElement referencedElement, string dstNspName)
		{
			this.reference = reference;
			this.referencedElement = referencedElement;
			this.dstNspName = dstNspName;
		}

		public virtual SciReference getReference()
		{
			return reference;
		}

		public virtual void createPreviewNode(PreviewTreeBuilder builder, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			MutablePreviewNode mutablePreviewNode = builder.addNode(reference);
			vault.registerPreviewNode(mutablePreviewNode, this);
		}

		public virtual void perform(Changer changer, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			SciClass sciClass;
			// A class is used as is; any other element is used only when its kind is 25, and then
			// its containing class is taken, while any other kind makes perform return without
			// changing anything.
			if (referencedElement is SciClass)
			{
				sciClass = (SciClass)referencedElement;
			}
			else
			{
				if (referencedElement.getKind() != 25)
				{
					return ;
				}
				sciClass = ((SciMember)referencedElement).getContainingClass();
			}
			// With a destination namespace set, the name is built from that namespace and the
			// class; with null, the class's current full name is written instead.
			SciTextPositions sciTextPositions = changer.changeReference(reference, (dstNspName != null) ? SciTools.buildNewFQName(dstNspName, sciClass) : SciTools.getFullClassName(sciClass));
			// A null result leaves the keeper's open info for this change untouched.
			if (sciTextPositions != null)
			{
				vault.changeOpenInfo(this, reference.getContainingFile(), sciTextPositions);
			}
		}

		[JavaFlags(4)]
		public virtual SciElement getReferencedElement()
		{
			return referencedElement;
		}

		public virtual SciFile[] getAffectedFiles()
		{
			return new SciFile[]
			{
				reference.getContainingFile()
			};
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
