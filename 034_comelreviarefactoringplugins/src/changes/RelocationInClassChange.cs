/*
 * Moves one member within a class, placing the member found by the subject signature relative to
 * the member found by the anchor signature. It adds nothing to the preview and does not register
 * with the NodesKeeper, so perform just passes the stored values to the Changer, and the only
 * affected file is the one holding the class.
 */
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changes
{
	[JavaInterfaces("1;com/elrevia/refactoring/plugins/changes/Change;")]
	public class RelocationInClassChange : Change
	{
		private SciClass container;
		private string subjectSign;
		private string anchorSign;
		private bool before;

		public RelocationInClassChange(SciClass container, string subjectSign, string anchorSign, bool before)
		{
			this.container = container;
			this.subjectSign = subjectSign;
			this.anchorSign = anchorSign;
			this.before = before;
		}

		/// <summary>
		/// Empty on purpose: this change leaves no node in the preview tree.
		/// </summary>
		public virtual void createPreviewNode(PreviewTreeBuilder builder, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
		}

		public virtual void perform(Changer changer, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			changer.relocateInClass(container, subjectSign, anchorSign, before);
		}

		public virtual SciFile[] getAffectedFiles()
		{
			SciFile[] result = new SciFile[]
			{
				container.getContainingFile()
			};
			return result;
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
