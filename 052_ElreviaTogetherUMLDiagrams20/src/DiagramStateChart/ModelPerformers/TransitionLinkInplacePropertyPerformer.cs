/*
 * Lets a transition label be shown and edited as one string of the form trigger[guard]/effect.
 * GetValue reads the "@__trigger", "@guard" and "@__effect" properties from the entity that
 * ModelSearchHelper.GetEntity finds for the edited element and joins them into that string.
 * CanSetValue and SetValue split typed text back into three parts with InplaceUtils.findEntry,
 * then check or write each part on the same entity. Adding properties is refused, and no property
 * names or properties are listed, so only the combined label is exposed.
 */
using System;
using System.Text;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers {
    /// <summary>
    /// Properies performer for for link transition label editor.
    /// </summary>
    public class TransitionLinkInplacePropertyPerformer : BasicPropertyPerformer {
        /// <summary>
        /// Each part is added only when it is non-null and not just whitespace. For trigger "evt",
        /// guard "x&gt;0" and effect "doIt" the result is "evt[x&gt;0]/doIt"; with only an effect
        /// it is "/doIt"; with nothing set it is the empty string.
        /// </summary>
        protected override string GetValue(Element element, string propName) {
            Entity transLink = (Entity)ModelSearchHelper.GetEntity(element);

            string trigger = transLink.getPropertyValue("@__trigger");
            string effect = transLink.getPropertyValue("@__effect");
            string guard = transLink.getPropertyValue("@guard");

            StringBuilder sb = new StringBuilder();
            if (null != trigger && 0 != trigger.Trim().Length) {
                sb.Insert(0, trigger);
            }

            if (null != guard && 0 != guard.Trim().Length) {
                // Newlines in the guard become spaces so the label stays on one line.
                sb.Append("[" + guard.Replace("\n", " ") + "]");
            }

            if (null != effect && 0 != effect.Trim().Length) {
                sb.Append("/");
                sb.Append(effect);
            }

            return sb.ToString();
        }

        protected override bool CanSetValue(Element element, string propName, string propValue, Element template) {
            // Find the entity that should keep value of the extended properties
            Entity transLink = (Entity)ModelSearchHelper.GetEntity(element);

            // The text is split the same way SetValue splits it, so the check sees the values that
            // would be written. All three properties must accept their new part, and the first
            // refusal returns false.
            String newTrigger = InplaceUtils.findEntry(propValue, '\0');
            String newGuard = InplaceUtils.findEntry(propValue, '[');
            String newEffect = InplaceUtils.findEntry(propValue, '/');

            if (!transLink.canSetPropertyValue("@__trigger", newTrigger)) {
                return false;
            }

            if (!transLink.canSetPropertyValue("@__effect", newEffect)) {
                return false;
            }

            if (!transLink.canSetPropertyValue("@guard", newGuard)) {
                return false;
            }

            return true;
        }

        protected override Property SetValue(Element element, string propName, string propValue, Element template) {
            // Find the entity that should keep value of the extended properties
            Entity transLink = (Entity)ModelSearchHelper.GetEntity(element);

            // Which part of the text findEntry returns depends only on the character passed: '\0'
            // for the trigger, '[' for the guard, '/' for the effect.
            String newTrigger = InplaceUtils.findEntry(propValue, '\0');
            String newGuard = InplaceUtils.findEntry(propValue, '[');
            String newEffect = InplaceUtils.findEntry(propValue, '/');
            
            // The writes run in the order trigger, effect, guard. A VetoException stops the
            // sequence, so any property after the vetoed one keeps its old value, and the
            // exception is not passed on.
            try {
                transLink.setPropertyValue("@__trigger", newTrigger);
                transLink.setPropertyValue("@__effect", newEffect);
                transLink.setPropertyValue("@guard", newGuard);
            } catch (VetoException) {
                // eat exception as in clear.
            }

            // The trigger property is returned whichever part changed.
            return transLink.getProperty("@__trigger");
        }


        /// <summary>
        /// Extra properties cannot be added through the label editor.
        /// </summary>
        protected override bool CanAddProperty(Element element, string propName, string propValue) {
            return false;
        }

        protected override Property AddProperty(Element element, string propName, string propValue) {
            return null;
        }

        /// <summary>
        /// No individual properties are listed for this performer.
        /// </summary>
        protected override PropertyEnumeration Properties(Element element, string propName) {
            return EmptyEnumeration.getPropertyEnumeration();
        }

        protected override System.Collections.ICollection PropertyNames(Element element) {
            // no properties are registered.
            return EMPTY_STRING_COLLECTION;
        }
    }
}
