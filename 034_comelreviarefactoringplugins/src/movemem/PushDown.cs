/*
 * Registers the push-down refactoring: its menu text, its id "PushDown", its worker and
 * parameters, and which members it accepts. Constructors and members with property 25 are refused,
 * and the localized message explains the selection rule.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.plugins.@base;

namespace com.elrevia.refactoring.plugins.movemem
{
    public class PushDown : MoveMemBase
    {
        public override String getMenuItemName()
        {
            return I18n.getInstance().loadString("PushDown.menuitem.text");
        }

        public override RefactoringWorker createWorker(SciMember[] members)
        {
            return new PushDownWorker(new PushDownParameters(members));
        }

        public override string getId()
        {
            return "PushDown";
        }

        public override String getWrongSelectionMessage()
        {
            return I18n.getInstance().loadString("PushDownMember.selectionShould");
        }

        public override bool isApplicable(SciMember member)
        {
            return !((member.getKind() == com.elrevia.tg.sci.SciElementKind.CONSTRUCTOR) || member.hasProperty(25));
        }
    }
}
