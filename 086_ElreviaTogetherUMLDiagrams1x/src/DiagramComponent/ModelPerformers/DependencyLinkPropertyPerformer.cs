/*
 * Checks property changes on dependency links. A new "@stereotype" is allowed only if the link's
 * parent container could create a link of the same metaclass. That test uses a template built for
 * the new stereotype with the link's current source and destination. All other properties use the
 * base check.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Utils;
    using Elrevia.Together.ModelBasics.DesignPerformers;
    
    public class DependencyLinkPropertyPerformer : DesignToSourceLinkPropertyPerformer
    {
        protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
        {
            bool retVal = false;

            switch (propName)
            {
                case "@stereotype":
                    retVal = CheckRelink(propValue, element as Entity);
                    break;
                default:
                    retVal = base.CanSetValue(element, propName, propValue, template);
                    break;
            }
            return retVal;
        }

        private bool CheckRelink(string stereotype, Entity linkEntity)
        {
            // A null link, or an element that is not an Entity, is allowed.
            bool retVal = true;
            if (linkEntity != null)
            {
                Entity parent = linkEntity.getParent();
                Entity template = DMPerformerUtil.GetTemplateForStereotype(stereotype);
                // The template carries the link's current ends, so the container judges the link
                // as it would exist with the new stereotype.
                TemplateHelper.FillTemplateForLink(template, ((Link)linkEntity).Source as Entity, ((Link)linkEntity).Destination as Entity);

                try
                {
                    // Assumes the parent is a Container.
                    retVal = ((Container)parent).canCreateChildEntity(linkEntity.getUniqueName().getMetaclass(), template);
                }
                catch (VetoException)
                {
                    // A veto from the container becomes a refusal and is not passed on to the
                    // caller.
                    retVal = false;
                }
            }
            return retVal;
        }
    }
}
