/*
 * Stores a Color option as the diagram's CustomBackgroundColor, ignoring the option name; the
 * boolean UseDefaultBackgroundColor is set by a different setter.
 */
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// Setting BackgroundColor
	/// </summary>
	public class DiagramBackgroundColorSetter : IDiagramOptionSetter
	{
		internal DiagramBackgroundColorSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.CustomBackgroundColor = (System.Drawing.Color)optionValue;
		}
	}
}
