using System;
using com.elrevia.refactoring.plugins.movemem;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.searcher.inheritance;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.inheritance;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;
using java.util;

namespace com.elrevia.refactoring.plugins.movemem
{
    /// <summary>This class is responsible for pushing down members.</summary>
    [JavaFlags(32)]
    public class PushDownWorker : UpDownWorkerBase
    {
        /// <summary>
        /// Maps each recorded reference to the class it is made through. It is filled by
        /// PushDownSearcher and read by addProblems.
        /// </summary>
        [JavaFlags(4)]
        public Map viaWhich = new HashMap();
        /// <summary>
        /// Maps each recorded reference to the class that was being searched when the reference was
        /// found.
        /// </summary>
        private Map m_fromWhere = new HashMap();
        private ReferenceSearchResults m_usagesResults = null;
        private Collection m_problematicRefs = new ArrayList();

        /// <summary>Constructs a new
        /// <see cref="com.elrevia.refactoring.plugins.movemem.PushDownWorker">PushDownWorker</see>
        /// ready to perform the specified operation.
        /// <p>This constructor can be called only after Editor context is properly initialized.</p>
        /// </summary>
        /// <param name="parameters">
        /// Must be an instance of
        /// <see cref="com.elrevia.refactoring.plugins.movemem.PushDownParameters">PushDownParameters</see>, otherwise an exception will be thrown.
        /// </param>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        [JavaFlags(0)]
        public PushDownWorker(PushDownParameters parameters) : base(parameters)
        {
        }

        public override string getName()
        {
            return I18n.getInstance().loadString("PushDown.name");
        }

