using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Sets the Diagram option Grid Style.
	/// </summary>
	public class GridStyleSetter : IDiagramOptionSetter
	{
		internal GridStyleSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			// Only 1 (lines) and 2 (cross) are handled; any other value leaves the grid style
			// unchanged.
			switch ((int)optionValue)
			{
				case 1:
					diagram.GridStyle = GridStyle.Lines;
					break;
				case 2:
					// The cross grid: the drawing surface marks the grid's crossings (its Dots).
					diagram.GridStyle = GridStyle.Dots;
					break;
			}
		}
	}
}
