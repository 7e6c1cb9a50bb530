/*
 * Operation-creating action whose menu text depends on the subject's language. A "$language"
 * property of "vbnet" gives the "text_create_function" resource string. Any other value, or no
 * value, gives "text_create_method".
 */
using System;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramClass.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

internal class CreateOperationAction : BaseCreateCodeElementAction
{
    public CreateOperationAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Operation")
    {
    }

    public override IActionUIDescriptor GetUIDescriptor(IActionContext context)
    {
        // The result is null unless the base returns an ActionUIDescriptor. When it does but no
        // subject resolves, the descriptor comes back with the base's text unchanged.
        IActionUIDescriptor descriptor = base.GetUIDescriptor(context) as ActionUIDescriptor;
        if(descriptor is ActionUIDescriptor)
        {
            Entity subject = base.GetRealSubject(context);
            if(subject != null)
            {
                // The literal is the receiver of Equals, so a missing property value gives false
                // instead of throwing.
                if("vbnet".Equals(((PropertyMap) subject).getPropertyValue("$language")))
                {
                    ((ActionUIDescriptor) descriptor).SetUIResourceText(ActionUIResource.Text, ResourcesAccess.ResManager.CallerResourceProvider().GetString("text_create_function"));
                }
                else
                {
                    ((ActionUIDescriptor) descriptor).SetUIResourceText(ActionUIResource.Text, ResourcesAccess.ResManager.CallerResourceProvider().GetString("text_create_method"));
                }
            }
        }
        return descriptor;
    }
}
