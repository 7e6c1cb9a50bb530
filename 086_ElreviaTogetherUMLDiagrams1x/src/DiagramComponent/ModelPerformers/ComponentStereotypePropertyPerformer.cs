/*
 * Refuses to switch a component's stereotype to "interface" while the component holds children
 * that do not fit an interface. In every other case it defers to the base property performer.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.ModelBasics.DesignPerformers;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Utils;

    public class ComponentStereotypePropertyPerformer : PropertyPerformer
    {
        public ComponentStereotypePropertyPerformer(string propName)
            : base(propName)
        {
        }

        protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
        {
            // Only the "interface" value is checked here; every other value goes straight to the
            // base check.
            if ("interface" == propValue)
            {
                Container cont = (Container)(element as Entity);
                var enumeration = cont.childEntities();

                while (enumeration.hasMoreElements())
                {
                    Entity childEntity = enumeration.next();

                    // A child passes only if it is a link leaving this element and its metaclass
                    // is none of the three listed. For example, an outgoing Note Link passes,
                    // while an outgoing Supports Link refuses the change.
                    if (LinkHelper.IsLink(childEntity) && ((Link)childEntity).Source == element)
                    {
                        string metaclass = ((Element)childEntity).getUniqueName().getMetaclass();
                        if ("Supports Link" == metaclass
                            || "Dependency Link" == metaclass
                            || "Association Link" == metaclass)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Any child that is not a link starting at this element, such as a nested
                        // component, also blocks the change.
                        return false;
                    }
                }
            }
            return base.CanSetValue(element, propName, propValue, template);
        }
    }
}
