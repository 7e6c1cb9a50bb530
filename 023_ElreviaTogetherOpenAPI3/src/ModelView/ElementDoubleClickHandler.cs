/*
 * Callback raised with the element id of a double-clicked node.
 */
namespace Elrevia.Together.OpenAPI3.ModelView
{
	public delegate void ElementDoubleClickHandler( int elementId );
}
