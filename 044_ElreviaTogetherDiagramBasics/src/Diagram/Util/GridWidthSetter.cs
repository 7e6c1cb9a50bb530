/*
 * Sets the grid width from an int option, rebuilding GridSize with the current height so only the
 * width changes.
 */
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class GridWidthSetter : IDiagramOptionSetter
	{
		internal GridWidthSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.GridSize = new System.Drawing.Size((int) optionValue, diagram.GridSize.Height);
		}
	}
}
