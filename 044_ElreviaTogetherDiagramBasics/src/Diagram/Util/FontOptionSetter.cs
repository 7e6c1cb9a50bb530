using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Sets the diagram option with a font-type as simple as this level should go.
	/// </summary>
	public class FontOptionSetter : IDiagramOptionSetter
	{
		/// <summary>
		/// Lazily created singleton; creation is not synchronized, so concurrent first access can
		/// build two instances.
		/// </summary>
		static IDiagramOptionSetter pinstance = null;
		public static IDiagramOptionSetter Instance
		{
			get
			{
				if (pinstance == null)
					pinstance = new FontOptionSetter();
				
				return pinstance;
			}
		}
		
		public virtual void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			// The value must be a Font or null; any other type throws.
			diagram.setOption(optionName, (System.Drawing.Font)optionValue);
		}
		
	}
}
