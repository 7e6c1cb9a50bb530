using Elrevia.Together.Core.Util;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.Shapes.Common;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Shapes.Node.Figure;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramBasics.Viewmap.Util;
using Elrevia.Together.DiagramClass.Shapes;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Properties;
using System;
using System.Drawing;

namespace Elrevia.Together.DiagramClass.Viewmap
{
    /// <summary>
    /// Styles an association link on each update from diagram options and element properties:
    /// visibility from "ViewManag.ShowAssociationLinks", line colour and start arrow from the
    /// stereotype or link kind, end arrow from the directed flag, then the text labels. A hidden
    /// link returns at once, so its styling and labels are not refreshed while hidden.
    /// </summary>
    public class AssociationLinkViewmap : LinkViewmap
    {

        protected override void updateCustomProperties(IElementShape shape, IDiagramElement diagel, bool modelChanged)
        {
            shape.Visible = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption("ViewManag.ShowAssociationLinks"));
            if (shape.Visible == false) return;

            String stereotype = diagel.getProperty("@stereotype");
            // The COMMUNICATE stereotype takes precedence: the line is black with no start arrow
            // and "@link" is not read at all.
            if (PropertiesValue.LinkStereotype.COMMUNICATE.Equals(stereotype))
            {
                shape.setPropertyValue("linkprops_linecolor", Color.Black.Name);
                shape.setPropertyValue("linkprops_start_arrow", "pointer_none");
            }
            else
            {
                String link = diagel.getProperty("@link");
                // Aggregation and composition are both navy and differ only by the hollow or
                // filled rhomb; any other link value falls to a blue line with no start arrow.
                if (PropertiesValue.LinkType.AGGREGATION.Equals(link))
                {
                    shape.setPropertyValue("linkprops_linecolor", Color.Navy.Name);
                    shape.setPropertyValue("linkprops_start_arrow", "pointer_rhomb");
                }
                else if (PropertiesValue.LinkType.COMPOSITION.Equals(link))
                {
                    shape.setPropertyValue("linkprops_linecolor", Color.Navy.Name);
                    shape.setPropertyValue("linkprops_start_arrow", "pointer_filledrhomb");
                }
                else
                {
                    shape.setPropertyValue("linkprops_linecolor", Color.Blue.Name);
                    shape.setPropertyValue("linkprops_start_arrow", "pointer_none");
                }
            }

            String isDirectedStr = diagel.getProperty("@directed");
            // Only the DIRECTED value gives an end arrow; every other value, missing included,
            // clears it.
            if (PropertiesValue.LinkDirected.DIRECTED.Equals(isDirectedStr))
            {
                shape.setPropertyValue("linkprops_end_arrow", "pointer_arrow");
            }
            else
            {
                shape.setPropertyValue("linkprops_end_arrow", "pointer_none");
            }

            // Labels are attached after the line style has been set, which matters because the
            // association-class box copies the link's style.
            setAssociationLabels(diagel, shape as ILinkShape);
        }
        /// <summary>
        /// Attaches each label at a numbered slot, each bound to an in-place editor for the same
        /// property: cardinalities at 0 and 4, roles and qualifiers sharing 1 and 5, the
        /// association class at 2 and the main label at 3.
        /// </summary>
        private void setAssociationLabels(IDiagramElement diagel, ILinkShape linkShape)
        {
            String label = diagel.getProperty("@label");
            linkShape.attachLabel("@label", label, 3, new PropertyShapeInplace("@label"));

            String associationAsClass = diagel.getProperty("@associationAsClass");
            // The association-class box is attached only for a non-empty value, drawn as a
            // bordered white rectangle that takes its other style settings from the link.
            if (associationAsClass != null && associationAsClass.Length > 0)
            {
                ITextShapeEx associationShape = new TextShape();
                associationShape.GeomFigure = new RectangleFigure(true, false);
                associationShape.Style.setDefaultStyle(linkShape.Style, true);
                associationShape.Style.NeedDrawBorder = true;
                associationShape.Style.BackgroundColor = Color.White;
                linkShape.attachLabel("@associationAsClass", associationAsClass, 2, associationShape, new PropertyShapeInplace("@associationAsClass"));
            }

            String clientCard = diagel.getProperty("@clientCardinality");
            string clientCardText = null;
            // The raw cardinality is turned into its display name by the converter; when absent,
            // null is passed on as the label text.
            if (clientCard != null) clientCardText = PropValueConverterManager.getConverter().getLinkCardinalityName(clientCard);
            linkShape.attachLabel("@clientCardinality", clientCardText, 0, new PropertyShapeInplace("@clientCardinality"));

            String supplierCard = diagel.getProperty("@supplierCardinality");
            string supplierCardText = null;
            if (supplierCard != null) supplierCardText = PropValueConverterManager.getConverter().getLinkCardinalityName(supplierCard);
            linkShape.attachLabel("@supplierCardinality", supplierCardText, 4, new PropertyShapeInplace("@supplierCardinality"));

            String clientRole = diagel.getProperty("@clientRole");
            linkShape.attachLabel("@clientRole", clientRole, 1, new PropertyShapeInplace("@clientRole"));

            String clientQualifier = diagel.getProperty("@clientQualifier");
            // The client qualifier shares slot 1 with the client role.
            linkShape.attachLabel("@clientQualifier", clientQualifier, 1, new PropertyShapeInplace("@clientQualifier"));

            String supplierRole = diagel.getProperty("@supplierRole");
            linkShape.attachLabel("@supplierRole", supplierRole, 5, new PropertyShapeInplace("@supplierRole"));

            String supplierQualifier = diagel.getProperty("@supplierQualifier");
            // The supplier qualifier shares slot 5 with the supplier role.
            linkShape.attachLabel("@supplierQualifier", supplierQualifier, 5, new PropertyShapeInplace("@supplierQualifier"));
        }
    }
}
