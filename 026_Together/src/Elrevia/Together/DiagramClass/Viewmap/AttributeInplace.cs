/*
 * Lets the user edit an attribute row in place: it shows the row's current text and, when editing
 * ends, hands the new text to AttributeTranslator.parseDisplayString to update the attribute.
 */
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System;

namespace Elrevia.Together.DiagramClass.Viewmap
{
    public class AttributeInplace : PropertyShapeInplace
    {


        public AttributeInplace(InnerMemberShape shape)
            : base(shape, null)
        {
        }

        public override void OnEditFinished(String newValue)
        {
            String oldValue = Text;
            // Parsing is skipped only when the old text is non-empty and equal to the new value;
            // an empty old text always triggers a parse.
            if ((oldValue == null) || (oldValue.Length == 0) || !oldValue.Equals(newValue))
            {
                AttributeTranslator.parseDisplayString(newValue, Reference.getEntity(), getOptions());
            }
        }
        public override String Text
        {
            get
            {
                // The base was given this InnerMemberShape in the constructor, so the cast reads
                // the row's own text.
                return (Shape as InnerMemberShape).Text;
            }
        }

    }
}
