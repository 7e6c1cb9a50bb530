/*
 * Draws a system boundary as a layout container holding the stereotype, the name and a content
 * area for nested elements.
 */
using System.Drawing;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class SystemBoundaryShape : LayoutableContainerTopShape
    {
		public SystemBoundaryShape(Reference reference, IDiagramElement parent)
			: base(reference, parent)
		{
			((NodeShape)ContentShape).PreferredSize = new Size(150, 200);

			DefaultContainer.add (StereotypeShape);
			DefaultContainer.add (NameLabelShape);
			// The content area is added last and takes any extra space in the stack.
			DefaultContainer.add (ContentShape, new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));
		}
	}
}
