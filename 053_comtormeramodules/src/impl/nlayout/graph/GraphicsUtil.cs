/*
 * Minimal drawing types that do not depend on a windowing toolkit: an RGB color, a font record and
 * a Graphics interface that the paint methods draw through. Each named color appears twice, once
 * in lower camel case and once in upper case. The two carry equal component values but are
 * separate instances.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
	public interface GraphicsUtil
	{
		/// <summary>
		/// Components are plain ints with no range check; the named constants use values from 0 to
		/// 255.
		/// </summary>
		public class Color
		{
			public int r;
			public int g;
			public int b;
			public Color(int _r, int _g, int _b)
			{
				r = _r;
				g = _g;
				b = _b;
			}
			/// <summary>
			/// Two constants with the same values are distinct objects, and no Equals override is
			/// shown. Comparing colors therefore tells them apart even though their r, g and b
			/// match.
			/// </summary>
			public static readonly Color white = new Color(255, 255, 255);
			public static readonly Color WHITE = new Color(255, 255, 255);
			public static readonly Color lightGray = new Color(192, 192, 192);
			public static readonly Color LIGHT_GRAY = new Color(192, 192, 192);
			public static readonly Color gray = new Color(128, 128, 128);
			public static readonly Color GRAY = new Color(128, 128, 128);
			public static readonly Color darkGray = new Color(64, 64, 64);
			public static readonly Color DARK_GRAY = new Color(64, 64, 64);
			public static readonly Color black = new Color(0, 0, 0);
			public static readonly Color BLACK = new Color(0, 0, 0);
			public static readonly Color red = new Color(255, 0, 0);
			public static readonly Color RED = new Color(255, 0, 0);
			public static readonly Color pink = new Color(255, 175, 175);
			public static readonly Color PINK = new Color(255, 175, 175);
			public static readonly Color orange = new Color(255, 200, 0);
			public static readonly Color ORANGE = new Color(255, 200, 0);
			public static readonly Color yellow = new Color(255, 255, 0);
			public static readonly Color YELLOW = new Color(255, 255, 0);
			public static readonly Color green = new Color(0, 255, 0);
			public static readonly Color GREEN = new Color(0, 255, 0);
			public static readonly Color magenta = new Color(255, 0, 255);
			public static readonly Color MAGENTA = new Color(255, 0, 255);
			public static readonly Color cyan = new Color(0, 255, 255);
			public static readonly Color CYAN = new Color(0, 255, 255);
			public static readonly Color blue = new Color(0, 0, 255);
			public static readonly Color BLUE = new Color(0, 0, 255);
		}
		public class Font
		{
			public string name;
			public int style;
			public int size;
			
			public Font(string _name, int _style, int _size)
			{
				name = _name;
				style = _style;
				size = _size;
			}
			/// <summary>
			/// Style codes for the style field: PLAIN is 0, while BOLD and ITALIC occupy separate
			/// bits, 1 and 2.
			/// </summary>
			public const int PLAIN = 0;
			public const int BOLD = 1;
			public const int ITALIC = 2;
		}
		/// <summary>
		/// GraphImpl.paint passes an implementation of this interface unchanged to each vertex and
		/// edge.
		/// </summary>
		public interface Graphics
		{
			Color getColor();
			void  setColor(Color c);
			Font getFont();
			void  setFont(Font c);
			void  drawLine(int x1, int y1, int x2, int y2);
			void  drawRect(int x, int y, int width, int height);
			void  fillRect(int x, int y, int width, int height);
			void  drawString(System.String str, int x, int y);
			void  fillOval(int x, int y, int width, int height);
			void  setDotLines(bool dot);
		}
	}
}
