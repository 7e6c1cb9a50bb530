/*
 * Builds on the base create-element action under the name "Constructor". CanApply offers it only
 * when the base check passes, a subject resolves and DoCustomCheck accepts that subject.
 * GetRealParent returns that same subject, so the new element is placed in the resolved subject
 * itself.
 */
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramClass.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;

internal class CreateConstructorAction : BaseCreateCodeElementAction
{
    public CreateConstructorAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Constructor")
    {
    }

    public override bool CanApply(IActionContext context)
    {
        bool result = false;
        if(base.CanApply(context))
        {
            Entity subject = GetRealSubject(context);
            if(subject != null)
            {
                result = DoCustomCheck(subject);
            }
        }
        return result;
    }

    protected override Entity GetRealParent(IActionContext context)
    {
        return GetRealSubject(context);
    }

    /// <summary>
    /// Hook for subclasses to veto the action; returning true here lets any non-null subject pass.
    /// </summary>
    protected virtual bool DoCustomCheck(Entity objClass)
    {
        return true;
    }
}
