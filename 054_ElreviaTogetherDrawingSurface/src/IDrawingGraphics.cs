/*
 * Drawing surface that shapes, handles and decorations paint through instead of touching a GDI+
 * Graphics directly. It reports the current Mode, Zoom, LineZoom and DPI, so painting code can
 * scale its output. Most primitives come in integer and float overloads taking a Point, a
 * Rectangle or separate coordinates. A second group draws XOR figures with integer geometry only.
 * Clip, text measurement and transform members round out the contract, so a caller can narrow the
 * drawing area, size text and rotate or shift output through the same object.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Elrevia.Together.DrawingSurface
{
    public interface IDrawingGraphics
    {
        /// <summary>
        /// Paint mode as an int, so one value can carry several combined bit flags.
        /// </summary>
        int Mode { get; }
        /// <summary>
        /// Zoom and LineZoom are separate values, so line widths can scale differently from
        /// geometry.
        /// </summary>
        float Zoom { get; }
        float LineZoom { get; }
        float DpiX { get; }
        float DpiY { get; }

        /// <summary>
        /// DrawPoint draws a single point with a Pen, and has overloads for Point, PointF and
        /// separate int or float coordinates.
        /// </summary>
        void DrawPoint(Pen pen,Point point);
        void DrawPoint(Pen pen,PointF point);
        void DrawPoint(Pen pen,int x, int y);
        void DrawPoint(Pen pen,float x, float y);        
        void FillPolygon(Brush brush,Point[] pts);
        void FillPolygon(Brush brush,PointF[] pts);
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
        /// <summary>
        /// Arcs are given by a bounding rectangle plus start and sweep angles.
        /// </summary>
        void DrawArc(Pen pen, Rectangle r, float start, float sweep);
        void DrawArc(Pen pen, RectangleF r, float start, float sweep);
        void DrawArc(Pen pen, int x, int y, int width, int height,float start, float sweep);
        void FillArc(Brush brush, Rectangle r, float start, float sweep);
        void FillArc(Brush brush, int x, int y, int width, int height, float start, float sweep);
        void FillArc(Brush brush, float x, float y, float width, float height, float start, float sweep);
        void DrawLines(Pen pen,Point[] pts);
        void DrawLines(Pen pen,PointF[] pts);
        void DrawLine(Pen pen,int x1, int y1, int x2, int y2);
        void DrawLine(Pen pen,float x1, float y1, float x2, float y2);
        void DrawPath(Pen pen, GraphicsPath path);
        void FillPath(Brush brush,GraphicsPath path);
        void DrawString(string str, Font font, Brush brush, float x, float y);
        void DrawString(string str, Font font, Brush brush,float x, float y, StringFormat stringFormat);
        void DrawString(string str, Font font, Brush brush,RectangleF bounds, StringFormat stringFormat);

        void DrawImage(Image img, float x, float y);
        void DrawImage(Image img, float x, float y, float w, float h);

        /// <summary>
        /// XOR variants take integer geometry only, and drawing the same figure twice with the same
        /// pen cancels it, which makes them useful for temporary feedback.
        /// </summary>
        void DrawXORRectangle(Pen pen,Rectangle r);
        void FillXORRectangle(Color color,Rectangle r);
        void DrawXORLine(Pen pen,Point p1,Point p2);
        void DrawXORLine(Pen pen,int x1, int y1, int x2, int y2);
        void DrawXOREllipse(Pen pen,Rectangle r);
        /// <summary>
        /// Unlike DrawArc, this arc is bounded by start and end points (sx, sy, ex, ey) rather than
        /// by angles.
        /// </summary>
        void DrawXORArc(Pen pen,Rectangle r, int sx, int sy, int ex, int ey);
        void DrawXORPolygon(Pen pen,Point[] pts);

        /// <summary>
        /// SetClip replaces the clip, IntersectClip narrows it to its overlap with r, and GetClip
        /// reads it back as an integer Rectangle.
        /// </summary>
        void SetClip(Rectangle r);
        Rectangle GetClip();
        void IntersectClip(Rectangle r);

        /// <summary>
        /// MeasureString returns an integer Size, not SizeF, so measured text is rounded to whole
        /// units.
        /// </summary>
        Size MeasureString(string str, Font font);
        Size MeasureString(string str, Font font,RectangleF bounds,StringFormat stringFormat);

        /// <summary>
        /// MatrixOrder from System.Drawing.Drawing2D decides whether the new rotation is prepended
        /// or appended to the current transform, and ResetTransform returns to identity.
        /// </summary>
        void RotateTransform(float angle,MatrixOrder order);
        void ResetTransform();
        void TranslateTransform(float dx, float dy, MatrixOrder order);
    }

}
