/*
 * Copies a Color option into the diagram's GridColor, ignoring the option name; other value types
 * make the cast throw.
 */
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class GridColorSetter : IDiagramOptionSetter
	{
		internal GridColorSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.GridColor = (System.Drawing.Color)optionValue;
		}
	}
}
