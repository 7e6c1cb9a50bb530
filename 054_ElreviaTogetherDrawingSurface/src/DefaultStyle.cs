/*
 * Holds one table of base style values (font, colors, opacity, shadow, border and line), built
 * once in the static constructor and shared by every instance. getInitialState returns that same
 * table as the fallback that StaticShapeStyle reads when an instance has no value of its own.
 * getDefaultStyleProperty lets other code in the assembly read a single default by key.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using Elrevia.Together.DrawingSurface;
namespace Elrevia.Together.DrawingSurface
{
	public class DefaultStyle : StaticShapeStyle
	{
		private static Hashtable myInitialState;

		static DefaultStyle()
		{
			myInitialState = new Hashtable();
			// default text font
			myInitialState[ShapeStyleProperties.FontName] = "Arial";
			myInitialState[ShapeStyleProperties.FontSize] = 10.0f;
			myInitialState[ShapeStyleProperties.FontStyleBold] = false;
			myInitialState[ShapeStyleProperties.FontStyleItalic] = false;
			myInitialState[ShapeStyleProperties.FontStyleStrikeout] = false;
			myInitialState[ShapeStyleProperties.FontStyleUnderline] = false;
			myInitialState[ShapeStyleProperties.FontSizeDiff] = 0.0f;
		
			// default colors
			myInitialState[ShapeStyleProperties.BackColor] = Color.White;
			myInitialState[ShapeStyleProperties.ForeColor] = Color.Black;
			myInitialState[ShapeStyleProperties.Opacity] = 1.0f;

			// default shadow settings
			myInitialState[ShapeStyleProperties.ShadowWidth] = 3;
			myInitialState[ShapeStyleProperties.ShadowColor] = Color.FromArgb(70, 0, 0, 0);
			myInitialState[ShapeStyleProperties.DrawShadow] = true;

			// default stroke and line settings
			myInitialState[ShapeStyleProperties.DrawBorder] = true;
			myInitialState[ShapeStyleProperties.LineWidth] = 1;
			myInitialState[ShapeStyleProperties.LineStyle] = DashStyle.Solid;
			// The dash and gap lengths are only applied to a pen when the line style is not Solid
			// (see DrawingObjectPool.getPen).
			myInitialState[ShapeStyleProperties.LinePattern] = new float[]{10, 10};
		}

		protected override Hashtable getInitialState()
		{
			// return the reference,no need to clone() it here since only static method older changed it
			return myInitialState;
		}
		internal static object getDefaultStyleProperty(string key)
		{
			// The Hashtable indexer returns null for a key that was never set here, so callers get
			// null rather than an exception.
			return myInitialState[key];
		}

	}
}
