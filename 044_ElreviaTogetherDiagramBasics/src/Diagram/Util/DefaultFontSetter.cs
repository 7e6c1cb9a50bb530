using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class DefaultFontSetter : IDiagramOptionSetter
	{
		internal DefaultFontSetter()
		{}

		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
		    // The style takes font properties one by one, so the Font object itself is not stored.
		    System.Drawing.Font font = (System.Drawing.Font) optionValue;
			
			//set font name and size by default for all IStyleConfigs
			//So every shape will init by those values.
			diagram.Style.FontName = font.Name;
			// Font.Size is in the font's own unit, which may not be pixels.
			diagram.Style.FontSizePX = font.Size;
			
			//for styles we have to extract the boolean values from the style enumeration
			bool bold = (font.Style & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold;
			bool italic = (font.Style & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic;
			bool underline = (font.Style & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline;
			bool strikeout = (font.Style & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout;
			
			//set the single pieces for all IStyleConfigs here
			diagram.Style.FontStyleBold = bold;
			diagram.Style.FontStyleItalic = italic;
			diagram.Style.FontStyleUnderline = underline;
			diagram.Style.FontStyleStrikeout = strikeout;
		}
	}
}
