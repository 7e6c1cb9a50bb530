/*
 * Draws a generalization link between two diagram elements, with a triangle pointer at its end and
 * a foreground color set by its own style.
 */
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Collections;
using System.Drawing;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
	public class GeneralizationLinkShape  : DiagramLinkShape
	{
		public GeneralizationLinkShape(Reference reference, IDiagramElement parent, 
			  IDiagramElement source, IDiagramElement dest) : base(reference, parent, source, dest)
		{
			setEndDecoration("pointer_triangle");
		}

		protected override ShapeStyle createStyle()
		{
			return new TheLinkStyle();
		}
        
		private class TheLinkStyle : DynamicShapeStyle
		{
			/// <summary>
			/// One table is shared by every instance of this style, and it overrides only
			/// ForeColor, to RGB (0, 64, 64).
			/// </summary>
			private static readonly Hashtable overRideState;
			static TheLinkStyle()
			{
				overRideState = new Hashtable(2, 1);
				overRideState[ShapeStyleProperties.ForeColor] = Color.FromArgb(0, 64, 64);
            }
			protected override Hashtable getInitialState()
			{
				return overRideState;
			}
		}
	}

}