        public override string getDescription()
        {
            return getName();
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public override void init()
        {
            base.init();
            addDependents(getUpDownParameters().getSrcClass(), false);
        }

        /// <summary>This method is used by the internal machinery and should not be called by plugin clients.</summary>
        /// <returns>The result of the base parameter check.</returns>
        public override bool checkParameters()
        {
            bool retVal = base.checkParameters();
            return retVal;
        }

        /// <summary>Assembles a hierarchical preview structure.</summary>
        /// <returns>
        /// A preview root plus, possibly, one or more "VIA"-nodes.
        /// <br>
        /// There's a VIA-node for each descendant where a reference to
        /// one of the member we are about to move is originated.
        /// </br>
        /// </returns>
        [JavaFlags(4)]
        public override PreviewInfoNode createPreviewRoot()
        {
			MutablePreviewNode preview = (MutablePreviewNode)base.createPreviewRoot();
			// m_problematicRefs is filled by addProblems, so the problems node appears only after
			// the problems have been gathered.
			if (m_problematicRefs!= null && !m_problematicRefs.isEmpty())
			{
				MutablePreviewNode problemsNode = new MutablePreviewNode(I18n.getInstance().loadString("PushDownMember.rva.preview.node"), PreviewInfoNode.NodeKind.ERROR);
				PreviewTreeBuilder builder = new PreviewTreeBuilder(problemsNode);
				Iterator it = m_problematicRefs.iterator();
				while (it.hasNext()) 
				{
						SciObject refObject = (SciObject) it.next();
						builder.addNode(refObject);
				}
				// The problems node is inserted at index 0, so it comes before all other preview
				// nodes.
				preview.addChild(problemsNode, 0); 
			} 
			return preview;
        }

        /// <summary>Returns the root of the classes that must be "made" abstract.
        /// <p>
        /// This method should return <code>null</code> in case
        /// the classes specified for the operation shouldn't be "made"
        /// all abstract.
        /// </p>
        /// <p>The return value of this method is always <code>getUpDownParameters().getInheritanceTreeRoot()</code> for push down and push up operations.</p>
        /// </summary>
        /// <returns>
        /// <code>getUpDownParameters().getInheritanceTreeRoot()</code> for
        /// push down and push up operations.
        /// </returns>
        [JavaFlags(4)]
        public override InheritanceNode getNodeToMakeAbstract()
        {
            // For push down, the classes to make abstract start at the root of the inheritance
            // tree held by the parameters.
            return getUpDownParameters().getInheritanceTreeRoot();
        }

        /// <summary>Returns the class that should stop the members forwarding.
        /// <p>I.e. the class selected for operation.</p>
        /// </summary>
        [JavaFlags(4)]
        public override SciClass getClassToStop()
        {
            // Forwarding of the members stops at the destination class.
            return getUpDownParameters().getDstClass();
        }

        private Set getSelectedMembers()
        {
            UpDownParameters parameters = getUpDownParameters();
            int count = parameters.getMembersCount();
            Set result = new HashSet();
            for (int i = 0; i < count; i++)
            {
                MSInfo info = parameters.getMemberInfo(i);
                if (info.isSelected())
                {
                    // Members are resolved against the source class. The set removes duplicates.
                    result.add(info.getMember(parameters.getSrcClass()));
                }
            }
            return result;
        }

        private void checkUsages()
        {
            // The results are cached. A second call does not search again, even if the selection
            // has changed since the first call.
            if (m_usagesResults == null)
            {
                PushDownSearcher searcher = new PushDownSearcher(this);
                searcher.search(getSelectedMembers());
                m_usagesResults = searcher.getResults();
            }
        }

        /// <summary>Gather specific problems associated with a member being pushed.</summary>
        [JavaFlags(4)]
        public override void addSpecificProblems(ProblemList problems)
        {
            // The search results must exist before addProblemUsages reads them. The search runs
            // only once per worker, and prepareMovingStatics reuses the same results.
            checkUsages();

            addProblemUsages(problems);

            addExplicitImplementationsProblems(problems);
            addMustMakeAbstractProblems(problems);
        }

        /// <summary>Appends problems to the given problem list.</summary>
        /// <param name="problems">
        /// The list the problems will be appended to.
        /// </param>
        private void addProblemUsages(ProblemList problems)
        {
            UpDownParameters parameters = getUpDownParameters();
            SciClass sourceClass = parameters.getSrcClass();
            SciClass dstClass = parameters.getDstClass();
            // The stoppers are the destination class plus every class below it in the tree. Any
            // use made through one of these classes still resolves after the push. If the
            // destination is not found in the tree, only the destination itself is a stopper.
            SciClassSet stoppers = new SciClassSet();
            stoppers.add(dstClass);
            try
            {
                DescendantsSearcher descendantsSearcher = ((PushDownParameters)parameters).getDescendantsSearcher();
                InheritanceNode dstNode = descendantsSearcher.findNode(dstClass);
                if (dstNode != null)
                {
                    fillStoppersSet(stoppers, dstNode);
                }
            }
            catch (RefactoringException e)
            {
                // When the descendants cannot be determined, one FATAL problem is reported and no
                // usage problems are produced.
                problems.add(new Problem(Problem.Severity.FATAL, (String) ((RefactoringException) e).getLocalizedMessage(), (String) ((RefactoringException) e).getLocalizedMessage()));
                return;
            }
            for (int i = 0; i < parameters.getMembersCount(); i++)
            {
                MSInfo info = parameters.getMemberInfo(i);
                if (info.isSelected())
                {
                    SciMember member = info.getMember(sourceClass);
                    // Overrides, and members that stay behind as abstract declarations, remain
                    // reachable from the source class. Their uses therefore cannot break and are
                    // not checked.
                    if (!getLanguageHelper().isOverride(member) && !info.isAbstract())
                    {
                        addProblems(member, stoppers, problems, dstClass);
                    }
                }
            }
        }

        /// <summary>Puts the elements of the given inheritance subtree to the set of classes.</summary>
        /// <param name="classes">
        /// Classes will be put in this set.
        /// </param>
        /// <param name="root">
        /// The root of the subtree which classes will be put in the set.
        /// </param>
        private void fillStoppersSet(SciClassSet classes, InheritanceNode root)
        {
            // This walks the subtree recursively, so grandchildren and deeper descendants are
            // stoppers too, not just direct children.
            InheritanceNodeIterator it = root.getChildNodes();
            while (it.hasNext())
            {
                InheritanceNode node = it.nextNode();
                classes.add(node.getSciClass());
                fillStoppersSet(classes, node);
            }
        }

        /// <summary>Adds a problem for every usage of a member outside the given set of classes.</summary>
        /// <param name="member">
        /// The member being pushed.
        /// </param>
        /// <param name="stoppers">
        /// Set of classes that do not generate problems.
        /// </param>
        /// <param name="problems">
        /// The list the problems are added to.
        /// </param>
        private void addProblems(SciMember member, SciClassSet stoppers, ProblemList problems, SciClass dstClass)
        {
            SciReferenceEnumeration refs = m_usagesResults.getReferences(member);
            Map checkedClasses = new HashMap();
            while (((Enumeration) refs).hasMoreElements())
            {
                SciReference refElement = refs.nextSciReference();
                // Members with property 7 never yield usage problems.
                if (!member.hasProperty(7))
                {
                    SciClass descendant = (SciClass) viaWhich.get(refElement);
                    // A reference counts as a problem only when the class it is made through is
                    // outside the destination subtree. Such a reference is also kept for the
                    // preview.
                    if (!stoppers.contains(descendant))
                    {
						m_problematicRefs.add(refElement);
						SciClassSet fromClasses = (SciClassSet) checkedClasses.get(descendant);
                        if (fromClasses == null)
                        {
                            fromClasses = new SciClassSet();
                            checkedClasses.put(descendant, fromClasses);
                        }
                        fromClasses.add((SciClass) m_fromWhere.get(refElement));
                    }
                }
            }
            // Exactly one ERROR is added per class that a member is used through. The message
            // lists every class the uses come from. For example, three uses through class A from
            // classes X and Y give a single problem that names X and Y.
            Set viaClasses = checkedClasses.keySet();
            Iterator it = viaClasses.iterator();
            while (it.hasNext())
            {
                SciClass viaClass = (SciClass) it.next();
                String brief = I18n.getInstance().loadString("PushDownMember.rva.brief", (String) member.getName(), (String) viaClass.getName());
                java.lang.StringBuffer full = new java.lang.StringBuffer();
                full.append(I18n.getInstance().loadString("PushDownMember.rva.start", (String) member.getDeclarationText(), (String) viaClass.getName()));
                SciClassSet fromClasses1 = (SciClassSet) checkedClasses.get(viaClass);
                if (fromClasses1 != null)
                {
                    SciClassEnumeration classes = fromClasses1.elements();
                    while (((Enumeration) classes).hasMoreElements())
                    {
                        SciClass fromClass = classes.nextSciClass();
                        full.append(I18n.getInstance().loadString("PushDownMember.rva.loop", (String) fromClass.getQualifiedName()));
                    }
                }
                full.append(I18n.getInstance().loadString("PushDownMember.rva.end"));
                problems.add(new Problem(Problem.Severity.ERROR, brief, full.ToString()));
            }
        }

        /// <summary>Adds a problem for every explicitly implemented selected member.</summary>
        /// <param name="problems">
        /// The list the problems are added to.
        /// </param>
        public virtual void addExplicitImplementationsProblems(ProblemList problems)
        {
            UpDownParameters parameters = getUpDownParameters();
            SciClass sourceClass = parameters.getSrcClass();
            for (int i = 0; i < parameters.getMembersCount(); i++)
            {
                MSInfo info = parameters.getMemberInfo(i);
                if (info.isSelected())
                {
                    SciMember member = info.getMember(sourceClass);
                    if (getLanguageHelper().isExplicitImplementation(member))
                    {
                        // An explicit implementation is always FATAL, whatever the member's other
                        // settings.
                        problems.add(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("PushDownMember.explImpl.brief", (String) member.getName()), I18n.getInstance().loadString("PushDownMember.explImpl.full", (String) member.getName())));
                    }
                }
            }
        }

