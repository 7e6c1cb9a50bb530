/*
 * Carries out a pull up from the source class to a destination ancestor. init adds the members the
 * selected ones depend on. Each source/destination pair is then processed: the source member is
 * deleted, or kept as an override or implementation when the entry is abstract. Before that, three
 * checks report problems: explicit implementations whose interface the destination lacks, members
 * hidden along the inheritance path, and private members used by code that is not moving. The
 * private-usage check uses the significantMem field, which a nested reference visitor fills in.
 */
using System;

using java.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.inheritance;

using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.searcher.inheritance;
using com.elrevia.refactoring.plugins.util.sci;

namespace com.elrevia.refactoring.plugins.movemem
{
    public class PullUpWorker : UpDownWorkerBase
    {
        /// <summary>
        /// Presentable signature of the first non-moving member found using the private member
        /// being checked; null means none was found.
        /// </summary>
        private String significantMem;

        public PullUpWorker(PullUpParameters parameters) : base(parameters)
        {
        }

        public override String getName()
        {
            return I18n.getInstance().loadString("PullUp.name");
        }

        public override String getDescription()
        {
            return getName();
        }

        public override void  init()
        {
            base.init();
            // Passing true makes addDependents follow the moving-up direction.
            addDependents(getUpDownParameters().getSrcClass(), true);
        }

        /// <summary>
        /// dstMember is the copy in the ancestor and srcMember is the original. An abstract entry
        /// keeps the source as the concrete override or implementation; otherwise the source is
        /// deleted after the copy.
        /// </summary>
        public override void  processSrcAndDstMembers(SciMember srcMember, SciMember dstMember, MSInfo info, ImportManager importManager)
        {
            SciClass ancestor = dstMember.getContainingClass();
            processAncestorMember(dstMember, info);
            // The flag is false for abstract entries.
            importManager.collectUsages(srcMember, !info.isAbstract());
            if (getLanguageHelper().isOverride(srcMember))
            {
                // If the source already overrode something, the copy in the ancestor must override
                // too.
                getChangesList().add(new MakeOverrideChange(dstMember));
            }
            if (info.isAbstract())
            {
                processDescendantMember(srcMember, info, ancestor, dstMember);
            }
            else
            {
                deleteMember(srcMember);
            }
        }

        public override void  addSpecificProblems(ProblemList problems)
        {
            addExplMemProblems(problems);
            addHidingMemProblems(problems);
            addPrivUsageProblems(problems);
        }

