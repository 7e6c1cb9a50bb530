/*
 * Renames a namespace in every project of the model at once. `init` finds the namespace with the
 * same qualified name in each project and builds a `FakeNamespace` from that name. The nested
 * searcher walks every project's root namespace. It checks the using-directives of each file once,
 * reporting matches against that `FakeNamespace`. It also records C# explicit implementations
 * whose qualifying name passes through the namespace. `prepare` marks the affected files and
 * rewrites those recorded implementations with the new name, so it only sees entries the searcher
 * has added by then. `renameOriginalElement` renames each per-project namespace and then the
 * `FakeNamespace`.
 */
using System;
using java.lang;
using java.text;
using java.util;
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
namespace com.elrevia.refactoring.plugins.rename
{
	/// Class that contains methods specific for refactorings which rename namespaces.
	public class RenameNamespaceWorker : RenameWorkerBase
	{
		/// <summary>
		/// One entry per project whose `findNamespace` returned a match; this can be empty. It is
		/// filled by `init` and read by `renameOriginalElement`.
		/// </summary>
		private SciNamespace[] namespaces;
		/// <summary>
		/// Element that `compareReference` attaches every directive match to; it is renamed after
		/// the per-project namespaces.
		/// </summary>
		private FakeNamespace fakeNamespace;
		/// <summary>
		/// Maps each `SciMember` that explicitly implements through the namespace to a
		/// `MessageFormat` pattern with `{0}` in place of the namespace. A member seen again
		/// overwrites its earlier pattern.
		/// </summary>
		private Map explicitImplementations;
		
		public  RenameNamespaceWorker(RenameParameters parameters):base(parameters)
		{
			explicitImplementations = new HashMap();
		}
		
		public override void  init()
		{
			base.init();

			{
				ArrayList nss = new ArrayList();

				SciNamespace ns;
				// `getNamespaceToRename` builds a new `FakeNamespace` on each call, so only its
				// qualified name is used here.
				string name = ((SciElement) getNamespaceToRename()).getQualifiedName();

				SciProjectEnumeration en = SciModelAccess.getModel().projects();
				while (en.hasMoreElements())
				{
					ns = en.nextSciProject().findNamespace(name);
					if (ns != null)
					{
						nss.add(ns);
					}
				}

				this.namespaces = (SciNamespace[]) nss.toArray(new SciNamespace[nss.size()]);
			}
			
			// Built with `false` as the second argument, whereas `getElementToRename` passes
			// `!isCaseSensitive()`.
			fakeNamespace = new FakeNamespace(((SciElement) getNamespaceToRename()).getQualifiedName(), false);
		}
		
		public override void  prepare()
		{
			// Fails before any file is added to the changer.
			if (!checkParameters())
			{
				throw new RefactoringException(I18n.getInstance().loadString("Rename.incorrect.name"));
			}
			
			{
				SciNamespaceDeclarationEnumeration declarations = getNamespaceToRename().declarations();
				while (declarations.hasMoreElements())
				{
					getChanger().addAffectedFile(((SciObject) declarations.nextSciNamespaceDeclaration()).getContainingFile());
				}
			}
			
			{
				// Files holding usages found by the searcher are marked too, so edits outside the
				// declaring files are applied.
				SciObjectEnumeration usages = getSearcher().getResults().getUsages();
				while (usages.hasMoreElements())
				{
					getChanger().addAffectedFile(usages.nextSciObject().getContainingFile());
				}
			}
			
			
			{
				Iterator entries = explicitImplementations.entrySet().iterator();
				while (entries.hasNext())
				{
					Map.Entry e = (Map.Entry) entries.next();
					SciMember member = (SciMember) e.getKey();
					string s = (string) e.getValue();
					// Pattern `"Company.{0}.IFoo.Run"` with new name `"Tools"` yields
					// `"Company.Tools.IFoo.Run"`.
					getChanger().resetExplicitImplementation(member, MessageFormat.format(s, new System.Object[]{getRenameParameters().getNewName()}));
				}
			}
		}
		public override void  addPreviewNodes(PreviewTreeBuilder builder, MutablePreviewNode root)
		{
			base.addPreviewNodes(builder, root);
			
			{
				// Each explicit implementation recorded by the searcher gets its own preview node,
				// after the base nodes.
				Iterator members = explicitImplementations.keySet().iterator();
				while (members.hasNext())
				{
					builder.addNode((SciMember)members.next(), true);
				}
			}
			
			getChangesList().createPreviewNodes(builder);
		}
		public override void  addRenamingElementPreviewNode(PreviewTreeBuilder builder)
		{
			// Only the first declaration is shown; with no declarations no node is added.
			SciNamespaceDeclarationEnumeration declarations = getNamespaceToRename().declarations();
			SciNamespaceDeclaration ns = null;
			if (declarations.hasMoreElements())
			{
				ns = declarations.nextSciNamespaceDeclaration();
			}
			if (ns != null)
			{
				builder.addNode(ns, true);
			}
		}
		public override SciElement getElementToRename()
		{
			// Returns a fresh object on each call, so later code compares against it with `Equals`
			// rather than identity.
			return new FakeNamespace(getRenameParameters().getElementToRename().getQualifiedName(), !getLanguageHelper().isCaseSensitive());
		}
		public virtual SciNamespace getNamespaceToRename()
		{
			return (SciNamespace) getElementToRename();
		}
		public override System.String getElementToRenameKindString()
		{
			return I18n.getInstance().loadString(getElementToRenameKindKey());
		}
		
		private System.String getElementToRenameKindKey()
		{
			return "rename.element.kind.namespace";
		}
		
		public override ReferenceSearcher createSearcher()
		{
			return new RenameNamespaceSearcher(this, UiFactoryAccess.getFactory().createProgressIndicator(getProgressText()));
		}
		
