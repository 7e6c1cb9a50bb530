/*
 * Static helpers over the sci source model for refactoring plugins. They build member signature
 * strings, resolve using and alias directives, find classes across a project and its dependencies,
 * and collect the projects to search, wrapping each project's root namespace in an enumeration.
 * They also ask the inheritance searcher whether an interface member is fulfilled indirectly in
 * descendant classes. The two inheritance checks share one pattern: get a descendants tree for the
 * member's containing class, then walk it breadth-first, using a LinkedList as the queue. No
 * static fields exist, so nothing is kept between calls.
 */
using System;
using com.ms.vjsharp.cor;
using vjslib = com.ms.vjsharp;
namespace com.elrevia.refactoring.plugins.util.sci
{
    using SciMember = com.elrevia.tg.sci.SciMember;
    using SciOperation = com.elrevia.tg.sci.SciOperation;
    using SciObject = com.elrevia.tg.sci.SciObject;
    using SciParameterList = com.elrevia.tg.sci.SciParameterList;
    using SciParameter = com.elrevia.tg.sci.SciParameter;
    using SciClass = com.elrevia.tg.sci.SciClass;
    using SciProject = com.elrevia.tg.sci.SciProject;
    using SciNamespace = com.elrevia.tg.sci.SciNamespace;
    using SciFile = com.elrevia.tg.sci.SciFile;
    using SciDirective = com.elrevia.tg.sci.SciDirective;
    using SciElement = com.elrevia.tg.sci.SciElement;
    using SciReference = com.elrevia.tg.sci.SciReference;
    using SciType = com.elrevia.tg.sci.SciType;
    using SciScope = com.elrevia.tg.sci.SciScope;
    using SciMemberEnumeration = com.elrevia.tg.sci.enums.SciMemberEnumeration;
    using SciParameterEnumeration = com.elrevia.tg.sci.enums.SciParameterEnumeration;
    using SciProjectEnumeration = com.elrevia.tg.sci.enums.SciProjectEnumeration;
    using SciNamespaceEnumeration = com.elrevia.tg.sci.enums.SciNamespaceEnumeration;
    using SciElementEnumeration = com.elrevia.tg.sci.enums.SciElementEnumeration;
    using Logger = com.elrevia.refactoring.api.Logger;
    using RefactoringException = com.elrevia.refactoring.service.RefactoringException;
    using RefactoringInvocationContext = com.elrevia.refactoring.api.RefactoringInvocationContext;
    using InheritanceSearcher = com.elrevia.refactoring.service.inheritance.InheritanceSearcher;
    using InheritanceSearcherManager = com.elrevia.refactoring.service.inheritance.InheritanceSearcherManager;
    using InheritanceNode = com.elrevia.refactoring.service.inheritance.InheritanceNode;
    using InheritanceNodeIterator = com.elrevia.refactoring.service.inheritance.InheritanceNodeIterator;
    using SciGate = com.elrevia.refactoring.gate.SciGate;
    using SciGateAccess = com.elrevia.refactoring.gate.SciGateAccess;
    using SciAliasDirective = com.elrevia.tg.sci.SciAliasDirective;
    using SciUsingDirective = com.elrevia.tg.sci.SciUsingDirective;
    using SciUtil = com.elrevia.tg.sci.SciUtil;
    using SciModelAccess = com.elrevia.tg.sci.SciModelAccess;
    using SciNamespaceDeclaration = com.elrevia.tg.sci.SciNamespaceDeclaration;
    using SciExpression = com.elrevia.tg.sci.SciExpression;
    using SciFunctionCallExpression = com.elrevia.tg.sci.SciFunctionCallExpression;
    using SciNewExpression = com.elrevia.tg.sci.SciNewExpression;
    using SciInheritanceList = com.elrevia.tg.sci.SciInheritanceList;
    using SciInheritanceEnumeration = com.elrevia.tg.sci.enums.SciInheritanceEnumeration;

    public class SciHelper
    {
        /// <summary>
        /// Private, so the class is used only through its static methods.
        /// </summary>
        private SciHelper()
        {
        }

