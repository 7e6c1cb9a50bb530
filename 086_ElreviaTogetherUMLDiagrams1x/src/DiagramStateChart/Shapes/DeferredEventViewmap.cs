/*
 * Draws a Deferred Event as an inner member row of its owner: the viewmap creates a
 * DefferedEventShape for each one. The shape's label comes from the entity's $name,
 * $event_arguments and $condition, laid out as name(args)[condition]/defer. Parts that are blank
 * are left out, but the /defer suffix is always appended.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using System.Text;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes {
    public class DeferredEventViewmap : InnerNodeViewmap {        
        protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent) {
            return new DefferedEventShape(reference, parent);  
        }
    }
    public class DefferedEventShape : InnerMemberShape {
        public DefferedEventShape(Reference reference, IDiagramElement parent) : base(reference, parent, true) {}

        protected override string getNameLabelText() {
            
            // The cast requires ElementEntity to be a PropertyMap.
            String eventName = ((PropertyMap) ElementEntity).getPropertyValue("$name");
            String eventArguments = ((PropertyMap) ElementEntity).getPropertyValue("$event_arguments");
            String guardCondition = ((PropertyMap) ElementEntity).getPropertyValue("$condition");
            
            // A null $name starts the builder empty. For example, name "save", empty args and
            // condition "dirty" give "save[dirty]/defer".
            StringBuilder result = new StringBuilder(eventName);
            
            if (!isEmpty(eventArguments)) {
                result.Append("(");
                result.Append(eventArguments);
                result.Append(")");
            }
            
            if (!isEmpty(guardCondition)) {
                result.Append("[");
                result.Append(guardCondition);
                result.Append("]");
            }
            
            result.Append("/defer");
            return result.ToString();
        }
        
        /// <summary>
        /// Null or whitespace-only values count as empty, so "  " adds no brackets.
        /// </summary>
        private bool isEmpty(String value) {
            return (value == null || value.Trim().Length == 0);
        }
    }
}
