/*
 * Sets one member's visibility, holding the member as its signature and owning class rather than
 * as an object. Both preview and perform look the member up again by signature in the owner, and
 * either step silently does nothing when that lookup returns null.
 */
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changes
{
	[JavaInterfaces("1;com/elrevia/refactoring/plugins/changes/Change;")]
	public class VisibilityChange : Change
	{
		/// <summary>
		/// Signature plus owner let findMemberBySignature find the member again in both
		/// createPreviewNode and perform.
		/// </summary>
		private string signature;
		private SciClass owner;
		private int visibility;

		/// <summary>
		/// Takes the signature and containing class from the member at construction; the member
		/// object itself is not kept.
		/// </summary>
		public VisibilityChange(SciMember elt, int visibility)
		{
			signature = elt.getSignature();
			owner = elt.getContainingClass();
			this.visibility = visibility;
		}

		public VisibilityChange(string signature, SciClass owner, int visibility)
		{
			this.signature = signature;
			this.owner = owner;
			this.visibility = visibility;
		}

		public virtual void createPreviewNode(PreviewTreeBuilder builder, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			SciMember sciMember = SciUtil.findMemberBySignature(owner, signature);
			if (sciMember != null)
			{
				builder.addNode(sciMember, true);
			}
		}

		public virtual void perform(Changer changer, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			SciMember sciMember = SciUtil.findMemberBySignature(owner, signature);
			if (sciMember != null)
			{
				changer.changeProperty(sciMember, visibility, true);
			}
		}

		public virtual SciFile[] getAffectedFiles()
		{
			return new SciFile[]
			{
				owner.getContainingFile()
			};
		}

		[JavaFlags(4)]
		public virtual int getVisibility()
		{
			return visibility;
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
