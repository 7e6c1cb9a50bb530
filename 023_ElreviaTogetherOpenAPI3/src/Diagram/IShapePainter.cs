/*
 * Paints an enumeration of shapes onto an IDiagramGraphics.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IShapePainter
	{		
		void paintShapes(IDiagramGraphics g, IEnumerator shapeEnum);
	}
}
