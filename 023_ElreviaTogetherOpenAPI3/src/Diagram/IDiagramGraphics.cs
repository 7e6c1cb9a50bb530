using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramGraphics
	{
		/// <summary>
		/// gets the paint or display mode flag <see cref="DiagramBoundsMode" />
		/// </summary>
		/// <remarks>
		/// If mode is paint then shapes should exclude invisible parts like hidden text, etc.
		/// This mode is used for diagram painting. It is also used to find the diagram bounds
		/// which fits best.
		/// 
		/// If the mode is display then shapes should include invisible parts like hidden text, etc.
		/// This mode is used for getting the diagram bounds for diagram displaying (there are
		/// pieces on the diagram which aren't diagram elements, handles, etc.)
		/// </remarks>
		int Mode
		{ get; }

		/// <summary>
		/// Resolution of the target surface, for converting sizes between units.
		/// </summary>
		float DpiX
		{ get; }
		float DpiY
		{ get; }

		void DrawPoint(Pen pen, Point point);
		void DrawPoint(Pen pen, PointF point);
		void DrawPoint(Pen pen, int x, int y);
		void DrawPoint(Pen pen, float x, float y);

		void FillPolygon(Brush brush, Point[] pts);
		void FillPolygon(Brush brush, PointF[] pts);
		void DrawPolygon(Pen pen, Point[] pts);
		void DrawPolygon(Pen pen, PointF[] pts);

		void FillRectangle(Brush brush, Rectangle r);
		void FillRectangle(Brush brush, RectangleF r);
		void FillRectangle(Brush brush, int x, int y, int width, int height);
		void FillRectangle(Brush brush, float x, float y, float width, float height);

		void DrawRectangle(Pen pen, Rectangle r);
		void DrawRectangle(Pen pen, RectangleF r);
		void DrawRectangle(Pen pen, int x, int y, int width, int height);
		void DrawRectangle(Pen pen, float x, float y, float width, float height);

		void FillEllipse(Brush brush, Rectangle r);
		void FillEllipse(Brush brush, RectangleF r);
		void FillEllipse(Brush brush, int x, int y, int width, int height);

		void DrawEllipse(Pen pen, Rectangle r);
		void DrawEllipse(Pen pen, RectangleF r);
		void DrawEllipse(Pen pen, int x, int y, int width, int height);
		void DrawEllipse(Pen pen, float x, float y, float width, float height);

		void DrawArc(Pen pen, Rectangle r, float start, float sweep);
		void DrawArc(Pen pen, int x, int y, int width, int height, float start, float sweep);

		void FillArc(Brush brush, Rectangle r, float start, float sweep);
		void FillArc(Brush brush, int x, int y, int width, int height, float start, float sweep);
		void FillArc(Brush brush, float x, float y, float width, float height, float start, float sweep);

		void DrawLines(Pen pen, Point[] pts);
		void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
		void DrawLine(Pen pen, float x1, float y1, float x2, float y2);

		void DrawPath(Pen pen, GraphicsPath path);
		void FillPath(Brush brush, GraphicsPath path);

		void DrawString(String str, Font font, Brush brush, float x, float y);
		void DrawString(String str, Font font, Brush brush, RectangleF bounds, StringFormat stringFormat);

		void DrawImage(Image img,  float x, float y);
		void DrawImage(Image img, float x, float y, float w, float h);

		/// <summary>
		/// XOR drawing is for temporary feedback such as rubber bands: drawing the same figure a
		/// second time removes it.
		/// </summary>
		void DrawXORRectangle(Pen pen, Rectangle r);
		void FillXORRectangle(Color color, Rectangle r);

		void DrawXORLine(Pen pen, Point p1, Point p2);
		void DrawXORLine(Pen pen, int x1, int y1, int x2, int y2);

		void DrawXOREllipse(Pen pen, Rectangle r);
		void DrawXORArc(Pen pen, Rectangle r, int sx, int sy, int ex, int ey);
		void DrawXORPolygon(Pen pen, Point[] pts);


		/// <summary>
		/// Clip rectangle in diagram coordinates.
		/// </summary>
		void SetClip(Rectangle r);
		Rectangle GetClip();
		void IntersectClip(Rectangle r);

		/// <summary>
		/// Returns an integer Size, so fractional measurements lose precision.
		/// </summary>
		Size MeasureString(String str, Font font);
		Size MeasureString(String str, Font font, RectangleF bounds, StringFormat stringFormat);
	}
}
