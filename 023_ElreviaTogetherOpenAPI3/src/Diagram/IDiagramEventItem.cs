/*
 * One changed element in an event: its id, diagram element and category bits.
 */
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramEventItem
	{
		int ElementId
		{
			get;
		}

		IDiagramElement DiagramElement
		{
			get;
		}

		int Category
		{
			get;
		}
	}
}
