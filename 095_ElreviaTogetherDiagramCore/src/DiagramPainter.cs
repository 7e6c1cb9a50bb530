/*
 * Paints the shapes of an IElementShapeContainer onto a GDI+ Graphics. Each paintDiagram overload
 * fills in the default options or painter and ends in the four-argument version. That version
 * prepares the Graphics through createDiagramGraphics and hands it, with the container's shape
 * enumerator, to the painter. The class is its own default painter, so without a custom
 * IShapePainter its plain paintShapes is used. Callers can pass their own painter to add grid,
 * handles or highlights.
 */
namespace Elrevia.Together.DiagramCore {
    using System;
    using System.Drawing;
    using System.Collections;
    using Elrevia.Together.DiagramBasics.Util;
    using Elrevia.Together.OpenAPI3.Diagram;
    using Elrevia.Together.OpenAPI3.Diagram.Shape;
    public class DiagramPainter : IDiagramPainter, IShapePainter {
        private IElementShapeContainer ShapeContainer;
        private DiagramPaintOptions defaultPaintOptions;
        private IShapePainter defaultShapePainter;
        private IDiagramService diagramService;
        public DiagramPainter(IDiagramService diagramService, IElementShapeContainer shapeContainer) {
            ShapeContainer = shapeContainer;
            defaultPaintOptions = new DiagramPaintOptions();
            // Defaults to this instance, so the overloads without a painter argument run the
            // paintShapes below.
            defaultShapePainter = this;
            this.diagramService = diagramService;
        }

        public void paintDiagram(Graphics g) {
            paintDiagram(g, defaultPaintOptions, defaultShapePainter);
        }
        public void paintDiagram(Graphics g, DiagramPaintOptions paintOptions) {
            paintDiagram(g, paintOptions, defaultShapePainter);
        }
        public void paintDiagram(Graphics g, IShapePainter painter) {
            paintDiagram(g, defaultPaintOptions, painter);
        }
        public void paintDiagram(Graphics g, DiagramPaintOptions paintOptions, IShapePainter painter) {
            painter.paintShapes(createDiagramGraphics(g, paintOptions), ShapeContainer.ElementShapeEnumerator);
        }

        /// <summary>
        /// Changes the passed Graphics itself (clip, translation, antialiasing) and then wraps it.
        /// A zoom of exactly 1 gets a SimpleDiagramGraphics; any other zoom gets a DiagramGraphics
        /// carrying the factor.
        /// </summary>
        public IDiagramGraphics createDiagramGraphics(Graphics g, DiagramPaintOptions paintOptions) {
            // The clip is set before the translation, so ClipBounds is read in the coordinates in
            // effect on entry. An empty rectangle leaves the existing clip untouched.
            if (paintOptions.ClipBounds != Rectangle.Empty)
                g.SetClip(paintOptions.ClipBounds);

            Point graphicsOrigin = paintOptions.GraphicsOrigin;
            if (DiagramPaintOptions.DEFAULT_ORIGIN.Equals(graphicsOrigin)) {
                // default ORIGIN: set the origin right at the top, left corner of the diagram
                Point diagramOffset = ZoomHelper.roundScale(diagramService.getDiagramBounds(0).Location, paintOptions.Zoom);
                g.TranslateTransform(-diagramOffset.X, -diagramOffset.Y); // use diagram offset in order to compute the origin
            } else {
                g.TranslateTransform(graphicsOrigin.X, graphicsOrigin.Y);
            }
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            IDiagramGraphics diagramGraphics = null;
            float zoomFactor = paintOptions.Zoom;
            if (zoomFactor == 1) {
                diagramGraphics = new SimpleDiagramGraphics(g, paintOptions.PaintMode);
            } else {
                diagramGraphics = new DiagramGraphics(g, zoomFactor, paintOptions.PaintMode);
            }
            return diagramGraphics;
        }

        /// <summary>
        /// Paints in enumeration order, so later shapes draw over earlier ones. Invisible shapes
        /// and shapes outside the current clip are skipped.
        /// </summary>
        public void paintShapes(IDiagramGraphics g, IEnumerator shapeEnum) {
            Rectangle clip = g.GetClip();
            while (shapeEnum.MoveNext()) {
                IElementShape shape = (IElementShape)shapeEnum.Current;
                if (shape.Visible && shape.intersects(clip))
                    shape.paint(g);
            }
        }
    } // DiagramPainter
}
