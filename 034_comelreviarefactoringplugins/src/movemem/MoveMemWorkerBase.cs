/*
 * Provides the steps shared by the refactorings that move members between related classes, working
 * from the MSInfo entries in the parameters. prepare sorts the selected entries first.
 * addDependents uses a cross-reference of the source class to add related members as unselected
 * entries. Other methods copy members into the destination, make ancestor members abstract, turn
 * descendant members into overrides or implementations, and rewrite references to moved statics.
 * Most edits are queued on the changes list instead of being applied at once. ExpImpChanger finds
 * explicit implementations of the moved members in inheriting classes and queues changes that
 * rename them to the destination.
 */
using System;

using java.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;

using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.searcher.inheritance;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;

namespace com.elrevia.refactoring.plugins.movemem
{
    abstract public class MoveMemWorkerBase : RefactoringWorkerBase
    {
        public MoveMemWorkerBase(MoveMemParametersBase parameters) : base(parameters)
        {
        }

        public virtual MoveMemParametersBase getMoveMembersParameters()
        {
            return (MoveMemParametersBase)(getParameters());
        }

        public override void  init()
        {
        }

        /// <summary>
        /// Sorting must happen before base.prepare so that later steps see the selected entries in
        /// sorted order.
        /// </summary>
        public override void  prepare()
        {
            getMoveMembersParameters().sortSelectedMemberInfos();
            base.prepare();
        }

        /// <summary>
        /// Finds every reference to the static members among the entries and queues changes so
        /// those references point at the destination class. If nothing is static, no search is run.
        /// </summary>
        public virtual void  prepareMovingStatics(SciClass sourceClass, String destinationClassName, String destinationNamespaceName)
        {
            SciMemberList staticMembers = getStaticMembers(sourceClass);
            if (!staticMembers.isEmpty())
            {
                String message = I18n.getInstance().loadString("MoveMemWorkerBase.statics.search.progress");
                ReferenceSearcher searcher = new ReferenceSearcher(UiFactoryAccess.getFactory().createProgressIndicator(message));
                // A failed search ends the refactoring with an exception that has an empty
                // message.
                if (!searcher.search(SciCollectionUtil.toArray(staticMembers.elements())))
                {
                    throw new RefactoringException("", false); // No user message
                }
                prepareStaticMemberChanges(staticMembers, sourceClass, destinationClassName, destinationNamespaceName, searcher.getResults());
            }
        }

        private void  prepareStaticMemberChanges(SciMemberList members, SciClass sourceClass, String destinationClassName, String destinationNamespaceName, ReferenceSearchResults results)
        {
            StaticMemberRefChanger changer = new StaticMemberRefChanger(this, members, sourceClass, destinationClassName, destinationNamespaceName);
            changer.addChanges(results);
        }

        /// <summary>
        /// Iterates over every entry, selected or not, and resolves each one in the source class by
        /// signature.
        /// </summary>
        public virtual SciMemberList getStaticMembers(SciClass sourceClass)
        {
            SciMemberList memList = new SciMemberList();
            MoveMemParametersBase param = getMoveMembersParameters();
            for (int i = 0; i < param.getMembersCount(); i++)
            {
                SciMember mem = param.getMemberInfo(i).getMember(sourceClass);
                if (mem.hasProperty(com.elrevia.tg.sci.SciProperty.STATIC))
                {
                    memList.add(mem);
                }
            }
            return memList;
        }

        /// <summary>
        /// Copies the member through the changer; the result is null when the copy fails. If the
        /// copy's visibility differs from the entry's and the property may be set, the copy gets
        /// the entry's visibility.
        /// </summary>
        public virtual SciMember createMemberInDestination(SciMember member, SciClass destinationClass, MSInfo info)
        {
            SciMember newMem = getChanger().copyMember(member, destinationClass);
            if (newMem != null)
            {
                if (!info.getVisibility().match(newMem) && newMem.canSetProperty(info.getVisibility().getSciProperty(), true))
                {
                    newMem.setProperty(info.getVisibility().getSciProperty(), true);
                }
            }
            return newMem;
        }

