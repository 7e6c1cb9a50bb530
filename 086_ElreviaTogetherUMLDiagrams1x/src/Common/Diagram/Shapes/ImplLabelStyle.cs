/*
 * Supplies the default look for label shapes: a transparent background, italic text, and no shadow
 * or border. The static constructor builds the table once, and getInitialState hands it to the
 * base style.
 */
using System.Collections;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
	public class ImplLabelStyle : DynamicShapeStyle
	{
		private static Hashtable hash;

		static ImplLabelStyle ()
		{
			hash = new Hashtable( 5, 1 );
			hash[ ShapeStyleProperties.BackColor ] = Color.Transparent;
			hash[ ShapeStyleProperties.FontStyleItalic ] = true;
			hash[ ShapeStyleProperties.DrawShadow ] = false;
			hash[ ShapeStyleProperties.DrawBorder ] = false;
		}

		protected override Hashtable getInitialState ()
		{
			// Every instance returns this same static table object.
			return hash;
		}
	}
}
