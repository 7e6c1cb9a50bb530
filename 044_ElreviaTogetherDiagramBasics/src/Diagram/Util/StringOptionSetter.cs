namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Sets the diagram option with a string-type as simple as this level should go.
	/// </summary>
	public class StringOptionSetter : IDiagramOptionSetter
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
					pinstance = new StringOptionSetter();
				
				return pinstance;
			}
		}
		
		public virtual void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			// A null value passes the cast; any non-string value throws.
			diagram.setOption(optionName, (string)optionValue);
		}
		
	}
}
