/*
 * Base for class renaming. Create picks the subclass from the language string of the element to
 * rename, and returns null when the element is null or no branch matches. The kind label shown to
 * the user comes from the class's element kind, mapped to an I18n key. The searcher's
 * treatConstructorReferenceAsClassReference flag decides whether addPreviewNodes also lists the
 * class's operations of kind 25 or 26.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.plugins.searcher;
using com.elrevia.refactoring.plugins.searcher.references;

namespace com.elrevia.refactoring.plugins.rename
{
	[JavaFlags(1056)]
	public abstract class RenameClassWorker : RenameWorkerBase
	{
		[JavaFlags(0)]
		public RenameClassWorker(RenameParameters parameters) : base(parameters)
		{
		}

		public static RenameClassWorker Create(RenameParameters parameters)
		{
			SciElement element = parameters.getElementToRename();
			
			if (element != null)
			{
				// Language names must match these lowercase strings exactly; any other value falls
				// through to the null return.
				if (com.ms.vjsharp.lang.StringImpl.equals(((SciObject)element).getLanguage(), "csharp"))
				{
					return new RenameClassCSWorker(parameters);
				}
				else if (StringImpl.equals(((SciObject)element).getLanguage(), "delphi"))
				{
					return new RenameClassDelphiWorker(parameters);
				}
				else if (StringImpl.equals(((SciObject)element).getLanguage(), "vbnet"))
				{
					return new RenameClassVBWorker(parameters);
				}
				else if (StringImpl.equals(((SciObject)element).getLanguage(), "java"))
				{
					return new RenameClassJavaWorker(parameters);
				}
				else if (StringImpl.equals(((SciObject)element).getLanguage(), "cpp"))
				{
					return new RenameClassCppWorker(parameters);
				}
			}
			return null;
		}

		[JavaFlags(4)]
		public virtual SciClass getClassToRename()
		{
			// The cast assumes the element to rename is a SciClass; Create does not check its
			// kind.
			return (SciClass)(object)this.getElementToRename();
		}
		
		public override string getElementToRenameKindString()
		{
			return com.elrevia.refactoring.service.I18n.getInstance().loadString(this.getKindKey());
		}
		
		private string getKindKey()
		{
			// The element kind selects the localized label. For example, kind 3 gives
			// "rename.element.kind.interface", and any kind not listed falls back to the generic
			// element key.
			switch (((SciElement)this.getClassToRename()).getKind())
			{
				case 3:
					return "rename.element.kind.interface";
				case 2:
					return "rename.element.kind.struct";
				case 4:
					return "rename.element.kind.enum";
				case 1:
					return "rename.element.kind.class";
				case 5:
					return "rename.element.kind.delegate";
				case 27:
					return "rename.element.kind.module";
				default:
					return "rename.element.kind.element";
			}
		}

		[JavaFlags(4)]
		public override ReferenceSearcher createSearcher()
		{
			return new RenameClassWorker.RenameClassSearcher(this, com.elrevia.refactoring.service.ui.UiFactoryAccess.getFactory().createProgressIndicator(getProgressText()));
		}

		[JavaFlags(4)]
		public override void addPreviewNodes(com.elrevia.refactoring.plugins.util.preview.PreviewTreeBuilder builder, com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode root)
		{
			base.addPreviewNodes(builder, root);
			// The cast requires getSearcher to return a RenameClassSearcher. When its flag is
			// true, each operation of kind 25 or 26 is added to the preview next to the class.
			if (((RenameClassWorker.RenameClassSearcher)(object)this.getSearcher()).treatConstructorReferenceAsClassReference())
			{
				SciOperationEnumeration operations = this.getClassToRename().operations();
				while (((java.util.Enumeration)operations).hasMoreElements())
				{
					SciOperation operation = operations.nextSciOperation();
					switch (((SciElement)operation).getKind())
					{
						case 26:
						case 25:
							builder.addNode((SciObject)operation, true);
							break;
					}
				}
			}
		}

		[InnerAttribute()]
		[JavaFlags(36)]
		public class RenameClassSearcher : ReferenceSearcher
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private RenameClassWorker worker;

			[JavaFlags(0)]
			public RenameClassSearcher(RenameClassWorker worker, com.elrevia.refactoring.service.ui.ProgressIndicator progress) : base(progress)
			{
				this.worker = worker;
				if (worker == null)
				{
					ObjectImpl.getClass(worker);
				}
			}

			[JavaFlags(4)]
			public override bool treatConstructorReferenceAsClassReference()
			{
				// Base default: constructor references count as class references. The Delphi
				// searcher overrides this to return false.
				return true;
			}

			[JavaFlags(4)]
			public override bool needCheckNamesForRefernce()
			{
				return true;
			}
		}
	}
}
