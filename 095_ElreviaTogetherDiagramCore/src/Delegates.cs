/*
 * Declares the callback signatures for container damage rectangles, diagram events and selection
 * changes by diagram id.
 */
using System.Drawing;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.DiagramCore {
	public delegate void ContainerEventHandler(Rectangle contentDamage);

    public delegate void DiagramEventHandler (IDiagramEvent diagEvent);

    public delegate void SelectionEventHandler(int diagId, System.Collections.IEnumerator selIdEnum);

}
