/*
 * Toggles the $circleView property on selected diagram references and reports a checked state from
 * it. CanApply offers the toggle only when every subject is a non-collection reference and all of
 * them agree on whether the property exists. IsApplicable needs at least one subject reference
 * whose parent is a reference collection. IsCheckedState reads the value on the context's Subject.
 */
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions
{
	public class LollyPopAction : BaseDiagramAction
	{
        public LollyPopAction(AbstractAction.ActionInitializer initializer) : base(initializer)
        {
        }

        public override bool CanProcessSeveralSubjects
        {
            get
            {
                return true;
            }
        }

        public override bool Apply(IActionContext context)
        {
            bool res = false;
            IElementEnumerator enumerator = context.GetSubjects();
            while(enumerator.MoveNext())
            {
                Reference reference = enumerator.CurrentElement as Reference;
                if (reference != null)
                {
                    // The new value depends on whether the property exists, not on its text:
                    // absent gives True, and present, whatever its value, gives False.
                    // bool.ToString writes True or False, which matches the bool.TrueString
                    // comparison in IsCheckedState.
                    bool v = !reference.hasProperty("$circleView");
                    try
                    {
                        reference.setPropertyValue("$circleView", v.ToString());
                        res = true;
                    }
                    catch (VetoException e)
                    {
                    }
                }
            }
            // True if at least one reference was written; subjects that are not references are
            // skipped.
            return res;
        }

        public override bool CanApply(IActionContext context)
        {
            bool canApply = false;
            if (base.CanApply(context))
            {
                bool first = true;
                bool state = true;
                IElementEnumerator enumerator = context.GetSubjects();
                while(enumerator.MoveNext())
                {
                    Reference reference = enumerator.CurrentElement as Reference;
                    // A single non-reference or collection subject disables the action for the
                    // whole selection; with no subjects, canApply stays false.
                    if (reference == null || reference is ReferenceCollection)
                    {
                        canApply = false;
                        break;
                    }

                    // The first reference fixes the expected state. Example: three references, two
                    // with $circleView and one without, give false at the mismatch.
                    bool s = reference.hasProperty("$circleView");
                    if (first)
                    {
                        state = s;
                        canApply = true;
                        first = false;
                    }
                    else if (s != state)
                    {
                        canApply = false;
                        break;
                    }
                }
            }

            return canApply;
        }

        protected override bool IsCheckedState(IActionContext context)
        {
            bool state = false;
            Reference reference = context.Subject as Reference;
            if (reference != null)
            {
                // Checked only when the stored value equals bool.TrueString; an absent property
                // reads as unchecked.
                state = bool.TrueString.Equals(reference.getPropertyValue("$circleView"));
            }
            return state;
        }

        public override bool IsApplicable(IActionContext context)
        {
            bool res = false;
            if (base.IsApplicable(context))
            {
                IElementEnumerator enumerator = context.GetSubjects();
                while(enumerator.MoveNext())
                {
                    // Stops at the first match. The check sits at the top of the loop, so one more
                    // MoveNext happens after a hit.
                    if (res)
                    {
                        break;
                    }

                    Reference reference = enumerator.CurrentElement as Reference;
                    if (reference != null)
                    {
                        Reference parent = reference.getParentReference();
                        if(parent is ReferenceCollection)
                        {
                            res = true;
                        }
                    }
                }
            }

            return res;
        }
    }
}
