/*
 * Turns a boolean option into the diagram's CompartmentAsLine flag; the option name is not used.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class CompartmentAsLineSetter : IDiagramOptionSetter
	{
		internal CompartmentAsLineSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			diagram.CompartmentAsLine = (bool) optionValue;
		}
	}
}
