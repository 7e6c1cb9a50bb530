using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers {
    /// <summary>
    /// Properies performer for Transition in statechart.
    /// </summary>
    class TransitionPropertiesPerformer : PropertiesPerformer {
        /// <summary>
        /// If an "effect" link exists, the effect is shown in converted form from that link's
        /// destination. Otherwise the stored text value is shown.
        /// </summary>
        protected override string GetValue(Element element, string propName) {
            Entity src = element as Entity;
            if (null == src) {
                return "";
            }

            string ret = "";

            switch (propName) {
            case "@__effect": {
                    Entity effect = PerformerUtils.FindChildLink(src, "effect");
                    if (null != effect) {
                        ret = ConvertUtils.ConvertToInternalForm(effect.Destination);
                    } else {
                        ret = base.GetValue(element, propName);
                    }
                }
                break;
            default:
                ret = base.GetValue(element, propName);
                break;
            }

            return ret;
        }

        protected override Property SetValue(Element element, string propName, string propValue, Element aTemplate) {
            // Find the specified element is the entity that should keep value
            Entity link = element as Entity;
            if (null == link) {
                return null;
            }

            // Perform actual set
            Property ret = null;

            // If propValue resolves to a model entity, an "effect" link to it is created and the
            // stored text is cleared to null. Otherwise all effect links are deleted and the text
            // is stored, so a link and text are never both set by this method. The link branch
            // replaces any earlier effect links.
            switch (propName) {
            case "@__effect": {
                    // Find the specified element in first
                    Entity activity = ConvertUtils.GetLinkedEntity(propValue);
                    if (null != activity) {
                        PerformerUtils.DeleteChildLinks(link, "effect");
                        Entity controlActionTemplate = ModelAccess.getInstance().createEntityTemplate();

                        TemplateHelper.CreateTemplateForLink(ref controlActionTemplate, link, activity);
                        Entity controlActionEntity = link.createChildEntity("effect", controlActionTemplate);
                        if (null != controlActionEntity) ret = base.SetValue(element, propName, null, aTemplate); ;
                    } else {
                        // Clear all effect links.
                        PerformerUtils.DeleteChildLinks(link, "effect");

                        ret = base.SetValue(element, propName, propValue, aTemplate);
                    }
                }
                break;
            default:
                ret = base.SetValue(element, propName, propValue, aTemplate);
                break;
            }

            return ret;
        }
    }
}
