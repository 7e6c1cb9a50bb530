/*
 * Paints a diagram onto a Graphics; the overloads let callers add DiagramPaintOptions, a custom
 * IShapePainter, or both.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.OpenAPI3.Diagram
{	
	public interface IDiagramPainter
	{		
		void paintDiagram(Graphics g);
		void paintDiagram(Graphics g, DiagramPaintOptions paintOptions);
		void paintDiagram(Graphics g, IShapePainter painter);
		void paintDiagram(Graphics g, DiagramPaintOptions paintOptions, IShapePainter painter);
	}
}
