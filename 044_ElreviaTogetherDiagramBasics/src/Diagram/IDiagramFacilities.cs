using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Provides tools for diagrams.
	 *
	 * @since 11.0
	 */
    public interface IDiagramFacilities
    {
		/**
		 * Creates a tool of the given type.
		 *
		 * @param toolType tool type
		 * @param data data used for the creation, <i>unused now</i>
		 * @see DiagramToolType
		 *
		 * @since 11.0
		 */
        ITool getTool(string toolType, params object[] data);
    }
}
