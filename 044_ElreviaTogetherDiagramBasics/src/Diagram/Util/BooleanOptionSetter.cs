namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Sets the diagram option with a boolean-type as simple as this level should go.
	/// </summary>
	public class BooleanOptionSetter : IDiagramOptionSetter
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
					pinstance = new BooleanOptionSetter();
				
				return pinstance;
			}
		}
		
		public virtual void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			// The value must be a boxed bool, or the cast throws.
			diagram.setOption(optionName, (bool)optionValue);
		}
		
	}
}
