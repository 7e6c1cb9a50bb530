/*
 * Drives a safe-delete refactoring over the elements held in the delete parameters. init runs a
 * DeleteSearcher and keeps its results, so it must run before createPreviewRoot reads them.
 * prepare registers every file the deletion touches, and _refactor deletes each element and
 * commits the changer. createPreviewRoot builds a tree of elements to delete, undeletable elements
 * and remaining usages. getProblems and _canRefactor decide whether the deletion may go ahead.
 */
using System;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.plugins.delete
{
	
	[JavaFlags(32)]
	public class DeleteWorker:RefactoringWorkerBase
	{
		/// <summary>
		/// Set only by a successful init; until then, createPreviewRoot would dereference null.
		/// </summary>
		private ReferenceSearchResults _searchResults;
		
		[JavaFlags(0)]
		public DeleteWorker(DeleteParameters parameters):base(parameters)
		{
		}
		
		[JavaFlags(4)]
		public override PreviewInfoNode createPreviewRoot()
		{
			DeleteWorker enclosingInstance = this;
			SciElement[] elements = enclosingInstance.getDeleteParameters().getElementsToDelete();
			MutablePreviewNode deleteElementsNode = new MutablePreviewNode(I18n.getInstance().loadString("safeDelete.PreviewBranchNode"), PreviewInfoNode.NodeKind.INFO);
			// The branch listing the elements is registered under the key "root", not the real
			// root node, so _refactor later relabels this branch.
			getNodesKeeper().registerPreviewNode(deleteElementsNode, "root");
			for (int i = 0; i < elements.Length; i++)
			{
				UsagePreviewNode node = new UsagePreviewNode(elements[i], true);
				node.setOpenInfo(null, true);
				deleteElementsNode.addChild(node);
			}
			
			MutablePreviewNode rootNode = new MutablePreviewNode(getDescription(), PreviewInfoNode.NodeKind.ROOT);
			rootNode.addChild(deleteElementsNode);
			MutablePreviewNode errorBranchNode = new MutablePreviewNode(I18n.getInstance().loadString("safeDelete.ErrorBranchNode"), PreviewInfoNode.NodeKind.ERROR);
			for (int i = 0; i < elements.Length; i++)
			{
				if (!elements[i].canDelete())
					errorBranchNode.addChild(new BasePreviewNode(I18n.getInstance().loadString("safeDelete.ErrorNode", elements[i].getQualifiedName()), PreviewInfoNode.NodeKind.ERROR), 0);
			}
			// The error and usage branches are attached only when they have children, so an empty
			// category does not appear in the preview.
			if (errorBranchNode.getChildCount() > 0)
				rootNode.addChild(errorBranchNode);
			MutablePreviewNode usagesBranchNode = new MutablePreviewNode(I18n.getInstance().loadString("safeDelete.UsagesBranchNode"), PreviewInfoNode.NodeKind.WARNING);
			PreviewTreeBuilder builder = new PreviewTreeBuilder(usagesBranchNode);
			
			
			// Overriding members are added before plain references, so the builder receives them
			// first.
			SciMemberEnumeration overridesIterator = _searchResults.getOverrides();
			while (overridesIterator.hasMoreElements())
			{
				SciMember overrider = overridesIterator.nextSciMember();
				builder.addNode(overrider);
			}
			
			SciReferenceEnumeration refsIterator = _searchResults.getReferences();
			while (refsIterator.hasMoreElements())
			{
				SciReference reference = refsIterator.nextSciReference();
				builder.addNode(reference);
			}
			
			if (usagesBranchNode.getChildCount() > 0)
				rootNode.addChild(usagesBranchNode);
			return rootNode;
		}
		
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public override void  prepare()
		{
			DeleteWorker enclosingInstance = this;
			SciElement[] elements = enclosingInstance.getDeleteParameters().getElementsToDelete();
			for (int i = 0; i < elements.Length; i++)
			{
				switch (elements[i].getKind())
				{
					
					case com.elrevia.tg.sci.SciElementKind.CLASS: 
					case com.elrevia.tg.sci.SciElementKind.INTERFACE: 
					case com.elrevia.tg.sci.SciElementKind.STRUCT: 
					case com.elrevia.tg.sci.SciElementKind.ENUM: 
						SciClass aClass = (SciClass) elements[i];
						// A class split into several parts has each part's file registered,
						// because deleting it changes all of them; a single-part class registers
						// just its own file.
						if (!aClass.isSingleParted())
						{
							SciClassPartEnumeration parts = aClass.getParts();
							while (parts.hasMoreElements())
							{
								getChanger().addAffectedFile(parts.nextSciClassPart().getContainingFile());
							}
						}
						else
							getChanger().addAffectedFile(aClass.getContainingFile());
						break;
						
					default: 
						// Any other element kind affects only the file that contains it.
						getChanger().addAffectedFile(elements[i].getContainingFile());
						break;
					
				}
			}
		}
		
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		[JavaFlags(4)]
		public override void  _refactor()
		{
			DeleteWorker enclosingInstance = this;
			// Runs before any deletion, so a stale-file check can stop the refactoring before the
			// changer is touched.
			checkTimestamps();
			SciElement[] elements = enclosingInstance.getDeleteParameters().getElementsToDelete();
			int i;
			for (i = 0; i < elements.Length; i++)
			{
				getChanger().delete(elements[i]);
			}
			// The deletions are queued on the changer and applied together by this commit.
			getChanger().commit();
			PreviewInfoNode root = getNodesKeeper().getRegisteredNode("root");
			// The registered node may be a different node type, in which case no relabel happens.
			if (root is MutablePreviewNode)
			((MutablePreviewNode) root).setText(I18n.getInstance().loadString("safeDelete.DeletedNode"));
		}
		
		[JavaFlags(4)]
		public override bool _canRefactor()
		{
			DeleteWorker enclosingInstance = this;
			SciElement[] elements = enclosingInstance.getDeleteParameters().getElementsToDelete();
			// Any element that cannot be deleted blocks the refactoring; an empty element array
			// passes and returns true.
			for (int i = 0; i < elements.Length; i++)
			{
				if (!elements[i].canDelete())
					return false;
			}
			return true;
		}
		
		public override System.String getDescription()
		{
			return I18n.getInstance().loadString("safeDelete.Description");
		}
		
		public override System.String getName()
		{
			return I18n.getInstance().loadString("safeDelete.Name");
		}
		
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public override void  init()
		{
			DeleteWorker enclosingInstance = this;
			DeleteSearcher searcher = new DeleteSearcher();
			// A failed search throws a RefactoringException with an empty message, so the worker
			// never runs with no search results.
			if (searcher.search(enclosingInstance.getDeleteParameters().getElementsToDelete()))
			{
				addSearcherProblems(searcher.getProblems());
				_searchResults = searcher.getResults();
				// The delete-specific results are stored in the parameters so other code can read
				// the usage counts from there.
				enclosingInstance.getDeleteParameters().setSearchResults(searcher.getDeleteSearchResults());
			}
			else
				throw new RefactoringException("", false);
		}
		
		public override ProblemList getProblems()
		{
			ProblemList problems = base.getProblems();
			SciElement[] toDelete = getElements();
			for (int i = 0; i < toDelete.Length; i++)
			{
				SciElement el = toDelete[i];
				if (el is SciMember)
				{
					SciMember member = (SciMember) el;
					// For a member that implements or overrides, every member it implements must
					// also be in the delete set. The check uses Array.IndexOf, which compares with
					// Equals.
					if (getLanguageHelper().doesImplement(member) || getLanguageHelper().doesOverride(member))
					{
						SciMemberEnumeration implemented = getLanguageHelper().getImplementedMembers((SciMember) el);
						while (implemented.hasMoreElements())
						{
							SciMember impl = implemented.nextSciMember();
							if (!(System.Array.IndexOf(toDelete, impl) >= 0))
							{
								problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.MemberAncestors.brief", el.getName()), I18n.getInstance().loadString("Refactoring.MemberAncestors.full", el.getName())));
								// Returns at the first missing ancestor, so later elements get no
								// checks and no further problems.
								return problems;
							}
						}
					}
					// The indirect-implementation check takes precedence; a member that meets both
					// conditions gets only this first error.
					if (SciHelper.doesIndirectlyImplement(member))
					{
						problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.member.indirectlyImplement.brief", el.getName()), I18n.getInstance().loadString("Refactoring.member.indirectlyImplement.full", el.getName())));
					}
					else if (SciHelper.isIndirectlyImplemented(member))
					{
						problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.member.isIndirectlyImplemented.brief", el.getName()), ""));
					}
				}
			}
			return problems;
		}
		
		private DeleteParameters getDeleteParameters()
		{
			return (DeleteParameters) getParameters();
		}
		
		private SciElement[] getElements()
		{
			DeleteWorker enclosingInstance = this;
			return enclosingInstance.getDeleteParameters().getElementsToDelete();
		}
	}
}
