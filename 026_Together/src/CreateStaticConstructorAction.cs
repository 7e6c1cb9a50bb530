/*
 * Constructor action for static constructors. It is offered only when the class has no existing
 * static constructor. Before creation, it sets the element property "Static" to "True" unless the
 * parent's metaclass is "Module".
 */
using System;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramClass.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

internal class CreateStaticConstructorAction : CreateConstructorAction
{
    public CreateStaticConstructorAction(AbstractAction.ActionInitializer initializer) : base(initializer)
    {
    }

    protected override bool DoCustomCheck(Entity clazz)
    {
        return !this.HasStaticConstructor(clazz);
    }

    protected override void PrepareContext(IActionContext context)
    {
        Entity entity = GetRealParent(context);
        if(entity != null && "Module" != ((Element) entity).getUniqueName().getMetaclass())
        {
            // true.ToString() gives "True", the same string as bool.TrueString, which
            // HasStaticConstructor compares against.
            base.AddElementPropertyToContext(context, "Static", true.ToString());
        }
    }

    private bool HasStaticConstructor(Entity entity)
    {
        bool flag = false;
        EntityEnumeration enumeration = ((Container) entity).childEntities();
        while(((Enumeration) enumeration).hasMoreElements())
        {
            Entity element = enumeration.next();
            if(!((Element) element).isDeleted() && "Constructor".Equals(((Element) element).getUniqueName().getMetaclass()))
            {
                // In a Module, every live constructor counts as static, so one is enough to block
                // another. In other containers, only constructors whose "Static" property equals
                // "True" count.
                if("Module".Equals(((Element) entity).getUniqueName().getMetaclass()) || bool.TrueString.Equals(((PropertyMap) element).getPropertyValue("Static")))
                {
                    flag = true;
                    break;
                }
            }
        }
        return flag;
    }
}
