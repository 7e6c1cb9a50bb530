/*
 * Supplies the overrides for stereotype text: a transparent background, a font size difference of
 * -2, and no shadow or border, held in one static table shared by every instance.
 */
using System.Drawing;
using System.Collections;

namespace Elrevia.Together.DrawingSurface.Shapes
{
	/// <summary>
	/// Style for Stereotype text.
	/// </summary>
	public class StereotypeStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static StereotypeStyle()
		{
			myInitialState = new Hashtable(5, 1);
			myInitialState[ShapeStyleProperties.BackColor] = Color.Transparent;
			myInitialState[ShapeStyleProperties.FontSizeDiff] = -2f;
			myInitialState[ShapeStyleProperties.DrawShadow] = false;
			myInitialState[ShapeStyleProperties.DrawBorder] = false;
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}
}
