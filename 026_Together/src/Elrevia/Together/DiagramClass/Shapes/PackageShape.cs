/*
 * Builds a package node shape drawn as a tab figure, with the stereotype and name on top and three
 * expandable compartments for namespaces, classes and interfaces, added in that order. The three
 * compartment contents become the ElementShapeContainers, but listed as classes, interfaces,
 * packages, which differs from the add order. addElementShape places an element shape into a
 * compartment by its metaclass ("Interface", "Package" or "Class") and italicises interfaces.
 * removeElementShape takes it out of the same compartment. Unknown metaclasses are ignored in both
 * directions.
 */
using Elrevia.Together.DiagramBasics.Shapes.Common;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Shapes.Node.Figure;
using Elrevia.Together.DiagramBasics.Shapes.Styles;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using System;

namespace Elrevia.Together.DiagramClass.Shapes
{
    public class PackageShape : NamedStereoTopShape
    {
        private ExpandableShape interfacesShape;
        private ExpandableShape packagesShape;
        private ExpandableShape classesShape;

        public PackageShape()
            : base()
        {
            // The figure is set before any child is added, so the children are laid inside the tab
            // outline.
            GeomFigure = new TabFigure();
            add(StereotypeShape);
            add(NameLabelShape);
            packagesShape = new ExpandableShape();
            packagesShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            packagesShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Namespaces");
            add(packagesShape);

            classesShape = new ExpandableShape();
            classesShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            classesShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Classes");
            add(classesShape);

            interfacesShape = new ExpandableShape();
            interfacesShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            interfacesShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Interfaces");
            add(interfacesShape);
            // This array lists classes, interfaces, packages, not the add order above; keep that
            // in mind when adding or reordering compartments.
            ElementShapeContainers = new IShapeContainer[]{
                classesShape.ContentShape,
                interfacesShape.ContentShape,
                packagesShape.ContentShape
                };
        }
        /// <summary>
        /// Metaclass strings are matched exactly; an element shape with an unmatched metaclass
        /// stays outside every compartment.
        /// </summary>
        public override void addElementShape(IElementShape shape, String metaclass)
        {
            switch (metaclass)
            {
                case "Interface":
                    {
                        interfacesShape.addToContent(shape);
                        // Unlike InterfaceShape, the italic style is set after the shape is
                        // placed, and only for interfaces.
                        shape.Style.updateStyle(System.Drawing.FontStyle.Italic, true);
                        break;
                    }
                case "Package":
                    {
                        packagesShape.addToContent(shape);
                        break;
                    }
                case "Class":
                    {
                        classesShape.addToContent(shape);
                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// Removal relies on the caller passing the same metaclass used when adding, since that
        /// alone picks the compartment searched.
        /// </summary>
        public override void removeElementShape(IElementShape shape, String metaclass)
        {
            switch (metaclass)
            {
                case "Interface":
                    {
                        interfacesShape.removeFromContent(shape);
                        break;
                    }
                case "Package":
                    {
                        packagesShape.removeFromContent(shape);
                        break;
                    }
                case "Class":
                    {
                        classesShape.removeFromContent(shape);
                        break;
                    }
                default: break;
            }
        }
    }

}
