/*
 * Supplies the one font, the brushes, the pens and the pixel measurements used to paint menu
 * items. A static constructor builds the drawing objects, mostly from current system colors,
 * before any static member of the class is first used. The layout measurements are writable static
 * fields, so a change to one is seen by every later reader.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.MenuDesigner
{
	[ComVisible(false)]
	internal class Constants
	{
		#region "constant data members"
		/// <summary>
		/// These are the Win32 virtual-key codes for Enter, Shift, Escape and the IME process key.
		/// </summary>
		public const int VK_RETURN = 0x0D, VK_SHIFT = 0x10, VK_ESCAPE = 0x1B, VK_PROCESSKEY = 0xE5;

		public static Font TextFont;

		public static Brush BackgroundBrush;
		public static Brush TextBrush;
		public static Brush DarkBrush;
		public static Brush HighlightBrush;
		public static Brush HighlightTextBrush;

		public static Pen BackgroundPen;
		public static Pen TextPen;
		public static Pen ControlTextPen;
		public static Pen HighlightTextPen;
		public static Pen BlackBorderPen;
		public static Pen ShadedBorderPen;
		public static Pen LightBorderPen;
		public static Pen DashedPen;

		public static int DefaultWidth = 99;		// hard code initial width to something (mainformwidth?)
		public static int TopBorder = 5;
		public static int BottomBorder = 0;
		public static int LeftBorder = 17;
		public static int RightBorder = 32;
		public static int LeftText = 17;
		public static int RightText = 17;
		public static int LeftSelection = 4;
		public static int RightSelection = 5;
		public static int ItemSeparatorWidth = 14;
		public static int StateLeft = 10;
		public static int StateTop = 3;
		public static int LeftTextVerticalLayout = 18;
		public static int LeftTextHorizonalLayout = 8;
		public static int RightTextHorizonalLayout = 8;
		public static int HorizontalLayoutSpacer = 0;
		public static int MenuHeight = 20;
		public static int DefaultEditWidth = 20;

		#endregion

		/// <summary>
		/// TextFont is 8 points, because the two-argument Font constructor measures size in points.
		/// </summary>
		static Constants()
		{
			//Create the fonts to be used for designing the menu items
			TextFont = new Font(ResourceStrings.FontName, 8);

			// use the current system colors, including 'HighlightText':
			BackgroundBrush = SystemBrushes.Window;
			TextBrush = SystemBrushes.WindowText;
			DarkBrush = SystemBrushes.ControlDark;
			HighlightBrush = SystemBrushes.Highlight;
			HighlightTextBrush = SystemBrushes.HighlightText;

			// Pens made here with new are separate objects, unlike the shared SystemPens assigned
			// below.
			BackgroundPen = new Pen(BackgroundBrush, 1);
			TextPen = new Pen(TextBrush);
			ControlTextPen = new Pen(SystemBrushes.ControlText, 1);
			HighlightTextPen = new Pen(HighlightTextBrush, 1);

            BlackBorderPen = new Pen(Color.Black);
			// SystemPens pens refuse property changes and throw, so these two must be used as they
			// are.
			ShadedBorderPen = SystemPens.ControlDark;
			LightBorderPen = SystemPens.ControlLight;

			// DashedPen is built with new rather than taken from SystemPens, because DashStyle has
			// to be set on it.
			DashedPen = new Pen(SystemBrushes.WindowText, 1);
			DashedPen.DashStyle = DashStyle.Dot;
		}
	}
}
