namespace Elrevia.Together.DrawingSurface {
	using System;
	using System.Drawing;

	/// <summary>
	///	 This class presents a two dimensional drawing, that is children are drawn on a plane.
	/// </summary>
	public interface IDrawing {
		/// <summary>
		/// This method paints the children of this object.
		/// </summary>
		/// <param name="g">Graphics where to be painted</param>
		/// <param name="paintOptions">A <see cref="PaintOptions"/> object with the paintOptions</param>
		/// <param name="layerUpdater">A <see cref="ILayerUpdater"/> object updating layers</param>
		void paint( Graphics g, PaintOptions paintOptions, ILayerUpdater layerUpdater );

		/// <summary>
		///   Returns the instance of <see cref="IDrawingGraphics"/> associated with this drawing.
		/// </summary>
		/// <returns>The instance of associated IDrawingGraphics</returns>
		/// <param name="g">The graphics used for painting</param>
		/// <param name="paintOptions">A <see cref="PaintOptions"/> object with the paintOptions</param>
		IDrawingGraphics getDrawingGraphics( Graphics g, PaintOptions paintOptions );
		
		/// <summary>
		/// This method gets the width and height of the drawing.
		/// </summary>
		Rectangle getBounds();

		/// <summary>
		/// This method gets the size of the drawing.
		/// </summary>
		Size getSize();

		/// <summary>
		/// This method returns a handle which belongs to the drawing and is positioned
		/// exactly at the given point.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		IHandle findHandle( int x, int y );

		/// <summary>
		/// Checkers is a params array; a call with no checkers passes an empty array, while an
		/// explicit null passes null.
		/// </summary>
		IShape findShape( int x, int y, params ApplicableShape[] checkers );

		/// <summary>
		/// This method snaps the given shape to a grid.
		/// </summary>
		/// <param name="shape"></param>
		void snapShapeToGrid( IShape shape );

		/// <summary>
		/// This method snaps all shapes to a grid.
		/// </summary>
		void snapShapesToGrid();

		/// <summary>
		/// This method gets the nearest point having given coordinates and belonging to a grid.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		Point getNearestGridPoint( int x, int y );

		/// <summary>
		/// Boolean property UseDefaultBackgroundColor shows what background color to use for the
		/// drawing. If true, the default system window color is being used. If false - the
		/// user may specify his own color by setting <code>CustomBackgroundColor</code> property.
		/// </summary>
		bool UseDefaultBackgroundColor {
			get;
			set;
		}
		
		/// <summary>
		/// This property, together with <code>UseDefaultBackgroundColor</code> controls the background color.
		/// If UseDefaultBackgroundColor is false, then what background color to use is being controlled by this property.
		/// </summary>
		Color CustomBackgroundColor {
			get;
			set;
		}

		/// <summary>
		/// Boolean property SnapToGrid defines whether to snap the shapes or not.
		/// </summary>
		bool SnapToGrid {
			get;
			set;
		}
		
		/// <summary>
		/// Boolean property ShowGrid defines whether to have gridded background.
		/// </summary>
		bool ShowGrid {
			get;
			set;
		}

		/// <summary>
		/// Property GridSize defines the size of the grid's cell. This size is also used in SnapToGrid operation.
		/// </summary>
		Size GridSize {
			get;
			// The same size drives snapShapeToGrid and getNearestGridPoint.
			set;
		}
		
		/// <summary>
		/// Property GridColor defines the color of the drawing grid.
		/// </summary>
		Color GridColor {
			get;
			set;
		}

		/// <summary>
		/// Property GridStyle describes weither the grid should be presented using dots or intersecting lines.
		/// </summary>
		GridStyle GridStyle {
			get;
			set;
		}
		


		/// <summary>
		/// Property CompartmentAsLine defines whether to paint the compartments border as a line or as a rectangle.
		/// </summary>
		bool CompartmentAsLine {
			get;
			set;
		}
		
		/// <summary>
		/// Property showPageBorders.
		/// </summary>
		bool ShowPageBorders {
			get;
			set;
		}

		/// <summary>
		/// Property PageSize
		/// </summary>
		SizeF getPageSize( IDrawingGraphics g );

		/// <summary>
		/// This method checks if the given area of the drawing is empty.
		/// </summary>
		/// <param name="area"></param>
		/// <param name="checkInvisible"></param>
		bool isEmptyArea( Rectangle area, bool checkInvisible );
		
		/// <summary>
		/// This method returns the style of the diagram.
		/// </summary>
		ShapeStyle Style {
			// Read-only in this contract.
			get;
		}

	}
}
