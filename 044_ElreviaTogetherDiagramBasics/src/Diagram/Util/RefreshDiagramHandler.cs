/*
 * A single shared handler that answers an option change by asking the diagram to refresh itself.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Let TogeTher handle the refreshing
	/// </summary>
	public class RefreshDiagramHandler : IDiagramOptionHandler
	{
		/// <summary>
		/// Created on first Instance access; the constructor is private.
		/// </summary>
		static IDiagramOptionHandler pinstance = null;
		public static IDiagramOptionHandler Instance
		{
			get
			{
				if (pinstance == null)
					pinstance = new RefreshDiagramHandler();

				return pinstance;
			}
		}
		
		private	RefreshDiagramHandler() {}
		
		public virtual void handle(IDiagramDrawing diagram)
		{
			diagram.refresh();
		}
	}
}
