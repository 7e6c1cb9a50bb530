/*
 * Lists event items for an int category and tests emptiness, overall or per category.
 */
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramEventGroup
	{
		IDiagramEventItem[] getEventItems(int category);

		bool isEmpty();
		bool isEmpty(int category);
	}
}
