/*
 * Draws an implementation link whose look depends on its destination. When the destination's
 * reference has a "$circleView" property, the line is solid with no end pointer; otherwise it is
 * dotted with a triangle pointer.
 */
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
	public class ImplementationLinkShape : DiagramLinkShape
	{
		public ImplementationLinkShape(Reference reference, IDiagramElement parent, 
			IDiagramElement source, IDiagramElement dest) : base(reference, parent, source, dest)
		{
		}

		protected override ShapeStyle createStyle()
		{
			return new TheLinkStyle();
		}

		protected override void updateStyle()
		{
			// Only the presence of the property is checked, never its value.
			bool showCircle = Destination.ElementReference.hasProperty("$circleView");
			Style.LineStyle = showCircle ? DashStyle.Solid : DashStyle.Dot;
			setEndDecoration(showCircle ? DrawingSurface.Shapes.Link.LinkShapeStyle.POINTER_NONE : DrawingSurface.Shapes.Link.LinkShapeStyle.POINTER_TRIANGLE);
			Style.fixState("linkStyle");
		}

		private class TheLinkStyle : DynamicShapeStyle
		{
			private static readonly Hashtable overRideState;
			static TheLinkStyle()
			{
				overRideState = new Hashtable(2, 1);
				// The style starts with ForeColor RGB (0, 128, 128); updateStyle then sets the
				// line style and end pointer on top of it.
				overRideState[ShapeStyleProperties.ForeColor] = Color.FromArgb(0, 128, 128);
            }
			protected override Hashtable getInitialState()
			{
				return overRideState;
			}
		}
	}
}
