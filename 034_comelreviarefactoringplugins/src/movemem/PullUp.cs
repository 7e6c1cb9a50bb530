/*
 * Registers the pull-up refactoring: its menu text, its id "PullUp", and a worker created from
 * PullUpParameters built from the chosen members.
 */
using System;

using com.ms.vjsharp.lang;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.service;

using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.@base;

namespace com.elrevia.refactoring.plugins.movemem
{
    public class PullUp : MoveMemBase
    {
        public override String getMenuItemName()
        {
            return I18n.getInstance().loadString("PullUp.menuitem.text");
        }

        public override RefactoringWorker createWorker(SciMember[] members)
        {
            return new PullUpWorker(new PullUpParameters(members));
        }

        public override string getId()
        {
            return "PullUp";
        }
    }
}
