/*
 * Finds references to a set of chosen elements, with the options and scope taken from
 * SfuParameters. getSciElements builds the element list. fillSearchRoots picks where to look,
 * based on each element's language, kind, visibility and the chosen scope. The searchIn* overrides
 * prune the traversal before handing off to the base searcher. When the imports option is on,
 * searchInClass also scans the using and alias directives of each class's files, and _importFiles
 * makes sure each file is scanned once. compareReference decides which resolved references are
 * recorded, and searchInDirectives feeds directive references into it.
 */
using System;
using System.Collections;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.searcher.references.namecheck;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service.sfu;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.sfu
{
	/// <summary> Searcher designed for SFU. </summary>
	public class SfuReferenceSearcher : ReferenceSearcher
	{
		/// <summary>
		/// Kind codes compared with getKind() results.
		/// </summary>
		private const int KIND_INTERFACE = 1;
		private const int KIND_NAMESPACE = 21;
		private const int KIND_PARAMETER = 23;
		private const int KIND_TEMPLATE_PARAMETER = 24;
		private const int KIND_NAMESPACE_DECLARATION = 28;

		/// <summary>
		/// Property codes passed to hasProperty.
		/// </summary>
		private const int PROPERTY_PRIVATE = 1;
		private const int PROPERTY_GLOBALLY_VISIBLE = 3;
		private const int PROPERTY_LOCALLY_VISIBLE = -17;
		private const int PROPERTY_HAS_DEFAULT_CONSTRUCTOR = 47;

		/// <summary>
		/// Directive kinds handled by searchInDirectives; any other kind is skipped.
		/// </summary>
		private const int DIRECTIVE_USING = 1;
		private const int DIRECTIVE_ALIAS = 2;

		private SfuParameters _parameters;
		/// <summary>
		/// Qualified names of files whose directives were already scanned by searchInClass. The set
		/// is never cleared here, so a file is scanned at most once per searcher instance.
		/// </summary>
		private java.util.Set _importFiles;

		public SfuReferenceSearcher(ProgressIndicator progress, SfuParameters parameters):base(progress)
		{
			_importFiles = new java.util.HashSet();
			_parameters = parameters;
		}

		public virtual bool search()
		{
			return search(getSciElements());
		}

		/// <summary>
		/// Collects the parameter elements in enumeration order. When the derived option is on,
		/// each namespace element is followed by its classes, so namespace N with classes A and B
		/// gives [N, A, B]. The list is not de-duplicated, so a class that is also listed directly
		/// appears twice.
		/// </summary>
		private SciElement[] getSciElements()
		{
			java.util.List elList = new java.util.LinkedList();
			SciElementEnumeration elements = _parameters.getElements();
			SciElement el;

			while (elements.hasMoreElements())
			{
				el = elements.nextSciElement();
				elList.add(el);

				// The cast below relies on KIND_NAMESPACE elements being SciNamespace instances.
				if (el.getKind() == KIND_NAMESPACE && _parameters.getOptionDerived() == true)
				{
					SciClassEnumeration classes = ((SciNamespace)el).classes();

					while (classes.hasMoreElements())
					{
						elList.add(classes.nextSciClass());
					}
				}
			}

			return (SciElement[])elList.toArray(new SciElement[elList.size()]);
		}

		public override OverridesChecker createOverridesChecker(SciElement[] searchElements, ReferenceSearchResults results, ProgressIndicator progress)
		{
			return new OverridesChecker(searchElements, results, progress, _parameters.getOptionOverriding(), _parameters.getOptionImplementing());
		}

		/// <summary>
		/// Roots are gathered in a local list and de-duplicated before being registered. Some
		/// branches call addSearchRoot directly and return at once; that skips the remaining
		/// elements and discards the roots already gathered in the list. recurseNamespaces starts
		/// true for every call.
		/// </summary>
		public override void fillSearchRoots()
		{
			IList roots = new ArrayList();
			recurseNamespaces = true;

			for (int i = 0; i < searchElements.Length; i++)
			{
				SciElement sciElement = searchElements[i];

				// If the element's language is not legal, the roots come from its context file
				// instead of from the element.
				if (RefactoringUtils.isLanguageLegal(sciElement.getLanguage()) == false)
				{
					SfuParameters.Scope scope = _parameters.getScope();
					SciFile contextFile = _parameters.getContextFile(sciElement);

					// If the context file's language is not legal either, every project whose
					// language is legal becomes a root.
					if (RefactoringUtils.isLanguageLegal(contextFile.getLanguage()) == false)
					{
						SciProjectEnumeration projects = SciModelAccess.getModel().projects();

						while (projects.hasMoreElements())
						{
							SciProject project = projects.nextSciProject();

							if (RefactoringUtils.isLanguageLegal(project.getLanguage()))
							{
								addSearchRoot(project.getRootNamespace());
							}
						}
					}
					else if (scope == SfuParameters.Scope.CURRENT_FILE)
					{
						addSearchRoot(contextFile);
					}
					else if (scope == SfuParameters.Scope.PROJECT)
					{
						addSearchRoot(contextFile.getProject().getRootNamespace());
					}
					else
					{
						// For wider scopes, the projects come from SciHelper, started from the
						// context file with the flag set to true.
						SciNamespaceEnumeration projectsToSearchIn = SciHelper.getProjectsToSearchIn(new SciFile[] {contextFile}, true);

						while (projectsToSearchIn.hasMoreElements())
						{
							addSearchRoot(projectsToSearchIn.nextSciNamespace());
						}
					}

					return;
				}
				else if (sciElement.getKind() == KIND_NAMESPACE)
				{  // Special case for the namespace element.
					SfuParameters.Scope scope = _parameters.getScope();
					SciFile contextFile = _parameters.getContextFile(sciElement);

					if (scope == SfuParameters.Scope.PROJECT)
					{
						addSearchRoot(contextFile.getProject().getRootNamespace());
					}
					else
					{
						SciProjectEnumeration projects = SciModelAccess.getModel().projects();

						while (projects.hasMoreElements())
						{
							addSearchRoot(projects.nextSciProject().getRootNamespace());
						}
					}

					return;
				}
				else if (sciElement.getKind() == KIND_NAMESPACE_DECLARATION)
				{
					// Registered directly, so this root bypasses the de-duplication pass.
					addSearchRoot(sciElement.getContainingScope());
				}
				else if (sciElement.getKind() == KIND_TEMPLATE_PARAMETER)
				{
					addSearchRoot(((SciTemplateParameter)sciElement).getOwner());
				}
				else if (sciElement.getKind() == KIND_PARAMETER)
				{
					// A parameter with no containing scope falls back to its owner. A routine
					// owner is narrowed to its body, so the search covers that routine's code
					// only.
					SciObject searchRoot = sciElement.getContainingScope();

					if (searchRoot == null)
					{
						searchRoot = ((SciParameter)sciElement).getOwner();

						if (searchRoot is SciRoutine)
						{
							searchRoot = ((SciRoutine)searchRoot).getBody();
						}
					}

					roots.Add(searchRoot);
				}
				else if (sciElement.hasProperty(PROPERTY_PRIVATE))
				{
					// A private element is searched only within the class the language helper
					// reports for private visibility.
					addSearchRoot(LanguageHelperAccess.getLanguageHelper(sciElement.getLanguage()).getPrivateVisibilityClass(sciElement));
				}
				else if (sciElement.hasProperty(PROPERTY_GLOBALLY_VISIBLE))
				{
					SciObject searchRoot;

					if (_parameters.getScope() == SfuParameters.Scope.CURRENT_FILE)
					{
						searchRoot = sciElement.getContainingFile();
					}
					else
					{
						searchRoot = sciElement.getProject().getRootNamespace();
					}

					roots.Add(searchRoot);
				}
				else if (sciElement.hasProperty(PROPERTY_LOCALLY_VISIBLE))
				{
					// Turning recursion off here lasts for the whole search, including the roots
					// added for other elements. The root is either the element's file or the
					// namespace containing its class.
					recurseNamespaces = false;
					SciClass invokingClass = ReferenceSearcher.getContainingClass(searchElements[i]);

					SciObject searchRoot;

					if (_parameters.getScope() == SfuParameters.Scope.CURRENT_FILE)
					{
						searchRoot = sciElement.getContainingFile();
					}
					else
					{
						searchRoot = SciGateAccess.getGate().getContainingNamespace(invokingClass);
					}

					roots.Add(searchRoot);
				}
				else if (_parameters.getScope() == SfuParameters.Scope.CURRENT_FILE)
				{
					roots.Add(sciElement.getContainingFile());
				}
				else if (_parameters.getScope() == SfuParameters.Scope.PROJECT)
				{
					roots.Add(sciElement.getProject().getRootNamespace());
				}
				else
				{
					// mayInherit widens the project set to cover code that may inherit. Classes
					// ask canBeInherited, members ask canBeHiddenOrOverriden, namespaces always
					// count, and any other element counts as false.
					bool mayInherit = false;

					if (sciElement is SciClass)
					{
						mayInherit = LanguageHelperAccess.getLanguageHelper(sciElement).canBeInherited((SciClass)sciElement);
					}
					else if (sciElement is SciMember)
					{
						mayInherit = LanguageHelperAccess.getLanguageHelper(sciElement).canBeHiddenOrOverriden((SciMember)sciElement);
					}
					else if (sciElement is SciNamespace)
					{
						mayInherit = true;
					}

					SciNamespaceEnumeration directiveEnum = SciHelper.getProjectsToSearchIn(new SciElement[] { sciElement }, mayInherit);

					while (directiveEnum.hasMoreElements())
					{
						roots.Add(directiveEnum.nextSciNamespace());
					}
				}
			}

			// Classes are only marked during the loop and removed afterwards, so removing them
			// does not shift the indexes the loop is still using.
			ArrayList toRemove = new ArrayList();

			// Remove the roots whose parents are already included in the search.

			for (int i = 0; i < roots.Count; i++)
			{

				object o = roots[i];
				SciNamespace ns = null;

				if (o is SciClass)
				{
					// Walks up the enclosing namespaces until one of them is already a root or the
					// top is reached. Any class under a root namespace is covered by that root.
					ns = SciGateAccess.getGate().getContainingNamespace((SciClass)o);

					while (true)
					{ //instead of recursion

						if (ns == null)
						{
							break;
						}

						if (roots.Contains(ns))
						{
							toRemove.Add(o);
							break;
						}

						ns = ns.getContainingNamespace();
					}
				}
				else if (o is SciFile)
				{
					// Later files with the same qualified name are removed and the first is kept;
					// j-- makes up for the shift. For example, [F, N, F'] with equal names becomes
					// [F, N].
					String fileName = ((SciFile)o).getQualifiedName();
					for (int j = i + 1; j < roots.Count; j++)
					{
						Object o2 = roots[j];
						if (o2 is SciFile && ((SciFile)o2).getQualifiedName().Equals(fileName))
						{
							roots.RemoveAt(j);
							j--;
						}
					}
				}
				else if (o is SciNamespace)
				{
					// A namespace that recurs as the same object is kept only at its first
					// position.
					for (int j = i + 1; j < roots.Count; j++)
					{
						if (roots[j] == o)
						{
							roots.RemoveAt(j);
							j--;
						}
					}
				}
			}

			// Actually remove the roots.

			IEnumerator ie = toRemove.GetEnumerator();

			while (ie.MoveNext())
			{
				roots.Remove(ie.Current);
			}

			for (int i = 0; i < roots.Count; i++)
			{
				addSearchRoot((SciObject)roots[i]);
			}
		}

		/// <summary>
		/// With skip-self on, the search elements themselves are not searched. Neither are
		/// declarations of a namespace that is itself a search element.
		/// </summary>
		public override void searchInObject(SciObject o)
		{
			if (_parameters.getOptionSkipSelf() == true)
			{
				if (Array.IndexOf(searchElements, o) >= 0)
				{
					return;
				}

				if (o is SciNamespaceDeclaration)
				{
					if (Array.IndexOf(searchElements, ((SciNamespaceDeclaration)o).getNamespace()) >= 0)
					{
						return;
					}
				}
			}

			base.searchInObject(o);
		}

		public override void searchInMember(SciMember mem)
		{
			if ((_parameters.getOptionSkipSelf() == true) && (Array.IndexOf(searchElements, mem) >= 0))
			{
				return;
			}

			// Member-level traversal is pruned unless some option needs it; see
			// isInterestingForMembers.
			if (isInterestingForMembers() == false)
			{
				return;
			}

			base.searchInMember(mem);
		}

		public override void searchInCodeBlock(SciCodeBlock blk)
		{
			if (isInterestingForMembers() == false)
			{
				return;
			}

			base.searchInCodeBlock(blk);
		}

		/// <summary>
		/// The steps run in a set order: the skip-self check, then the directive scan, then the
		/// derived check, then the member gate. Because of this, directives and derived classes are
		/// still handled when member traversal is pruned.
		/// </summary>
		public override void searchInClass(SciClass cls)
		{
			if ((_parameters.getOptionSkipSelf() == true) && (Array.IndexOf(searchElements, cls) >= 0))
			{
				return;
			}

			if (_parameters.getOptionImports())
			{
				// A single-part class is covered by its one file, which is null-checked. A partial
				// class contributes the file of every part.
				if (cls.isSingleParted())
				{
					SciFile file = cls.getContainingFile();

					if (file != null)
					{
						String qualifiedFileName = file.getQualifiedName();

						if (!_importFiles.contains(qualifiedFileName))
						{
							_importFiles.add(qualifiedFileName);
							searchInDirectives((file).objects());
						}
					}
				}
				else
				{
					SciClassPartEnumeration parts = cls.getParts();

					while (parts.hasMoreElements())
					{
						SciFile partFile = parts.nextSciClassPart().getContainingFile();
						String qualifiedFileName = partFile.getQualifiedName();

						if (!_importFiles.contains(qualifiedFileName))
						{
							_importFiles.add(qualifiedFileName);
							searchInDirectives((partFile).objects());
						}
					}
				}
			}

			// check for derived classes

			SciClass foundClass;

			// Short-circuit evaluation stops foundClass from being overwritten once the first
			// clause matches. The second clause looks only at interfaces and uses their implements
			// list.
			if (((_parameters.getOptionDerived() == true) && ((foundClass = getClassParent(cls, searchElements, false)) != null)) ||
				((_parameters.getOptionImplementing() == true) && (cls.getKind() == KIND_INTERFACE) && ((foundClass = getClassParent(cls, searchElements, true)) != null)))
				getResults().addDerived(cls, foundClass);

			if (isInterestingForMembers() == false)
			{
				return;
			}

			base.searchInClass(cls);
		}

		public override void searchInDelegate(SciDelegate delegat)
		{
			if ((_parameters.getOptionSkipSelf() == true) && (Array.IndexOf(searchElements, delegat) >= 0))
			{
				return;
			}

			if (isInterestingForMembers() == false)
			{
				return;
			}

			base.searchInDelegate(delegat);
		}

		/// <summary>
		/// Returns false only when the members, usages and overriding options are all off, and
		/// either implementing is off or no search element is a member. For example, with only
		/// implementing on and classes as the only search elements, the result is false.
		/// </summary>
		private bool isInterestingForMembers()
		{
			if ((_parameters.getOptionMembers() == false) && (_parameters.getOptionUsages() == false) && (_parameters.getOptionOverriding() == false) &&
				((_parameters.getOptionImplementing() == false) || (isMemberInSeachElements(searchElements) == false)))
			{
				return false;
			}

			return true;
		}

		private static bool isMemberInSeachElements(SciElement[] elements)
		{
			for (int i = 0; i < elements.Length; i++)
			{
				if (elements[i] is SciMember)
				{
					return true;
				}
			}

			return false;
		}

		private static bool containsNamespace(SciElement[] elements)
		{
			for (int i = 0; i < elements.Length; i++)
			{
				if (elements[i].getKind() == KIND_NAMESPACE)
				{
					return true;
				}
			}

			return false;
		}

		public override bool needCheckNamesForRefernce() { return false; }

		public override bool needCheckNamesForClass() { return true; }

		/// <summary>
		/// The element list is rebuilt with getSciElements; the local variable shadows the
		/// inherited searchElements. The set removes duplicate names, and with the members option
		/// on it also gets the name of every member of each searched class.
		/// </summary>
		public override NameChecker createNameChecker()
		{
			java.util.Set names = new java.util.HashSet();

			SciElement[] searchElements = null;
			searchElements = getSciElements();

			for (int i = 0; i < searchElements.Length; i++)
			{
				names.add(searchElements[i].getName());
			}

			if (_parameters.getOptionMembers())
			{
				for (int i = 0; i < searchElements.Length; i++)
				{
					SciElement elem = searchElements[i];

					if (elem is SciClass)
					{
						SciClass cls = (SciClass)searchElements[i];
						SciMemberEnumeration members = cls.members();

						while (members.hasMoreElements())
						{
							// The cast assumes the member enumeration also implements
							// SciElementEnumeration.
							names.add(((SciElementEnumeration)members).nextSciElement().getName());
						}
					}
				}
			}
			return NameCheckerFactory.getInstance().createChecker(
				(String[])names.toArray(new String[names.size()]));
		}

		/// <summary>
		/// A reference to an implicit default constructor counts as a reference to its class. This
		/// happens only when usages is on and the class is in classesWithDefaultConstructors.
		/// </summary>
		public override void compareReference(SciReference reference, SciElement refEl)
		{
			if (refEl.hasProperty(PROPERTY_HAS_DEFAULT_CONSTRUCTOR))
			{ // Special case for implicit declaration of default constructor.
				if (refEl is SciOperation)
				{
					SciClass cls = ((SciOperation)refEl).getContainingClass();

					if (classesWithDefaultConstructors.contains(cls) && _parameters.getOptionUsages())
					{
						addReference(reference, cls);
					}
				}
			}
			else
			{
				// A direct hit is recorded once, and the return stops the same reference from also
				// being added by the member check below.
				if (isSearchElement(refEl) && _parameters.getOptionUsages() && (isFakeEnumReference(reference, refEl) == false))
				{
					addReference(reference, refEl);
					return;
				}

				// Under the members option, references to members of searched classes are also
				// recorded; this check ignores the usages option.
				if ((refEl is SciMember) && isContainedInSearchElements((SciMember)refEl, searchElements))
				{
					addReference(reference, refEl);
				}
			}
		}

		/// <summary>
		/// Returns the first entry in the implements list (when doExtendsOrIntf is true) or the
		/// extends list whose referenced element is a search element. It returns null when there is
		/// no list or no match. The cast assumes a matching element is a SciClass.
		/// </summary>
		private SciClass getClassParent(SciClass cls, Object[] searchElements, bool doExtendsOrIntf)
		{
			SciInheritanceList list = doExtendsOrIntf ? cls.getImplementsList() : cls.getExtendsList();

			if (list == null)
			{
				return null;
			}

			SciInheritanceEnumeration inheritances = list.inheritances();

			while (inheritances.hasMoreElements())
			{
				SciInheritance inheritance = inheritances.nextSciInheritance();
				SciElement el = inheritance.getReferencedElement();

				if (el != null && Array.IndexOf(searchElements, el) >= 0)
				{
					return (SciClass)el;
				}
			}

			return null;
		}

		/// <summary>
		/// Members are matched by reference identity, scanning every member of every searched
		/// class.
		/// </summary>
		private bool isContainedInSearchElements(SciMember mem, SciElement[] elements)
		{
			if (_parameters.getOptionMembers() == false)
			{
				return false;
			}


			for (int i = 0; i < elements.Length; i++)
			{
				SciElement elem = elements[i];

				if (elem is SciClass)
				{
					SciMemberEnumeration members = ((SciClass)elem).members();

					if (members != null)
					{
						while (members.hasMoreElements())
						{

							if ((object)mem == members.nextElement())
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Walks a file's objects and recurses into namespace declarations, so directives nested in
		/// them are found too.
		/// </summary>
		private void searchInDirectives(SciObjectEnumeration objects)
		{
			while (objects.hasMoreElements())
			{
				SciObject o = objects.nextSciObject();
				if (o is SciDirective)
				{
					SciDirective directive = (SciDirective)o;
					SciReference reference = null;

					switch (directive.getKind())
					{

						case DIRECTIVE_ALIAS:
							reference = ((SciAliasDirective)directive).getReference();
							break;
						case DIRECTIVE_USING:
							reference = ((SciUsingDirective)directive).getReference();
							break;
						default:
							// Inside the switch, continue moves on to the next object and skips
							// directives of other kinds.
							continue;
					}

					if (reference != null)
					{
						if (needsReferenceSplitting())
						{
							// When splitting is needed, each part of the reference is compared on
							// its own, and parts that do not resolve are skipped.
							SciReference[] references = ReferenceAnalyzer.analyzeAndSplitReference(reference);

							for (int j = 0; j < references.Length; j++)
							{
								SciReference tempReference = references[j];

								SciElement tempRefEl = tempReference.getReferencedElement();

								if (tempRefEl != null)
								{
									compareReference(tempReference, tempRefEl);
								}
							}
						}
						else
						{
							SciElement refEl = reference.getReferencedElement();

							if (refEl != null)
							{
								compareReference(reference, refEl);
							}
						}
					}
				}
				else if (o is SciNamespaceDeclaration)
				{
					searchInDirectives(((SciNamespaceDeclaration)o).objects());
				}
			}
		}
	}
}
