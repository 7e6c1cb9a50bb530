/*
 * Names the string keys that every style table is indexed by. Each field's value equals its own
 * name, so a key typed as a literal and the matching field find the same entry.
 */
namespace Elrevia.Together.DrawingSurface
{
	public struct ShapeStyleProperties
	{
		public static string FontSize = "FontSize";
		public static string FontName = "FontName";
		public static string FontStyleBold = "FontStyleBold";
		public static string FontStyleItalic = "FontStyleItalic";
		public static string FontStyleUnderline = "FontStyleUnderline";
		public static string FontStyleStrikeout = "FontStyleStrikeout";
		public static string FontSizeDiff = "FontSizeDiff";
		public static string BackColor = "BackColor";
		public static string ForeColor = "ForeColor";
		public static string DrawBorder = "DrawBorder";
		public static string DrawShadow = "DrawShadow";
		public static string ShadowWidth = "ShadowWidth";
		public static string ShadowColor = "ShadowColor";
		public static string Opacity = "Opacity";
		public static string LineWidth = "LineWidth";
		public static string LineStyle = "LineStyle";
		public static string LinePattern = "LinePattern";
	}
}
