/*
 * Creates an IDiagramLayout for a given diagram service.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramLayoutFactory
	{
		IDiagramLayout createDiagramLayout(IDiagramService diagram);
	}
}
