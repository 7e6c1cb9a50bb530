/*
 * The contract a drawing view offers to tools and other callers. It covers coordinate and size
 * queries, zoom and scroll offset, repainting and scroll-range refresh, bringing shapes into view,
 * binding the input tool, and hosting extra child controls. DrawingView implements it, and
 * BaseTool reaches its view only through it.
 */
using System.Windows.Forms;
using System.Drawing;
namespace Elrevia.Together.DrawingSurface.Drawing {
	/// <summary>
	/// Summary description for IDrawingView.
	/// </summary>
	public interface IDrawingView {
		Point DrawingLocation { get; }
		Size DrawingSize { get; }
		Rectangle DrawingBounds { get; }
		Point MinimumOffset { get; }
		Point MaximumOffset { get; }
		Rectangle ControlVisibleBounds { get; }
		Size ControlSize { get; }
		Rectangle ControlBounds { get; }
		float ZoomFactor { get; set; }
		Point DrawingOffset { get; set; }
		ILayerUpdater LayerUpdater { get; set; }
		Control Control { get; }
		Point LastClick {get;}
		ContentChangedHandler ContentChanged {get;}
		ITool Tool { get; set; }
		Cursor Cursor { get; set; }
		IDrawing CurrentDrawing { get; set; }
		void repaintAll();
		void repaintImmediately();
		IDrawingGraphics getViewGraphics();
		void updateScrollable();
		void showShape(IShape shape);
		void showShapeInCenter(IShape shape);
		void zoomIn();
		void zoomOut();
		void setActualSize();
		void fitInWindow();
		bool requestFocus();
		void showExternalControl(Control exControl);
		void disposeExternalControl(Control exControl);
		Control FocusedExternalControl{get;}
	}
}
