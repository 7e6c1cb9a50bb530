/*
 * Moves the selected members of one class into a destination class looked up by name, and rewrites
 * the references to them across the project. A caller validates the input with checkParameters or
 * _canRefactor, then runs init, prepare and _refactor in turn. init pulls in dependent members and
 * searches their references. prepare plans the text changes, and _refactor writes them and moves
 * the members. The search results, the destination class and the moved-member list are fields that
 * the earlier steps fill and the later ones read, so that order matters. getProblems and
 * getDescription look up what they need themselves.
 */
namespace com.elrevia.refactoring.plugins.move {
    using com.elrevia.refactoring.plugins.@base;
    using com.elrevia.refactoring.plugins.movemem;
    using com.elrevia.refactoring.plugins.searcher.references;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.plugins.util.sci.collections;
    using com.elrevia.refactoring.service;
    using com.elrevia.refactoring.service.ui;
    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;

    public class MoveMemberWorker : RefactoringWorkerBase {
        /// <summary>
        /// Filled by init with the references to every member in the parameters, dependencies
        /// included; prepare turns them into edits.
        /// </summary>
        private ReferenceSearchResults searchResults;
        /// <summary>
        /// Set by prepare, and again by getProblems, from the destination name; _refactor adds
        /// imports to it and moves members into it.
        /// </summary>
        private SciClass destinationClass;
        /// <summary>
        /// Holds only the members marked selected; prepare fills it, and the preview, import
        /// collection and first-file lookup read it.
        /// </summary>
        private SciMemberList movedMembers;
        /// <summary>
        /// Gathers imports in collectImports and writes them into the destination class during
        /// _refactor.
        /// </summary>
        private ImportManager importManager;

        public MoveMemberWorker(MoveMemberParameters parameters) : base(parameters) {
            this.importManager = new ImportManager();
        }

        /// <summary>
        /// Rejects a destination that cannot be found, one with the source's simple name inside a
        /// namespace whose name is empty, one equal to the source's qualified name, and any run
        /// with no member selected.
        /// </summary>
        public override bool checkParameters() {
            string destination = this.getMoveParameters().getDestination();
            SciClass cls = this.getProject().findClass(destination);
            if (cls == null) {
                return (false);
            }
            if (cls.getName().Equals(this.getMoveParameters().getSource().getName())
                        && (cls.getContainingNamespace().getName().Length == 0)) {
                return (false);
            }
            if (destination.Equals(this.getMoveParameters().getSource().getQualifiedName())) {
                return (false);
            }
            // prepare relies on this check when it reads member 0 and the first moved member
            // without testing for an empty list.
            if (!this.getMoveParameters().hasSelectedMembers()) {
                return (false);
            }
            return (true);
        }

        public override void init() {
            // Dependencies are gathered before the array below is sized, because
            // collectDependencies can add members to the parameters and those added members must
            // be searched too.
            this.collectDependencies();
            string progressText = I18n.getInstance().loadString("Move.member.search.progress");
            ReferenceSearcher searcher = new ReferenceSearcher(UiFactoryAccess.getFactory().createProgressIndicator(progressText));
            SciElement[] elements = new SciElement[this.getMoveParameters().getMembersCount()];
            for (int i = 0; (i < elements.Length); i++) {
                elements[i] = this.getMoveParameters().getMember(i);
            }
            // A false result from the search aborts the run with an exception that carries an
            // empty message and the false flag.
            if (!searcher.search(elements)) {
                throw new RefactoringException("", false);
            }
            this.searchResults = searcher.getResults();
            this.addSearcherProblems(searcher.getProblems());
        }

