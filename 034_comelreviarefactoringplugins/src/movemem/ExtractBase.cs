/*
 * Serves as the base for refactorings that start either from selected members of one class or from
 * a set of selected classes. getAction decides which form the selection has and asks the subclass
 * whether it applies and for the menu text. It returns an action that, when performed, has the
 * subclass create a worker and runs it; any other selection gets a dummy action. The helpers turn
 * the input into member signatures: those of the selected members, or those shared by all the
 * selected classes.
 */
namespace com.elrevia.refactoring.plugins.movemem {
    using System;
    using com.elrevia.refactoring.api;
    using com.elrevia.refactoring.plugins.util;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.service;
    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;
    using java.util;

    public abstract class ExtractBase : com.elrevia.refactoring.plugins.@base.RefactoringBase {
        public abstract string getMenuItemName();
        
        public abstract string getMenuItemName(SciClass[] classes);
        
        public abstract string getMenuItemName(SciMember[] members);
        
        public abstract RefactoringWorker createWorker(SciClass[] classes);
        
        public abstract RefactoringWorker createWorker(SciMember[] members);
        
        public abstract bool isApplicable(SciClass[] classes);
        
        public abstract bool isApplicable(SciMember[] members);
        
        /// <summary>
        /// Decides which members of the last class count in the common-signature search; the flag
        /// is true when more than one class was given.
        /// </summary>
        public abstract bool filterMember(SciMember member, bool multipleClasses);
        
        public override IAction getAction(RefactoringInvocationContext context) {
            SciObject[] objs = com.elrevia.refactoring.plugins.util.RefactoringUtils.getSciObjectsFromContext(context);
            // Members of one class are tried first; only a selection that is not that and consists
            // wholly of classes reaches the class branch.
            if (((objs.Length > 0))) {
                SciMember[] members;
                if (SciTools.areMembersOfOneClass(objs)) {
                    members = new SciMember[objs.Length];
                    Util.arrayCopy(objs, members);
                    // If the subclass declines these members, the class branch is not tried and
                    // the dummy action is returned.
                    if (this.isApplicable(members)) {
                        return (new ExtractBase.MembersAction(this, this.getMenuItemName(members), members));
                    }
                }
                else if (Util.areAllOfClass(objs, java.lang.Class.FromType(typeof(SciClass)))) {
                    SciClass[] classes = new SciClass[objs.Length];
                    Util.arrayCopy(objs, classes);
                    if (this.isApplicable(classes)) {
                        return (new ExtractBase.ClassesAction(this, this.getMenuItemName(classes), classes));
                    }
                }
            }
            return (getDummyAction(this.getMenuItemName()));
        }

        /// <summary>
        /// Returns the common signatures in TreeSet order, which for strings is ascending.
        /// </summary>
        public virtual string[] getCommonSignatures(SciClass[] classes){
            java.util.Set commonSigs = this.collectCommonSignatures(classes);
            string[] sigs = new string[commonSigs.size()];
            int i = 0;
            for (java.util.Iterator it = commonSigs.iterator(); it.hasNext();){
                sigs[i++] = (string)it.next();
            }
            return sigs;
        }
       
        public virtual string[] getSignatures(SciMember[] members) {
            // Throws when nothing is selected or when the members belong to more than one class;
            // otherwise returns one signature per member, sorted by Util.sort.
            if (members.Length == 0)
                throw new RefactoringException(I18n.getInstance().loadString("Extract.base.no.member.selected"));
            SciClass cls = null;
            string[] sigs = new string[members.Length];
            
            for (int i = 0; (i < members.Length); i++) {
                SciMember m = members[i];
                SciClass newCls = m.getContainingClass();
                if( cls == null)
                    cls = newCls;
                else if( !newCls.Equals(cls))
                    throw new RefactoringException(I18n.getInstance().loadString("Extract.base.members.of.diff.class"));
                sigs[i] = m.getSignature();
            }
            
            Util.sort(sigs);
            return (sigs);
        }
        
        /// <summary>
        /// Keeps a signature of the last class when that member passes filterMember and every
        /// earlier class has a member with the same signature and kind. For example, if A has field
        /// x and method f(), B has f(), and C has f() and g(), the result is f() alone: g() is
        /// missing from A and B, and x is never looked at because only C is iterated. With one
        /// class there are no maps, so every member passing filterMember with false is kept; an
        /// empty array gives an empty set.
        /// </summary>
        private java.util.Set collectCommonSignatures(SciClass[] classes) {
            java.util.Set map2;
            java.util.Map[] maps;
            int i;
            SciMemberEnumeration en;
            SciMember m;
            string sig;
            int j;
            java.lang.Integer val;
            bool common;
            SciMemberEnumeration en2;
            SciMember m2;
            
            map2 = new TreeSet();
            if (classes.Length == 0) {
                return (map2);
            }
            // One map per class except the last, which is matched against the maps rather than
            // stored.
            maps = new Map[classes.Length - 1];
            for (i = 0; (i < classes.Length); i++) {
                if (i == (classes.Length - 1)) {
                    en = classes[i].members();
                    while (((SciMemberEnumeration)en).hasMoreElements()) {
                        m = en.nextSciMember();
                        if (filterMember(m, ((classes.Length > 1) ? true : false))) {
                            sig = m.getSignature();
                            common = true;
                            for (j = 0; (j < i); j++) {
                                val = (java.lang.Integer)(maps[j].get(sig));
                                // A missing signature or a different kind in any earlier class
                                // rules the member out.
                                if ((val == null)
                                            || (val.intValue() != m.getKind())) {
                                    common = false;
                                    break;
                                }
                            }
                            if (common) {
                                map2.add(sig);
                            }
                        }
                    }
                    
                }
                else {
                    maps[i] = new HashMap();
                    en2 = classes[i].members();
                    while (((SciMemberEnumeration)en2).hasMoreElements()) {
                        m2 = en2.nextSciMember();
                        // A later member with the same signature in a class overwrites the earlier
                        // kind in that class's map.
                        maps[i].put(m2.getSignature(), new java.lang.Integer(m2.getKind()));
                    }
                }
            }
            return (map2);
        }
        
        public ExtractBase() {
        }

        public class MembersAction : com.elrevia.refactoring.@base.AbstractRefactoring.ActionBase {
            private ExtractBase owner;
            
            public readonly SciMember[] members;
            
            public override void actionPerformed() {
                // The worker is created by the subclass when the action runs, not when the menu
                // was built.
                this.owner.run(this.owner.createWorker(this.members));
            }
            
            public MembersAction(ExtractBase owner, string text, SciMember[] members)
                : base(text) {
                this.owner = owner;
                
                this.members = members;
            }
        }
        
        public class ClassesAction : com.elrevia.refactoring.@base.AbstractRefactoring.ActionBase {
            private ExtractBase owner;
            
            public readonly SciClass[] classes;
            
            public override void actionPerformed() {
                this.owner.run(this.owner.createWorker(this.classes));
            }
            
            public ClassesAction(ExtractBase owner, string text, SciClass[] classes)
                : base(text) {
                this.owner = owner;
                
                this.classes = classes;
            }
        }
    }
} 
