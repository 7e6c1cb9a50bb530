/*
 * Once the base link check passes, decides whether a dependency-style link may be created by
 * reading the template's "@stereotype". A "supports" link needs a plain component as source and an
 * interface component as destination. If either end is still unknown, only the parent is checked
 * and must be a plain component. Any other stereotype is refused only when the parent is an
 * interface component.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.ModelBasics.DesignPerformers;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    
    public class DependencyLinkCreatePerformer : DMCreateLinkPerformer
    {
        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
        {
            bool retVal = base.CanCreate(parent, childMetaclass, template, source, destination);
            if (retVal)
            {
                string stereotype = getTemplateElementProperty(template, "@stereotype");
                if (stereotype == "supports")
                {
                    if (destination != null && source != null)
                    {
                        retVal = CheckParticipants(source, destination);
                    }
                    else
                    {
                        // With an end missing, no participant check is possible, so the decision
                        // rests on the parent alone.
                        retVal = IsComponent(parent);
                    }
                }
                else //dependency link
                {
                    retVal = !IsComponentInterface(parent);
                }
            }
            return retVal;
        }
        #region methods
        protected bool CheckParticipants(Element client, Element supplier)
        {
            bool retVal = IsComponent(client) && IsComponentInterface(supplier);
            return retVal;
        }

        protected bool IsComponentInterface(Element element)
        {
            bool retVal = false;
            if (element != null)
            {
                string metaclass = element.getUniqueName().getMetaclass();
                string stereotype = ((PropertyMap)element).getPropertyValue("@stereotype");
                retVal = ("Component" == metaclass && "interface" == stereotype);
            }
            return retVal;
        }

        protected bool IsComponent(Element element)
        {
            bool retVal = false;
            if (element != null)
            {
                string metaclass = element.getUniqueName().getMetaclass();
                string stereotype = ((PropertyMap)element).getPropertyValue("@stereotype");
                // A component with no stereotype (null) counts as plain, because null is not equal
                // to "interface".
                retVal = ("Component" == metaclass && "interface" != stereotype);
            }
            return retVal;
        }
        #endregion
    }
}
