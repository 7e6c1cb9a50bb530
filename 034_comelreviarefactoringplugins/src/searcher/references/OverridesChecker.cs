/*
 * Finds members of descendant classes that override or implement a given set of members, and
 * records each match in a ReferenceSearchResults. The constructor keeps only the members the
 * language helper says can be overridden. It groups them into one Bunch per containing class,
 * keyed by qualified name. searchOverrides then walks namespaces, files, namespace declarations or
 * classes. For every visited class, and every class nested in it, that inherits from a Bunch's
 * class, it compares each member's signature with that Bunch. Progress advances once per visited
 * class, and a cancel request aborts the walk with CancelException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using com.elrevia.refactoring.service.ui;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.api;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    public class OverridesChecker
    {
    
        /// <summary>
        /// Holds the original members being checked. A member in this set is skipped when it is met
        /// during the walk, so it is never reported as an override of another checked member.
        /// </summary>
        private java.util.Set membersToCheck;
        private ProgressIndicator progress;
        /// <summary>
        /// Holds one Bunch per distinct containing class. It is filled in the constructor and
        /// scanned on every class visit.
        /// </summary>
        private Bunch[] ancestorsInfo;
        private ReferenceSearchResults results;
        /// <summary>
        /// Both flags are set from the constructor arguments. For each signature match,
        /// addOverrides requires at least one enabled check to accept the member.
        /// </summary>
        private bool checksOverriden = true;
        private bool checksImplements = true;

        public OverridesChecker(SciElement[] elements, ReferenceSearchResults results, 
            ProgressIndicator progress, bool checksOverrides, bool checksImplements)
        {
            membersToCheck = new java.util.HashSet();
            this.results = results;
            this.progress = progress;
            this.checksOverriden = checksOverrides;
            this.checksImplements = checksImplements;

            // Keying by qualified class name makes members of the same class share one Bunch. For
            // example, members A and B of class N.Foo both land in the Bunch stored under "N.Foo".
            IDictionary ancestors = new Hashtable();

            for (int i = 0; i < elements.Length; i++)
            {
                // Elements that are not members are ignored. So are members whose language has no
                // helper and members the helper says cannot be overridden.
                if (elements[i] is SciMember)
                {
                    SciMember member = (SciMember)elements[i];

                    LanguageHelper lh = LanguageHelperAccess.getLanguageHelper(elements[i]);
                    if (lh != null && lh.canBeOverriden(member))
                    {
                        membersToCheck.add(elements[i]);

                        SciClass containingClass = member.getContainingClass();

                        String key = containingClass.getQualifiedName();

                        Bunch bunch = (Bunch) ancestors[key];

                        if (bunch == null)
                        {
                            bunch = new Bunch(this, containingClass);
                            ancestors[key] = bunch;
                        }
                        bunch.addMember(member);
                    }
                }
            }

            // The Bunches are copied into an array in Hashtable enumeration order, which need not
            // match the order of the input elements.
            ancestorsInfo = new Bunch[ancestors.Count];
            int bunchIndexer = 0;

            IEnumerator it = ancestors.Values.GetEnumerator();

            while (it.MoveNext())
            {
                ancestorsInfo[bunchIndexer++] = (Bunch)it.Current;
            }
        }

        public OverridesChecker(SciElement[] elements, ReferenceSearchResults results, ProgressIndicator progress)
            : this(elements, results, progress, true, true)
        {
        }
        /// <summary>
        /// Returns true only when at least one overridable member was collected and at least one of
        /// the two checks is enabled, so callers can skip the walk otherwise.
        /// </summary>
        public virtual bool needCheck()
        {
            return ((((ancestorsInfo != null) && (ancestorsInfo.Length > 0)) && (this.checksOverriden || this.checksImplements)) == true) ? true : false;

        }

        /// <summary>
        /// Each root may be a namespace, a class, a file or a namespace declaration, and recurse
        /// controls descent into sub-namespaces. A class root is checked itself, along with its
        /// nested classes. Any other root type throws IllegalStateException. CancelException is not
        /// caught here, so it propagates to the caller. A member that matches more than one Bunch
        /// is added to the returned list once per Bunch.
        /// </summary>
        public virtual java.util.Collection/*<SciMember>*/ searchOverrides(java.util.Iterator rootsIter, bool recurse)
        {
            java.util.List/*<SciMember>*/ result = new java.util.ArrayList();
            while (rootsIter.hasNext())
            {
                Object root = rootsIter.next();
                if (root is SciNamespace)
                {
                    collectOverrides(result, (SciNamespace)root, recurse);
                }
                else if (root is SciClass)
                {
                    addOverrides(result, (SciClass)root, true);
                }
                else if (root is SciFile)
                {
                    collectOverrides(result, (SciFile)root, recurse);
                }
                else if (root is SciNamespaceDeclaration)
                {
                    collectOverrides(result, (SciNamespaceDeclaration)root, recurse);
                }
                else
                {
                    throw new java.lang.IllegalStateException("Search roots should be either classes or namespaces");
                }
            }
            return result;
        }

        /// <summary>
        /// Walks one class and its nested classes only for their effect on results, and the
        /// collected list is discarded. A cancel request ends the walk silently instead of
        /// propagating.
        /// </summary>
        public virtual void searchOverrides(SciClass cls)
        {
            try
            {
                addOverrides(new java.util.ArrayList(), cls, false);
            }
            catch (ReferenceSearcher.CancelException)
            {
            }
        }

        /// <summary>
        /// Checks the classes directly in the namespace first, then, if recursion is on, visits
        /// sub-namespaces depth-first.
        /// </summary>
        private void collectOverrides(java.util.Collection/*<SciMember>*/ overrides, SciNamespace ns, bool recurseToSubNamespaces)
        {
            SciClassEnumeration cde = ns.classes();
            while (cde.hasMoreElements())
            {
                addOverrides(overrides, cde.nextSciClass(), true);
            }
            if (recurseToSubNamespaces)
            {
                SciNamespaceEnumeration nse = ns.namespaces();
                while (nse.hasMoreElements())
                {
                    collectOverrides(overrides, nse.nextSciNamespace(), recurseToSubNamespaces);
                }
            }
        }

        /// <summary>
        /// Checks the file's top-level classes. Namespace declarations directly in the file are
        /// always entered; the recursion flag only governs declarations nested inside them.
        /// </summary>
        private void collectOverrides(java.util.Collection/*<SciMember>*/ overrides, SciFile f, bool recurseToSubNamespaces)
        {
            SciObjectEnumeration soe = ((SciContainer)f).objects();
            while (soe.hasMoreElements())
            {
                SciObject o = soe.nextSciObject();
                if (o is SciClass)
                {
                    addOverrides(overrides, (SciClass)o, true);
                }
                else if (o is SciNamespaceDeclaration)
                {
                    collectOverrides(overrides, (SciNamespaceDeclaration)o, recurseToSubNamespaces);
                }
            }
        }

        /// <summary>
        /// A nested namespace declaration is entered only when recursion is on, while classes at
        /// this level are always checked.
        /// </summary>
        private void collectOverrides(java.util.Collection/*<SciMember>*/ overrides, SciNamespaceDeclaration ns, bool recurseToSubNamespaces)
        {
            SciObjectEnumeration soe = ((SciContainer)ns).objects();
            while (soe.hasMoreElements())
            {
                SciObject o = soe.nextSciObject();
                if (o is SciClass)
                {
                    addOverrides(overrides, (SciClass)o, true);
                }
                else if (recurseToSubNamespaces && o is SciNamespaceDeclaration)
                {
                    collectOverrides(overrides, (SciNamespaceDeclaration)o, recurseToSubNamespaces);
                }
            }
        }


        /// <summary>
        /// The cancel check and the progress increment happen once per visited class, nested
        /// classes included, before any comparison.
        /// </summary>
        protected virtual void addOverrides(java.util.Collection/*<SciMember>*/ overrides, SciClass cls, bool checkCancel)
        {
            if (progress.isCancelRequested())
            {
                throw new ReferenceSearcher.CancelException();
            }
            progress.increment();
            for (int i = 0; i < ancestorsInfo.Length; i++)
            {
                // A Bunch's own class is skipped, so its members are not compared against
                // themselves.
                if (!cls.Equals(ancestorsInfo[i].getContainingClass()))
                {
                    // Only classes that inherit from the Bunch's class have their members compared
                    // with it.
                    if (SciUtil.isInheritor(cls, ancestorsInfo[i].getContainingClass(), true))
                    {
                        addOverrides(cls, overrides, ancestorsInfo[i]);
                    }
                }
            }
            // Nested classes are visited recursively whether or not the outer class matched any
            // Bunch, and each visit advances progress.
            SciClassEnumeration nestedClassesEnum = cls.innerClasses();
            while (nestedClassesEnum.hasMoreElements())
            {
                addOverrides(overrides, nestedClassesEnum.nextSciClass(), true);
            }
        }

        protected virtual void addOverrides(SciClass descendant, java.util.Collection/*<SciMember>*/ overrides, Bunch bunch)
        {
            SciMemberEnumeration membersOfDescendant = descendant.members();
            while (membersOfDescendant.hasMoreElements())
            {
                addOverrides(overrides, membersOfDescendant.nextSciMember(), bunch);
            }
        }

        /// <summary>
        /// A member matches when its signature is a key in the Bunch. For interface-kind classes
        /// the Bunch also stores keys prefixed with the class name, so a signature carrying either
        /// prefix matches too.
        /// </summary>
        protected virtual void addOverrides(java.util.Collection/*<SciMember>*/ overrides, SciMember mem, Bunch bunch)
        {

            if (!getMembersToCheck().contains(mem))
            {
                LanguageHelper lh = LanguageHelperAccess.getLanguageHelper(mem);
                String signature = mem.getSignature();

                if (bunch.containsSignature(signature))
                {
                    SciMember overriden = bunch.getMemberBySignature(signature);
                    // This branch runs only if the signature key maps to a null member; the case
                    // is logged and nothing is recorded.
                    if (overriden == null)
                    {
                        Logger.getLogger().severe("Can't find overriden member by signature: class=" +
                            bunch.getContainingClass().getQualifiedName() +
                            " signature=" + signature);
                    }
                    else
                    {
                        // The override is recorded, and the member returned, only when an enabled
                        // check (overriding or implementing) accepts it.
                        if ((checksOverriden && lh.canOverride(mem)) ||
                            (checksImplements && lh.canImplement(mem)))
                        {

                            results.addOverride(mem, overriden);
                            overrides.add(mem);
                        }
                    }
                }
                else
                {
                    //if this was a member needing an override mark it for rename.  This
                    //covers members which aren't declared as override in C#
                    if (checksImplements && lh.isOverrideWithDifferentName(mem, bunch.members()))
                    {
                        // A member matched this way is returned in the list but is not passed to
                        // results.addOverride, unlike a signature match.
                        overrides.add(mem);
                    }
                }
            }
        }

        protected virtual java.util.Set getMembersToCheck()
        {
            return membersToCheck;
        }

        /// <summary>
        /// Indexes one class's checked members by signature. The enclosing instance passed to the
        /// constructor is not stored.
        /// </summary>
        public class Bunch
        {
            private SciClass containingClass;
            private java.util.Map /*<String, SciMember>*/ membersBySignature;

            public Bunch(OverridesChecker enclosingInstance, SciClass cls)
            {
                membersBySignature = new java.util.HashMap();
                this.containingClass = cls;
            }

            public virtual SciClass getContainingClass()
            {
                return containingClass;
            }
            public virtual bool containsSignature(System.String sign)
        {
            return membersBySignature.containsKey(sign);
        }

            public virtual void addMember(SciMember mem)
            {
                membersBySignature.put(mem.getSignature(), mem);

                SciClass containingClass = mem.getContainingClass();
                // For this kind, each member also gets two prefixed keys. For example, signature s
                // in class I, qualified N.I, is stored under "s", "I.s" and "N.I.s".
                if (containingClass.getKind() == 3)
                {
                    // all members of interface are public by default
                    membersBySignature.put(containingClass.getName() + '.' + mem.getSignature(), mem);
                    membersBySignature.put(containingClass.getQualifiedName() + '.' + mem.getSignature(), mem);
                }
            }

            /// <summary>
            /// Because of the extra keys, the returned values can contain the same member up to
            /// three times.
            /// </summary>
            public virtual java.util.Collection/*<SciMember>*/ members()
            {
                return membersBySignature.values();
            }

            public virtual SciMember getMemberBySignature(System.String signature)
            {
                return (SciMember)membersBySignature.get(signature);
            }
        }
    }
}
