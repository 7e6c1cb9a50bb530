/*
 * Moves selected members between a source class and a destination class along an inheritance tree.
 * Subclasses supply the tree node that may need to become abstract, the class where that walk
 * stops, extra problems and the handling of each member pair. prepare and getProblems share one
 * cached set of classes to make abstract, and one set of members to mark override; a single walk
 * of the tree fills both the first time either method asks. _refactor then recreates each selected
 * member in the destination and hands the pair to the subclass. It then applies the queued
 * changes, commits them and adds the source's imports to the destination.
 */
namespace com.elrevia.refactoring.plugins.movemem {
    using System;
    using System.Collections;
    using System.Text;
    using java.lang;
    using com.elrevia.refactoring.plugins.changer;
    using com.elrevia.refactoring.plugins.changes;
    using com.elrevia.refactoring.plugins.conflicts;
    using com.elrevia.refactoring.plugins.util;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.plugins.util.sci.collections;
    using com.elrevia.refactoring.service;
    using com.elrevia.refactoring.service.inheritance;
    using com.elrevia.refactoring.service.ui;
    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;
    using com.elrevia.tg.sci.visitor;
    using String = System.String;
    public abstract class UpDownWorkerBase : MoveMemWorkerBase {
        /// <summary>
        /// Kind value compared with getKind() on the source class; prepare runs the
        /// explicit-implementation changer only for this kind in C# code.
        /// </summary>
        private const int KIND_CLASS = 3;
        /// <summary>
        /// Kind value for members; the private-reference visitor replaces a referenced element of
        /// this kind with its containing class.
        /// </summary>
        private const int KIND_MEMBER = 25;
        /// <summary>
        /// Property tested with hasProperty on a referenced class to flag references to private
        /// classes.
        /// </summary>
        private const int PROPERTY_PRIVATE = 1;
        /// <summary>
        /// Members that hide an abstract member being moved and must gain an override modifier;
        /// collectClassesToMakeAbstract fills this as a side effect and prepare reads it.
        /// </summary>
        private SciMemberSet membersToMakeOverride;
        /// <summary>
        /// Lazy cache that stays null until getClassesToMakeAbstract first runs; after that, every
        /// call returns it unchanged, whatever arguments it passes.
        /// </summary>
        private SciClassSet classesToMakeAbstract;
        /// <summary>
        /// Root of the inheritance subtree walked for abstract members; null means no class is
        /// collected.
        /// </summary>
        public abstract InheritanceNode getNodeToMakeAbstract();
        /// <summary>
        /// Class where the abstract walk halts; neither it nor anything below it on that branch is
        /// visited.
        /// </summary>
        public abstract SciClass getClassToStop();
        public abstract void addSpecificProblems(ProblemList problems);
        public abstract void processSrcAndDstMembers(SciMember srcMember, SciMember dstMember, MSInfo info, ImportManager importManager);
        /// <summary>
        /// Only the override set is created here; the abstract class set is created on demand.
        /// </summary>
        public UpDownWorkerBase(UpDownParameters parameters) : base(parameters) {
            membersToMakeOverride = new SciMemberSet();
        }
        public virtual UpDownParameters getUpDownParameters() {
            return (UpDownParameters)getParameters();
        }
        /// <summary>
        /// Adds one preview node for a single-part class, or one node per part when the class is
        /// split into parts.
        /// </summary>
        private void addClassNodes(PreviewTreeBuilder builder, SciClass cls) {
            if (cls.isSingleParted())
                builder.addNode(cls, true);
            else {
                SciClassPartEnumeration parts = cls.getParts();
                while (parts.hasMoreElements())
                    builder.addNode(parts.nextSciClassPart(), true);
            }
        }
        /// <summary>
        /// Builds the preview in this order: source class, each source member that will change,
        /// nodes from the change list, then the destination class. Each changed member's node is
        /// also registered with the nodes keeper under the member's qualified name.
        /// </summary>
        public override PreviewInfoNode createPreviewRoot() {
            MutablePreviewNode root = new MutablePreviewNode(getDescription(), PreviewInfoNode.NodeKind.ROOT);
            PreviewTreeBuilder builder = new PreviewTreeBuilder(root);
            SciClass srcClass = getUpDownParameters().getSrcClass();
            addClassNodes(builder, srcClass);
            for (int index = 0; index < getUpDownParameters().getMembersCount(); index++) {
                MSInfo info = getMoveMembersParameters().getMemberInfo(index);
                if (sourceMemberWillBeChanged(info, srcClass)) {
                    MutablePreviewNode node = builder.addNode(info.getMember(srcClass), true);
                    getNodesKeeper().registerPreviewNode(node, info.getMember(srcClass).getQualifiedName());
                }
            }
            getChangesList().createPreviewNodes(builder);
            addClassNodes(builder, getUpDownParameters().getDstClass());
            return root;
        }
        /// <summary>
        /// A null node, or a root class that is already abstract, caches an empty set, and that
        /// empty set is then returned on every later call too.
        /// </summary>
        private SciClassSet getClassesToMakeAbstract(InheritanceNode node, SciClass stopClass) {
            if (classesToMakeAbstract == null) {
                classesToMakeAbstract = new SciClassSet();
                if (node != null) {
                    SciClass cls = node.getSciClass();
                    if (!getLanguageHelper().isAbstract(cls))
                        collectClassesToMakeAbstract(classesToMakeAbstract, node, stopClass, true);
                }
            }
            return classesToMakeAbstract;
        }
        /// <summary>
        /// Depth-first walk. The root is added as soon as any selected member is abstract. A
        /// concrete non-root class is added if it does not hide the member's signature; if it does
        /// hide it, that class's member is queued for override instead. Abstract classes only queue
        /// the members they hide and are never added. Children are visited only from added classes.
        /// </summary>
        private void collectClassesToMakeAbstract(SciClassSet result, InheritanceNode node, SciClass stopClass, bool isRoot) {
            if (node == null)
                return;
            SciClass cls = node.getSciClass();
            // The stop class ends this branch before any member is examined.
            if (cls.Equals(stopClass))
                return;
            UpDownParameters parameters = getUpDownParameters();
            bool added = false;
            for (int index = 0; index < parameters.getMembersCount(); index++) {
                MSInfo info = parameters.getMemberInfo(index);
                if (info.isSelected() && info.isAbstract()) {
                    String signature = info.getSignature();
                    // The root needs no signature check; one selected abstract member is enough,
                    // so the loop ends at once.
                    if (isRoot) {
                        result.add(cls);
                        added = true;
                        break;
                    }
                    // Once this class is added, later members skip every check, including override
                    // queueing. For example, take abstract members m1 and m2 on a concrete class
                    // that does not hide m1. The class is added on m1, and m2 is never tested for
                    // hiding.
                    if (!added)
                        if (!getLanguageHelper().isAbstract(cls)) {
                            if (!getLanguageHelper().hidesMember(cls, signature)) {
                                result.add(cls);
                                added = true;
                            } else
                                membersToMakeOverride.add(info.getMember(cls));
                        } else if (getLanguageHelper().hidesMember(cls, signature))
                            membersToMakeOverride.add(info.getMember(cls));
                }
            }
            // Only classes added to the result pass the walk on to their children.
            if (added) {
                InheritanceNodeIterator children = node.getChildNodes();
                while (children.hasNext())
                    collectClassesToMakeAbstract(result, children.nextNode(), stopClass, false);
            }
        }
        /// <summary>
        /// base.prepare runs first. The abstract and override changes that follow use the cached
        /// set, so the walk happens here if getProblems has not already run it.
        /// </summary>
        public override void prepare() {
            SciClass srcClass = getUpDownParameters().getSrcClass();
            SciClass dstClass = getUpDownParameters().getDstClass();
            base.prepare();
            prepareMovingStatics(srcClass, SciTools.getFullClassName(dstClass),
                                 dstClass.getContainingNamespace().getQualifiedName());
            // Queues a MakeAbstractChange for each collected class that is not already abstract,
            // then a MakeOverrideChange for each queued member that is not already override.
            SciClassEnumeration classes = getClassesToMakeAbstract(getNodeToMakeAbstract(), getClassToStop()).elements();
            SciClass cls;
            while (classes.hasMoreElements()) {
                cls = classes.nextSciClass();
                if (!getLanguageHelper().isAbstract(cls))
                    getChangesList().add(new MakeAbstractChange(cls));
            }
            SciMemberEnumeration members = membersToMakeOverride.elements();
            while (members.hasMoreElements()) {
                SciMember member = members.nextSciMember();
                if (!getLanguageHelper().isOverride(member))
                    getChangesList().add(new MakeOverrideChange(member));
            }
            // The explicit-implementation changer runs only when the source's kind is KIND_CLASS
            // and its language string is "csharp"; it searches first, then adds its changes.
            if (srcClass.getKind() == KIND_CLASS && String.Equals(srcClass.getLanguage(), "csharp")) {
                MoveMemWorkerBase.ExpImpChanger changer = new MoveMemWorkerBase.ExpImpChanger(
                this, srcClass, dstClass.getName(), dstClass.getContainingNamespace().getQualifiedName());
                changer.search();
                changer.addChanges();
            }
            // Affected files are those of the change list, then the file of every listed member in
            // the source class, selected or not, then one destination file.
            getChangesList().addAffectedFiles();
            for (int count = getUpDownParameters().getMembersCount(), index = 0; index < count; index++){
                MSInfo info = getUpDownParameters().getMemberInfo(index);
                getChanger().addAffectedFile(info.getMember(srcClass).getContainingFile());
            }
            // For a multi-part destination only the first part's file is added; otherwise the
            // class's own containing file is used.
            if (!dstClass.isSingleParted() && dstClass.getParts().hasMoreElements()) {
                SciClassPartEnumeration parts = dstClass.getParts();
                getChanger().addAffectedFile(parts.nextSciClassPart().getContainingFile());
            } else
                getChanger().addAffectedFile(dstClass.getContainingFile());
        }
        /// <summary>
        /// Registers three conflicts for each selected member against the destination before the
        /// base problem list is built. It then appends the make-abstract warning, the private-usage
        /// warning and the subclass's problems.
        /// </summary>
        public override ProblemList getProblems() {
            int count, index;
            MSInfo info; SciMember member; SciClass dstClass;
            for (count = getUpDownParameters().getMembersCount(), index = 0; index < count; index++) {
                info = getUpDownParameters().getMemberInfo(index);
                if (info.isSelected()) {
                    member = info.getMember(getUpDownParameters().getSrcClass());
                    dstClass = getUpDownParameters().getDstClass();
                    addConflict(new LocalContextChangeConflict(member, dstClass));
                    addConflict(new InternalMoveConflict(member, dstClass));
                    addConflict(new DuplicateConflict(member, dstClass));
                }
            }
            ProblemList problems = base.getProblems();
            addMakeAbstractProblems(problems);
            addPrivateUsageProblems(problems);
            addSpecificProblems(problems);
            return problems;
        }
        public virtual void addLocalContextChangeProblems(ProblemList problems) {
            SciClass srcClass = getUpDownParameters().getSrcClass();
            SciClass dstClass = getUpDownParameters().getDstClass();
            if (srcClass == null || dstClass == null)
                return;
            if (String.Equals(srcClass.getContainingFile().getQualifiedName(), dstClass.getContainingFile().getQualifiedName()))
                return;
        }
        /// <summary>
        /// Emits at most one warning naming all classes to be made abstract, joined by ", ":
        /// classes A and B give "A, B". It reads the same cached set as prepare.
        /// </summary>
        private void addMakeAbstractProblems(ProblemList problems) {
            SciClassSet classes = getClassesToMakeAbstract(getNodeToMakeAbstract(), getClassToStop());
            if (classes.size() > 0) {
                StringBuilder names = new StringBuilder();
                SciClassEnumeration enumeration = classes.elements();
                SciElement element; bool first = true;
                while (enumeration.hasMoreElements()) {
                    if (first)
                        first = false;
                    else
                        names.Append(", ");
                    element = enumeration.nextSciElement();
                    names.Append(element.getName());
                }
                problems.add(new Problem(Problem.Severity.WARNING,
                                  I18n.getInstance().loadString("UpDown.makeabstr.brief"),
                                  I18n.getInstance().loadString("UpDown.makeabstr.full",
                                                                names.ToString())));
            }
        }
        /// <summary>
        /// Warns once, naming the first selected member whose references reach a private class.
        /// </summary>
        private void addPrivateUsageProblems(ProblemList problems) {
            UpDownParameters parameters = getUpDownParameters();
            SciClass srcClass = parameters.getSrcClass();
            int count = parameters.getMembersCount();
            // One-slot array the visitor writes into, which is how it hands the member back to
            // this method.
            SciMember[] found = new SciMember[1];
            int index; SciMember member;
            for (index = 0; index < count; index++) {
                if (!parameters.getMemberInfo(index).isSelected())
                    continue;
                member = parameters.getMemberInfo(index).getMember(srcClass);
                member.visitReferences(new PrivateReferenceVisitor(this, found, member));
                // Stops after the first member with a hit, so only one name is reported.
                if (found[0] != null)
                    break;
            }
            if (found[0] != null)
                problems.add(new Problem(Problem.Severity.WARNING,
                                  I18n.getInstance().loadString("UpDown.privuse.brief"),
                                  I18n.getInstance().loadString("UpDown.privuse.full", found[0].getName())));
        }
        /// <summary>
        /// Adds a fatal duplicate problem for each selected member whose signature already exists
        /// in the destination.
        /// </summary>
        private void addDuplicateProblems(ProblemList problems) {
            UpDownParameters parameters = getUpDownParameters();
            SciClass srcClass = parameters.getSrcClass();
            SciClass dstClass = parameters.getDstClass();
            for (int index = 0; index < parameters.getMembersCount(); index++) {
                MSInfo info = parameters.getMemberInfo(index);
                if (info.isSelected()) {
                    SciMember member = info.getMember(srcClass);
                    addDuplicateProblem(dstClass, member, problems);
                }
            }
        }
        /// <summary>
        /// Timestamps are checked before anything changes. Imports are read from the source class
        /// before members move. They are added to the destination only after the change list is
        /// performed and the changer committed.
        /// </summary>
        public override void _refactor() {
            checkTimestamps();
            SciClass dstClass = getUpDownParameters().getDstClass();
            SciClass srcClass = getUpDownParameters().getSrcClass();
            ImportManager importManager = new ImportManager();
            importManager.collectImports(srcClass);
            for (int index = 0; index < getUpDownParameters().getMembersCount(); index++) {
                MSInfo info = getUpDownParameters().getMemberInfo(index);
                if (info.isSelected()) {
                    SciMember srcMember = info.getMember(srcClass);
                    // Each selected member is created in the destination first; the subclass then
                    // handles the pair, with access to the shared import manager.
                    SciMember dstMember = createMemberInDestination(srcMember, dstClass, info);
                    processSrcAndDstMembers(srcMember, dstMember, info, importManager);
                }
            }
            getChangesList().perform();
            getChanger().commit();
            importManager.addImports(dstClass);
        }
        /// <summary>
        /// Returns false when there is no destination, it is read-only, its language differs from
        /// the source's, or no member is selected.
        /// </summary>
        public override bool checkParameters() {
            SciClass dstClass = getUpDownParameters().getDstClass();
            if (dstClass == null)
                return false;
            if (dstClass.isReadOnly())
                return false;
            if (!String.Equals(dstClass.getLanguage(), getUpDownParameters().getSrcClass().getLanguage()))
                return false;
            return (getUpDownParameters().hasSelectedMembers());
        }
        /// <summary>
        /// Reports a FATAL problem when the destination already has a member matching by signature.
        /// Both messages get the presentable signature and the destination's qualified name.
        /// </summary>
        private void addDuplicateProblem(SciClass dstClass, SciMember member, ProblemList problems) {
            if (SciUtil.findMemberBySignature(dstClass, member) != null) {
                String className = dstClass.getQualifiedName();
                String signature = SciTools.getPresentableSignature(member);
                problems.add(new Problem(Problem.Severity.FATAL,
                                  I18n.getInstance().loadString("UpDown.duplicate.brief", signature, className),
                                  I18n.getInstance().loadString("UpDown.duplicate.full", signature, className)));
            }
        }
        /// <summary>
        /// Reports a FATAL problem when the given class hides the member's signature.
        /// </summary>
        private void addTooFarProblem(SciMember member, SciClass cls, ProblemList problems) {
            if (getLanguageHelper().hidesMember(cls, member.getSignature())) {
                String className = cls.getQualifiedName();
                String signature = SciTools.getPresentableSignature(member);
                problems.add(new Problem(Problem.Severity.FATAL,
                                  I18n.getInstance().loadString("UpDown.toofar.brief", signature, className),
                                  I18n.getInstance().loadString("UpDown.toofar.full", signature, className)));
            }
        }
        /// <summary>
        /// Depth-first search below start for target; returns the nodes strictly between them,
        /// excluding both. If A has child B and B has child C, getPathTo(A, C) gives [B]. The list
        /// is empty when target is a direct child or is not found.
        /// </summary>
        public virtual java.util.List getPathTo(InheritanceNode start, SciClass target) {
            java.util.List path = new java.util.ArrayList();
            InheritanceNodeIterator children = start.getChildNodes();
            while (children.hasNext())
                if (collectPath(path, children.nextNode(), target))
                    break;
            return path;
        }
        private bool collectPath(java.util.List path, InheritanceNode node, SciClass target) {
            if (node.getSciClass().Equals(target))
                return true;
            path.add(node);
            InheritanceNodeIterator children = node.getChildNodes();
            while (children.hasNext())
                if (collectPath(path, children.nextNode(), target))
                    return true;
            // Backtrack: this node led nowhere, so it is dropped before returning false.
            path.remove(path.size() - 1);
            return false;
        }
        /// <summary>
        /// Writes member into result[0] when a visited reference points at a class with
        /// PROPERTY_PRIVATE, or at a member of such a class; visitReference always returns null.
        /// </summary>
        public class PrivateReferenceVisitor : SciReferenceVisitor {
            public readonly SciMember[] result;
            public readonly SciMember member;
            public virtual object visitReference(SciReference sciReference) {
                SciElement element = sciReference.getReferencedElement();
                if (element != null) {
                    // A member reference is judged by its containing class.
                    if (element.getKind() == KIND_MEMBER)
                        element = ((SciMember)element).getContainingClass();
                    if (element is SciClass && element.hasProperty(PROPERTY_PRIVATE))
                        result[0] = member;
                }
                return null;
            }
            public PrivateReferenceVisitor(UpDownWorkerBase outer, SciMember[] result, SciMember member) {
                this.result = result;
                this.member = member;
            }
        }
    }
}
