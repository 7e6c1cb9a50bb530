/*
 * Builds on the base create-element action under the name "Destructor", and offers it only while
 * the target has no live destructor. CanApply resolves the parent, which is the subject itself,
 * and scans that parent's children. Children flagged as deleted are skipped, so a class whose only
 * destructor was deleted can get a new one.
 */
using System;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramClass.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

internal class CreateDestructorAction : BaseCreateCodeElementAction
{
    public CreateDestructorAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Destructor")
    {
    }

    public override bool CanApply(IActionContext context)
    {
        bool result = false;
        if(base.CanApply(context))
        {
            Entity subject = GetRealParent(context);
            if(subject != null)
            {
                result = this.CanCreateDestructor(subject);
            }
        }
        return result;
    }

    protected override Entity GetRealParent(IActionContext context)
    {
        return GetRealSubject(context);
    }

    protected bool CanCreateDestructor(Entity entity)
    {
        return !this.HasDestructor(entity);
    }

    private bool HasDestructor(Entity entity)
    {
        bool flag = false;
        // The cast to Container is unchecked, so the subject must be a container of child
        // entities.
        EntityEnumeration enumeration = ((Container) entity).childEntities();
        while(((Enumeration) enumeration).hasMoreElements())
        {
            Entity element = enumeration.next();
            // A child is matched by the metaclass of its unique name, not by its display name, and
            // the loop stops at the first match.
            if(!((Element) element).isDeleted() && "Destructor".Equals(((Element) element).getUniqueName().getMetaclass()))
            {
                flag = true;
                break;
            }
        }
        return flag;
    }
}
