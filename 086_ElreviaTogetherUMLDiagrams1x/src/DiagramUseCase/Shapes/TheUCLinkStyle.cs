/*
 * Link style shared by extends and includes links: a custom dash line in the color RGB 0,64,64.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class TheUCLinkStyle : DynamicShapeStyle
    {
		/// <summary>
		/// Static defaults, filled once and returned as the same table to every instance.
		/// </summary>
		static private System.Collections.Hashtable defaults;

		static TheUCLinkStyle()
		{
			defaults = new System.Collections.Hashtable(3, 1f);
			defaults[ShapeStyleProperties.LineStyle]= DashStyle.Custom;
			defaults[ShapeStyleProperties.ForeColor] = Color.FromArgb (0,64,64);		
		}

		protected override System.Collections.Hashtable getInitialState()
		{
			return defaults;
		}
	}
}
