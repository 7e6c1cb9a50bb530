/*
 * Renames a method and, optionally, the other methods of the same name in its class. The
 * constructor collects those overloads once, each with the `CheckerInfo` from
 * `findSearchElements`, and records whether overload renaming is possible. The methods that act on
 * overloads do so only when `shouldRenameOverloads` is set. `getSearchElements` and
 * `overridenAncestorOpsExist` depend instead on whether any overload overrides an ancestor.
 * Overloads and their ancestor overrides are validated in `canSetNewName` and `getProblems`,
 * queued in `changeOverrides`, matched in `filterMember` and shown in the preview.
 */
using System;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
namespace com.elrevia.refactoring.plugins.rename
{
	/// Class that contains methods specific for rename operation refactorings.
	public class RenameOperationWorker : RenameMemberWorker
	{
		/// <summary>
		/// Keys are overloads, values their `CheckerInfo`; the set is fixed once the constructor
		/// has run.
		/// </summary>
		private java.util.Hashtable overloads;
		/// <summary>
		/// Each flag turns true at the first overload that qualifies and never goes back to false.
		/// </summary>
		private bool overloadsOverrideAncestors = false, hasOverloads = false;
		
		public  RenameOperationWorker(RenameOperationParameters parameters):base(parameters)
		{
			// Must run before the flag is passed to the parameters, because `hasOverloads` is only
			// known after collection.
			collectOverloads();
			getRenameOperationParameters().setCanRenameOverolads(hasOverloads);
		}
		
		public override bool overridenAncestorOpsExist()
		{
			return base.overridenAncestorOpsExist() || overloadsOverrideAncestors;
		}
		
		private void  collectOverloads()
		{
			overloads = new java.util.Hashtable();
			
			SciOperation opToRename = getRenameOperationParameters().getOperationToRename();
			System.String name = ((SciElement) opToRename).getName();
			SciOperationEnumeration en = ((SciMember) opToRename).getContainingClass().operations();
			while (en.hasMoreElements())
			{
				SciOperation op = en.nextSciOperation();
				// Names are compared exactly and the operation itself is excluded. Renaming
				// `Run()` in a class with `Run()`, `Run(int)` and `Stop()` collects only
				// `Run(int)`.
				if (name.Equals(((SciElement) op).getName()) && !op.Equals(opToRename))
				{
					AncestorOverrideChecker.CheckerInfo info = findSearchElements(op);
					if (!overloadsOverrideAncestors)
					{
						overloadsOverrideAncestors = !info.AncestorOverrides.isEmpty();
					}
					overloads.put(op, info);
					if (!hasOverloads)
					{
						hasOverloads = true;
					}
				}
			}
		}
		
		private java.util.Set getAncestorOverrides(SciOperation op)
		{
			// Callers pass only keys of `overloads`; any other operation has no entry.
			return ((AncestorOverrideChecker.CheckerInfo) overloads.get(op)).AncestorOverrides;
		}
		
		private java.util.Set getAncestorOverridesFromOtherProjects(SciOperation op)
		{
			return ((AncestorOverrideChecker.CheckerInfo) overloads.get(op)).AncestorOverridesFromOtherProjects;
		}
		
		public override bool canSetNewName()
		{
			// The base check must pass first. Then each overload and each of its same-project
			// ancestor overrides must accept the name, and the first refusal returns false.
			bool value_Renamed = base.canSetNewName();
			if (value_Renamed && getRenameOperationParameters().shouldRenameOverloads())
			{
				System.String name = getRenameParameters().getNewName();
				
				{
					java.util.Enumeration en = overloads.keys();
					while (en.hasMoreElements())
					{
						SciOperation op = (SciOperation) en.nextElement();
						if (!op.canSetName(name))
							return false;
						
						{
							java.util.Iterator contributors = getAncestorOverrides(op).iterator();
							while (contributors.hasNext())
							{
								SciMember contributor = (SciMember) contributors.next();
								if (!contributor.canSetName(name))
									return false;
							}
						}
					}
				}
			}
			return value_Renamed;
		}
		
		public override SciElement[] getSearchElements()
		{
			// Without ancestor overrides among the overloads the base elements are returned
			// unchanged. Otherwise each overload and its ancestor overrides are appended, and
			// duplicates are kept.
			if (!overloadsOverrideAncestors)
				return base.getSearchElements();
			
			java.util.List vector = new java.util.ArrayList();
			Util.addAll(vector, base.getSearchElements());
			
			java.util.Enumeration en = overloads.keys();
			while (en.hasMoreElements())
			{
				SciOperation op = (SciOperation) en.nextElement();
				vector.add(op);
				Util.addAll(vector, getAncestorOverrides(op));
			}

			return (SciElement[]) vector.toArray(new SciElement[vector.size()]);
		}
		
