/*
 * Turns snapping to the grid on or off from a boolean option, ignoring its name.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class SnapToGridSetter : IDiagramOptionSetter
	{
		internal SnapToGridSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.SnapToGrid = (bool) optionValue;
		}
	}
}
