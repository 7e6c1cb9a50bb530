/*
 * Delphi class renaming: createSearcher gives the rename engine a searcher whose progress
 * indicator is labeled with getProgressText.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.searcher;
using com.elrevia.refactoring.plugins.searcher.references;

namespace com.elrevia.refactoring.plugins.rename
{
	[JavaFlags(32)]
	public class RenameClassDelphiWorker : RenameClassWorker
	{
		[JavaFlags(0)]
		public RenameClassDelphiWorker(RenameParameters parameters) : base(parameters)
		{
		}

		[JavaFlags(4)]
		public override ReferenceSearcher createSearcher()
		{
			return new RenameClassDelphiWorker.RenameClassDelphiSearcher(this, com.elrevia.refactoring.service.ui.UiFactoryAccess.getFactory().createProgressIndicator(getProgressText()));
		}

		[JavaFlags(34), InnerAttribute()]
		private class RenameClassDelphiSearcher : RenameClassWorker.RenameClassSearcher
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private RenameClassDelphiWorker outer;

			[JavaFlags(0)]
			public RenameClassDelphiSearcher(RenameClassDelphiWorker outer, com.elrevia.refactoring.service.ui.ProgressIndicator progress) : base(outer, progress)
			{
				this.outer = outer;
				if (outer == null)
				{
					ObjectImpl.getClass(outer);
				}
			}

			[JavaFlags(4)]
			public override bool treatConstructorReferenceAsClassReference()
			{
				// Returning false keeps constructor references out of the class-reference matches.
				// It also makes RenameClassWorker.addPreviewNodes skip adding operations of kind
				// 25 or 26 to the preview.
				return false;
			}

			[JavaFlags(4)]
			public override bool needCheckNamesForRefernce()
			{
				// The name of each candidate reference is still checked before it counts as a
				// match, as in the base searcher.
				return true;
			}
		}
	}
}
