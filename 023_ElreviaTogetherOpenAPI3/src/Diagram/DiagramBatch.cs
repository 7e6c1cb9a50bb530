/*
 * Callback that IDiagramService.execute runs, receiving the data array passed to execute.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{	
	public delegate void DiagramBatch(object[] data);
}
