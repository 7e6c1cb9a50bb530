/*
 * Member-rename options on top of the base parameters. overrides records whether ancestor
 * overrides were found, and refactorAncestors whether they are renamed too;
 * RenameMemberWorker.search sets both to the same value.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.rename
{
	public class RenameMemberParameters : RenameParameters
	{
		private bool refactorAncestors;
		private bool overrides;

		public RenameMemberParameters(SciMember memberToRename) : base((SciElement)memberToRename)
		{
		}

		[JavaFlags(0)]
		public virtual void setOverrides(bool overrides)
		{
			this.overrides = overrides;
		}
		
		public virtual bool doesOverride()
		{
			return this.overrides;
		}
		
		public virtual bool shouldRefactorAncestors()
		{
			return this.refactorAncestors;
		}

		public virtual void setRefactorAncestors(bool refactorAncestors)
		{
			this.refactorAncestors = refactorAncestors;
		}
	}
}
