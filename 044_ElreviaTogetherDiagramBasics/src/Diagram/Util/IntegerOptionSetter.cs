namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Sets the diagram option with an integer-type as simple as this level should go.
	/// Integers are in only very few cases directly used, and the name speaks for itself.
	/// </summary>
	public class IntegerOptionSetter : IDiagramOptionSetter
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
					pinstance = new IntegerOptionSetter();
				
				return pinstance;
			}
		}
		
		public virtual void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			// The value must be a boxed int; any other type throws InvalidCastException when
			// unboxed.
			diagram.setOption(optionName, (int)optionValue);
		}
		
	}
}
