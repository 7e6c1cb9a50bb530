/*
 * Displays an Internal Transition as an inner member row of its state. The viewmap creates
 * InternalTransitionShape, whose label joins $name, $event_arguments, $guard_condition,
 * $action_expression and $send_clause in the form name(args)[guard]/action^send. Null or blank
 * parts are skipped.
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
    public class InternalTransitionViewmap : InnerNodeViewmap {        
        protected override IDiagramElement createInnerDiagramElement(
            Reference reference, IDiagramElement parent) {
            return new InternalTransitionShape(reference, parent);  
        }
    }
    public class InternalTransitionShape : InnerMemberShape {
        public InternalTransitionShape(Reference reference, IDiagramElement parent) : base(reference, parent, true) {}

        protected override string getNameLabelText() {
            
            String eventName = ((PropertyMap) ElementEntity).getPropertyValue("$name");
            String eventArguments = ((PropertyMap) ElementEntity).getPropertyValue("$event_arguments");
            String guardCondition = ((PropertyMap) ElementEntity).getPropertyValue("$guard_condition");
            String actionExpression = ((PropertyMap) ElementEntity).getPropertyValue("$action_expression");
            String sendClause = ((PropertyMap) ElementEntity).getPropertyValue("$send_clause");
            
            // A null $name starts the builder empty. For example, name "entry", action "init" and
            // everything else blank give "entry/init". A null name with args "x" gives "(x)".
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
            
            // Action and send clause get only a leading mark with no closing one, unlike the
            // arguments and guard.
            if (!isEmpty(actionExpression)) {
                result.Append("/");
                result.Append(actionExpression);                
            }
            
            if (!isEmpty(sendClause)) {
                result.Append("^");
                result.Append(sendClause);                
            }
            return result.ToString();
        }
        
        /// <summary>
        /// Whitespace-only values count as empty, matching the check in DefferedEventShape.
        /// </summary>
        private bool isEmpty(String value) {
            return (value == null || value.Trim().Length == 0);
        }
    }
}
