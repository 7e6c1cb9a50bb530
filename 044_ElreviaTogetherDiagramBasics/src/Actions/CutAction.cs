/*
 * Cuts the non-link selection to the model clipboard, reusing CopyAction's subject filter and its
 * split between a no-op Apply and the work in PostApply. CanApply refuses when any filtered
 * subject has $ReadOnly equal to "True", and otherwise defers to the clipboard's CanCut.
 */
using System;


using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils; 

namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal class CutAction : CopyAction
    {
        public CutAction(AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }

        public override bool CanApply(IActionContext context)
        {
            bool canApply = false;

            Element[] subjects = GetSubjects(context);

            bool readOnly = false;
            for (int i = 0; i < subjects.Length; i++)
            {
                if (bool.TrueString.Equals(subjects[i].getPropertyValue("$ReadOnly")))
                {
                    readOnly = true;
                    break;
                }
            }
            
            if (!readOnly)
            {
                // Unlike CopyAction.CanApply, no VetoException is caught here, so one thrown by
                // CanCut reaches the caller.
                canApply = ModelAccess.getInstance().getModelClipboard().CanCut(subjects);
            }
            return canApply;
        }

        public override bool Apply(IActionContext context)
        {
            return true;
        }

        public override void PostApply(IActionContext context)
        {
            Element[] subjects = GetSubjects(context);
            ModelAccess.getInstance().getModelClipboard().Cut(subjects);
        }
    }
}
