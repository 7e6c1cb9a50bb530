using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using DS=Elrevia.Together.DrawingSurface.Shapes;
using DR=Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    internal class TransitionInplace : PropertyShapeInplace
    {
        /// <summary>
        /// No shape is given here, so Text casts Shape to TextShape and depends on the base class
        /// supplying one.
        /// </summary>
        public TransitionInplace (IDiagramElement diagel)
            : base (diagel, (INodeShape)null, null)
        { }

        /// <summary>
        /// Called when the inplace edit ends. It sets the transition value
        /// from the resulted string.
        /// </summary>
        /// <param name="newValue">New node name</param>
        public override void OnEditFinished(string newValue)
        {
            string oldValue = Text;
            // Writes only when the text changed or the old text was empty. The whole string
            // becomes the trigger, with no splitting on a colon.
            if (oldValue == null || oldValue.Length == 0 || !oldValue.Equals(newValue))
            {
                InplaceUtils.setTransitionValue(newValue, Reference);
            }
        }

        /// <summary>
        /// Determines the text shown when open an inplace edit.
        /// </summary>
        public override string Text
        {
            get
            {
                return ((TextShape)Shape).Text;
            }
        }
    }
}
