/*
 * A single shared handler that reacts to option changes by having the diagram's visibility
 * recompute which elements are shown.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Updates the visibility of the diagram's elements
	/// </summary>
	public class VisibilityHandler : IDiagramOptionHandler
	{
		/// <summary>
		/// Made on first Instance access.
		/// </summary>
		static IDiagramOptionHandler pinstance = null;
		public static IDiagramOptionHandler Instance
		{
			get
			{
				if (pinstance == null)
					pinstance = new VisibilityHandler();
					
				return pinstance;
			}
		}
		
		private	VisibilityHandler() {}
		
		public virtual void handle(IDiagramDrawing diagram)
		{
			diagram.DiagramVisibility.updateVisibility();
		}
	}
}