        /// <summary>
        /// For each member, records as dependencies the members crossRef reports as its servers
        /// that have property 7, and adds any that the parameters do not know yet as unselected
        /// members.
        /// </summary>
        private void collectDependencies() {
            CrossRef crossRef = new CrossRef();
            MoveMemberParameters parameters = this.getMoveParameters();
            crossRef.processClass(parameters.getSource());
            // The count is read again on each pass, so a member that addMember appends is itself
            // visited and its own dependencies follow; the null check keeps a known member from
            // being added twice, which lets the loop end.
            for (int i = 0; (i < parameters.getMembersCount()); i++) {
                SciMember member = parameters.getMember(i);
                SciMemberSet servers = crossRef.getServers(member, true);
                SciMemberEnumeration en = servers.elements();
                while (((java.util.Enumeration)en).hasMoreElements()) {
                    SciMember server = en.nextSciMember();
                    if (server.hasProperty(7)) {
                        parameters.addDependency(member, server);
                        if (parameters.getMemberInfo(server) == null) {
                            parameters.addMember(server, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits members into moved and remaining and has the static-member changer rewrite the
        /// found references from the source class to the destination. When the namespaces differ,
        /// it also qualifies class names that would resolve to another class in the destination
        /// namespace.
        /// </summary>
        public override void prepare() {
            string destination = this.getMoveParameters().getDestination();
            this.destinationClass = this.getProject().findClass(destination);
            if (this.destinationClass == null) {
                throw new RefactoringException(I18n.getInstance().loadString("Move.member.incorrect.destination", destination));
            }
            SciMemberList remainingMembers = new SciMemberList();
            this.movedMembers = new SciMemberList();
            for (int i = 0; (i < this.getMoveParameters().getMembersCount()); i++) {
                MSInfo info = this.getMoveParameters().getMemberInfo(i);
                SciMember member = info.getMember(this.getMoveParameters().getSource());
                if (info.isSelected()) {
                    this.movedMembers.add(member);
                } else {
                    remainingMembers.add(member);
                }
            }
            // Member 0 exists because checkParameters requires a selected member; its containing
            // class is handed to the changer as the source.
            SciClass sourceClass = this.getMoveParameters().getMember(0).getContainingClass();
            RefactoringWorkerBase.StaticMemberRefChanger refChanger = new RefactoringWorkerBase.StaticMemberRefChanger(this, this.movedMembers, sourceClass, this.destinationClass, remainingMembers);
            refChanger.addChanges(this.searchResults);
            // Only when the destination namespace differs from the source's can a short class name
            // in moved code resolve to something else, so only then are the references checked.
            if ((this.destinationClass != null)
                        && !this.destinationClass.getContainingNamespace().Equals(this.getMoveParameters().getSource().getContainingNamespace())) {
                // Collects the classes referenced from inside the selected members, together with
                // the references to each.
                ReferenceManager referenceManager = new ReferenceManager();
                for (int i = 0; (i < this.getMoveParameters().getMembersCount()); i++) {
                    MSInfo info = this.getMoveParameters().getMemberInfo(i);
                    SciMember member = info.getMember(this.getMoveParameters().getSource());
                    if (info.isSelected()) {
                        referenceManager.collectReferences(member);
                    }
                }
                // Maps each simple name visible in the destination namespace to its class: the
                // destination class plus every class of that namespace.
                java.util.Map classesByName = new java.util.HashMap();
                classesByName.put(this.destinationClass.getName(), this.destinationClass);
                SciNamespace destinationNamespace = this.destinationClass.getContainingNamespace();
                SciClassEnumeration namespaceClasses = destinationNamespace.classes();
                while (((java.util.Enumeration)namespaceClasses).hasMoreElements()) {
                    SciClass namespaceClass = namespaceClasses.nextSciClass();
                    classesByName.put(namespaceClass.getName(), namespaceClass);
                }
                SciClassEnumeration referencedClasses = referenceManager.getReferencedClasses();
                while (((java.util.Enumeration)referencedClasses).hasMoreElements()) {
                    SciClass referencedClass = referencedClasses.nextSciClass();
                    string referencedName = referencedClass.getName();
                    object sameNamedClass = classesByName.get(referencedName);
                    // A clash is a referenced class whose simple name maps to a different class.
                    // For example, moved code naming a Node class of the source namespace, while
                    // the destination namespace has its own Node, gets each such reference
                    // rewritten to the source Node's qualified name.
                    if ((sameNamedClass != null) && !referencedClass.Equals(sameNamedClass)) {
                        SciReferenceEnumeration references = referenceManager.getReferences(referencedClass);
                        while (((java.util.Enumeration)references).hasMoreElements()) {
                            SciReference reference = references.nextSciReference();
                            SciObject owner = reference.getOwner();
                            // A reference used as the qualifier of an access to a member that is
                            // itself moved is skipped and keeps its text here.
                            if (owner is SciMemberAccessExpression) {
                                SciExpression memberExpression = ((SciMemberAccessExpression)owner).getMemberExpression();
                                if (memberExpression is SciReferenceExpression) {
                                    SciElement referencedElement = ((SciReferenceExpression)memberExpression).getReferencedElement();
                                    if (this.movedMembers.contains(referencedElement)) {
                                        continue;
                                    }
                                }
                            }
                            this.getChanger().changeReference(reference, referencedClass.getQualifiedName());
                        }
                    }
                }
            }
            // Besides the files the planned changes touch, the destination's file and the first
            // moved member's file are registered as affected; a selected member is guaranteed by
            // checkParameters.
            this.getChangesList().addAffectedFiles();
            this.getChanger().addAffectedFile(this.destinationClass.getContainingFile());
            this.getChanger().addAffectedFile(this.movedMembers.elements().nextSciMember().getContainingFile());
        }

        /// <summary>
        /// The preview root carries the description, lists each moved member, and then adds the
        /// planned changes.
        /// </summary>
        public override PreviewInfoNode createPreviewRoot() {
            MutablePreviewNode root = new MutablePreviewNode(this.getDescription(), PreviewInfoNode.NodeKind.ROOT);
            PreviewTreeBuilder builder = new PreviewTreeBuilder(root);
            SciMemberEnumeration en = this.movedMembers.elements();
            while (((java.util.Enumeration)en).hasMoreElements()) {
                SciMember member = en.nextSciMember();
                builder.addNode((SciObject)member, true);
            }
            this.getChangesList().createPreviewNodes(builder);
            return (root);
        }

        /// <summary>
        /// Imports are collected from the moved members and added to the destination before commit,
        /// so they are written together with the moved code.
        /// </summary>
        public override void _refactor() {
            this.checkTimestamps();
            this.getChangesList().perform();
            this.collectImports();
            this.importManager.addImports(this.destinationClass);
            this.getChanger().commit();
            // The members themselves go once the references are rewritten (the changer's text
            // edits are committed by their positions in the files as the search found them): each
            // is cut from the source and pasted into the destination through the changer, which
            // nothing called.
            MoveMemberParameters parameters = this.getMoveParameters();
            // Members are resolved against the source the same way prepare built movedMembers, and
            // only selected ones move; dependencies added as unselected stay in the source.
            for (int i = 0; (i < parameters.getMembersCount()); i++) {
                MSInfo info = parameters.getMemberInfo(i);
                if (info.isSelected()) {
                    this.getChanger().moveMember(info.getMember(parameters.getSource()), this.destinationClass);
                }
            }
        }

        /// <summary>
        /// Only the first member triggers collectImports, and only once, while usages are gathered
        /// for every moved member.
        /// </summary>
        private void collectImports() {
            bool first = true;
            SciMemberEnumeration en = this.movedMembers.elements();
            while (((java.util.Enumeration)en).hasMoreElements()) {
                SciMember member = en.nextSciMember();
                if (first) {
                    this.importManager.collectImports(member);
                    first = false;
                }
                this.importManager.collectUsages(member, true);
            }
        }

        /// <summary>
        /// Adds one problem per selected member that clashes with the destination: fatal when the
        /// destination itself has a member with the same signature, a warning when only the lookup
        /// with true finds one, which the messages report as an ancestor's.
        /// </summary>
        public override ProblemList getProblems() {
            ProblemList problems = base.getProblems();
            // The destination is looked up afresh, so this works whether or not prepare has
            // already set the field.
            this.destinationClass = this.getProject().findClass(this.getMoveParameters().getDestination());
            MoveMemberParameters parameters = this.getMoveParameters();
            for (int i = 0; (i < parameters.getMembersCount()); i++) {
                if (parameters.getMemberInfo(i).isSelected()) {
                    SciMember member = parameters.getMember(i);
                    if (SciUtil.findMemberBySignature(this.destinationClass, member.getSignature()) != null) {
                        problems.add(new Problem(Problem.Severity.FATAL,
                            I18n.getInstance().loadString("Move.member.duplicate.brief", member.getName()),
                            I18n.getInstance().loadString("Move.member.duplicate.full", member.getName(), this.destinationClass.getName())));
                    } else if (SciUtil.findMemberBySignature(this.destinationClass, member.getSignature(), true) != null) {
                        problems.add(new Problem(Problem.Severity.WARNING,
                            I18n.getInstance().loadString("Move.member.ancestor.duplicate.brief", member.getName()),
                            I18n.getInstance().loadString("Move.member.ancestor.duplicate.full", member.getName(), this.destinationClass.getName())));
                    }
                }
            }
            return (problems);
        }

        public override bool _canRefactor() {
            return (this.checkParameters());
        }

        private MoveMemberParameters getMoveParameters() {
            return ((MoveMemberParameters)this.getParameters());
        }

        /// <summary>
        /// Before the worker reaches DONE, members are resolved in the source class, and afterwards
        /// in the destination, so the description names them where they are at that moment.
        /// </summary>
        private SciMember[] getMovedMembers() {
            java.util.List list = new java.util.ArrayList();
            MoveMemberParameters parameters = this.getMoveParameters();
            for (int i = 0; (i < parameters.getMembersCount()); i++) {
                MSInfo info = parameters.getMemberInfo(i);
                if (info.isSelected()) {
                    SciClass owner = (this.getState() != RefactoringWorker.State.DONE) ? parameters.getSource() : this.destinationClass;
                    list.add(info.getMember(owner));
                }
            }
            return ((SciMember[])list.toArray(new SciMember[list.size()]));
        }

        public override string getName() {
            return (I18n.getInstance().loadString("Move.member.worker.name"));
        }

        /// <summary>
        /// Joins the presentable signatures with ", ", for example foo(), bar(int), and fills the
        /// chosen message with that text and the destination name.
        /// </summary>
        public override string getDescription() {
            java.lang.StringBuffer text = new java.lang.StringBuffer();
            SciMember[] members = this.getMovedMembers();
            for (int i = 0; (i < members.Length); i++) {
                text.append(SciTools.getPresentableSignature(members[i]));
                if ((i + 1) < members.Length) {
                    text.append(", ");
                }
            }
            string key = (members.Length <= 0) ? "Move.member.worker.description.single" : "Move.member.worker.description.multy";
            return (I18n.getInstance().loadString(key, text.ToString(), this.getMoveParameters().getDestination()));
        }
    }
}
