using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents a factory used for creation of {@link ITool tools}.
	 * Every diagram can provide one factory per
	 * {@link IDiagramFacilities#getTool(String, Object[]) tool type}.
	 *
	 * @since 11.0
	 */
    public interface IToolFactory
    {
    	/**
    	 * Creates a tool.
    	 *
    	 * @return tool
    	 * @since 11.0
    	 */
        ITool createTool();
    }
}
