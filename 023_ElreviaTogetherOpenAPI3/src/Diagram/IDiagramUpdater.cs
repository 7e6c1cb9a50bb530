namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	/// updater for diagram itself
	/// </summary>
	public interface IDiagramUpdater : INodeUpdater, IElementUpdater
	{
		/// <summary>
		/// updates diagram, adds or removes diagram elements and updates existing shape locations and sizes
		/// </summary>
		void updateTotal();

		/// <summary>
		/// processes diagram event and accordingly changes locations and sizes of diagram elements
		/// </summary>
		void updateByDelta();
	}
}
