namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// Setting default background color or custom background color
	/// </summary>
	public class UseDefaultDiagramBackgroundColorSetter : IDiagramOptionSetter
	{
		internal UseDefaultDiagramBackgroundColorSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			// A true value uses the default background instead of the custom colour.
			diagram.UseDefaultBackgroundColor = (bool)optionValue;
		}
	}
}
