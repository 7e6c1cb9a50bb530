using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.DiagramExtensions.Layout
{
	/// <summary>
	/// The diagram layout factory is an extension that creates the
	/// diagram layout manager for a diagram.
	/// </summary>
	public class DiagramLayoutFactory : IDiagramLayoutFactory
	{
		/// <summary>
		/// Creates a new diagram layout for the given diagram.
		/// </summary>
		/// <param name="diagram"> the diagram for which the diagram layout should be created.</param>
		/// <returns> a new diagram layout manager for the provided diagram.</returns>
		public IDiagramLayout createDiagramLayout(IDiagramDrawing diagram)
		{
			// Each call returns a new manager bound to the given diagram. Managers are never
			// shared between diagrams.
			return new DiagramLayoutManager(diagram);
		}
	}
}
