/*
 * Shared flow for rename refactorings: search for the element's overrides, references and usages,
 * check the new name, then apply the rename through the changer. init must come first, because it
 * runs search, which creates the searcher that prepare, the preview and _refactor read. prepare
 * registers the files the rename touches, and the preview lists filtered overrides and references
 * and then the element. _refactor renames the element, its overrides and its references and then
 * commits once. Subclasses supply the kind string and may narrow results through filterMember and
 * filterReference or replace canSetNewName.
 */
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.elrevia.refactoring.plugins.rename
{
	[JavaFlags(1056)]
	public abstract class RenameWorkerBase : RefactoringWorkerBase
	{
		/// <summary>
		/// Null until search runs; every result accessor reads through it.
		/// </summary>
		[JavaFlags(4)]
		public ReferenceSearcher searcher;

		[JavaFlags(4)]
		public RenameWorkerBase(RenameParameters parameters) : base(parameters)
		{
		}

		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public override void init()
		{
			if (!this.search())
			{
				// A failed search aborts with an empty message; the searcher's problems were
				// already passed to addSearcherProblems.
				throw new RefactoringException("", false);
			}
		}

		[JavaFlags(4)]
		public virtual bool search()
		{
			this.searcher = this.createSearcher();
			bool flag = this.searcher.search(this.getElementToRename());
			// Problems are recorded whether or not the search succeeded.
			this.addSearcherProblems(this.searcher.getProblems());
			return flag;
		}

		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public override void prepare()
		{
			if (!this.checkParameters())
			{
				throw new RefactoringException(I18n.getInstance().loadString("Rename.incorrect.name"));
			}
			// The declaring file and the file of each usage are registered with the changer, one
			// call per usage.
			this.getChanger().addAffectedFile(this.getRenameParameters().getElementToRename().getContainingFile());
			SciObjectEnumeration usages = this.searcher.getResults().getUsages();
			while (((Enumeration)usages).hasMoreElements())
			{
				this.getChanger().addAffectedFile(usages.nextSciObject().getContainingFile());
			}
		}

		[JavaFlags(4)]
		public override PreviewInfoNode createPreviewRoot()
		{
			// The root is labeled with the description, which already names the element and the
			// new name.
			MutablePreviewNode mutablePreviewNode = new MutablePreviewNode(this.getDescription(), PreviewInfoNode.NodeKind.ROOT);
			PreviewTreeBuilder previewTreeBuilder = new PreviewTreeBuilder(mutablePreviewNode);
			this.addPreviewNodes(previewTreeBuilder, mutablePreviewNode);
			return mutablePreviewNode;
		}

		[JavaFlags(4)]
		public virtual void addPreviewNodes(PreviewTreeBuilder builder, MutablePreviewNode root)
		{
			SciMemberEnumeration overrides = this.searcher.getResults().getOverrides();
			while (((Enumeration)overrides).hasMoreElements())
			{
				SciMember sciMember = overrides.nextSciMember();
				// changeOverrides and changeReferences apply the same filters, so the preview and
				// the applied change cover the same items.
				if (this.filterMember(sciMember))
				{
					MutablePreviewNode mutablePreviewNode = builder.addNode(sciMember, true);
					this.getNodesKeeper().registerPreviewNode(mutablePreviewNode, sciMember);
				}
			}
			SciReferenceEnumeration references = this.searcher.getResults().getReferences();
			while (((Enumeration)references).hasMoreElements())
			{
				SciReference sciReference = references.nextSciReference();
				if (this.filterReference(sciReference))
				{
					MutablePreviewNode mutablePreviewNode1 = builder.addNode(sciReference);
					this.getNodesKeeper().registerPreviewNode(mutablePreviewNode1, sciReference);
				}
			}
			// The renamed element is added last, after overrides and references.
			this.addRenamingElementPreviewNode(builder);
		}

		[JavaFlags(4)]
		public virtual void addRenamingElementPreviewNode(PreviewTreeBuilder builder)
		{
			builder.addNode(this.getRenameParameters().getElementToRename(), true);
		}

		[JavaFlags(4)]
		public virtual bool filterMember(SciMember member)
		{
			return true;
		}

		[JavaFlags(4)]
		public virtual bool filterReference(SciReference @ref)
		{
			return true;
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public override void _refactor()
		{
			// Timestamps are checked before anything is changed.
			this.checkTimestamps();
			string newName = this.getRenameParameters().getNewName();
			// Checked again at apply time; a rejected name throws with the name in the message
			// before any rename call.
			if (!this.canSetNewName())
			{
				throw new RefactoringException(I18n.getInstance().loadString("Rename.cant.set.name", newName));
			}
			SciElement elementToRename = this.getElementToRename();
			this.renameOriginalElement(elementToRename, newName);
			this.changeOverrides(newName);
			this.changeReferences(newName);
			// Commit runs only after all three rename steps; an exception in any of them skips it.
			this.getChanger().commit();
		}

		[JavaFlags(4)]
		public virtual void renameOriginalElement(SciElement elementToRename, string newName)
		{
			this.getChanger().renameElement(elementToRename, this.getNameToSet(elementToRename, newName));
		}

		[JavaFlags(4)]
		public virtual void changeOverrides(string newName)
		{
			SciMemberEnumeration overrides = this.getSearchResults().getOverrides();
			while (((Enumeration)overrides).hasMoreElements())
			{
				SciMember sciMember = overrides.nextSciMember();
				if (this.filterMember(sciMember))
				{
					this.delayRenamingElement(sciMember, newName);
				}
			}
		}

		[JavaFlags(4)]
		public virtual string getNameToSet(SciElement elementToRename, string shortNameToSet)
		{
			// Keeps any qualifier and replaces only the last segment: with separator "." and name
			// "a.b.c", new name "d" gives "a.b.d". When no separator is found, the short name is
			// returned as is.
			string name = elementToRename.getName();
			int num = StringImpl.lastIndexOf(name, this.getLanguageHelper().getFqnSeparator());
			if (num < 0)
			{
				return shortNameToSet;
			}
			return (new StringBuffer()).append(StringImpl.substring(name, 0, num)).append(this.getLanguageHelper().getFqnSeparator()).append(shortNameToSet).ToString();
		}

		[JavaFlags(4)]
		public virtual void delayRenamingElement(SciMember member, string newName)
		{
			this.getChanger().renameElement(member, this.getNameToSet(member, newName));
		}

		[JavaFlags(4)]
		public virtual void changeReferences(string newName)
		{
			SciReferenceEnumeration references = this.getSearchResults().getReferences();
			while (((Enumeration)references).hasMoreElements())
			{
				SciReference sciReference = references.nextSciReference();
				if (this.filterReference(sciReference))
				{
					this.processReference(sciReference, newName);
				}
			}
		}

		private void processReference(SciReference sciRef, string newName)
		{
			// A reference is changed only when one of these holds: it is in a body or field
			// initializer, belongs to another project, sits in an attribute or implements list, or
			// is a split reference made from a directive. Any other reference is left alone.
			if (SciTools.isInBody(sciRef) || SciTools.isInFieldInitializer(sciRef) || !this.getProject().Equals(sciRef.getProject()) || SciTools.getContainingAttribute(sciRef) != null || SciTools.isInImplementsList(sciRef) || sciRef is SplitReference && ((SplitReference)sciRef).getOriginalReference() is SciDirectiveAsSciReference)
			{
				SciElement referencedElement = this.getReferencedElementOrSelf(sciRef);
				// The changer gets the resolved target from the search results, which can differ
				// from the element being renamed.
				SciTextPositions sciTextPosition = this.getChanger().changeReference(sciRef, referencedElement);
				if (sciTextPosition != null)
				{
					// When positions come back, the nodes keeper's open information for this
					// reference is updated to them.
					this.getNodesKeeper().changeOpenInfo(sciRef, sciRef.getContainingFile(), sciTextPosition);
				}
			}
		}

		private SciElement getReferencedElementOrSelf(SciReference sciReference)
		{
			// Falls back to the element being renamed when the results hold no target for this
			// reference.
			SciElement referencedElement = this.getSearchResults().getReferencedElement(sciReference);
			if (referencedElement == null)
			{
				return this.getElementToRename();
			}
			return referencedElement;
		}

		[JavaFlags(4)]
		public override bool _canRefactor()
		{
			// _canRefactor and checkParameters both route to canSetNewName, so a subclass override
			// of it governs prepare, _canRefactor and checkParameters alike.
			return this.checkParameters();
		}

		public override bool checkParameters()
		{
			return this.canSetNewName();
		}

		[JavaFlags(4)]
		public virtual bool canSetNewName()
		{
			RenameParameters renameParameter = this.getRenameParameters();
			SciElement elementToRename = renameParameter.getElementToRename();
			string newName = renameParameter.getNewName();
			int num1;
			// Rejects a null name, the current name, or a name the element itself refuses; for
			// example, renaming "x" to "x" fails.
			if (newName == null || StringImpl.equals(newName, elementToRename.getName()) || !elementToRename.canSetName(newName))
			{
				num1 = 0;
			}
			else
			{
				num1 = 1;
			}
			return num1 != 0;
		}

		[JavaFlags(0)]
		public virtual RenameParameters getRenameParameters()
		{
			return (RenameParameters)this.getParameters();
		}

		[JavaFlags(4)]
		public virtual string getMenuitemText()
		{
			return I18n.getInstance().loadString("RenameWorkerBase.menuitem.text", this.getElementToRenameKindString(), this.getElementToRename().getName());
		}

		public override string getName()
		{
			return I18n.getInstance().loadString("RenameWorkerBase.name", this.getElementToRenameKindString(), this.getElementToRename().getName());
		}

		public override string getDescription()
		{
			// The description includes the new name, so it follows the current parameters.
			return I18n.getInstance().loadString("RenameWorkerBase.description", this.getElementToRenameKindString(), this.getElementToRename().getName(), this.getRenameParameters().getNewName());
		}

		public abstract string getElementToRenameKindString();

		[JavaFlags(4)]
		public virtual SciElement getElementToRename()
		{
			return this.getRenameParameters().getElementToRename();
		}

		[JavaFlags(4)]
		public virtual ReferenceSearchResults getSearchResults()
		{
			return this.searcher.getResults();
		}

		[JavaFlags(4)]
		public virtual ReferenceSearcher getSearcher()
		{
			return this.searcher;
		}

		[JavaFlags(4)]
		public virtual string getProgressText()
		{
			return I18n.getInstance().loadString("Rename.Search.Progress");
		}

		[JavaFlags(4)]
		public virtual ReferenceSearcher createSearcher()
		{
			// The progress indicator comes from the UI factory and shows the localized search
			// text.
			return new ReferenceSearcher(UiFactoryAccess.getFactory().createProgressIndicator(this.getProgressText()));
		}
	}
}
