namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	/// state of a diagram element
	/// </summary>
	public struct DiagramElementState
	{
		/// <summary>
		/// the element is visible and does not need to relayout it contents
		/// </summary>
		public const int NORMAL = 0;

		/// <summary>
		/// element is not visible on diagram. applies to node elements containing links as an element
		/// </summary>
		public const int HIDDEN = 1; 

		/// <summary>
		/// indicates that the position of the element or some of its elements has to be relayout
		/// </summary>
		public const int LAYOUT_REQUIRED = 2;
	}
}
