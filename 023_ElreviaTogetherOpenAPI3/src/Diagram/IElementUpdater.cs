/*
 * Base of the node, link and diagram updaters, which receive a write-only Diagram.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IElementUpdater
	{
		IDiagram Diagram
		{
			set;
		}
	}
}