        /// <summary>Adds problems if a member which *rest* is undefined is removed from its class.</summary>
        /// <param name="problems">
        /// Problems are added to this list.
        /// </param>
        public virtual void addMustMakeAbstractProblems(ProblemList problems)
        {
            UpDownParameters parameters = getUpDownParameters();
            SciClass sourceClass = parameters.getSrcClass();
            for (int i = 0; i < parameters.getMembersCount(); i++)
            {
                MSInfo info = parameters.getMemberInfo(i);
                if (info.isSelected())
                {
                    SciMember member = info.getMember(sourceClass);
                    try
                    {
                        // Members kept as abstract declarations keep their class's definition in
                        // place, so they need neither check.
                        if (!info.isAbstract())
                        {
                            if (isLastDefinition(member))
                            {
                                // The warning names the class that will have to become abstract.
                                problems.add(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("UpDown.makeabstr.brief"), I18n.getInstance().loadString("UpDown.makeabstr.full", (String) member.getContainingClass().getName())));
                            }
                            else if (getLanguageHelper().doesImplement(member))
                            {
                                //member implements something, you won't remove it from inheritance tree
                                problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("PushDownMember.mustImpl.brief", (String) member.getName()), I18n.getInstance().loadString("PushDownMember.mustImpl.full", (String) member.getName())));
                            }
                        }
                    }
                    catch (CircularInheritanceException cie)
                    {
                        problems.add(new Problem(Problem.Severity.FATAL, (String) ((CircularInheritanceException) cie).getLocalizedMessage(), (String) ((CircularInheritanceException) cie).getLocalizedMessage()));
                        // A circular hierarchy stops the check for all remaining members after a
                        // single FATAL problem.
                        return;
                    }
                }
            }
            return;
        }

        /// <summary>Returns true if the first ancestor member found with the same signature has property 9.</summary>
        /// <exception cref="com.elrevia.refactoring.plugins.searcher.inheritance.CircularInheritanceException">If the inheritance is circular.</exception>
        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
        private bool isLastDefinition(SciMember member)
        {
            // Child nodes are inserted at the front of the queue, so the ancestors are visited
            // depth first. The order matters because the first ancestor member with a matching
            // signature decides the result.
            LinkedList queue = new LinkedList();
            AncestorsSearcher searcher = new AncestorsSearcher(true);
            InheritanceNode ancestorsTree = searcher.getAncestorsTree(member.getContainingClass());
            // With no ancestors tree, the member is never treated as the last definition.
            if (ancestorsTree == null)
            {
                return false;
            }
            InheritanceNodeIterator it = ancestorsTree.getChildNodes();
            while (it.hasNext())
            {
                InheritanceNode node = it.nextNode();
                queue.add(node);
            }
            while (queue.size() > 0)
            {
                InheritanceNode node1 = (InheritanceNode) queue.removeFirst();
                SciClass nodeClass = node1.getSciClass();
                SciMemberEnumeration nodeMembers = nodeClass.members();
                while (((Enumeration) nodeMembers).hasMoreElements())
                {
                    SciMember anotherMember = nodeMembers.nextSciMember();
                    if (anotherMember.getSignature() == member.getSignature())
                    {
                        // The first matching member found with property 9 makes the result true.
                        if (anotherMember.hasProperty(9))
                        {
                            return true;
                        }
						// A match that is the member itself is passed over and the search
						// continues. Any other match decides the result as false.
						if ((object)member != (object)anotherMember)
						{
							return false; 
						} 
						
                    }
                }
                it = node1.getChildNodes();
                while (it.hasNext())
                {
                    InheritanceNode nodeToAdd = it.nextNode();
                    queue.add(0, nodeToAdd);
                }
            }
            return false;
        }

        /// <summary>This method processes the pair of strictly corresponding members from the ancestor and descendant.</summary>
        /// <param name="srcMember">
        /// The member that is to be pushed down.
        /// </param>
        /// <param name="dstMember">
        /// The corresponding member of the descendant.
        /// </param>
        /// <param name="info">
        /// An input parameter associated with these two members.
        /// </param>
        /// <param name="importManager">
        /// The manager of the imports of the class.
        /// </param>
        [JavaFlags(4)]
        public override void processSrcAndDstMembers(SciMember srcMember, SciMember dstMember, MSInfo info, ImportManager importManager)
        {
            SciClass rootClass = srcMember.getContainingClass();
            // Usages are collected for imports before the member is deleted, while its text is
            // still available.
            importManager.collectUsages(srcMember, true);
            // If the source member overrides, the copy in the descendant is marked as an override
            // too.
            if (getLanguageHelper().doesOverride(srcMember))
            {
                getLanguageHelper().makeOverride(dstMember, true);
            }
            if (info.isAbstract())
            {
                processAncestorMember(srcMember, info);
            }
            else
            {
                try
                {
                    // If this was the last definition, the containing class is made abstract
                    // before the member is removed.
                    if (isLastDefinition(srcMember))
                    {
                        getLanguageHelper().makeAbstract(srcMember.getContainingClass(), true);
                    }
                }
                catch (CircularInheritanceException cie)
                {
                    //this exception will be thrown at addSpecificProblems anyway.
                }
                // Non-abstract members are removed from the source class. Abstract ones are handed
                // to processAncestorMember instead, and their declaration is kept.
                deleteMember(srcMember);
            }
            // rootClass was captured before the deletion above, so the descendant member is
            // processed against the original containing class.
            processDescendantMember(dstMember, info, rootClass, srcMember);
        }

        /// <summary>Prepares moving of static methods.</summary>
        /// <param name="sourceClass">
        /// The class containing static members that are about to be moved.
        /// </param>
        /// <param name="destinationClassName">
        /// Destination class qualified name.
        /// </param>
        /// <exception cref="com.elrevia.refactoring.service.RefactoringException">If problems preparing the static members for moving are detected.</exception>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        [JavaFlags(4)]
        public override void prepareMovingStatics(SciClass sourceClass, String destinationClassName, String destinationNamespaceName)
        {
            // The search must have run before the static reference changes are built from its
            // results.
            checkUsages();
            SciMemberList staticMembers = getStaticMembers(sourceClass);
            // When there are no static members, no reference changes are made.
            if (!staticMembers.isEmpty())
            {
                StaticMemberRefChanger changer = new StaticMemberRefChanger(this, staticMembers, sourceClass, destinationClassName, destinationNamespaceName);
                changer.addChanges(m_usagesResults);
            }
        }

        /// <summary>Searcher to find usages of a class field inside other classes.</summary>
        [JavaFlags(34)]
        [InnerAttribute]
        private class PushDownSearcher : ReferenceSearcher
        {
            ///<summary>Current class under search.</summary>
            private SciClass m_currentClass;

            private PushDownWorker m_worker;

            ///<summary>Constructs an empty searcher.</summary>
            [JavaFlags(0)]
            public PushDownSearcher(PushDownWorker worker) : base(UiFactoryAccess.getFactory().createProgressIndicator(I18n.getInstance().loadString("PushDown.Search.Progress")))
            {
                m_worker = worker;
                m_currentClass = null;
            }

            /// <summary>Searches references to a field from within one SciClass.</summary>
            /// <param name="cls">
            /// A source code class to search in.
            /// </param>
            /// <exception cref="com.elrevia.refactoring.plugins.searcher.references.ReferenceSearcher.CancelException">If the operation is canceled by the user.</exception>
            [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/references/ReferenceSearcher+CancelException;")]
            [JavaFlags(4)]
            public override void searchInClass(SciClass cls)
            {
                // addReference reads this field, so it must be set before the base search reaches
                // any reference in this class.
                m_currentClass = cls;
                base.searchInClass(cls);
            }

            /// <summary>Overridden to deny of searching in members "searchable"...</summary>
            /// <param name="mem">
            /// Member to verify if it is highlighted as "searchable"
            /// in the supplied search environment.
            /// </param>
            /// <exception cref="com.elrevia.refactoring.plugins.searcher.references.ReferenceSearcher+CancelException">If this operation should be canceled.</exception>
            [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/references/ReferenceSearcher+CancelException;")]
            [JavaFlags(4)]
            public override void searchInMember(SciMember mem)
            {
                // Uses inside the selected members themselves are skipped. Those members move
                // together with their bodies, so such uses do not become problems.
                if (isSearchElement(mem)) return;
                base.searchInMember(mem);
            }

            /// <summary>Adds all found and essential info about the given reference to arrays.</summary>
            /// <param name="ref">
            /// Reference declared by the
            /// <see cref="com.elrevia.refactoring.plugins.searcher.references.ReferenceSearcher">ReferenceSearcher</see>.
            /// </param>
            /// <param name="refEl">
            /// The essential profile of the ref.
            /// <p>
            /// Note, that this parameter might be <code>null</code>.
            /// </p>
            /// </param>
            [JavaFlags(4)]
            public override void addReference(SciReference @ref, SciElement refEl)
            {
                // References whose class cannot be determined are not recorded at all: they go
                // neither into the base results nor into the two maps.
                SciClass classExpr = this.getReferenceClass(@ref);
                if (classExpr != null)
                {
                    base.addReference(@ref, refEl);
                    // Both maps are keyed by the reference object. addProblems looks each
                    // reference up in them, so every reference passed to the base must also be put
                    // here.
                    m_worker.viaWhich.put(@ref, classExpr);
                    m_worker.m_fromWhere.put(@ref, m_currentClass);
                }
            }

            /// <summary>Gets the class that contains the reference.</summary>
            /// <param name="ref">
            /// The reference which is being taken to report.
            /// </param>
            /// <returns>
            /// The class that should be shown in the results. This is the
            /// class where method or variable usage is seen and not the class
            /// where actual method or field is declared. If no such class is found,
            /// returns <code>null</code>.
            /// </returns>
            private SciClass getReferenceClass(SciReference ref_Renamed)
            {
                // A split reference is replaced by its original reference so that the parent
                // expression examined below is the one in the source text.
                if (ref_Renamed is SplitReference)
                {
                    ref_Renamed = ((SplitReference) ref_Renamed).getOriginalReference();
                }
                // Only expression references can name a target class. For any other kind of
                // reference this method returns null, and addReference then drops the reference.
                if (ref_Renamed is SciExpression)
                {
                    SciExpression parent = ((SciExpression) ref_Renamed).getParent();
                    if (parent is SciMemberAccessExpression)
                    {
                        // For a qualified access such as "x.Member", the class reported is the
                        // static type of "x", not the class that declares the member. Pushing the
                        // member down matters exactly when that static type is above the
                        // destination.
                        SciExpression objectExpr = ((SciMemberAccessExpression) parent).getObjectExpression();
                        if (objectExpr != null)
                        {
                            SciType sciType = objectExpr.getType();
                            if (sciType != null)
                            {
                                SciElement element = ((SciReference) sciType).getReferencedElement();
                                if (element is SciClass)
                                {
                                    return (SciClass) element;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An unqualified use is attributed to the class being searched, because it
                        // resolves through that class's own inheritance.
                        return m_currentClass;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>This abstract class represents parameters of a moving up/down worker.</summary>
    public abstract class UpDownParameters : MoveMemParametersBase
    {
        /// <summary>Tree of the parent classes.</summary>
        private InheritanceNode _inheritanceTreeRoot;

        /// <summary>Class to what members are moved.</summary>
        private SciClass m_dstClass;

        /// <summary>Class from which members are moved.</summary>
        private SciClass m_srcClass;

        /// <summary>Constructs the parameters for the given members.</summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public UpDownParameters(SciMember[] members) : base(members, true)
        {
            // The source class is taken from the first member, so the array must not be empty. All
            // members are treated as belonging to this one class.
            m_srcClass = members[0].getContainingClass();
            // This runs from the base constructor. An override must not rely on fields of the
            // subclass being set by the subclass's own constructor, and m_dstClass is still null
            // at this point.
            _inheritanceTreeRoot = createInheritanceTree();
        }

        [JavaFlags(1028)][JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public abstract InheritanceNode createInheritanceTree();

        public override SciProject getProject()
        {
            return m_srcClass.getProject();
        }

        public override String getPresentableSignature(MSInfo info)
        {
            return SciTools.getPresentableSignature(info.getMember(getSrcClass()));
        }

        public virtual SciClass getDstClass()
        {
            // This is null until setDstClass is called.
            return m_dstClass;
        }

        public virtual void setDstClass(SciClass dstClass)
        {
            m_dstClass = dstClass;
        }

        public virtual SciClass getSrcClass()
        {
            return m_srcClass;
        }

        public override bool getShowAbstract()
        {
            // For an interface source class, the option to keep members abstract is not shown.
            return !SciTools.isInterface(getSrcClass());
        }

        public virtual InheritanceNode getInheritanceTreeRoot()
        {
            return _inheritanceTreeRoot;
        }
    }
}
