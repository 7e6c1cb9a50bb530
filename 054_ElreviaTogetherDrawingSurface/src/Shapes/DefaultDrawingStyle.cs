/*
 * Declares the concrete shape styles. DefaultDrawingStyle takes DefaultStyle's full base table
 * unchanged. Each of the other classes builds its own small static Hashtable of overrides once, in
 * its static constructor, and returns that table from getInitialState. Every instance of a given
 * class therefore shares one table, and the table holds only the few keys that class changes, such
 * as a transparent background, no shadow or border, a font size difference or a dash style.
 */
using System.Collections;
using Elrevia.Together.DrawingSurface;
namespace Elrevia.Together.DrawingSurface.Shapes
{
	public class DefaultDrawingStyle : DefaultStyle
	{
		/// <summary>
		/// Adds nothing to DefaultStyle, so lookups fall back to DefaultStyle's shared base table.
		/// </summary>
		public DefaultDrawingStyle() : base()
		{
		}
	}

	public class InnerNodeStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static InnerNodeStyle()
		{
			// Capacity 4 with a load factor of 1.0 leaves room for the three entries without
			// growing the table.
			myInitialState = new Hashtable(4, 1);
			myInitialState[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
			myInitialState[ShapeStyleProperties.DrawShadow] = false;
			myInitialState[ShapeStyleProperties.DrawBorder] = false;
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}

	public class CompartmentStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static CompartmentStyle()
		{
			// Capacity 7 fits the six entries set below.
			myInitialState = new Hashtable(7, 1);
			myInitialState[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
			// A negative size difference, where the base table sets 0; together with italic and
			// underline it marks compartment text.
			myInitialState[ShapeStyleProperties.FontSizeDiff] = -3f;
			myInitialState[ShapeStyleProperties.FontStyleItalic] = true;
			myInitialState[ShapeStyleProperties.FontStyleUnderline] = true;
			myInitialState[ShapeStyleProperties.DrawShadow] = false;
			myInitialState[ShapeStyleProperties.DrawBorder] = false;	
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}

	public class ExplanationStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static ExplanationStyle()
		{
			myInitialState = new Hashtable(5, 1);
			myInitialState[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
			myInitialState[ShapeStyleProperties.FontSizeDiff] = -3f;
			myInitialState[ShapeStyleProperties.DrawShadow] = false;
			myInitialState[ShapeStyleProperties.DrawBorder] = false;
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}

	public class MultiTextStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static MultiTextStyle()
		{
			myInitialState = new Hashtable(5, 1);
			myInitialState[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
			myInitialState[ShapeStyleProperties.FontSizeDiff] = -2f;
			myInitialState[ShapeStyleProperties.DrawShadow] = false;
			myInitialState[ShapeStyleProperties.DrawBorder] = false;
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}

	public class NameStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static NameStyle()
		{
			myInitialState = new Hashtable(5, 1);
			myInitialState[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
			// Bold is the only font change for names; the other entries match InnerNodeStyle.
			myInitialState[ShapeStyleProperties.FontStyleBold] = true;
			myInitialState[ShapeStyleProperties.DrawShadow] = false;
			myInitialState[ShapeStyleProperties.DrawBorder] = false;
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}

	public class DashBorderStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static DashBorderStyle()
		{
			myInitialState = new Hashtable(2, 1);
			// Only the line style is overridden, so a dashed border keeps every other value from
			// elsewhere.
			myInitialState[ShapeStyleProperties.LineStyle] = System.Drawing.Drawing2D.DashStyle.Dash;
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}

	public class CustomBorderStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static CustomBorderStyle()
		{
			myInitialState = new Hashtable(2, 1);
			// With Custom, DrawingObjectPool.getPen applies the style's LinePattern as the pen's
			// dash pattern.
			myInitialState[ShapeStyleProperties.LineStyle] = System.Drawing.Drawing2D.DashStyle.Custom;
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}

	public class TopElementStyle : DynamicShapeStyle
	{
		private static Hashtable myInitialState;
		static TopElementStyle()
		{
			myInitialState = new Hashtable(2, 1);
			// Sets only DrawBorder, which is already true in the base table.
			myInitialState[ShapeStyleProperties.DrawBorder] = true;
		}

		protected override Hashtable getInitialState()
		{
			return myInitialState;
		}
	}
}
