/*
 * Creates and refreshes the attribute rows shown inside class shapes. createShape builds an inner
 * member shape with an AttributeInplace editor for in-place editing. updateCustomProperties shows
 * the row only when attributes and members are enabled and the visibility is "0" or non-public
 * members are enabled. It then sets the text from AttributeTranslator.getDisplayString and
 * underlines static attributes.
 */
using System;
using System.Drawing;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.DiagramBasics.Viewmap.Util;

namespace Elrevia.Together.DiagramClass.Viewmap
{
    public class AttributeViewmap : MutableNodeViewmap
    {
        protected override IElementShape createShape(IDiagramElement diagel)
        {
            InnerMemberShape shape = createInnerShape(diagel, false) as InnerMemberShape;

            IShapeInplace inplaceEditor = new AttributeInplace(shape);
            shape.addShapeInplace(inplaceEditor);

            return shape;
        }

        protected override void updateCustomProperties(IElementShape shape, IDiagramElement diagel, bool modelChanged)
        {
            // Captured before Visible is reassigned, so a row that has just become visible is
            // detected below.
            bool wasVisible = shape.Visible;
            bool showAttributesWanted = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption("ViewManag.ShowAttributes"));
            bool membersDisplayed = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption("ViewManag.ShowMembers"));
            bool nonPublicMembersDisplayed = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption("ViewManag.ShowNonPublicMembers"));
            String visibility = diagel.getProperty("Visibility");
            // "0" is the visibility code parseDisplayString writes for "public".
            shape.Visible = showAttributesWanted && membersDisplayed && (visibility.Equals("0") || nonPublicMembersDisplayed);

            if (shape.Visible)
            {
                String displayString = AttributeTranslator.getDisplayString(diagel.ElementReference, DiagramOptions);
                shape.setPropertyValue("$name", displayString);
                // The underline is refreshed only after a model change or on becoming visible;
                // otherwise the style from the last update stays.
                if (modelChanged || !wasVisible)
                {
                    bool isStatic = ViewmapUtil.convertFromString(diagel.getProperty("Static"));
                    ((shape as IElementNodeShape)).Style.updateStyle(System.Drawing.FontStyle.Underline, isStatic);
                }
            }
        }

    }
}
