using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Handles;

using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface.Handles {
	/// <summary>
	/// A Resize handle able to resize the Node owner shape.
	/// </summary>
	public abstract class ResizeHandle :  AbstractHandle {

		private Size				size				= new Size( 6,6 );
		private PointF				point;
		protected Size				maximumSize;
		protected Size				minimumSize;
		protected Rectangle			nodeBounds = Rectangle.Empty;
		protected Rectangle			rect = Rectangle.Empty;
		protected Rectangle			oldRect = Rectangle.Empty;
		protected IHandleLocator	locator;
		private Pen					pen;
		protected	INodeShape			myNode;

		/// <summary>
		/// Create a new resize handle owned by the specified node, using the specified locator to determine its location point.
		/// </summary>
		/// <param name="owner">The shape owning this handle.</param>
		/// <param name="lctr">The locator used to compute the location of this handle.</param>
		public ResizeHandle( INodeShape owner, IHandleLocator lctr ) : base(owner) {
			this.myNode = owner;
			this.locator = lctr;
			pen = DrawingObjectPool.Instance.getPen( Color.Black, 1f, DashStyle.Dash, null ); 
		}

		/// <summary>
		/// Create a new resize handle owned by the specified node, at the given location.
		/// </summary>
		/// <param name="owner">The shape owning this handle.</param>
		/// <param name="lctn">The relative location point.</param>
		public ResizeHandle( INodeShape owner, PointF lctn ) : base(owner) {
			this.myNode = owner;
			this.point = lctn;
			pen = DrawingObjectPool.Instance.getPen( Color.Black, 1f, DashStyle.Dash, null ); 
		}

		/// <inheritdoc />
		protected Point Location {
			get {
				if ( locator != null ) {
					// A locator, if present, tracks the node's current box; otherwise the fixed
					// point passed to the constructor is used.
					return Point.Round( locator.getLocation( myNode.DisplayBox ) );
				}
				return Point.Round( point );
			}
		}

		/// <inheritdoc />
		protected Size Size {
			get {
				return size;
			}
			set {
				size = value;
			}
		}

		/// <inheritdoc />
		public override Rectangle DisplayBox {
			get {
				Point location = Location;
				// The box is centred on the location; with the default 6 by 6 size a location of
				// (30, 50) gives a box from (27, 47).
				return new Rectangle( location.X - size.Width/2, location.Y - size.Height/2,
												size.Width, size.Height );
			}
		}

		/// <inheritdoc />
		public override void paint( IDrawingGraphics g ) {
			Rectangle bounds = DisplayBox;
			g.FillEllipse( new SolidBrush( RESIZE_HANDLE_COLOR ), bounds );
		}

		/// <inheritdoc />
		public override void MouseDown( MouseEventArgs evt ) {
			// Limits and starting bounds are read once at press time, so the drag works against a
			// snapshot of the node.
			maximumSize = myNode.MaximumSize;
			minimumSize = myNode.MinimumSize;

			// oldRect starts empty so the first drag's erase call draws nothing.
			oldRect = Rectangle.Empty;
			nodeBounds = myNode.DisplayBox;
			rect = nodeBounds;
		}

		/// <inheritdoc />
		public override void MouseDrag( MouseEventArgs evt ) {
			prepareRects( evt );
			// XOR drawing twice restores pixels: the previous outline is drawn again to erase it,
			// then the new one is drawn.
			drawRect( oldRect );
			drawRect( rect );
		}

		abstract protected void prepareRects( MouseEventArgs evt );

		private bool skipNextdraw;
		

		/// <inheritdoc />
		public override void MouseUp( MouseEventArgs evt ) {
			// The last outline is XORed away before the node is moved and resized to the final
			// rectangle.
			drawRect( rect );
			myNode.Location = rect.Location;
			myNode.Size = rect.Size;
			skipNextdraw = false;
		}

		/// <inheritdoc />
		public override void deactivate() {
			drawRect( oldRect );
		}

		/// <summary>
		/// Draw or erase the rectangle of the node.
		/// </summary>
		/// <param name="rect">The rectangle to draw.</param>
		virtual protected void drawRect(Rectangle rect) {
			// The first call after each MouseUp only sets the flag and returns, so the first
			// outline of a drag is never drawn.
			if (!skipNextdraw) {
				skipNextdraw = true;
				// ignore the first mouse dragged event when a new view is opened
				// because the Graphics object retrieved from the view is reinitialized
				// after threads are started and uses the lock of the current thread and
				// the graphics is used in another thread causing a deadlock
				return;
			}
			// Empty rectangles and a rectangle equal to the starting bounds are not drawn, which
			// keeps erase and redraw paired.
			if (!rect.IsEmpty && rect != nodeBounds) {
				DrawingView.getViewGraphics().DrawXORRectangle( pen , rect);
			}
		}

		public static Color RESIZE_HANDLE_COLOR = Color.FromArgb( 140, 0, 50, 140 );
	}

	/// <summary>
	/// A factory to create all the resize handles of a Node shape.
	/// </summary>
	public class ResizeHandleKit {
		
		/// <summary>
		/// Creates the list of the 8 standard resize handles for the given node.
		/// </summary>
		/// <param name="f">The owner node.</param>
		/// <returns>The list of 8 resizing handles.</returns>
		public static IList getHandles( INodeShape f ) {
	    
			IList list = new ArrayList();
			// Corners are added before edge midpoints; this order is the order handles appear in
			// the list.
			list.Add( new SEResizeHandle( f, RelativeLocator.SE ) );
			list.Add( new SWResizeHandle( f, RelativeLocator.SW ) );
			list.Add( new NEResizeHandle( f, RelativeLocator.NE ) );
			list.Add( new NWResizeHandle( f, RelativeLocator.NW ) );
			list.Add( new SResizeHandle( f, RelativeLocator.S ) );
			list.Add( new NResizeHandle( f, RelativeLocator.N ) );
			list.Add( new EResizeHandle( f, RelativeLocator.E ) );
			list.Add( new WResizeHandle( f, RelativeLocator.W ) );
			return list;
		}

	}
	/// <summary>
	/// A N Resize handle able to resize the Node owner shape.
	/// </summary>
	public class NResizeHandle : ResizeHandle {

		/// <inheritdoc />
		public NResizeHandle( INodeShape owner, PointF loc) : base( owner, loc) {}

		/// <inheritdoc />
		public NResizeHandle(INodeShape owner, IHandleLocator loc) : base(owner, loc) {}

		/// <inheritdoc />
		public override Cursor Cursor {
			get {
				// The setter ignores values, so the cursor follows Resizable on each read.
				return  Owner.Resizable ? Cursors.SizeNS : base.Cursor ;
			}
			set {
			}
	  	}

		/// <inheritdoc />
		protected override void prepareRects( MouseEventArgs e ) {
			oldRect = rect;
			// The bottom edge stays fixed and the top follows the mouse; the top can go no lower
			// than bottom minus the minimum height. With bottom 100, minimum 20 and mouse at 90,
			// top is 80 and height 20.
			rect = new Rectangle( rect.Left,
								Math.Min( rect.Bottom - minimumSize.Height, e.Y ),
								rect.Width,
								Math.Max( rect.Bottom - e.Y, minimumSize.Height ) );
		}

	}
	/// <summary>
	/// A s Resize handle able to resize the Node owner shape.
	/// </summary>
	public class SResizeHandle : ResizeHandle {

		/// <inheritdoc />
		public SResizeHandle( INodeShape owner, PointF loc) : base( owner, loc ) {}

		/// <inheritdoc />
		public SResizeHandle(INodeShape owner, IHandleLocator loc) : base(owner, loc) {}

		/// <inheritdoc />
		public override Cursor Cursor {
			get { 
				return Owner.Resizable ? Cursors.SizeNS : base.Cursor;
			}
			set {
			} 	      
		}

		/// <inheritdoc />
		protected override void prepareRects( MouseEventArgs e ) {
			oldRect = rect;
			// Only the height changes, following the mouse, and it never goes below the minimum
			// height; maximumSize is not used.
			rect = new Rectangle( rect.Left, rect.Top, rect.Width, 
										Math.Max( e.Y - rect.Top, minimumSize.Height ) );
		}
	}

	/// <summary>
	/// A E Resize handle able to resize the Node owner shape.
	/// </summary>
	public class EResizeHandle : ResizeHandle {

		/// <inheritdoc />
		public EResizeHandle(INodeShape owner, PointF loc) : base(owner, loc) {}

		/// <inheritdoc />
		public EResizeHandle(INodeShape owner, IHandleLocator loc) : base(owner, loc) {}

		/// <inheritdoc />
		protected override void prepareRects( MouseEventArgs e ) {
			oldRect = rect;
			// Only the width changes, following the mouse, and it never goes below the minimum
			// width; with left 10, minimum 15 and mouse at 20, width is 15.
			rect = new Rectangle( rect.Left, rect.Top, Math.Max( e.X - rect.Left, minimumSize.Width ), rect.Height );
		}

		/// <inheritdoc />
		public override Cursor Cursor {
			get {
				return Owner.Resizable ? Cursors.SizeWE : base.Cursor;
			}
			set {
			}
		}
	}
}
