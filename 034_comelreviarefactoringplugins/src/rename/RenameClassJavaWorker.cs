/*
 * Java class renaming. Before the base class search runs, the searcher scans the file that holds
 * each top-level class. The set of visited files lives in the searcher, so a file with several
 * top-level classes is scanned only for the first of them. A fresh searcher from createSearcher
 * starts with an empty set. Constructor references count as class references here.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using java.util;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util.sci;

namespace com.elrevia.refactoring.plugins.rename
{
	[JavaFlags(32)]
	public class RenameClassJavaWorker : RenameClassWorker
	{
		[JavaFlags(0)]
		public RenameClassJavaWorker(RenameParameters parameters) : base(parameters)
		{
		}

		[JavaFlags(4)]
		public override ReferenceSearcher createSearcher()
		{
			return new RenameClassJavaWorker.RenameClassJavaSearcher(this, com.elrevia.refactoring.service.ui.UiFactoryAccess.getFactory().createProgressIndicator(getProgressText()));
		}

		[JavaFlags(36), InnerAttribute()]
		public class RenameClassJavaSearcher : RenameClassWorker.RenameClassSearcher
		{
			/// <summary>
			/// Qualified names of the files this searcher has already scanned; the keys are names,
			/// not file objects.
			/// </summary>
			private Set visitedFiles;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private RenameClassJavaWorker outer;
			
			[JavaFlags(0)]
			public RenameClassJavaSearcher(RenameClassJavaWorker outer, com.elrevia.refactoring.service.ui.ProgressIndicator progress) : base(outer, progress)
			{
				this.outer = outer;
				if (outer == null)
				{
					ObjectImpl.getClass(outer);
				} // end if
				this.visitedFiles = new HashSet();
			}

			[JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/references/ReferenceSearcher+CancelException;")]
			[JavaFlags(4)]
			public override void searchInClass(SciClass cls)
			{
				// Only top-level classes start the file scan; nested classes sit in the file of
				// their outer class.
				if (cls.getContainingClass() == null)
				{
					this.searchContainingFile(cls);
				} // end if
				base.searchInClass(cls);
			}

			[JavaFlags(4)]
			public override bool treatConstructorReferenceAsClassReference()
			{
				return true;
			}
			
			[JavaFlags(4)]
			public override bool needCheckNamesForRefernce()
			{
				return true;
			}

			[JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/references/ReferenceSearcher+CancelException;")]
			private void searchContainingFile(SciClass cls)
			{
				SciFile file = ((SciObject) cls).getContainingFile();
				string fileName = file.getQualifiedName();
				// The name is recorded before the scan, so a later call for the same file returns
				// at once.
				if (!this.visitedFiles.contains(fileName))
				{
					this.visitedFiles.add(fileName);
					this.scanObjects(((SciContainer) file).objects());
				} // end if
			}

			private void scanObjects(SciObjectEnumeration objects)
			{
				// A null enumeration is skipped; otherwise elements are read until the enumeration
				// is used up.
				if (objects != null)
				{
					while (((Enumeration) objects).hasMoreElements())
					{
						objects.nextSciObject();
					} // end while
				} // end if
			}
		}
	}
}
