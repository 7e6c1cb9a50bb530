using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;
using Paint = Elrevia.Together.DrawingSurface.Paint;

namespace Elrevia.Together.DrawingSurface
{
    /// <summary>
    /// Scrollable, zoomable control that hosts one IDrawing. Drawing coordinates are mapped to
    /// control coordinates through ZoomFactor and DrawingOffset.
    /// </summary>
    public interface IDrawingView
    {

        void repaintAll();

        IDrawing CurrentDrawing{get;}
        ILayerUpdater LayerUpdater{get;}

        /// <summary>
        /// Creates a new viewGraphics corresponding to the current drawingView.
        /// Use DrawingView.setDrawingGraphics(IDrawingGraphics g) to set the active graphics.
        /// </summary>
        IDrawingGraphics getViewGraphics();

        /// <summary>
        /// Returns the location of the Graphics of the DrawingView 
        /// </summary>
        Point getGraphicsOrigin();

        /// <summary>
        /// Changing the zoom changes how drawing coordinates map to the control. DrawingOffset
        /// limits depend on it as well.
        /// </summary>
        float ZoomFactor
        {
            get;
            set;
        }

        Point DrawingLocation
        {
            get;
        }

        Size DrawingSize
        {
            get;
        }
        
        Rectangle DrawingBounds
        {
            get;
        }        
        
        Cursor Cursor
        {
            get;
            set;
        }
        
        bool requestFocus();
        
        Size ControlSize
        {
            get;
        }        

        /// <summary>
        /// Gets the DrawingView rectangle in display coordinate system.
        /// </summary>
        Rectangle ControlBounds
        {
            get;
        }

        /// <summary>
        /// Gets the visible area of the DrawingView, in display coordinates.
        /// </summary>
        Rectangle ControlVisibleBounds
        {
            get;
        }

        /// <summary>
        /// Setting this is expected to stay within MinimumOffset and MaximumOffset.
        /// </summary>
        Point DrawingOffset
        {
            get;
            set;
        }
        
        /// <summary>
        /// Minimum position of the topleft corner
        /// </summary>
        Point MinimumOffset
        {
            get;
        }
        
        /// <summary>
        /// Maximum position of the topleft corner
        /// </summary>
        Point MaximumOffset
        {
            get;
        }
        
        void showShape(IShape shape);
        void showShapeInCenter(IShape shape);
        
        /// <summary>
        /// Shows an external control on the DrawingView.
        /// </summary>
        /// <param name="exControl">External control to be shown on DrawingView</param>
        void showExternalControl(Control exControl);
        
        /// <summary>
        /// Disposes an external control on the DrawingView.
        /// </summary>
        /// <param name="exControl">External control to be disposed from DrawingView. The inplaceEdit must exists</param>
        void disposeExternalControl(Control exControl);
        
        /// <summary>
        /// Gets the DrawingView.focusedExComp member, needed from external tools.
        /// </summary>
        Control FocusedExternalControl
        {
            get;
        }
        
        void zoomIn();
        void zoomOut();
        
        void setActualSize();
        void fitInWindow();
        
        /// <summary>
        /// Position of the most recent mouse click, used by tools that start work at the click
        /// point.
        /// </summary>
        Point LastClick
        {
            get;
        }
        
        Control Control {get;}
        
        void repaintImmediately ();
    }
}