        /// <summary>
        /// Returns SciClass referenced in a New expression, or null if not in a New expression.
        /// </summary>
        /// <param name="sciRef"> reference to test </param>
        /// <returns> SciClass referenced in New expr, or null if not in New expr </returns>
        public static SciClass getClassReferencedInNew(SciReference sciRef)
        {
            // Walks up exactly two parents: the reference must be an expression whose parent is a
            // function call whose own parent is a new expression. Any other shape ends in null.
            if (sciRef is SciExpression)
            {
                SciExpression expr = ((SciExpression) (object) sciRef).getParent();
                if (expr is SciFunctionCallExpression)
                {
                    expr = expr.getParent();
                    if (expr is SciNewExpression)
                    {
                        // The class comes from the new expression's type, not from sciRef itself.
                        // The type is treated as a reference, and its resolved element is returned
                        // only when it is a SciClass.
                        SciType type = expr.getType();
                        if (type != null)
                        {
                            SciElement elt = ((SciReference) (object) type).getReferencedElement();
                            if (elt is SciClass)
                                return (SciClass) (object) elt;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the signature corresponding to the given operation and
        /// name with the given parameter types.
        /// Does not adjust for template-types.
        /// </summary>
        public static string buildSignature(SciMember member, string newName)
        {
            // The signature starts with the name passed in, not with member.getName(), so callers
            // can supply another name, as findExplicitImplementation does with the part after the
            // last dot. Kinds 20, 14, 25 and 26 get a parenthesised parameter list, kind 16 a
            // bracketed one, and any other kind yields the bare name. For example, Foo of kind 20
            // with parameters (int a, out string b) gives Foo(int,out@string) when the canonical
            // type texts are int and string.
            var buf = new java.lang.StringBuffer(newName);
            String sigParams;
            SciOperation operation;
            SciParameterList pl;
            int kind = ((SciElement) member).getKind();
            if (kind == 20 ||
                kind == 14 ||
                kind == 25 ||
                kind == 26)
            {
                operation = (SciOperation) (object) member;
                pl = operation.getParameterList();

                // A missing parameter list is treated like an empty one, so the result still
                // carries the empty pair, e.g. Foo().
                sigParams = (pl != null) ? buildSignatureRepresentation(pl.parameters()) : "";
                buf.append('(').append(sigParams).append(')');
            }
            else if (kind == 16)
            {
                operation = (SciOperation) (object) member;
                pl = operation.getParameterList();
                sigParams = (pl != null) ? buildSignatureRepresentation(pl.parameters()) : "";
                buf.append('[').append(sigParams).append(']');
            }
            return buf.ToString();
        }

        /// <summary>
        /// Builds the signature parameter portional of a method given the parameters of this method
        /// </summary>
        private static String buildSignatureRepresentation(SciParameterEnumeration enu)
        {
            // The exact spelling matters because findExplicitImplementation compares this text,
            // through buildSignature, with member.getSignature() by plain string equality.
            // Parameters are joined by a bare comma with no space.
            var buf = new java.lang.StringBuffer();
            bool first = true;
            while (enu.hasMoreElements())
            {
                if (!first)
                    buf.append(',');
                else
                    first = false;

                SciParameter curParam = enu.nextSciParameter();

                // Parameters with property 40 get the prefix out@, and those with 42 get ref@. If
                // both were set, both prefixes would be written in that order. An empty
                // enumeration yields an empty string.
                if (curParam.hasProperty(40))
                    buf.append("out@");

                if (curParam.hasProperty(42))
                    buf.append("ref@");

                buf.append(curParam.getType().getCanonicalText());
            }

            return buf.ToString();
        }

        public static SciClass findClassForProject(SciProject prj, string name)
        {
            // Looks in the project itself first. Only on a miss are its direct dependencies tried,
            // in enumeration order, and the first hit wins. Dependencies of dependencies are not
            // searched, and null means no project had the name.
            SciClass cl = prj.findClass(name);
            if (cl != null)
            {
                return cl;
            }
            else
            {
                SciProjectEnumeration deps = prj.dependencies();
                while (deps.hasMoreElements())
                {
                    SciProject depPrj = deps.nextSciProject();
                    cl = depPrj.findClass(name);
                    if (cl != null)
                        return cl;
                }
            }
            return null;
        }

        public static com.elrevia.tg.sci.SciElement resolveDirective(com.elrevia.tg.sci.SciDirective dir)
        {
            string name;
            // Kind 2 directives are read as SciAliasDirective and kind 1 as SciUsingDirective.
            // This is the same split as SciDirectiveAsSciReference.getReferenceText, which returns
            // an empty string where this method returns null.
            switch (dir.getKind())
            {
                case 2:
                    name = ((com.elrevia.tg.sci.SciAliasDirective) dir).getNamespaceOrTypeName();
                    break;

                case 1:
                    name = ((com.elrevia.tg.sci.SciUsingDirective) dir).getNamespaceName();
                    break;

                default:
                {
                    // Should not happen
                    return null;
                }
            }
            // The language helper chosen for the directive resolves the name from the directive's
            // containing scope, with the directive itself passed as the third argument.
            return LanguageHelperAccess.getLanguageHelper(dir).resolveReference(name,
                dir.getContainingScope(), dir);
        }

        /// <summary>
        /// Resolves the AliasDirective as a namespace or a type in this project
        /// </summary>
        public static com.elrevia.tg.sci.SciClass resolveAliasDirective(com.elrevia.tg.sci.SciAliasDirective alias)
        {
            // A new resolver is built on every call, rooted at the alias's containing scope, and
            // it resolves the alias's namespace-or-type name from there.
            var resolveService = new TypeNameResolverNet2(alias.getContainingScope());
            return resolveService.resolveName(alias.getNamespaceOrTypeName());
        }

        /// <summary>
        /// Searches for the type named <tt>shortName</tt> and returns the first match.
        /// The most local enclosing scope is searched first.
        /// </summary>
        /// <param name="shortName"> the short name of the class </param>
        /// <param name="scope"> the scope in which this type is looked up </param>
        /// <returns> the found class, or null </returns>
        private static SciClass findInUsings(String shortName, SciScope scope)
        {
            // projectsToVisit ends up holding the scope's project and its direct dependants, minus
            // any that addProject filters out by language.
            var root = scope.getProject();
            java.util.Set projectsToVisit = new java.util.HashSet();

            addProjectToVisit(root, projectsToVisit, false);

            SciClass foundClass = null;

            // Walks outward from the innermost class or namespace declaration, trying
            // prefix.shortName in every collected project. For example, IFoo looked up from class
            // Ns.C inside a declaration of namespace Ns tries Ns.C.IFoo, then Ns.IFoo. The loop
            // stops at the first scope that is neither kind.
            while (scope is SciNamespaceDeclaration || scope is SciClass)
            {
                String prefix = scope is SciClass
                    ? ((SciClass) scope).getQualifiedName()
                    : ((SciNamespaceDeclaration) scope).getNamespace().getQualifiedName();
                String searchedName = prefix + "." + shortName;
                var iter = projectsToVisit.iterator();
                while (iter.hasNext())
                {
                    root = (SciProject) iter.next();
                    foundClass = root.findClass(searchedName);
                    // A class match returns at once. If the name denotes a namespace instead, the
                    // search gives up with null rather than trying outer scopes.
                    if (foundClass != null)
                    {
                        return foundClass;
                    }
                    else if (root.findNamespace(searchedName) != null)
                    {
                        return null;
                    }
                }
                scope = scope.getContainingScope();
            }

            // Only when the outward walk stopped at a file is the short name passed to
            // findKnownClass of the project held in root at that point. Any other stopping scope
            // returns null.
            if (scope is SciFile)
            {
                return root.findKnownClass(shortName);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the list of project in which the searched object should be searched.
        /// </summary>
        public static SciNamespaceEnumeration getProjectsToSearchIn(SciObject[] objectsToSearchFor, bool deep)
        {
            // The set drops duplicates when several objects share a project. With deep true,
            // dependants of dependants are added recursively. An empty array gives an empty
            // enumeration.
            java.util.Set coll = new java.util.HashSet();
            for (int i = 0; i < objectsToSearchFor.Length; i++)
            {
                SciProject prj = objectsToSearchFor[i].getProject();
                addProjectToVisit(prj, coll, deep);
            }

            var iter = coll.iterator();

            var gate = SciGateAccess.getGate();

            // The enumeration reads this iterator lazily and maps each project to its root
            // namespace through the gate at every nextElement call. HashSet order is not defined,
            // so the projects come back in no fixed order.
            return new ProjectRootNamespaceEnumeration(iter, gate);
        }

        private static void addProjectToVisit(SciProject root, java.util.Set visitedProjects, bool isDeep)
        {
            // Projects already in the set are skipped together with their dependants. Dependants
            // are the projects the model reports for root, not root's own dependency list.
            if (!visitedProjects.contains(root))
            {
                addProject(root, visitedProjects);
                SciProjectEnumeration dependants = SciModelAccess.getModel().dependants(root);
                // A null enumeration from the model counts as no dependants. In non-deep mode only
                // this first ring is added, without looking at the dependants' own dependants.
                while (dependants != null && dependants.hasMoreElements())
                {
                    SciProject innerProject = dependants.nextSciProject();
                    if (isDeep)
                        addProjectToVisit(innerProject, visitedProjects, true);
                    else
                        addProject(innerProject, visitedProjects);
                }
            }
        }

        private static void addProject(SciProject root, java.util.Set visitedProjects)
        {
            // Projects whose language RefactoringUtils rejects never enter the set, so they are
            // never searched.
            if (RefactoringUtils.isLanguageLegal(root.getLanguage()))
            {
                visitedProjects.add(root);
            }
        }

        /// <summary>
        /// Returns true if some class inherits member from an interface, but doesn't reimplements it </brn>
        /// explicite interace member implementation is not considered
        /// member is abstract or static, or has private modifier too
        /// </summary>
        public static bool doesIndirectlyImplement(SciMember member)
        {
            if (((string) member.getLanguage()).Equals("vbnet")) // vbnet is not supported
            {
                return false;
            }

            // first do some checks  - to see if it is worth
            if (((SciElement) member).hasProperty(1) ||
                ((LanguageHelperAccess.getLanguageHelper(member).isStatic(member))) ||
                (LanguageHelperAccess.getLanguageHelper(member).isAbstract(member)))
                return false;

            // only regular methods, indexers and properties can implement interfaces
            switch (((SciElement) member).getKind())
            {
                case 20:
                case 14:
                case 15:
                    break;
                default:
                    return false;
            }

            // This signature is what descendants and interfaces are matched against through
            // SciUtil.findMemberBySignature.
            SciClass containingClass = member.getContainingClass();
            string signature = member.getSignature();

            // find out descendants
            InheritanceSearcherManager manager = InheritanceSearcherManager.getInstance();
            // With no searcher manager, or when building the descendants tree throws
            // RefactoringException, the problem is logged as severe and the answer is false
            // instead of an exception.
            if (manager == null)
            {
                Logger.getLogger().severe("No inheritance searcher manager available!");
                return false;
            }
            InheritanceSearcher descendantSearcher;
            InheritanceNode descendantsTree;
            try
            {
                descendantSearcher = manager.getDescendantsSearcher(new RefactoringInvocationContext(
                    new SciObject[] {containingClass}));

                descendantsTree = descendantSearcher.getDescendantsTree(containingClass);
            }
            catch (RefactoringException e)
            {
                Logger.getLogger().severe(e);
                return false;
            }

            // Breadth-first walk over all descendants, starting with the direct children of the
            // containing class; the containing class itself is never tested. The first descendant
            // for which containsMember holds makes the answer true.
            java.util.LinkedList vstToVisit = new java.util.LinkedList();

            InheritanceNodeIterator nodei = descendantsTree.getChildNodes();

            while (nodei.hasNext())
                vstToVisit.addLast(nodei.nextNode());

            while (!vstToVisit.isEmpty())
            {
                InheritanceNode crtNode = (InheritanceNode) vstToVisit.removeFirst();
                if (containsMember(crtNode, descendantSearcher, signature))
                    return true;

                nodei = crtNode.getChildNodes();
                while (nodei.hasNext())
                    vstToVisit.addLast(nodei.nextNode());
            }

            return false;
        }

        public static bool isIndirectlyImplemented(SciMember member)
        {
            if (((string) member.getLanguage()).Equals("vbnet")) // vbnet is not supported
            {
                return false;
            }

            // first do some checks  - to see if it is worth
            if (!LanguageHelperAccess.getLanguageHelper(member).isAbstract(member))
                return false;

            // only regular methods, indexers and properties can implement interfaces
            switch (((SciElement) member).getKind())
            {
                case 20:
                case 14:
                case 15:
                    break;
                default:
                    return false;
            }

            SciClass containingClass = member.getContainingClass();
            // Kind code 3 on the containing class decides whether an explicit implementation in a
            // descendant also counts as fulfilling the member.
            bool classIsClassNotInterface = containingClass.getKind() == 3;
            string signature = member.getSignature();

            // find out descendants
            InheritanceSearcherManager manager = InheritanceSearcherManager.getInstance();
            if (manager == null)
            {
                Logger.getLogger().severe("No inheritance searcher manager available!");
                return false;
            }
            InheritanceSearcher descendantSearcher;
            InheritanceNode descendantsTree;
            try
            {
                descendantSearcher = manager.getDescendantsSearcher(new RefactoringInvocationContext(
                    new SciObject[] {containingClass}));

                descendantsTree = descendantSearcher.getDescendantsTree(containingClass);
            }
            catch (RefactoringException e)
            {
                Logger.getLogger().severe(e);
                return false;
            }

            java.util.LinkedList vstToVisit = new java.util.LinkedList();

            InheritanceNodeIterator nodei = descendantsTree.getChildNodes();

            while (nodei.hasNext())
                vstToVisit.addLast(nodei.nextNode());

            // A descendant that declares the signature, or implements it explicitly when the
            // containing class has kind 3, ends its branch, and its children are not queued.
            while (!vstToVisit.isEmpty())
            {
                InheritanceNode crtNode = (InheritanceNode) vstToVisit.removeFirst();

                SciClass crtClass = crtNode.getSciClass();

                // first check to see if it was reimplemented in the derived class
                if (SciUtil.findMemberBySignature(crtClass, signature) != null)
                    continue;

                // non-explicit implementation can be inheritted from the implementation of a direct parent
                if (classIsClassNotInterface && (findExplicitImplementation(member, crtClass) != null))
                    continue;

                // An abstract descendant lacking the member hands the search to its children. The
                // first non-abstract one lacking it returns true. For example, an abstract A
                // without the member whose subclass B is non-abstract and also lacks it gives true
                // at B.
                if (LanguageHelperAccess.getLanguageHelper(crtClass).isAbstract(crtClass))
                {
                    nodei = crtNode.getChildNodes();
                    while (nodei.hasNext())
                        vstToVisit.addLast(nodei.nextNode());
                }
                else
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Find whether crt class implements the member explicitly
        /// </summary>
        /// <param name="member"> member for the parent interface </param>
        /// <param name="sciClass"> crt class </param>
        private static SciMember findExplicitImplementation(SciMember member, SciClass sciClass)
        {
            // Only members the language helper flags as explicit implementations are examined, and
            // only when their name contains a dot.
            SciMemberEnumeration members = sciClass.members();

            while (members.hasMoreElements())
            {
                SciMember m = members.nextSciMember();
                if (LanguageHelperAccess.getLanguageHelper(m).isExplicitImplementation(m))
                {
                    string name = m.getName();
                    // Splits at the last dot: for a member named Ns.IFoo.Bar, className is Ns.IFoo
                    // and the rebuilt signature uses Bar, e.g. Bar(int) for one int parameter.
                    // Both must match: the signature string, and the class that findInUsings
                    // resolves from sciClass outward, compared by reference with the member's
                    // containing class.
                    int dotIndex = ((string) name).LastIndexOf('.');
                    if (dotIndex >= 0)
                    {
                        string className = ((string) name).Substring(0, (dotIndex) - (0));
                        name = ((string) name).Substring(dotIndex + 1);
                        name = buildSignature(m, name);

                        // find out if it's the same name, has the same signature, and the class refers correctly
                        if (((string) name).Equals(member.getSignature()) &&
                            (findInUsings(className, sciClass) == member.getContainingClass()))
                        {
                            return m;
                        }
                    }
                }
            }

            // Null means none of the enumerated members of sciClass is an explicit implementation
            // of this member.
            return null;
        }

        /// <summary>
        /// Build a list of SciClass-es referenced in the implements clause of the node's class.
        /// After building the list, iterate throughout this list and its parents and
        /// search for interfaces that contain this member
        /// </summary>
        private static bool containsMember(InheritanceNode node, InheritanceSearcher treeBuilder, string signature)
        {
            SciClass sciClass = node.getSciClass();

            // A class that is abstract, or that declares the signature itself, does not count.
            // Only a non-abstract class that gets the member without declaring it can qualify.
            if (LanguageHelperAccess.getLanguageHelper(sciClass).isAbstract(sciClass) ||
                (SciUtil.findMemberBySignature(sciClass, signature) != null))
                return false;

            // Queue of types still to check, seeded from the class's implements list. A type
            // anywhere in that graph that declares the signature makes the result true.
            java.util.LinkedList classesToVisit = new java.util.LinkedList();

            // gather parent interfaces
            SciInheritanceList inheritanceList = sciClass.getImplementsList();
            if (inheritanceList != null)
            {
                SciInheritanceEnumeration inheritances = inheritanceList.inheritances();
                while (inheritances.hasMoreElements())
                    classesToVisit.addLast(((SciReference) inheritances.nextSciInheritance()).getReferencedElement());
            }

            while (!classesToVisit.isEmpty())
            {
                // Every referenced element is cast to SciClass when dequeued, so each inheritance
                // entry is expected to resolve to a class.
                SciClass crtClass = (SciClass) classesToVisit.removeFirst();

                if (SciUtil.findMemberBySignature(crtClass, signature) != null)
                    return true;

                // check if interface has parent interfaces
                if (((SciElement) crtClass).getKind() == 3)
                {
                    inheritanceList = crtClass.getExtendsList();
                }
                else
                {
                    inheritanceList = crtClass.getImplementsList();
                }

                if (inheritanceList != null)
                {
                    SciInheritanceEnumeration inheritances = inheritanceList.inheritances();
                    while (inheritances.hasMoreElements())
                        classesToVisit.addLast(((SciReference) inheritances.nextSciInheritance()).getReferencedElement());
                }
            }

            return false;
        }

        /// <summary>
        /// Returns element with the given name as a value in the given enumeration.
        /// </summary>
        /// <param name="elts"> enumeration of element </param>
        /// <param name="shortName"> short name of element </param>
        /// <param name="ignoreCase"> True if comparison should ignore case </param>
        public static SciElement getElement(SciElementEnumeration elts, string shortName, bool ignoreCase)
        {
            // Returns the first element whose name matches, compared ordinally or ordinally
            // ignoring case. The enumeration is consumed up to that element, or completely when
            // nothing matches and null is returned.
            while (elts.hasMoreElements())
            {
                SciElement element = elts.nextSciElement();
                if (ignoreCase
                    ? string.Equals(element.getName(), shortName, StringComparison.OrdinalIgnoreCase)
                    : string.Equals(element.getName(), shortName))
                    return element;
            }
            return null;
        }
        [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            // Runs the J# runtime's clone step for this object before the base class makes the
            // shallow copy.
            vjslib.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString()
        {
            // The text comes from the J# runtime helper ObjectImpl.jloToString.
            return vjslib.lang.ObjectImpl.jloToString(this);
        }
        /// <summary>
        /// Adapts an iterator of SciProject objects into a SciNamespaceEnumeration whose elements
        /// are each project's root namespace.
        /// </summary>
        [JavaFlags(32), JavaInterfaces("1;com/elrevia/tg/sci/enums/SciNamespaceEnumeration;"), InnerAttribute]
        public class ProjectRootNamespaceEnumeration : SciNamespaceEnumeration
        {
            [JavaFlags(16)]
            public readonly SciGate gate;
            /// <summary>
            /// This is the caller's set iterator itself, so advancing it here advances the same
            /// cursor. Calling nextElement after hasMoreElements returns false follows the
            /// java.util.Iterator contract and throws.
            /// </summary>
            [JavaFlags(16)]
            public readonly java.util.Iterator iter;
            public virtual bool hasMoreElements()
            {
                return iter.hasNext();
            }

            public virtual object nextElement()
            {
                return gate.getRootNamespace((SciProject)(object)iter.next());
            }

            public virtual SciNamespace nextSciNamespace()
            {
                // The typed accessors all go through nextElement, so each call advances the
                // iterator by exactly one project.
                return (SciNamespace)nextElement();
            }

            public virtual SciElement nextSciElement()
            {
                return (SciElement)nextElement();
            }

            public virtual SciObject nextSciObject()
            {
                return (SciObject)nextElement();
            }

            public ProjectRootNamespaceEnumeration(java.util.Iterator projects, SciGate sciGate)
            {
                iter = projects;
                gate = sciGate;
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                vjslib.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return vjslib.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
