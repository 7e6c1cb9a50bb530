/*
 * Switches page border display on the diagram with a boolean option; the option name is not used.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class ShowPageBorderSetter : IDiagramOptionSetter
	{
		internal ShowPageBorderSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.ShowPageBorders = (bool) optionValue;
		}
	}
}
