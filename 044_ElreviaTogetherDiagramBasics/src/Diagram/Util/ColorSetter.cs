/*
 * Hands a color option to the diagram under its given name; a non-Color value makes the cast
 * throw.
 */
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class ColorSetter : IDiagramOptionSetter
	{
		internal ColorSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.setOption(optionName, (System.Drawing.Color) optionValue);
		}
	}
}
