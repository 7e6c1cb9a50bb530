/*
 * The view's IShapePainter paints visible shapes inside the clip. It draws a dotted grid beneath
 * them, and above them the outer handles of selected shapes, the highlight borders from the
 * Highlights table and translucent page-break lines. The grid and page borders are turned off by
 * PaintMode bits 16 and 32, which the overview thumbnail sets, and also depend on zoom thresholds
 * of the view.
 */
namespace Elrevia.Together.DiagramCore {
    using System;
    using System.Collections;
    using System.Drawing;
    using Elrevia.Together.OpenAPI3.Diagram.Shape;
    using Elrevia.Together.OpenAPI3.Diagram;
    using Elrevia.Together.DiagramBasics.Util;
    public class ViewShapePainter : IShapePainter {
        private const int PAINT_MODE_NO_DIAGRAM_BACKGROUND = 16;
        private const int PAINT_MODE_IGNORE_PAGE_BORDERS = 32;

        private IDiagramView View;
        /// <summary>
        /// Maps shapes to the Rectangle their highlight border is drawn in; the whole table can be
        /// replaced through Highlights.
        /// </summary>
        private Hashtable highlights = new Hashtable();

        public ViewShapePainter(IDiagramView view) {
            View = view;
        }

        public void paintShapes(IDiagramGraphics g, IEnumerator shapeEnum) {
            // The grid is drawn first so that shapes cover it. It needs the no-background bit
            // clear, ShowGrid on and a view zoom above 0.4.
            if ((g.Mode & PAINT_MODE_NO_DIAGRAM_BACKGROUND) == 0)
                if (View.DiagramService.ShowGrid == true && View.ZoomFactor > 0.4f)
                    drawGrid(g);

            Rectangle clip = g.GetClip();
            while (shapeEnum.MoveNext()) {
                IElementShape shape = (IElementShape)shapeEnum.Current;
                if (shape.Visible && shape.intersects(clip)) {
                    shape.paint(g);

                    // paint the outside handles
                    IList outerHandles = shape.getOuterHandles();
                    // Outer handles are painted right after their own shape, and only when the
                    // shape is selected and returns a list.
                    if (shape.Selected && outerHandles != null) {
                        for (int i = 0 ; i < outerHandles.Count; i++) {
                            ((IHandle)outerHandles[i]).paint(g);
                        }
                    }
                }
            }

            // Highlights and page borders come after all shapes so they stay on top; page borders
            // also need a zoom above 0.01.
            paintHighlights(g);
            // paint the box around the diagram
            if ((g.Mode & PAINT_MODE_IGNORE_PAGE_BORDERS) == 0)
                if (View.DiagramService.ShowPageBorders == true && View.ZoomFactor > 0.01f)
                    drawPageBorders(g);
         }//paintShapes

        protected virtual void drawGrid(IDiagramGraphics g) {
            Rectangle clip = g.GetClip();
            Pen p = new Pen(Color.Black);
            Size gridSize = View.DiagramService.GridSize;
            // Each line draws one dot, then a gap of one scaled grid width less the dot, so a
            // horizontal line shows dots at grid spacing.
            p.DashPattern = new float[] { 1, ZoomHelper.scale(gridSize.Width, View.ZoomFactor) - 1 };
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;

            // Integer division snaps the clip start down to a grid multiple: a clip.Y of 37 with a
            // grid height of 10 starts at 30.
            float firstLineToPaint = ((int)clip.Y / gridSize.Height * gridSize.Height);
            float firstColumnToPaint = ((int)clip.X / gridSize.Width * gridSize.Width);
            for (float i = firstLineToPaint; i < clip.Bottom; i += gridSize.Height) {
                g.DrawLine(p, firstColumnToPaint, i, clip.Right, i);
                // Reset for each line so every row starts its dots at the same x, which aligns
                // them into columns.
                p.DashOffset = 0;
            }
        }//drawGrid

        protected virtual void paintHighlights(IDiagramGraphics g) {
            if (highlights != null && highlights.Count > 0) {
                Rectangle clip = g.GetClip();
                // Keys that are not IShape are skipped. Each value must be a boxed Rectangle, or
                // the cast throws.
                foreach (DictionaryEntry entry in highlights) {
                    IShape shape = entry.Key as IShape;
                    if (shape != null) {
                        Rectangle highlightBounds = (Rectangle)entry.Value;
                        if (highlightBounds.IntersectsWith(clip))
                            shape.paintHighlightBorder(g, highlightBounds);
                    }
                }
            }
        }//paintHighlights

        protected void drawPageBorders(IDiagramGraphics g) {

            Pen p = new Pen(Color.FromArgb(0x32, 0x00, 0x00, 0x00));

            Rectangle clip = g.GetClip();
            Rectangle diagramBounds = View.DiagramBounds; // document size

            // page size
            SizeF pageSize = PrintOptionsHelper.getPageSize(View.DiagramService, g);
            // Multiplying the page size by the DPI gives the page size in device units, which is
            // the spacing between the lines.
            pageSize.Width *= g.DpiX;
            pageSize.Height *= g.DpiY;

            if (pageSize.Width < 10 || pageSize.Height < 10) {
                return; // no paper or paper too small
            }

            // Starts at the first page boundary at or to the right of clip.Left. Example: a
            // clip.Left of 1000 with a page width of 850 gives ceil(1.18) = 2, so the first line
            // is at x 1700.
            for (float i = (float)Math.Ceiling(clip.Left / pageSize.Width); i * pageSize.Width < clip.Right; i += 1.0f) {
                g.DrawLine(p, i * pageSize.Width, clip.Top, i * pageSize.Width, clip.Bottom);
            }

            for (float i = (float)Math.Ceiling(clip.Top / pageSize.Height); i * pageSize.Height < clip.Bottom; i += 1.0f) {
                g.DrawLine(p, clip.Left, i * pageSize.Height, clip.Right, i * pageSize.Height);
            }
        }//drawPageBorders

        public Hashtable Highlights {
            get {
                return highlights;
            }
            set {
                highlights = value;
            }
        }//Highlights
    }//ViewShapePainter
}
