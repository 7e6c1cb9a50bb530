/*
 * Builds the node shape for an interface from six children added in a fixed order: a
 * right-aligned, full-width text filled from the "ExtendsText" property, a smaller centred marker
 * text, the stereotype, an italic name, and two expandable compartments for methods and
 * properties. Only the two compartments' content shapes are registered as ElementShapeContainers.
 * addElementShape and removeElementShape route a member shape by its metaclass string ("Operation"
 * or "Property") into or out of the matching compartment. Any other metaclass is ignored without
 * error.
 */
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Shapes.Styles;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using System;
using System.Drawing;

namespace Elrevia.Together.DiagramClass.Shapes
{
    public class InterfaceShape : NamedStereoTopShape
    {
        /// <summary>
        /// Holds the extends text; its Text changes only through setPropertyValue with
        /// "ExtendsText".
        /// </summary>
        private MultiTextShape textShape;
        private ExpandableShape methodsShape;
        private ExpandableShape propertiesShape;

        public InterfaceShape()
            : base()
        {
            textShape = new MultiTextShape();
            textShape.Alignment = TextShape.RIGHT_ALIGNMENT;
            textShape.UseWholeWidth = true;

            TextShape interfaceMarkShape = new TextShape();
            interfaceMarkShape.Alignment = TextShape.CENTER_ALIGNMENT;

            // The marker is drawn two points below the inherited font size, so it reads smaller
            // than the name.
            interfaceMarkShape.Style.FontSizeDiffPT = -2;
            interfaceMarkShape.Text = ResManager.CallerResourceProvider().GetString("ClassShape.InterfaceMark");

            // The name is italic, the same style applied to every member added below.
            NameLabelShape.Style.updateStyle(FontStyle.Italic, true);

            methodsShape = new ExpandableShape();
            methodsShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            methodsShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("ClassShape.Methods");
            propertiesShape = new ExpandableShape();
            propertiesShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            propertiesShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("ClassShape.Properties");



            // The order of these add calls fixes the order of the children inside the shape.
            add(textShape);
            add(interfaceMarkShape);
            add(StereotypeShape);
            add(NameLabelShape);
            add(methodsShape);
            add(propertiesShape);
            // The content shapes are registered, not the compartments, so element shapes end up
            // inside the expandable part and below its label.
            ElementShapeContainers = new Elrevia.Together.DiagramBasics.Shapes.Common.IShapeContainer[] { methodsShape.ContentShape,
                                                                              propertiesShape.ContentShape};
        }
        /// <summary>
        /// The switch matches exact, case-sensitive strings, so a member with any other metaclass
        /// is not added anywhere and nothing signals it.
        /// </summary>
        public override void addElementShape(IElementShape shape, String metaclass)
        {

            switch (metaclass)
            {
                case "Operation":
                    {
                        // The italic style is applied before the shape is inserted; removal later
                        // does not undo it.
                        shape.Style.updateStyle(FontStyle.Italic, true);
                        methodsShape.addToContent(shape);
                        break;
                    }
                case "Property":
                    {
                        shape.Style.updateStyle(FontStyle.Italic, true);
                        propertiesShape.addToContent(shape);
                        break;
                    }
                default: break;
            }
        }

        public override void removeElementShape(IElementShape shape, String metaclass)
        {

            switch (metaclass)
            {
                case "Operation":
                    {
                        methodsShape.removeFromContent(shape);
                        break;
                    }
                case "Property":
                    {
                        propertiesShape.removeFromContent(shape);
                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// "ExtendsText" is copied into textShape but still passed on, so the base class sees every
        /// property and its result is what is returned.
        /// </summary>
        public override bool setPropertyValue(String propertyName, String propertyValue)
        {
            switch (propertyName)
            {
                case "ExtendsText":
                    {
                        textShape.Text = propertyValue;
                        break;
                    }
                default: break;

            }
            return base.setPropertyValue(propertyName, propertyValue);
        }
    }
}