        /// <summary>
        /// Reports an ERROR for each selected explicit implementation whose interface the
        /// destination does not inherit.
        /// </summary>
        private void  addExplMemProblems(ProblemList explMemProblems)
        {
            UpDownParameters param = getUpDownParameters();
            SciClass src = param.getSrcClass();
            SciClass dst = param.getDstClass();
            for (int i = 0; i < param.getMembersCount(); i++)
            {
                MSInfo info = param.getMemberInfo(i);
                if (info.isSelected())
                {
                    SciMember member = info.getMember(src);
                    if (getLanguageHelper().isExplicitImplementation(member))
                    {
                        SciClass implementedInterface = getLanguageHelper().getInterfaceFromExplicitImplementation(member);
                        if (!SciUtil.isInheritor(dst, implementedInterface, false))
                        {
                            String sign = SciTools.getPresentableSignature(member);
                            explMemProblems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("PullUp.explmem.brief", sign), I18n.getInstance().loadString("PullUp.explmem.full", sign, implementedInterface.getQualifiedName())));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the classes on the path from the tree root to the destination. A FATAL problem is
        /// reported for each class that hides a selected, non-abstract signature. An empty path
        /// skips the check.
        /// </summary>
        private void  addHidingMemProblems(ProblemList hidingMemProblems)
        {
            UpDownParameters param = getUpDownParameters();
            List path = getPathTo(param.getInheritanceTreeRoot(), param.getDstClass());
            if (!path.isEmpty())
            {
                for (int i = 0; i < param.getMembersCount(); i++)
                {
                    MSInfo info = param.getMemberInfo(i);
                    if (info.isSelected() && !info.isAbstract()) // pull up source members (not abstract)
                    {
                        for (ListIterator it = path.listIterator(); it.hasNext(); )
                        {
                            SciClass cls = ((InheritanceNode)(it.next())).getSciClass();
                            if (getLanguageHelper().hidesMember(cls, info.getSignature()))
                            {
                                String sign = SciTools.getPresentableSignature(info.getMember(cls));
                                hidingMemProblems.add(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("PullUp.hiding.brief", sign), I18n.getInstance().loadString("PullUp.hiding.full", sign, cls.getName())));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports a WARNING for each selected private member that a member outside the selection
        /// still uses, naming the first such user.
        /// </summary>
        private void  addPrivUsageProblems(ProblemList privUsageProblems)
        {
            UpDownParameters param = getUpDownParameters();
            SciClass src = param.getSrcClass();
            for (int i = 0; i < param.getMembersCount(); i++)
            {
                MSInfo info = param.getMemberInfo(i);
                if (info.isSelected())
                {
                    SciMember member = info.getMember(src);
                    if (member.hasProperty(com.elrevia.tg.sci.SciProperty.PRIVATE))
                    {
                        // Must be reset for each member because the field is shared with the
                        // visitor and would otherwise carry over the previous result.
                        significantMem = null; //init
                        src.visitReferences(new PrivateMemUsagesSearcher(this, member), false);
                        if (significantMem != null)
                        {
                            String sign = SciTools.getPresentableSignature(member);
                            privUsageProblems.add(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("PullUp.private.used.brief", sign), I18n.getInstance().loadString("PullUp.private.used.full", sign, significantMem)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the descendants tree of the destination class. It returns null when no searcher
        /// manager is available or when the search throws.
        /// </summary>
        public override InheritanceNode getNodeToMakeAbstract()
        {
            SciClass ancestor = getUpDownParameters().getDstClass();
            InheritanceSearcherManager prefs = InheritanceSearcherManager.getInstance();
            if (prefs != null)
            {
                try
                {
                    InheritanceSearcher searcher = prefs.getDescendantsSearcher(new RefactoringInvocationContext(new SciObject[]{ancestor}));
                    return searcher.getDescendantsTree(ancestor);
                }
                catch (RefactoringException)
                {
                    return null;
                }
            } // should !!! not happen

            return null;
        }

        /// <summary>
        /// The source class is returned as the stopping class.
        /// </summary>
        public override SciClass getClassToStop()
        {
            return getUpDownParameters().getSrcClass();
        }

        /// <summary>
        /// True as soon as any entry is both selected and marked abstract.
        /// </summary>
        private bool canMakeParentAbstractNeeded()
        {
            UpDownParameters param = getUpDownParameters();
            for (int i = 0; i < param.getMembersCount(); i++)
            {
                MSInfo info = param.getMemberInfo(i);
                if (info.isSelected() && info.isAbstract())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reference visitor that records, into the worker's significantMem, the first member
        /// outside the selection that refers to the given private member.
        /// </summary>
        private class PrivateMemUsagesSearcher : SciReferenceVisitor
        {
            private SciMember m_member;
            private PullUpWorker m_worker;

            public PrivateMemUsagesSearcher(PullUpWorker enclosingInstance, SciMember mem)
            {
                m_worker = enclosingInstance;
                m_member = mem;
            }

            public virtual Object visitReference(SciReference sciReference)
            {
                // Once a user is recorded, later references are ignored; the target is compared by
                // reference identity.
                if (m_worker.significantMem == null && m_member == sciReference.getReferencedElement())
                {
                    SciMember referer = SciTools.getContainingMember(sciReference);
                    // References not inside a member are skipped.
                    if (referer != null)
                    {
                        MSInfo info = m_worker.getUpDownParameters().getMemberInfo(referer);
                        if (info == null || !info.isSelected())
                        { // not among the members for pulling up
                            m_worker.significantMem = SciTools.getPresentableSignature(referer);
                        }
                    }
                }
                return null;
            }
        }
    }
}