		public override void  renameOriginalElement(SciElement elementToRename, System.String newName)
		{
			base.renameOriginalElement(elementToRename, newName);
			
			if (getRenameOperationParameters().shouldRenameOverloads())
			{
				java.util.Enumeration en = overloads.keys();
				while (en.hasMoreElements())
				{
					SciOperation op = (SciOperation) en.nextElement();
					// Runs once per overload that overrides an ancestor while ancestors are not
					// refactored, making that overload not an override.
					if (!getAncestorOverrides(op).isEmpty() && !getRenameMemberParameters().shouldRefactorAncestors())
					{
						getLanguageHelper().makeOverride((SciMember) op, false);
					}
				}
			}

			// The renamed element loses its abstract flag when it has one and the model allows
			// clearing it.
			if (elementToRename.hasProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT) && elementToRename.canSetProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT, false))
			{
				elementToRename.setProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT, false);
			}
		}
		
		public override void addPreviewNodes(PreviewTreeBuilder builder, MutablePreviewNode root)
		{
			base.addPreviewNodes(builder, root);
			
			if (getRenameOperationParameters().shouldRenameOverloads())
			{
				java.util.Enumeration en = overloads.keys();
				while (en.hasMoreElements())
				{
					SciOperation op = (SciOperation) en.nextElement();
					MutablePreviewNode overNode = builder.addNode(op, true);
					// The overload node and each of its ancestor nodes are all registered under
					// the overload as key.
					getNodesKeeper().registerPreviewNode(overNode, op);
					
					{
						java.util.Iterator ancestors = getAncestorOverrides(op).iterator();
						while (ancestors.hasNext())
						{
							overNode = builder.addNode((SciOperation) ancestors.next(), true);
							getNodesKeeper().registerPreviewNode(overNode, op);
						}
					}
				}
			}
		}
		
		public override bool filterMember(SciMember member)
		{
			// Returns true for whatever the base accepts, and for overloads only while overloads
			// are being renamed.
			if (base.filterMember(member))
			{
				return true;
			}
			if (getRenameOperationParameters().shouldRenameOverloads())
			{
				if (overloads.containsKey(member))
					return true;
				if (getRenameOperationParameters().shouldRefactorAncestors())
				{
					// Ancestors of overloads, including those from other projects, are
					// excluded only when both overloads and ancestors are being renamed.
					java.util.Enumeration en = overloads.keys();
					while (en.hasMoreElements())
					{
						SciOperation op = (SciOperation) en.nextElement();
						if (getAncestorOverrides(op).contains(member) || getAncestorOverridesFromOtherProjects(op).contains(member))
							return true;
					}
				}
			}
			return false;
		}
		
		public override void  changeOverrides(System.String newName)
		{
			if (getRenameOperationParameters().shouldRenameOverloads())
			{
				java.util.Enumeration en = overloads.keys();
				while (en.hasMoreElements())
				{
					SciOperation op = (SciOperation) en.nextElement();
					// Each overload is queued under the new name; its ancestor overrides are
					// queued only when ancestors are refactored. The base overrides are handled
					// after the overloads.
					delayRenamingElement(op, newName);
					if (getRenameOperationParameters().shouldRefactorAncestors())
					{
						
						{
							java.util.Iterator ancestors = getAncestorOverrides(op).iterator();
							while (ancestors.hasNext())
							{
								delayRenamingElement((SciMember) ancestors.next(), newName);
							}
						}
					}
				}
			}
			base.changeOverrides(newName);
		}
		
		public override ProblemList getProblems()
		{
			ProblemList problems = base.getProblems();
			if (getRenameOperationParameters().shouldRenameOverloads())
			{
				java.util.Enumeration en = overloads.keys();
				// Checked each pass, so no further overload infos are added once
				// `wereCantProcessProblems` is true.
				while (!wereCantProcessProblems && en.hasMoreElements())
				{
					AncestorOverrideChecker.CheckerInfo info = (AncestorOverrideChecker.CheckerInfo) overloads.get(en.nextElement());
					problems.add(getProblems(info));
				}

				en = overloads.keys();
				// At most one indirect-implementation error is added, and none if the flag was
				// already set before this loop.
				while (!wereIndirectImplementationProblems && en.hasMoreElements())
				{
					SciOperation op = (SciOperation) en.nextElement();
					if (SciHelper.doesIndirectlyImplement(op))
					{
						wereIndirectImplementationProblems = true;
						problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.member.indirectlyImplement.brief", ((SciElement) op).getName()), I18n.getInstance().loadString("Refactoring.member.indirectlyImplement.full", ((SciElement) op).getName())));
					}
					else if (SciHelper.isIndirectlyImplemented(op))
					{
						wereIndirectImplementationProblems = true;
						problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.member.isIndirectlyImplemented.brief", ((SciElement) op).getName()), ""));
					}
				}
			}

			return problems;
		}

		public virtual RenameOperationParameters getRenameOperationParameters()
		{
			// Holds because the constructor only accepts `RenameOperationParameters`.
			return (RenameOperationParameters) getParameters();
		}
	}
}
