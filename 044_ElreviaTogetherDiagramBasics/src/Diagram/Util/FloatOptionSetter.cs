namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Sets the diagram option with a float-type as simple as this level should go.
	/// </summary>
	public class FloatOptionSetter : IDiagramOptionSetter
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
					pinstance = new FloatOptionSetter();
				
				return pinstance;
			}
		}
		
		public virtual void setOption(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram, string optionName, object optionValue)
		{
			// Unboxing demands an exact float; a boxed double or int throws.
			diagram.setOption(optionName, (float)optionValue);
		}
		
	}
}