        /// <summary>
        /// Runs only for entries marked abstract. The containing class is made abstract first, if
        /// it is not already and may be, because an abstract member needs an abstract class. Then a
        /// MakeAbstractChange is queued unless the member is already abstract.
        /// </summary>
        public virtual void  processAncestorMember(SciMember mem, MSInfo info)
        {
            if (info.isAbstract())
            {
                SciClass containingClass = mem.getContainingClass();
                if (!getLanguageHelper().isAbstract(containingClass) && containingClass.canSetProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT, true))
                {
                    containingClass.setProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT, true);
                }
                if (!getLanguageHelper().isAbstract(mem))
                {
                    makeAbstract(mem);
                }
            }
        }

        /// <summary>
        /// For an abstract entry, brings the member left in the descendant into line with the new
        /// abstract member in the ancestor. It queues a visibility change if needed. Under a class
        /// ancestor it makes the member override; under an interface ancestor it makes the member
        /// implement the interface member.
        /// </summary>
        public virtual void  processDescendantMember(SciMember member, MSInfo info, SciClass ancestor, SciMember memberInAncestor)
        {
            if (info.isAbstract())
            {
                int sciProp = info.getVisibility().getSciProperty();

                if (!member.hasProperty(sciProp))
                {
                    getChangesList().add(new VisibilityChange(member, sciProp));
                }
                if (!SciTools.isInterface(ancestor))
                {
                    // In C#, when you make a member in the derived class abstract, 
                    // it has to be override too. But you can't make an overriden 
                    // member abstract, so first we have to delete nodes in the 
                    // derived class.
                    if (memberInAncestor == null || !memberInAncestor.isDeleted())
                    {
                        // If the ancestor member is deleted, no override is added.
                        if (getLanguageHelper().canMakeOverride(member))
                        {
                            getLanguageHelper().makeOverride(member, true);
                        }
                    }
                }
                else
                { // the parent is an interface
                    // No ancestor member means there is nothing to bind the implementation to, so
                    // nothing is done.
                    if (memberInAncestor != null)
                    {
                        getLanguageHelper().makeImplement(member, memberInAncestor);
                    }
                }
            }
        }

        /// <summary>
        /// The node keeper's open info for this signature is cleared before the member is deleted.
        /// </summary>
        public virtual void  deleteMember(SciMember mem)
        {
            getNodesKeeper().changeOpenInfo(mem.getSignature(), null, null);
            getChanger().delete(mem);
        }

        /// <summary>
        /// Only queues the change; the member is not edited until the changes list is applied.
        /// </summary>
        public virtual void  makeAbstract(SciMember newMem)
        {
            getChangesList().add(new MakeAbstractChange(newMem));
        }

        /// <summary>
        /// The result depends only on the selection flag of the entry.
        /// </summary>
        public virtual bool sourceMemberWillBeChanged(MSInfo info, SciClass sourceClass)
        {
            return info.isSelected();
        }

        public override bool _canRefactor()
        {
            return checkParameters();
        }


        /// <summary>
        /// Adds related members to the parameters so they can be moved together. When moving up it
        /// takes the member's servers from the cross-reference; otherwise it takes its clients.
        /// Each related member is recorded as a dependency and, if it has no entry yet, added
        /// unselected.
        /// </summary>
        public virtual void  addDependents(SciClass source, bool movingUp)
        {
            CrossRef crossref = new CrossRef();
            crossref.processClass(source);
            MoveMemParametersBase param = getMoveMembersParameters();
            // The count is read on every pass, so if addMember raises getMembersCount, members
            // added here are processed in later passes as well.
            for (int i = 0; i < param.getMembersCount(); i++)
            {
                SciMember member = param.getMemberInfo(i).getMember(source);
                SciMemberEnumeration enm;
                if (movingUp)
                {
                    enm = crossref.getServers(member, true).elements();
                }
                else
                {
                    enm = crossref.getClients(member, true).elements();
                }
                while (enm.hasMoreElements())
                {
                    SciMember dependentMember = enm.nextSciMember();
                    param.addDependency(member, dependentMember);
                    // The entry check stops a member that is already listed from being added
                    // twice.
                    if (param.getMemberInfo(dependentMember) == null)
                    {
                        param.addMember(dependentMember, false);
                    }
                }
                // Some members also need the opposite direction tracked, as the existing note
                // shows for an assignment and a call. These members also get dependencies from the
                // other cross-reference list.
                if (getLanguageHelper().shouldAddBackwardDependency(member))
                { // (a.Member = value) <-> (a.Member(value))
                    if (movingUp)
                    {
                        enm = crossref.getClients(member, true).elements();
                    }
                    else
                    {
                        enm = crossref.getServers(member, true).elements();
                    }
                    while (enm.hasMoreElements())
                    {
                        SciMember m = enm.nextSciMember();
                        param.addDependency(member, m);
                        if (param.getMemberInfo(m) == null)
                        {
                            param.addMember(m, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Use in this order: construct it, call search, then call addChanges. The constructor
        /// builds the signatures to look for, search fills the member set from the whole project,
        /// and addChanges queues one rename per member found.
        /// </summary>
        public class ExpImpChanger
        {
            /// <summary>
            /// Three spellings per selected signature: bare, prefixed with the simple class name,
            /// and prefixed with the qualified class name; for signature "Foo()" in class N.C that
            /// gives "Foo()", "C.Foo()" and "N.C.Foo()".
            /// </summary>
            private Set m_expImpSigns; //explicit implementation signs
            private SciClass m_sourceClass;
            private String m_fullDestName;
            /// <summary>
            /// A set, so a member reached more than once yields only one change.
            /// </summary>
            private SciMemberSet m_expImpMembers; //explicit implementation in the subclasses
            // of the source class
            private MoveMemWorkerBase m_worker;

            public ExpImpChanger(MoveMemWorkerBase enclosing, SciClass source, String dstName, String dstNspName)
            {
                this.m_worker = enclosing;
                m_expImpSigns = new HashSet();
                m_expImpMembers = new SciMemberSet();
                m_sourceClass = source;
                // With namespace "Ns" and name "Dst" this gives "Ns.Dst"; with an empty namespace
                // it gives just "Dst".
                m_fullDestName = dstNspName.Length > 0 ? (dstNspName + ".") + dstName : dstName;
                MoveMemParametersBase param = enclosing.getMoveMembersParameters();
                for (int i = 0; i < param.getMembersCount(); i++)
                {
                    MSInfo info = param.getMemberInfo(i);
                    if (info.isSelected())
                    {
                        //add explicit implementation stuff...
                        String sign = info.getSignature();
                        m_expImpSigns.add(sign);
                        m_expImpSigns.add((source.getName() + ".") + sign);
                        m_expImpSigns.add((source.getQualifiedName() + ".") + sign);
                    }
                }
            }

            /// <summary>
            /// Only interfaces and classes that inherit the source class are searched; every other
            /// kind is skipped.
            /// </summary>
            public virtual void  searchInClass(SciClass cls)
            {
                // search for explicit impl.
                switch (cls.getKind())
                {
                    case com.elrevia.tg.sci.SciElementKind.INTERFACE:
                        //if class is an interface which inherits the source class
                        if (SciUtil.isInheritor(cls, m_sourceClass, true))
                        {
                            searchExpImpl(cls);
                        }
                        break;
                    case com.elrevia.tg.sci.SciElementKind.CLASS:
                        // if class inherits the source class
                        if (SciUtil.isInheritor(cls, m_sourceClass, true))
                        {
                            searchExpImpl(cls);
                        }
                        break;
                    default:
                        break;
                }
            }

            private void  searchExpImpl(SciClass cls)
            {
                SciMemberEnumeration enm = cls.members();
                while (enm.hasMoreElements())
                {
                    SciMember member = enm.nextSciMember();
                    String sign = member.getSignature();
                    String name = member.getName();
                    // A member counts only if its signature is one of the collected spellings and
                    // its name contains a dot, which marks it as an explicit implementation.
                    if (m_expImpSigns.contains(sign) && name.IndexOf('.') >= 0)
                    {
                        m_expImpMembers.add(member);
                    }
                }
            }
            public virtual void  search()
            {
                // The processor passes each class of the project model to searchInClass.
                AbstractClassSearcher searcher = new AnonymousClassProcessor(this);
                try
                {
                    // A RefactoringException from the model search is passed on, so an incomplete
                    // search stops the refactoring.
                    searcher.searchModel(m_sourceClass.getProject());
                }
                catch (RefactoringException)
                {
                    throw;
                }
            }

            public virtual void  addChanges()
            {
                SciMemberEnumeration enm = m_expImpMembers.elements();
                while (enm.hasMoreElements())
                {
                    SciMember member = enm.nextSciMember();
                    // Each match is renamed to the full destination name built in the constructor.
                    this.m_worker.getChangesList().add(new ExplicitImplementationChange(member, m_fullDestName));
                }
            }

            /// <summary>
            /// Adapter that lets the class searcher pass each visited class back to the
            /// ExpImpChanger that created it.
            /// </summary>
            public class AnonymousClassProcessor : AbstractClassSearcher
            {
                public override void  processClass(SciClass cls)
                {
                    enclosingInstance.searchInClass(cls);
                }
                private void  InitBlock(ExpImpChanger enclosingInstance)
                {
                    this.enclosingInstance = enclosingInstance;
                }
                private ExpImpChanger enclosingInstance;
                public AnonymousClassProcessor(ExpImpChanger enclosingInstance)
                {
                    InitBlock(enclosingInstance);
                }
            }
        }
    }
}
