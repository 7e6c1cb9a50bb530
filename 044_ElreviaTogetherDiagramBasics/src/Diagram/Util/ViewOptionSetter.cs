/*
 * Turns a boolean view option into switching the diagram filter named like the option, through one
 * lazily created instance.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	public class ViewOptionSetter : IDiagramOptionSetter
	{
		static IDiagramOptionSetter pinstance = null;
		public static IDiagramOptionSetter Instance
		{
			get
			{
				if (pinstance == null)
					pinstance = new ViewOptionSetter();
				
				return pinstance;
			}
		}

		public void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			// True disables that filter and false enables it.
			diagram.DiagramVisibility.enableFilter(optionName, !(bool) optionValue);
		}

	}
}
