/*
 * Draws an activity parameter node as a named top shape whose default container shows only the
 * name label.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	public class ActivityParameterShape20 : NamedTopShape
	{
		public ActivityParameterShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
		{
			// No stereotype shape is added, unlike the action and activity shapes.
			this.DefaultContainer.add(this.NameLabelShape);
		}
	}
}
