/*
 * Draws the link that attaches a note to another element, using a style whose foreground color is
 * RGB (128, 0, 128) and whose line style is Custom.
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
	public class NoteLinkShape : DiagramLinkShape
	{
		public NoteLinkShape(Reference reference, IDiagramElement parent, 
			  IDiagramElement source, IDiagramElement dest) : base(reference, parent, source, dest)
		{
		}

		protected override ShapeStyle createStyle()
		{
			return new TheLinkStyle();
		}

		private class TheLinkStyle : DynamicShapeStyle
		{
			private static readonly Hashtable overRideState;

			static TheLinkStyle()
			{
				// The table is static, so all note links start from the same set of overrides:
				// color and line style only.
				overRideState = new Hashtable(3, 1);
				overRideState[ShapeStyleProperties.ForeColor] = Color.FromArgb(128, 0, 128);
                overRideState[ShapeStyleProperties.LineStyle] = DashStyle.Custom;
            }

			protected override Hashtable getInitialState()
			{
				return overRideState;
			}
		}
	}
}
