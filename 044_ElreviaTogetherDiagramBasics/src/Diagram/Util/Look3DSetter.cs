namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Utility Class to set the look3dmode
	/// </summary>
	public class Look3DSetter : IDiagramOptionSetter
	{
		internal Look3DSetter()
		{}
		
		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			//there is currently no difference between Plain and 3D look
			diagram.Style.NeedDropShadow = ((bool) optionValue);
		}
	}
}
