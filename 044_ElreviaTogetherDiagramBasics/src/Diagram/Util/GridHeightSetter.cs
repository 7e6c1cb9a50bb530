/*
 * Sets the grid height from an int option, rebuilding GridSize with the current width so only the
 * height changes.
 */
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class GridHeightSetter : IDiagramOptionSetter
	{
		internal GridHeightSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.GridSize = new System.Drawing.Size(diagram.GridSize.Width, (int) optionValue);
		}
	}
}
