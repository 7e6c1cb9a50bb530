/*
 * Lets a transition label be edited in place as one string built from five entity properties:
 * event name, arguments in brackets (), guard in brackets [], action after / and send clause after
 * ^. GetValue assembles the string in that order. CanSetValue and SetValue both split the edited
 * text with ParseNotation and then check or write the five properties in the same order, so the
 * slot indexes in ParseNotation must match those reads.
 */
using System;
using System.Text;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers {
    public class TransitionInplacePropertyPerformer : BasicInplacePropertyPerformer {
        protected override string GetValue(Element element, string propName) { 
            Entity entity = (Entity) ModelSearchHelper.GetEntity((Element)element);
            // The append order fixes the label layout as name(args)[guard]/action^send. Brackets
            // and prefixes are added by InplaceUtils around each raw property value.
            StringBuilder builder = new StringBuilder();
            builder.Append(entity.getPropertyValue("$event_name"));
            builder.Append(InplaceUtils.addBrackets(entity.getPropertyValue("$event_arguments"), "()"));
            builder.Append(InplaceUtils.addBrackets(entity.getPropertyValue("$guard_condition"), "[]"));
            builder.Append(InplaceUtils.addPrefix(entity.getPropertyValue("$action_expression"), "/"));
            builder.Append(InplaceUtils.addPrefix(entity.getPropertyValue("$send_clause"), "^"));
            return builder.ToString();
        }
        
        protected override bool CanSetValue(Element element, string propName, string propValue, Element aTemplate)
        {
            Entity entity = (Entity) ModelSearchHelper.GetEntity((Element)element);
            // Returns false at the first component the entity refuses, so a string whose parts are
            // only partly acceptable is rejected as a whole.
            string[] components = ParseNotation(propValue);
            if (!entity.canSetPropertyValue("$event_name", components[0])) {
                return false;
            }
            if (!entity.canSetPropertyValue("$event_arguments", components[1])) {
                return false;
            }
            if (!entity.canSetPropertyValue("$guard_condition", components[2])) {
                return false;
            }
            if (!entity.canSetPropertyValue("$action_expression", components[3])) {
                return false;
            }
            if (!entity.canSetPropertyValue("$send_clause", components[4])) {
                return false;
            }

            return true;
        }

        protected override Property SetValue(Element element, string propName, string propValue, Element template)
        {
            Entity entity = (Entity) ModelSearchHelper.GetEntity((Element)element);
            string[] components = ParseNotation(propValue);            
            // A veto from any setter is caught here. Properties written before it keep their new
            // values, and the later ones are not written.
            try {
                entity.setPropertyValue("$event_name", components[0]);
                entity.setPropertyValue("$event_arguments", components[1]);
                entity.setPropertyValue("$guard_condition", components[2]);
                entity.setPropertyValue("$action_expression", components[3]);
                entity.setPropertyValue("$send_clause", components[4]);
            }
            catch (VetoException) {}
            // Whichever part changed, the $event_name property is what is returned.
            return element.getProperty("$event_name");
        }
        
        /// <summary>
        /// Builds a fixed five-slot array: 0 event name, 1 arguments, 2 guard, 3 action, 4 send
        /// clause. Each slot is found by InplaceUtils.findEntry using that part's delimiter, with
        /// '\0' for the leading event name.
        /// </summary>
        private String[] ParseNotation(String value) {
            String[] result = new String[5];
            result[0] = InplaceUtils.findEntry(value, '\0');
            result[1] = InplaceUtils.findEntry(value, '(');
            result[2] = InplaceUtils.findEntry(value, '[');
            result[3] = InplaceUtils.findEntry(value, '/');
            result[4] = InplaceUtils.findEntry(value, '^');
            return result;
        }
    }
}
