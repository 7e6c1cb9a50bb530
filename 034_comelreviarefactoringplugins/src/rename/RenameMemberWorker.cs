/*
 * Renames a member, optionally together with the ancestor members it overrides or implements.
 * search first builds the search elements, which fills checkerInfo and ancestorOverrides through
 * AncestorOverrideChecker. It then sets both parameter flags from whether any ancestor was found,
 * and runs a plain ReferenceSearcher over the member and those ancestors. filterMember,
 * canSetNewName, addPreviewNodes, changeOverrides, renameOriginalElement and getProblems read
 * those fields, so search must run before them. getProblems adds checks for signature clashes and
 * indirect implementation, and sets public flags that record which kinds of problem arose.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using java.util;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using ProgressIndicator = com.elrevia.refactoring.service.ui.ProgressIndicator;

namespace com.elrevia.refactoring.plugins.rename
{
	[JavaFlags(32)]
	public class RenameMemberWorker : RenameWorkerBase
	{
		/// <summary>
		/// Result of the ancestor check, set by getSearchElements; it also holds overrides that lie
		/// in other projects.
		/// </summary>
		private AncestorOverrideChecker.CheckerInfo checkerInfo;
		private Set ancestorOverrides;
		/// <summary>
		/// Set by getProblems(info) when ancestors exist that cannot be handled as the options ask.
		/// </summary>
		[JavaFlags(4)]
		public bool wereCantProcessProblems;
		/// <summary>
		/// Set by getProblems when the member indirectly implements another member, or is
		/// indirectly implemented.
		/// </summary>
		[JavaFlags(4)]
		public bool wereIndirectImplementationProblems;

		public RenameMemberWorker(RenameMemberParameters parameters) : base(parameters)
		{
			this.wereCantProcessProblems = false;
			this.wereIndirectImplementationProblems = false;
		}

		[JavaFlags(4)]
		public virtual com.elrevia.tg.sci.SciMember getMemberToRename()
		{
			return (com.elrevia.tg.sci.SciMember)(object)this.getElementToRename();
		}

		public override string getElementToRenameKindString()
		{
			string key = this.getKindKey();
			return com.elrevia.refactoring.service.I18n.getInstance().loadString(key);
		}
		
		private string getKindKey()
		{
			switch (((SciElement)this.getMemberToRename()).getKind())
			{
				case 20:
					return "rename.element.kind.method";
				case 19:
					return "rename.element.kind.field";
				case 15:
					return "rename.element.kind.property";
				case 6:
					return "rename.element.kind.event";
				case 14:
					return "rename.element.kind.procedure";
				default:
					return "rename.element.kind.member";
			}
		}

		[JavaFlags(4)]
		public override bool search()
		{
			// A plain ReferenceSearcher is used here, not one from createSearcher.
			this.searcher = new ReferenceSearcher(com.elrevia.refactoring.service.ui.UiFactoryAccess.getFactory().createProgressIndicator(getProgressText()));
			SciElement[] elements = this.getSearchElements();
			
			// This must come after getSearchElements, which assigns ancestorOverrides. The
			// refactor-ancestors option is switched on exactly when some ancestor was found.
			bool overrides = overridenAncestorOpsExist();
			getRenameMemberParameters().setOverrides(overrides);
			getRenameMemberParameters().setRefactorAncestors(overrides);
			
			bool result = this.searcher.search(elements);
			this.addSearcherProblems(this.searcher.getProblems());
			return result;
		}

		[JavaFlags(4)]
		public virtual bool overridenAncestorOpsExist()
		{
			return !this.ancestorOverrides.isEmpty();
		}

		[JavaFlags(4)]
		public virtual RenameMemberParameters getRenameMemberParameters()
		{
			return (RenameMemberParameters)(object)this.getParameters();
		}

		[JavaFlags(4)]
		public virtual SciElement[] getSearchElements()
		{
			this.checkerInfo = this.findSearchElements(this.getMemberToRename());
			this.ancestorOverrides = this.checkerInfo.AncestorOverrides;
			// Slot 0 holds the member and the ancestors follow it. With two ancestors the array
			// has length 3, and index is pre-incremented to 1 and then 2, filling every slot.
			SciElement[] elements = new SciElement[this.ancestorOverrides.size() + 1];
			elements[0] = this.getMemberToRename();
			int index = 0;
			Iterator it = this.ancestorOverrides.iterator();
			while (it.hasNext())
			{
				elements[(index = index + 1)] = (SciElement)(object)it.next();
			}
			return elements;
		}

		[JavaFlags(4)]
		public virtual AncestorOverrideChecker.CheckerInfo findSearchElements(SciMember op)
		{
			// Members that can neither override nor implement skip the checker and get the default
			// info.
			if (this.getLanguageHelper().canOverride(op) || this.getLanguageHelper().canImplement(op))
			{
				AncestorOverrideChecker checker = new AncestorOverrideChecker(op);
				checker.gatherAncestorOverrides();
				return checker.getInfo();
			}
			
			return AncestorOverrideChecker.getDefaultInfo();
		}

		[JavaFlags(4)]
		public override void renameOriginalElement(SciElement elementToRename, string newName)
		{
			base.renameOriginalElement(elementToRename, newName);
			// When ancestors exist but keep their old names, the renamed member is marked with
			// makeOverride(false).
			if (!this.ancestorOverrides.isEmpty() && !this.getRenameMemberParameters().shouldRefactorAncestors())
			{
				this.getLanguageHelper().makeOverride((SciMember)(object)elementToRename, false);
			}
		}

		[JavaFlags(4)]
		public override bool filterMember(SciMember member)
		{
			// A member is accepted if it is the renamed member, or the search results report
			// doesOverride for it. While ancestors are refactored, it is also accepted if it is an
			// ancestor override in this project or another.
			if (((object)member).Equals(this.getMemberToRename()))
			{
				return true;
			}
			else if (this.getSearchResults().doesOverride(member))
			{
				return true;
			}
			else if (this.getRenameMemberParameters().shouldRefactorAncestors())
			{
				return this.ancestorOverrides.contains(member) || this.checkerInfo.AncestorOverridesFromOtherProjects.contains(member);
			}
			else
			{
				return false;
			}
		}

		[JavaFlags(4)]
		public override bool filterReference(SciReference @ref)
		{
			SciElement element = this.getSearchResults().getReferencedElement(@ref);
			// A reference passes only when it resolves to a member that filterMember accepts;
			// references to other kinds of element are dropped.
			return element is com.elrevia.tg.sci.SciMember && this.filterMember((com.elrevia.tg.sci.SciMember)(object)element);
		}

		[JavaFlags(4)]
		public override bool canSetNewName()
		{
			bool canSet = base.canSetNewName();
			// Every ancestor that will be renamed must also accept the new name; the first one
			// that refuses makes the result false.
			if (canSet && this.getRenameMemberParameters().shouldRefactorAncestors())
			{
				string newName = this.getRenameParameters().getNewName();
				Iterator it = this.ancestorOverrides.iterator();
				while (it.hasNext())
				{
					com.elrevia.tg.sci.SciMember member = (com.elrevia.tg.sci.SciMember)(object)it.next();
					if (!((SciElement)member).canSetName(newName))
					{
						return false;
					}
				}
			}
			return canSet;
		}

		[JavaFlags(4)]
		public override void addPreviewNodes(PreviewTreeBuilder builder, MutablePreviewNode root)
		{
			base.addPreviewNodes(builder, root);
			// Ancestors appear in the preview only when they will be renamed too.
			if (this.getRenameMemberParameters().shouldRefactorAncestors())
			{
				Iterator it = this.ancestorOverrides.iterator();
				while (it.hasNext())
				{
					SciMember member = (SciMember)(object)it.next();
					builder.addNode((SciObject)member, true);
				}
			}
		}

		[JavaFlags(4)]
		public override void changeOverrides(string newName)
		{
			if (this.getRenameMemberParameters().shouldRefactorAncestors())
			{
				Iterator it = this.ancestorOverrides.iterator();
				while (it.hasNext())
				{
					SciMember member = (SciMember)(object)it.next();
					// Ancestor renames are queued through delayRenamingElement before the base
					// override changes run.
					this.delayRenamingElement(member, newName);
				}
			}
			base.changeOverrides(newName);
		}

		public override ProblemList getProblems()
		{
			ProblemList problems = base.getProblems();
			SciMember member = this.getMemberToRename();
			// Builds the member's signature under the new name and looks for a member with that
			// signature in the same class; a hit adds a warning.
			string signature = SciHelper.buildSignature(member, this.getRenameMemberParameters().getNewName());
			if (com.elrevia.tg.sci.SciUtil.findMemberBySignature(member.getContainingClass(), signature, true) != null)
			{
				problems.add(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("Refactoring.member.signature.exists.brief", (object)signature), I18n.getInstance().loadString("Refactoring.member.signature.exists.full", (object)signature)));
			}
			// The two indirect-implementation checks exclude each other: when the first holds, the
			// second is not tested. The second error has an empty full text.
			if (SciHelper.doesIndirectlyImplement(member))
			{
				wereIndirectImplementationProblems = true;
				problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.member.indirectlyImplement.brief", (object)((SciElement)member).getName()), I18n.getInstance().loadString("Refactoring.member.indirectlyImplement.full", (object)((SciElement)member).getName())));
			}
			else if (SciHelper.isIndirectlyImplemented(member))
			{
				wereIndirectImplementationProblems = true;
				problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.member.isIndirectlyImplemented.brief", (object)((SciElement)member).getName()), ""));
			}
			// Problems from the ancestor check are appended last.
			problems.add(this.getProblems(this.checkerInfo));
			return problems;
		}

		[JavaFlags(4)]
		public virtual ProblemList getProblems(AncestorOverrideChecker.CheckerInfo info)
		{
			ProblemList problems = new ProblemList();
			if (info != null)
			{
				// When ancestors are renamed, only other-project overrides matter. The first one
				// that is not read-only adds one warning and ends the check.
				if (this.getRenameMemberParameters().shouldRefactorAncestors())
				{
					Set otherProjectOverrides = info.AncestorOverridesFromOtherProjects;
					if (otherProjectOverrides != null && !otherProjectOverrides.isEmpty())
					{
						Iterator it = otherProjectOverrides.iterator();
						while (it.hasNext())
						{
							if (!((SciObject)(com.elrevia.tg.sci.SciMember)(object)it.next()).isReadOnly())
							{
								this.wereCantProcessProblems = true;
								problems.add(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("Refactoring.OtherLanguage.brief"), I18n.getInstance().loadString("Refactoring.OtherLanguage.full")));
								return problems;
							}
						}
					}
				}
				else
				{
					Set otherProjectOverrides = info.AncestorOverridesFromOtherProjects;
					Set overrides = info.AncestorOverrides;
					// When ancestors are not renamed, any ancestor, in this project or another,
					// gives a single warning that names the member.
					if (otherProjectOverrides != null && !otherProjectOverrides.isEmpty() || overrides != null && !overrides.isEmpty())
					{
						this.wereCantProcessProblems = true;
						problems.add(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("Refactoring.MemberAncestors.brief", (object)this.getRenameMemberParameters().getElementToRename().getName()), I18n.getInstance().loadString("Refactoring.MemberAncestors.full", (object)this.getRenameMemberParameters().getElementToRename().getName())));
						return problems;
					}
				}
			}
			// A null info, or no warning case, gives an empty list.
			return problems;
		}
	}
}
