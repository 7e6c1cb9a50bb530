/*
 * Draws a class node on a class diagram. The header holds right-aligned extends text and italic
 * implements text above the stereotype and name. Below it are expandable compartments for fields,
 * methods, properties, nested classes and nested interfaces. The constructor fixes the order of
 * child shapes and of ElementShapeContainers. addElementShape and removeElementShape route member
 * shapes into compartments by metaclass, showing the nested class and interface compartments only
 * while they hold something. setPropertyValue maps "$abstract" and the extends and implements
 * texts onto the header shapes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Elrevia.Together.DiagramBasics.Shapes;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Shapes.Common;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Resources.I18N;
using Elrevia.Together.OpenAPI3.Diagram.Placement;
using Elrevia.Together.DiagramBasics.Shapes.Styles;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.DiagramBasics.Viewmap;

namespace Elrevia.Together.DiagramClass.Shapes {
    public class ClassShape : NamedStereoTopShape {
        /// <summary>
        /// Header text shapes filled from the "ExtendsText" and "ImplementsText" properties.
        /// </summary>
        private MultiTextShape implementsShape;
        private MultiTextShape extendsShape;
        /// <summary>
        /// Compartments whose content areas hold member shapes routed by metaclass.
        /// </summary>
        private ExpandableShape fieldsShape;
        private ExpandableShape methodsShape;
        private ExpandableShape propertiesShape;
        private ExpandableShape classesShape;
        private ExpandableShape interfacesShape;

        public ClassShape() {
            //set up all in classview
            extendsShape = new MultiTextShape();
            extendsShape.Alignment = TextShape.RIGHT_ALIGNMENT;
            extendsShape.UseWholeWidth = true;

            implementsShape = new MultiTextShape();
            implementsShape.Alignment = MultiTextShape.RIGHT_ALIGNMENT;
            implementsShape.UseWholeWidth = true;
            // Implements text is italic from the start, while extends text keeps the default
            // style.
            implementsShape.Style.updateStyle(FontStyle.Italic, true);
            // The four header shapes are added before any compartment.
            add(extendsShape);
            add(implementsShape);
            add(StereotypeShape);
            add(NameLabelShape);

            fieldsShape = new ExpandableShape();
            // Each compartment label gets the shared compartment style and a caption looked up by
            // resource key.
            fieldsShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            fieldsShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Fields");

            add(fieldsShape);

            methodsShape = new ExpandableShape();
            methodsShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            methodsShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Methods");

            add(methodsShape);

            propertiesShape = new ExpandableShape();
            propertiesShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            propertiesShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Properties");

            add(propertiesShape);

            classesShape = new ExpandableShape();
            classesShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            classesShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Classes");

            //hidden till we get some classes in
            classesShape.Visible = false;

            add(classesShape);
            interfacesShape = new ExpandableShape();
            interfacesShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            interfacesShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Interfaces");

            //hidden till we get some interfaces in
            interfacesShape.Visible = false;

            add(interfacesShape);

            // Lists the content area of each compartment, hidden ones included, in the order the
            // compartments were added.
            ElementShapeContainers = new IShapeContainer[] { fieldsShape.ContentShape, methodsShape.ContentShape,
            propertiesShape.ContentShape, classesShape.ContentShape, interfacesShape.ContentShape };
        }

        /// <summary>
        /// Metaclasses other than the five listed are ignored, so such a shape is placed in no
        /// compartment.
        /// </summary>
        public override void addElementShape(IElementShape shape, string metaclass) {
            switch (metaclass) {
                case "Attribute":
                    fieldsShape.addToContent(shape);
                    break;
                case "Operation":
                    methodsShape.addToContent(shape);
                    break;
                case "Property":
                    propertiesShape.addToContent(shape);
                    break;
                case "Class":
                    classesShape.addToContent(shape);
                    // The first nested class reveals the compartment; later additions find it
                    // already visible.
                    if (!classesShape.Visible) {
                        classesShape.Visible = true;
                    }
                    break;
                case "Interface":
                    interfacesShape.addToContent(shape);
                    if (!interfacesShape.Visible) {
                        interfacesShape.Visible = true;
                    }
                    break;
            }
        }
        /// <summary>
        /// Fields, methods and properties stay visible even when emptied; only the nested class and
        /// interface compartments hide once Empty.
        /// </summary>
        public override void removeElementShape(IElementShape shape, string metaclass) {
            switch (metaclass) {
                case "Attribute":
                    fieldsShape.removeFromContent(shape);
                    break;
                case "Operation":
                    methodsShape.removeFromContent(shape);
                    break;
                case "Property":
                    propertiesShape.removeFromContent(shape);
                    break;
                case "Class":
                    classesShape.removeFromContent(shape);
                    if (classesShape.Empty) {
                        classesShape.Visible = false;
                    }
                    break;
                case "Interface":
                    interfacesShape.removeFromContent(shape);
                    if (interfacesShape.Empty) {
                        interfacesShape.Visible = false;
                    }
                    break;
            }
        }
        public override bool setPropertyValue(string propertyName, string propertyValue) {
            switch (propertyName) {
                // "$abstract" italicizes the name when the string converts to true and sets it
                // back to regular otherwise. It returns true without calling base, while the two
                // text properties update the header and still fall through to base.
                case "$abstract":
                    bool abstractIt = ViewmapUtil.convertFromString(propertyValue);
                    NameLabelShape.Style.updateStyle(FontStyle.Italic, abstractIt);
                    return true;
                case "ExtendsText":
                    extendsShape.Text = propertyValue;
                    break;
                case "ImplementsText":
                    implementsShape.Text = propertyValue;
                    break;
            }
            return base.setPropertyValue(propertyName, propertyValue);
        }
    }
}
