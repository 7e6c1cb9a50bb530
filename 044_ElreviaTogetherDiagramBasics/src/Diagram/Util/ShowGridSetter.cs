/*
 * Switches grid display with a boolean option; the option name is not used.
 */
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class ShowGridSetter : IDiagramOptionSetter
	{
		internal ShowGridSetter()
		{}
		
		public void setOption(IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.ShowGrid = (bool) optionValue;
		}
	}
}