		public override void  changeOverrides(System.String newName)
		{
		}
		
		public override void  renameOriginalElement(SciElement elementToRename, System.String newName)
		{
			// The name actually applied is whatever `getNameToSet` returns, not the raw argument.
			newName = getNameToSet(elementToRename, newName);
			
			{
				int i = 0;
				for (; i < namespaces.Length; i++)
				{
					getChanger().renameElement(namespaces[i], newName);
				}
			}
			
			// Directive references were attached to this element by `compareReference`, so
			// renaming it covers them.
			getChanger().renameElement(fakeNamespace, newName);
		}
		
		private class RenameNamespaceSearcher : ReferenceSearcher
		{
			/// <summary>
			/// Qualified names of files whose directives were already scanned, so a file with
			/// several top-level classes is scanned once.
			/// </summary>
			private Set visitedFiles;
			
			private RenameNamespaceWorker worker;
			
			public RenameNamespaceSearcher(RenameNamespaceWorker enclosingInstance, ProgressIndicator progress) : base(progress)
			{
				worker = enclosingInstance;
				visitedFiles = new HashSet();
			}
			
			public override void  fillSearchRoots()
			{
				recurseNamespaces = true;
				{
					SciProject project;
					SciProjectEnumeration projects = SciModelAccess.getModel().projects();
					while (projects.hasMoreElements())
					{
						project = projects.nextSciProject();
						addSearchRoot(project.getRootNamespace());
					}
				}
			}
			
			public override void  searchInClass(SciClass cls)
			{
				collectExplicitImplementations(cls);
				// Nested classes skip the directive scan because their top-level container already
				// triggers it for the same file.
				if (cls.getContainingClass() == null)
				{
					SciFile file = ((SciObject) cls).getContainingFile();
					System.String fileName = file.getQualifiedName();
					if (!visitedFiles.contains(fileName))
					{
						visitedFiles.add(fileName);
						searchDirectives(((SciContainer) file).objects());
					}
				}
				
				base.searchInClass(cls);
			}
			
			private void  collectExplicitImplementations(SciClass cls)
			{
				// Only C# classes are checked. A member name with a dot after its first character,
				// such as `"IFoo.Run"`, is treated as qualified. Names with no dot, or whose only
				// dot comes first, are skipped.
				if ("csharp".Equals(((SciObject) cls).getLanguage()))
				{
					SciMemberEnumeration members = cls.members();
					while (members.hasMoreElements())
					{
						SciMember member = members.nextSciMember();
						System.String memberName = ((SciElement) member).getName();
						int index = memberName.LastIndexOf('.');
						if (index > 0)
						{
							System.String refName = memberName.Substring(0, index);
							// The qualifier is resolved in the scope of the class itself;
							// unresolved qualifiers are skipped.
							SciElement refEl = worker.getLanguageHelper().resolveReference(refName, cls, cls);
							if (refEl != null)
							{
								SciReference[] refs = ReferenceAnalyzer.analyzeAndSplitReference(new StringAsSciReference(refName, refEl, member));
								// `j` becomes the index of the first part that refers to the
								// namespace; if it stays -1 the member is not recorded.
								int j = - 1;
								for (int i = 0; i < refs.Length; i++)
								{
									SciElement refEl2 = refs[i].getReferencedElement();
									if (refEl2 != null && refEl2.Equals(worker.getNamespaceToRename()))
									{
										j = i;
										break;
									}
								}
								if (j >= 0)
								{
									StringBuffer buff = new StringBuffer();
									// Parts above `j` are written in descending order, then `{0}`,
									// then parts below `j`, then the member's own name. With three
									// parts and `j` = 1, the parts `"Company"`, the namespace and
									// `"IFoo"` at indices 2, 1, 0 give `"Company.{0}.IFoo.Run"`.
									for (int i = refs.Length - 1; i > j; i--)
									{
										buff.append(refs[i].getReferenceText()).append('.');
									}
									buff.append("{0}.");
									for (int i = j - 1; i >= 0; i--)
									{
										buff.append(refs[i].getReferenceText()).append('.');
									}
									buff.append(memberName.Substring(index + 1));
									System.String newMemberName = buff.ToString();
									worker.explicitImplementations.put(member, newMemberName);
								}
							}
						}
					}
				}
			}
			
			private void  searchDirectives(SciObjectEnumeration en)
			{
				// Descends into namespace declarations, so directives inside nested namespace
				// blocks are checked as well. When splitting is needed, each part of a directive
				// is compared on its own.
				while (en.hasMoreElements())
				{
					SciObject obj = en.nextSciObject();
					if (obj is SciDirective)
					{
						SciDirective dir = (SciDirective) obj;
						SciElement refEl = SciHelper.resolveDirective(dir);
						if (refEl != null)
						{
							SciReference reference = new SciDirectiveAsSciReference(dir, refEl);
							if (needsReferenceSplitting())
							{
								SciReference[] refs = ReferenceAnalyzer.analyzeAndSplitReference(reference);
								for (int j = 0; j < refs.Length; j++)
								{
									reference = refs[j];
									refEl = reference.getReferencedElement();
									if (refEl != null)
									{
										compareReference(reference, refEl);
									}
								}
							}
							else
							{
								compareReference(reference, refEl);
							}
						}
					}
					else if (obj is SciNamespaceDeclaration)
					{
						searchDirectives(((SciContainer) ((SciNamespaceDeclaration) obj)).objects());
					}
				}
			}
			
			public override void  compareReference(SciReference reference, SciElement refEl)
			{
				// Matches are recorded against `fakeNamespace`, not the resolved element.
				if (refEl.Equals(worker.getNamespaceToRename()))
				{
					addReference(reference, worker.fakeNamespace);
				}
			}
		}
	}
}
