/*
 * Offers the move-members refactoring for a selection of members from one class or struct and,
 * when invoked, runs the worker that the subclass creates for those members. getAction builds a
 * MoveMemAction only when the selection is non-empty, belongs to a single class, and passes the
 * applicability checks. Otherwise it returns a dummy action with the same menu name.
 */
using System;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.@base;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
namespace com.elrevia.refactoring.plugins.movemem
{
    public abstract class MoveMemBase : RefactoringBase
    {
        public abstract string getMenuItemName();
        public abstract com.elrevia.refactoring.service.RefactoringWorker createWorker(SciMember[] members);

        public override IAction getAction(RefactoringInvocationContext context)
        {
            SciObject[] selection = RefactoringUtils.getSciObjectsFromContext(context);
            if (selection.Length > 0 && SciTools.areMembersOfOneClass(selection))
            {
                SciMember[] members = new SciMember[selection.Length];
                // Copies the selected objects into a member array; the one-class check above has
                // already confirmed that they are members.
                com.elrevia.refactoring.plugins.util.Util.arrayCopy
                    (selection, members);
                if (isApplicable(members))
                    return new MoveMemBase.MoveMemAction(this, getMenuItemName(), members);
            }
            return (getDummyAction(getMenuItemName()));
        }

        public override string getWrongSelectionMessage()
        {
            return (I18n.getInstance().loadString("MoveMemBase.selectionShould"));
        }

        /// <summary>
        /// A null or empty array is rejected before members[0] is read. After that, the first
        /// member's class must qualify and then every member must pass the per-member check.
        /// </summary>
        public virtual bool isApplicable(SciMember[] members)
        {
            if (members == null || members.Length <= 0 || !isApplicable(members[0].getContainingClass()))
                return (false);
            {
                for (int i = 0; i < members.Length; i++)
                {
                    if (!isApplicable(members[i]))
                        return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Accepts every member; subclasses can narrow this.
        /// </summary>
        public virtual bool isApplicable(SciMember member)
        {
            return (true);
        }

        /// <summary>
        /// Only classes and structs qualify as source containers.
        /// </summary>
        public virtual bool isApplicable(SciClass cls)
        {
            return (cls.getKind().Equals(com.elrevia.tg.sci.SciElementKind.CLASS) || cls.getKind().Equals(com.elrevia.tg.sci.SciElementKind.STRUCT));
        }

        public class MoveMemAction : AbstractRefactoring.ActionBase
        {
            private MoveMemBase refactoring;
            public readonly SciMember[] members;

            /// <summary>
            /// A new worker is created from the stored members each time the action runs.
            /// </summary>
            public override void actionPerformed()
            {
                refactoring.run(refactoring.createWorker(members));
            }

            public MoveMemAction(MoveMemBase refactoring, string name, SciMember[] members)
                : base(name)
            {
                this.refactoring = refactoring;
                this.members = members;
            }
        }
    }
}
