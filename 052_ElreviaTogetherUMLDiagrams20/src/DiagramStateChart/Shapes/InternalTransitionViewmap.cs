using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using System.Text;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// Viewmap implementation for inner nodes of the InternalTransition type
    /// </summary>
    internal class InternalTransitionViewmap : InnerNodeViewmap
    {
        /// <summary>
        /// Creates the inner shapes that list internal transitions inside a state's compartment.
        /// </summary>
        public InternalTransitionViewmap() : base() { }

        protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
        {
            return new InternalTransitionShape20(reference, parent);
        }
    }
    /// <summary>
    /// Diagram element implementation for inner nodes of the InternalTransition type
    /// </summary>
    public class InternalTransitionShape20 : ExtendedInnerMemberShape
    {
        public InternalTransitionShape20(Reference reference, IDiagramElement parent)
            : base(reference, parent, true)
        {
            // The default name editor is replaced so that the name and the trigger are edited
            // together as a single "name: trigger" string.
            NameInplace = new TransitionInplace(this, NameLabelShape);
        }

        internal string Text
        {
            get
            {
                // Builds "name: trigger", for example "t1: evt". If the trigger is null or only
                // whitespace, the text is just the name.
                StringBuilder sb = new StringBuilder();
                sb.Append(((PropertyMap)ElementReference.getEntity()).getPropertyValue("$name"));
                string trigger = InplaceUtils.getTransitionValue(ElementReference);
                if (trigger != null && trigger.Trim().Length > 0)
                {
                    sb.Append(": " + trigger);
                }
                return sb.ToString();
            }
        }

        protected override string getNameLabelText()
        {
            string text = Text;
            // When both name and trigger are blank, a resource string takes their place so the
            // compartment line is not rendered empty.
            if (text.Trim().Length == 0)
            {
                text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("InternalTransitionShape.EmptyLineString");
            }
            return text;
        }
        /// <summary>
        /// Inplace implementation for the 'name' and 'trigger' properties
        /// </summary>
        internal class TransitionInplace : PropertyShapeInplace
        {
            public TransitionInplace(IDiagramElement diagel, INodeShape shape)
                : base(diagel, shape, null)
            { }

            /// <summary>
            /// Called when the inplace edit ends. It sets the Name and the transition
            /// value from the resulted string.
            /// </summary>
            /// <param name="newValue">New node name</param>
            public override void OnEditFinished(string newValue)
            {
                // The text is split at the first colon only. "a:b:c" gives the name "a" and the
                // trigger "b:c". The part after the colon keeps its leading space, for example "
                // evt" from "t1: evt".
                int i = newValue.IndexOf(":");
                if (i >= 0)
                {
                    InplaceUtils.setPropertyValue(Reference, "$name", newValue.Substring(0, i));
                    InplaceUtils.setTransitionValue(newValue.Substring(i + 1), Reference);
                }
                else
                {
                    // When there is no colon, the whole text becomes the name and the trigger is
                    // cleared to null.
                    InplaceUtils.setPropertyValue(Reference, "$name", newValue);
                    InplaceUtils.setTransitionValue(null, Reference);
                }
            }

            /// <summary>
            /// Determines the text shown when open an inplace edit.
            /// </summary>
            public override string Text
            {
                get
                {
                    // The editor opens on the combined text, not the label text, so a placeholder
                    // resource string never shows up in the editor.
                    return ((InternalTransitionShape20)Element).Text;
                }
            }
        }
    }
}
