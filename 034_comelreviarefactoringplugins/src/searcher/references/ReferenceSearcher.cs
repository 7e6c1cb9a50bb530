using System;
using System.Collections.Generic;

using java.util;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
using com.elrevia.refactoring.plugins.searcher.references.namecheck;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service.ui;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.plugins.diagnostic;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    public class ReferenceSearcher : SciReferenceVisitor
    {
        /// <summary>
        /// Thrown during the walk when the progress indicator reports a cancel request; the private
        /// search() catches it, so the whole nested traversal stops at once and search returns
        /// false.
        /// </summary>
        public class CancelException : java.lang.Exception
        {
        }

        /// <summary>
        /// Element kind codes compared with getKind() of search elements and resolved references;
        /// the switch in search() and the branches in fillSearchRoots depend on these exact values.
        /// </summary>
        private const int K_CLASS = 1;
        private const int K_INTERFACE = 2;
        private const int K_ENUM = 4;
        private const int K_STRUCT = 5;
        private const int K_VALUE = 10;
        private const int K_FUNCTION = 20;
        private const int K_VARIABLE = 23;
        private const int K_CONSTRUCTOR = 25;
        private const int K_NAMESPACE = 28;
        /// <summary>
        /// Kind of a template constraint item; only items of this kind are visited as references in
        /// searchConstraints_.
        /// </summary>
        private const int TC_CONFORMANCE_TYPE = 3;
        /// <summary>
        /// Property codes passed to hasProperty. fillSearchRoots tests the visibility ones in the
        /// order private, protected, package scope, so an element carrying several is classified by
        /// the first that matches. P_DEFAULT_CONSTRUCTOR is tested in compareReference.
        /// </summary>
        private const int P_PRIVATE = 1;
        private const int P_PROTECTED = 3;
        private const int P_PACKAGE_SCOPE = -17;
        private const int P_DEFAULT_CONSTRUCTOR = 47;

        /// <summary>
        /// Receives start, increment, message and stop calls, and is polled for cancel requests in
        /// searchInNamespace and searchInClass.
        /// </summary>
        private ProgressIndicator progress;
        /// <summary>
        /// Set by each search call. After the overrides pass it may be replaced by a larger array
        /// that also holds the overrides found, so later matching in isSearchElement covers them
        /// too.
        /// </summary>
        public SciElement[] searchElements;
        /// <summary>
        /// Reset to true by fillSearchRoots and cleared when any element has package scope; it
        /// controls whether nested namespaces are walked and counted.
        /// </summary>
        public bool recurseNamespaces;
        /// <summary>
        /// Created once in the constructor and shared by every search run on this instance.
        /// </summary>
        private ReferenceSearchResults results;
        /// <summary>
        /// Language of the first search element; every other element must share it, and
        /// fillSearchRoots uses it to look up the language helper for private members.
        /// </summary>
        private String language = null;
        /// <summary>
        /// объекты, из которых начинается поиск. Set of SciObject
        /// </summary>
        private HashSet searchRoots;
        /// <summary>
        /// Class-like search elements that have a default constructor. It is replaced by a fresh
        /// set on each search so compareReference can map default-constructor references back to
        /// the class.
        /// </summary>
        public Set classesWithDefaultConstructors;
        /// <summary>
        /// Built after the language check in search(); when null, all name filtering in
        /// searchInClass and visitReference is skipped.
        /// </summary>
        private NameChecker nameChecker;
        /// <summary>
        /// Created per search. Besides the overrides pass, visitReference hands it anonymous
        /// classes found in new expressions.
        /// </summary>
        private OverridesChecker overridesChecker;
        /// <summary>
        /// Collects warnings raised while the search elements are checked; this class never clears
        /// it, so it keeps entries from earlier searches on the same instance.
        /// </summary>
        private ProblemList problems;
        /// <summary>
        /// набор имён файлов, в которых мы уже искали алиасы.
        /// </summary>
        private Set aliasValues;
        /// <summary>
        /// CreateResults is a virtual call made from the constructor, so an override runs before
        /// any subclass constructor body and cannot rely on fields that body sets.
        /// </summary>
        public ReferenceSearcher(ProgressIndicator progress)
        {
            results = CreateResults();
            problems = new ProblemList();
            classesWithDefaultConstructors = new HashSet();
            aliasValues = new HashSet();
            this.progress = progress;
        }

        public virtual ReferenceSearchResults getResults()
        {
            return results;
        }

        public virtual ProblemList getProblems()
        {
            return problems;
        }

        /// <summary>
        /// Wraps the single element in an array and behaves exactly like the array overload.
        /// </summary>
        public virtual bool search(SciElement element)
        {
            return search(new SciElement[] { element });
        }

        /// <summary>
        /// Copies the set into searchElements in its iterator order. An empty set returns true
        /// without touching progress or results, the same answer as an uncancelled search.
        /// </summary>
        public virtual bool search(Set elements)
        {
            if (elements.size() == 0)
            {
                return true;
            }
            searchElements = new SciElement[elements.size()];
            Iterator e = elements.iterator();
            int i = 0;
            while (e.hasNext())
            {
                searchElements[i++] = (SciElement)e.next();
            }

            return search();
        }

        /// <summary>
        /// The array is copied, so later changes to the caller's array do not affect the search; an
        /// empty array returns true at once.
        /// </summary>
        public virtual bool search(SciElement[] elements)
        {
            if (((SciElement[])elements).Length == 0)
            {
                return true;
            }
            searchElements = new SciElement[((SciElement[])elements).Length];
            Array.Copy((Array)elements, 0, (Array)searchElements, 0, ((SciElement[])elements).Length);
            return search();
        }

        /// <summary>
        /// Virtual hook. The default asks the factory for a checker built from the current
        /// searchElements, which at that moment do not yet include any overrides.
        /// </summary>
        public virtual NameChecker createNameChecker()
        {
            return NameCheckerFactory.getInstance().createChecker(searchElements);
        }
        /// <summary>
        /// Runs one complete search over searchElements and returns false only when cancelled. A
        /// mixed-language set throws IllegalArgumentException here, before progress is started.
        /// </summary>
        private bool search()
        {
            // Both are reset so values from a previous call on this instance cannot leak into this
            // one.
            language = null;
            classesWithDefaultConstructors = new HashSet();
            for (int i = 0; i < searchElements.Length; ++i)
            {
                SciElement element = searchElements[i];

                if (language == null)
                {
                    language = element.getLanguage();
                }
                else if (!language.Equals(element.getLanguage()))
                {
                    throw new java.lang.IllegalArgumentException("Can't search for elements of different languages");
                }

                // Class-like kinds are cast to SciClass and function kinds to SciFunction; other
                // kinds pass through this switch untouched.
                switch (element.getKind())
                {
                    case K_CLASS:
                    case K_INTERFACE:
                    case K_STRUCT:
                    case K_VALUE:
                    case K_ENUM:
                        {
                            if (SciTools.hasDefaultConstructor((SciClass)element) == true)//check default constructor
                            {
                                classesWithDefaultConstructors.add(element);
                            }
                        }
                        break;
                    case K_FUNCTION:
                        {
                            // A warning is added once for each function that passes this test; the
                            // search still goes on.
                            if (element.hasProperty(27) == false
                                && SciTools.isVBTypeFake(((SciFunction)element).getReturnType()) == true)
                            {
                                problems.add(new Problem(Problem.Severity.WARNING,
                                                                        I18n.getInstance().loadString("ReferenceSearcher.UnspecifiedType"),
                                                                        ""));
                            }
                            break;
                        }
                }
            }

            // The name checker must exist before the walk starts, and fillSearchRoots needs the
            // language set by the loop above.
            nameChecker = createNameChecker();

            overridesChecker = createOverridesChecker(searchElements, results, progress);
            searchRoots = new HashSet();
            // Roots must be filled before estimateCount and before the overrides pass, since both
            // iterate searchRoots.
            fillSearchRoots();

            StopWatch sw = new StopWatch(false);
            // Example: roots made of one namespace holding 3 classes plus one separate class root
            // give 4; with an overrides pass the bar is started at 8, so each pass fills about
            // half.
            int count = estimateCount();

            //count can be 0 for package_scope in another language in i.e. jbuilder
            if (count == 0)
            {
                count = 1;
            }

            bool cancelled = false;
            // Для прогрессбара: определимся с тем, сколько проходов мы делаем и 
            // во сколько раз больше времени занимают первые проходы.
            // Сейчас это всегда два -- 
            // 1) поиск наследников для ищущихся классов или виртуальных методов,
            // 2) основной поиск.
            // Резонно положить, что им нужно примерно одинаковое время.
            // Если мы не ищем наследников, дело упрощается.
            progress.start(overridesChecker.needCheck() == true ? (count * 2) : count);
            try
            {
                // The overrides pass must come first because it enlarges searchElements, which the
                // main walk then matches against.
                if (overridesChecker.needCheck() == true)
                {
                    searchWithOverrides(overridesChecker);
                }

                Iterator rootsIter = searchRoots.iterator();
                while (rootsIter.hasNext())
                {
                    // Each root is walked through the type dispatcher; a CancelException from any
                    // depth skips the remaining roots.
                    searchInObject((SciObject)rootsIter.next());
                }
            }
            catch (ReferenceSearcher.CancelException)
            {
                // Only cancellation is caught here; any other exception still propagates, after
                // the finally block has run.
                cancelled = true;
            }
            finally
            {
                // The message is cleared and progress is stopped on every exit path, including
                // cancellation and other exceptions.
                progress.message("");
                progress.stop();
            }

            return !cancelled;
        }
        /// <summary>
        /// Virtual factory so subclasses can supply their own checker; it receives the shared
        /// results and progress indicator.
        /// </summary>
        virtual public OverridesChecker createOverridesChecker(SciElement[] _searchElements, ReferenceSearchResults _results, ProgressIndicator _progress)
        {
            return new OverridesChecker(_searchElements, _results, _progress);
        }
        /// <summary>
        /// Dispatches by runtime type. An object that is both a SciDelegate and a SciClass goes to
        /// searchInDelegate, and objects matching none of the tests are ignored. Nested namespaces
        /// reached here follow the recurseNamespaces field.
        /// </summary>
        public virtual void searchInObject(SciObject o)
        {

            if (o is SciNamespace)
            {
                searchInNamespace((SciNamespace)o, recurseNamespaces);
            }
            else if (o is SciDelegate)
            {
                searchInDelegate((SciDelegate)o);
            }
            else if (o is SciClass)
            {
                searchInClass((SciClass)o);
            }
            else if (o is SciCodeBlock)
            {
                searchInCodeBlock((SciCodeBlock)o);
            }
            else if (o is SciFile)
            {
                searchInFile((SciFile)o);
            }
            else if (o is SciNamespaceDeclaration)
            {
                searchInNamespaceDeclaration((SciNamespaceDeclaration)o);
            }
            else if (o is SciStatement)
            {
                searchInStatement((SciStatement)o);
            }
        }
        /// <summary>
        /// Empty hook that receives the objects of a file from searchAliases; subclasses supply the
        /// behaviour.
        /// </summary>
        virtual public void findAliases(SciObjectEnumeration objects)
        {
        }

        /// <summary>
        /// For a class split into parts, each part's file goes to findAliases once, tracked by
        /// qualified file name in aliasValues. A single-part class passes its file without
        /// consulting or updating aliasValues.
        /// </summary>
        virtual public void searchAliases(SciClass cls)
        {
            if (!cls.isSingleParted())
            {
                SciClassPartEnumeration parts = cls.getParts();
                while (parts.hasMoreElements())
                {
                    SciClassPart part = parts.nextSciClassPart();
                    SciFile containingFile = part.getContainingFile();
                    String containingFileName = containingFile.getQualifiedName();
                    if (!aliasValues.contains(containingFileName))
                    {
                        aliasValues.add(containingFileName);
                        findAliases(((SciContainer)containingFile).objects());
                    }
                }
            }
            else
            {
                findAliases(((SciContainer)((SciObject)cls).getContainingFile()).objects());
            }

        }

        /// <summary>
        /// Visits the delegate's attributes, each parameter type and the return type. A null
        /// parameter list is skipped, and a null return type is absorbed by visitReference.
        /// </summary>
        virtual public void searchInDelegate(SciDelegate delegat)
        {
            searchInAttributes(delegat);
            SciParameterList parameters = delegat.getParameterList();
            if ((object)parameters != null)
            {
                SciParameterEnumeration enum_params = parameters.parameters();
                while (enum_params.hasMoreElements())
                {
                    visitReference(enum_params.nextSciParameter().getType());
                }
            }

            visitReference(delegat.getReturnType());
        }

        /// <summary>
        /// Code blocks are not walked here; the SCI scope receives this searcher as its reference
        /// visitor.
        /// </summary>
        virtual public void searchInCodeBlock(SciCodeBlock blk)
        {
            ((SciScope)blk).visitReferences(this);
        }

        virtual public void searchInStatement(SciStatement statement)
        {
            statement.visitReferences(this);
        }

        /// <summary>
        /// The file's objects are dispatched one by one through searchInObject, so nested
        /// declarations, namespaces and classes are all reached.
        /// </summary>
        virtual public void searchInFile(SciFile file)
        {
            SciObjectEnumeration enum_objs = ((SciContainer)file).objects();

            while (enum_objs.hasMoreElements())
            {
                searchInObject(enum_objs.nextSciObject());
            }
        }

        /// <summary>
        /// Works like searchInFile for the objects inside a namespace declaration.
        /// </summary>
        virtual public void searchInNamespaceDeclaration(SciNamespaceDeclaration nd)
        {
            SciObjectEnumeration enum_objs = ((SciContainer)nd).objects();

            while (enum_objs.hasMoreElements())
            {
                searchInObject(enum_objs.nextSciObject());
            }
        }

        /// <summary>
        /// Cancel is checked once per namespace, before its contents. The recurse flag gates only
        /// direct child namespaces; deeper ones reached through searchInObject follow the
        /// recurseNamespaces field.
        /// </summary>
        virtual public void searchInNamespace(SciNamespace @namespace, bool recurse)
        {
            progress.message(@namespace.getQualifiedName());
            if (progress.isCancelRequested())
            {
                throw new ReferenceSearcher.CancelException();
            }

            SciObjectEnumeration enum_objs = ((SciContainer)@namespace).objects();

            while (enum_objs.hasMoreElements())
            {
                SciObject obj = enum_objs.nextSciObject();

                if (obj is SciNamespace)
                {
                    if (recurse)
                    {
                        searchInObject(obj);
                    }
                }
                else
                {
                    searchInObject(obj);
                }
            }
        }

        /// <summary>
        /// Only classes with no containing class advance progress and poll for cancel, so inner
        /// classes never add progress units.
        /// </summary>
        virtual public void searchInClass(SciClass cls)
        {
            if (cls.getContainingClass() == null)
            {
                progress.increment();
                if (progress.isCancelRequested())
                {
                    throw new ReferenceSearcher.CancelException();
                }
            }

            // A class is searched when name checks are turned off, no checker exists, or the
            // checker accepts it. A rejected class is skipped together with its members and inner
            // classes.
            if (needCheckNamesForClass() == false
                || nameChecker == null
                || nameChecker.CheckNames(cls))
            {

                searchConstraints(cls);

                // A multi-part class has its attributes collected from each part in turn.
                if (cls.isSingleParted())
                {
                    searchInAttributes(cls);
                }
                else
                {
                    SciClassPartEnumeration parts = cls.getParts();

                    while (parts.hasMoreElements())
                    {
                        SciClassPart part = parts.nextSciClassPart();
                        searchInAttributes(part);
                    }
                }

                // Inner classes recurse through searchInClass, so each one gets its own name check
                // and, being nested, adds no progress.
                searchInheritances(cls);
                searchInMembers(cls);
                searchInInnerClasses(cls);
            }
        }
        /// <summary>
        /// Hook; returning false makes searchInClass skip the name checker.
        /// </summary>
        public virtual bool needCheckNamesForClass()
        {
            return true;
        }
        /// <summary>
        /// Hook; returning false makes visitReference skip the name checker.
        /// </summary>
        public virtual bool needCheckNamesForRefernce()
        {
            return true;
        }
        /// <summary>
        /// For a single-part class, the language helper expands each inheritance into every real
        /// object it may stand for, and each one is visited. For a multi-part class, each part's
        /// inheritances are visited directly without that expansion. Null enumerations are skipped.
        /// </summary>
        virtual public void searchInheritances(SciClass cls)
        {
            if (cls.isSingleParted() == true)
            {
                SciLanguageHelper helper = ((SciObject)cls).getProject().getLanguageHelper();
                SciInheritanceEnumeration inheritances = cls.inheritances();
                if (inheritances != null)
                {
                    while (inheritances.hasMoreElements())
                    {
                        SciElementEnumeration allVariants = helper.enumerateRealObjects(inheritances.nextSciInheritance());
                        while (allVariants.hasMoreElements())
                        {
                            visitReference((SciInheritance)allVariants.nextSciElement());
                        }
                    }
                }
            }
            else
            {
                SciClassPartEnumeration parts = cls.getParts();
                while (parts.hasMoreElements())
                {
                    SciClassPart part = parts.nextSciClassPart();

                    SciInheritanceEnumeration inheritances = part.inheritances();
                    if (inheritances != null)
                    {
                        while (inheritances.hasMoreElements())
                        {
                            visitReference((SciReference)inheritances.nextSciInheritance());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegates are skipped. Languages with class parts read constraints per part through the
        /// helper; otherwise only a SciTemplate contributes its constraint list, and any other
        /// class contributes nothing.
        /// </summary>
        virtual public void searchConstraints(SciClass cls)
        {
            if (cls is SciDelegate)
            {
                return;
            }
            SciLanguageHelper helper = ((SciObject)cls).getProject().getLanguageHelper();
            if (helper.hasClassParts())
            {
                SciClassPartEnumeration parts = cls.getParts();

                while (parts.hasMoreElements())
                {
                    SciClassPart part = parts.nextSciClassPart();

                    SciTemplateConstraintEnumeration constraints = helper.getClassPartConstraints(part);
                    searchConstraints_(constraints);

                }
            }
            else if (((SciObject)cls) is SciTemplate)
            {
                //include constraints of template parameters
                SciTemplate template = (SciTemplate)cls;
                SciTemplateConstraintEnumeration constraints = template.getConstraintsList().getConstraints();
                searchConstraints_(constraints);
            }
        }

        /// <summary>
        /// Walks every item of every constraint and visits only conformance-type items as
        /// references; other item kinds are ignored.
        /// </summary>
        private void searchConstraints_(SciTemplateConstraintEnumeration constraints)
        {
            while (constraints.hasMoreElements())
            {
                SciTemplateConstraint constraint = constraints.nextSciTemplateConstraint();

                SciTemplateConstraintItemEnumeration enumerator = constraint.getConstraintItems();

                while (enumerator.hasMoreElements())
                {
                    SciTemplateConstraintItem item = enumerator.nextSciTemplateConstraintItem();

                    if (item.getKind() == TC_CONFORMANCE_TYPE)
                    {
                        visitReference(item);
                    }
                }

            }
        }

        /// <summary>
        /// Visits each delegate directly inside the class; other contained objects are ignored, and
        /// a null enumeration is tolerated.
        /// </summary>
        virtual public void searchInDelegates(SciClass cls)
        {
            SciObjectEnumeration enum_objs = ((SciContainer)cls).objects();
            if ((object)enum_objs != null)
            {
                while (enum_objs.hasMoreElements())
                {
                    SciObject obj = enum_objs.nextSciObject();

                    if (obj is SciDelegate)
                    {
                        searchInDelegate((SciDelegate)obj);
                    }
                }
            }
        }

        /// <summary>
        /// Each member goes to searchInMember; a null enumeration means nothing is visited.
        /// </summary>
        virtual public void searchInMembers(SciClass cls)
        {
            SciMemberEnumeration enum_members = cls.members();
            if ((object)enum_members != null)
            {
                while (enum_members.hasMoreElements())
                {
                    searchInMember(enum_members.nextSciMember());
                }
            }
        }

        /// <summary>
        /// Each inner class goes back through searchInClass; a null enumeration means nothing is
        /// visited.
        /// </summary>
        virtual public void searchInInnerClasses(SciClass cls)
        {
            SciClassEnumeration enum_classes = cls.innerClasses();
            if ((object)enum_classes != null)
            {
                while (enum_classes.hasMoreElements())
                {
                    searchInClass(enum_classes.nextSciClass());
                }
            }
        }

        /// <summary>
        /// For functions, the attributes on each parameter are searched first. Then the member's
        /// own references are visited, with this searcher passed as the visitor.
        /// </summary>
        virtual public void searchInMember(SciMember mem)
        {
            if (mem is SciFunction)
            {
                SciParameterList parms = ((SciFunction)mem).getParameterList();
                SciParameterEnumeration enum_params = parms.parameters();

                while (enum_params.hasMoreElements())
                {
                    searchInAttributes(enum_params.nextSciParameter());
                }
            }

            ((SciElement)mem).visitReferences(this);
        }

        /// <summary>
        /// For each attribute on the object, this visits the attribute class reference and then the
        /// references inside every argument expression. An attribute without an argument list
        /// contributes only its class reference.
        /// </summary>
        virtual public void searchInAttributes(SciObject elt)
        {
            SciNetAttributeEnumeration enum_attrs = SciUtil.getAttributes(elt);

            while (enum_attrs.hasMoreElements())
            {
                SciNetAttribute attr = enum_attrs.nextSciNetAttribute();

                visitReference(attr.getAttributeClassRef());

                SciExpressionList exprList = attr.getArgumentList();
                if ((object)exprList != null)
                {
                    SciExpressionEnumeration enum_exprs = exprList.expressions();
                    while (enum_exprs.hasMoreElements())
                    {
                        SciExpression expr = enum_exprs.nextSciExpression();
                        expr.visitReferences(this);
                    }
                }
            }
        }

        /// <summary>
        /// Receives every reference met during the walk and always returns null; matches are
        /// recorded only through compareReference. Type arguments of template instantiations
        /// re-enter this method recursively.
        /// </summary>
        public virtual Object visitReference(SciReference @ref)
        {
            if ((object)@ref == null)
            {
                return null;
            }

            // The reference is dropped entirely when name checking is active and the checker
            // rejects it.
            if (needCheckNamesForRefernce() == false
                || nameChecker == null || nameChecker.CheckNames(@ref, false))
            {
                SciElement refE = @ref.getReferencedElement();

                // для ссылок в выражении new: new List<R>()
                if (refE == null)
                {
                    // An unresolved reference may still name a class in a new expression; if no
                    // such class is found, the reference is dropped.
                    SciClass c = SciHelper.getClassReferencedInNew(@ref);

                    if (c != null)
                    {
                        // With splitting, each resolved piece is compared and c itself is not;
                        // without splitting, the whole reference is compared against c.
                        if (needsReferenceSplitting())
                        {
                            SciReference[] splittedRefs = ReferenceAnalyzer.analyzeAndSplitReference(@ref);
                            foreach (SciReference tmp in splittedRefs)
                            {
                                SciElement tmpRefE = tmp.getReferencedElement();
                                if (tmpRefE != null)
                                {
                                    compareReference(tmp, tmpRefE);
                                }
                            }
                        }
                        else
                        {
                            compareReference(@ref, c);
                        }

                        // An anonymous class created by this new expression is passed to
                        // overridesChecker.searchOverrides.
                        SciClass clazz = SciTools.getAnonymousClass(@ref);
                        if (clazz != null)
                        {
                            overridesChecker.searchOverrides(clazz);
                        }
                    }
                    return null;
                }

                // When the hook returns true, a constructor reference is compared against its
                // containing class instead. That substitution applies only in the unsplit branch
                // below, because split pieces resolve their own elements.
                if (treatConstructorReferenceAsClassReference() && refE.getKind() == K_CONSTRUCTOR)
                {
                    refE = ((SciMember)refE).getContainingClass(); //the reference to constructor should be treated as ref to class
                }

                // After splitting, each piece is resolved on its own. Example: for a piece
                // resolving to List<R>, the value R of each specialized parameter is visited
                // recursively, and the piece is then compared against the template List rather
                // than the instantiation.
                if (needsReferenceSplitting())
                {
                    SciReference[] splittedReferences = ReferenceAnalyzer.analyzeAndSplitReference(@ref);

                    foreach (SciReference splittedReference in splittedReferences)
                    {
                        SciElement splittedRefE = splittedReference.getReferencedElement();

                        if (splittedRefE is SciTemplateInstantiation)
                        {
                            SciTemplateInstantiation templInst = ((SciTemplateInstantiation)splittedRefE);
                            SciTemplateSpecializedParameterEnumeration specParamsEnum = templInst.getSpecializedParameters();
                            while (specParamsEnum.hasMoreElements())
                            {
                                SciTemplateSpecializedParameter spezPar = specParamsEnum.nextSpecializedParameter();
                                visitReference((SciReference)spezPar.getValue());
                            }
                            splittedRefE = templInst.getInstantiatedTemplate();
                        }

                        // Child instantiations can nest, so the loop unwraps until a
                        // non-instantiation object remains; a null result is not compared.
                        while (splittedRefE is SciTemplateChildInstantiation)
                        {
                            splittedRefE = (SciElement)((SciTemplateChildInstantiation)splittedRefE).getInstantiatedObject();
                        }

                        if (splittedRefE != null)
                        {
                            compareReference(splittedReference, splittedRefE);
                        }
                    }
                }
                else
                {
                    compareReference(@ref, refE);
                }
            }

            return null;
        }

        /** Compare ref with dest elements and add it to the results if match
         /** Сравниваем ссылку с искомым элементом & добавить в результаты, если совпадают
         */
        virtual public void compareReference(SciReference @ref, SciElement refEl)
        {
            if (refEl.hasProperty(P_DEFAULT_CONSTRUCTOR)
                && refEl is SciOperation)
            {
                SciClass containingClass = ((SciMember)(SciOperation)refEl).getContainingClass();
                if (classesWithDefaultConstructors.contains(containingClass))
                {
                    addReference(@ref, containingClass);
                }
            }

            if (isSearchElement(refEl) == true &&
                isFakeEnumReference(@ref, refEl) == false)
            {
                addReference(@ref, refEl);
            }
        }
        /// <summary>
        /// Example: a reference inside a member of enum E that resolves to E returns true, while
        /// the same reference from outside E returns false. Non-enum targets always return false.
        /// </summary>
        virtual public bool isFakeEnumReference(SciReference @ref, SciElement refEl)
        {
            // Строка, которая может вычисляться как ссылка на сам класс,
            // нам не нужна и ломает поиск и рефакторинг.
            if (refEl.getKind() == K_ENUM)
            {
                SciObject container = @ref.getOwner();
                if (container is SciMember && ((SciMember)container).getContainingClass() == refEl)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A template instantiation is reduced to its template first. The match is a linear Equals
        /// scan over searchElements, so a null element or an empty array gives false.
        /// </summary>
        virtual public bool isSearchElement(SciElement element)
        {
            if ((object)element != null)
            {
                if (element is SciTemplateInstantiation)
                {
                    return isSearchElement(((SciTemplateInstantiation)element).getInstantiatedTemplate());
                }
                for (int i = 0; i < searchElements.Length; ++i)
                {
                    if (element.Equals(searchElements[i]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Single point where matches reach the results, so a subclass can filter or redirect them
        /// by overriding it.
        /// </summary>
        virtual public void addReference(SciReference @ref, SciElement refEl)
        {
            results.addReference(@ref, refEl);
        }

        /// <summary>
        /// Default is true; visitReference then compares each piece returned by ReferenceAnalyzer
        /// instead of the whole reference.
        /// </summary>
        virtual public bool needsReferenceSplitting()
        {
            return true;
        }

        /// <summary>
        /// Default is false, so constructor references are compared as constructors.
        /// </summary>
        virtual public bool treatConstructorReferenceAsClassReference()
        {
            return false;
        }
        /// <summary>
        /// Overrides found from the roots are merged with the original elements into a new
        /// searchElements array; when none are found, the array stays as it was. The name checker
        /// built earlier is not rebuilt.
        /// </summary>
        private void searchWithOverrides(OverridesChecker checker)
        {
            Collection elements = checker.searchOverrides(searchRoots.iterator(), recurseNamespaces);
            if (elements.size() > 0)
            {
                // добавляем найденные переопределения к искомым элементам.
                for (int i = 0; i < searchElements.Length; i++)
                {
                    elements.add(searchElements[i]);
                }
                searchElements = new SciElement[elements.size()];
                elements.toArray(searchElements);
            }
        }

        /// <summary>
        /// Counts progress units: each class root counts 1, namespace and file roots count their
        /// classes, and other roots such as code blocks or statements count 0, which is why search
        /// raises a zero total to 1.
        /// </summary>
        int estimateCount()
        {
            Iterator i = searchRoots.iterator();
            int count = 0;

            while (i.hasNext())
            {
                Object element = i.next();

                if (element is SciNamespace)
                {
                    count += estimateCount((SciNamespace)element);
                }
                else if (element is SciClass)
                {
                    ++count;
                }
                else if (element is SciFile)
                {
                    count += estimateCount((SciFile)element);
                }
            }

            return count;
        }

        /// <summary>
        /// In a file, classes, namespaces and namespace declarations are counted; other objects add
        /// nothing.
        /// </summary>
        int estimateCount(SciFile file)
        {
            int count = 0;

            SciObjectEnumeration enum_objects = ((SciContainer)file).objects();
            while (enum_objects.hasMoreElements())
            {
                SciObject obj = enum_objects.nextSciObject();

                if (obj is SciClass)
                {
                    ++count;
                }
                else if (obj is SciNamespace)
                {
                    count += estimateCount((SciNamespace)obj);
                }
                else if (obj is SciNamespaceDeclaration)
                {
                    count += this.estimateCount((SciNamespaceDeclaration)obj);
                }
            }

            return count;
        }

        /// <summary>
        /// Inside a namespace declaration, only classes and nested declarations are counted.
        /// </summary>
        int estimateCount(SciNamespaceDeclaration nsd)
        {
            int count = 0;

            SciObject obj;
            SciObjectEnumeration enum_objects = ((SciContainer)nsd).objects();


            while (enum_objects.hasMoreElements())
            {
                obj = enum_objects.nextSciObject();

                if (obj is SciClass)
                {
                    ++count;
                }
                else if (obj is SciNamespaceDeclaration)
                {
                    count += this.estimateCount((SciNamespaceDeclaration)obj);
                }
            }

            return count;
        }

        /// <summary>
        /// Example: a namespace with 3 classes and one child namespace holding 2 gives 5 when
        /// recurseNamespaces is true and 3 when it is false.
        /// </summary>
        int estimateCount(SciNamespace @namespace)
        {
            int count = 0;

            SciClassEnumeration enum_classes = @namespace.classes();
            while (enum_classes.hasMoreElements())
            {
                ++count;
                enum_classes.nextSciClass();
            }

            if (recurseNamespaces)
            {
                SciNamespaceEnumeration enum_namespaces = @namespace.namespaces();
                while (enum_namespaces.hasMoreElements())
                {
                    count += estimateCount(enum_namespaces.nextSciNamespace());
                }
            }

            return count;
        }

        /// <summary>
        /// Roots whose language RefactoringUtils reports as not legal are dropped, and a root added
        /// twice is kept only once by the set.
        /// </summary>
        public void addSearchRoot(SciObject obj)
        {
            // Фильтруем корни: корни на недопустимом языке выкидываем.
            if (RefactoringUtils.isLanguageLegal(obj.getLanguage()))
            {
                searchRoots.add(obj);
            }
        }

        /// <summary>
        /// Maps each search element to the scope where its references can appear, then drops class
        /// roots covered by an ancestor namespace root. It must run after search() has set
        /// language.
        /// </summary>
        public virtual void fillSearchRoots()
        {
            // Reset here because a package-scope element below clears it for the whole search,
            // including roots added for other elements.
            recurseNamespaces = true;

            for (int i = 0; i < searchElements.Length; ++i)
            {
                SciElement element = searchElements[i];

                // A namespace is searched from its containing scope.
                if (element.getKind() == K_NAMESPACE)
                {
                    addSearchRoot(((SciNamespace)element).getContainingScope());
                }
                else if (element.getKind() == K_VARIABLE)
                {
                    // A variable with no containing scope is treated as a parameter: its owner is
                    // taken, and for a routine the routine's body becomes the root.
                    SciObject container = ((SciVariable)element).getContainingScope();
                    if (container == null)
                    {
                        container = ((SciParameter)element).getOwner();
                        if (container is SciRoutine)
                        {
                            container = ((SciRoutine)container).getBody();
                        }
                    }

                    addSearchRoot(container);
                }
                else if (element.hasProperty(P_PRIVATE)) // private member
                {
                    // Private members are searched only in the class the language helper reports
                    // as their visibility class.
                    addSearchRoot(LanguageHelperAccess.getLanguageHelper(language).getPrivateVisibilityClass(element));
                }
                else if (element.hasProperty(P_PROTECTED)) // protected member
                {
                    // Protected members are searched from the project's root namespace.
                    addSearchRoot(element.getProject().getRootNamespace());
                }
                else if (element.hasProperty(P_PACKAGE_SCOPE)) // package member
                {
                    // Package-scope members search only their own class's namespace, without
                    // nested namespaces.
                    recurseNamespaces = false;
                    SciClass containingClass = getContainingClass(searchElements[i]);
                    addSearchRoot(SciGateAccess.getGate().getContainingNamespace(containingClass));
                }
                else // public member
                {
                    // searchInsideLanguage is true for classes that can be inherited, members that
                    // can be hidden or overridden, and namespaces. It is passed to
                    // getProjectsToSearchIn, and each namespace returned becomes a root.
                    bool searchInsideLanguage = false;

                    if (element is SciClass)
                    {
                        searchInsideLanguage = LanguageHelperAccess.getLanguageHelper(element).canBeInherited((SciClass)element);
                    }
                    else if (element is SciMember)
                    {
                        searchInsideLanguage = LanguageHelperAccess.getLanguageHelper(element).canBeHiddenOrOverriden((SciMember)element);
                    }
                    else if (element is SciNamespace)
                    {
                        searchInsideLanguage = true;
                    }

                    SciNamespaceEnumeration allProjectsEnumeration = SciHelper.getProjectsToSearchIn(new SciElement[] { element }, searchInsideLanguage);
                    while (allProjectsEnumeration.hasMoreElements())
                    {
                        addSearchRoot(allProjectsEnumeration.nextSciNamespace());
                    }
                }
            }

            // убираем корни, пространство имён которых уже есть среди корней.

            HashSet deleteSet = new HashSet();
            // Only class roots are checked, and a class is dropped when any enclosing namespace is
            // itself a root. Removals are gathered in deleteSet first, because removing from
            // searchRoots while iterating it would break the java.util iterator.
            Iterator it = searchRoots.iterator();
            while (it.hasNext())
            {
                Object currentElement = it.next();
                SciNamespace parentNamespace = null;
                //Get Parent Namespace
                if (currentElement is SciClass)
                {
                    parentNamespace = SciGateAccess.getGate().getContainingNamespace((SciClass)currentElement);
                }
                //Compare it with elements from list
                while (parentNamespace != null)
                {
                    if (searchRoots.contains(parentNamespace) == true)
                    {
                        deleteSet.add(currentElement);
                        break;
                    }
                    parentNamespace = parentNamespace.getContainingNamespace();
                }
            }
            it = deleteSet.iterator();
            while (it.hasNext())
            {
                searchRoots.remove(it.next());
            }
        }

        /// <summary>
        /// For a class, this returns its immediate containing class if it has one, otherwise the
        /// class itself. Members and variables give their containing class, and any other element
        /// throws IllegalArgumentException.
        /// </summary>
        static public SciClass getContainingClass(SciElement element)
        {
            if (element is SciClass)
            {
                SciClass outer = ((SciClass)element).getContainingClass();
                return outer != null ? outer : (SciClass)element;
            }
            else if (element is SciMember)
            {
                return ((SciMember)element).getContainingClass();
            }
            else if (element is SciVariable)
            {
                return SciTools.getContainingClass(element);
            }

            throw new java.lang.IllegalArgumentException("Search elements may be either classes or members");
        }
        /// <summary>
        /// Virtual factory called from the constructor, before any subclass constructor body has
        /// run.
        /// </summary>
        virtual public ReferenceSearchResults CreateResults()
        {
            return new ReferenceSearchResults();
        }
    }
}
