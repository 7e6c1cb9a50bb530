namespace Elrevia.Together.DrawingSurface.Shapes.Link {
  	using System;
  	using System.Drawing;
  	using Elrevia.Together.DrawingSurface.Shapes;
  	
	
	
	/// <summary>
	/// <p>
	/// A basic abstraction for LinkDecorations that implements the 
	/// <code>IAutomaticLinkDecoration</code> interface and which is able to be used
	/// by the <code>AutomaticDecorationProvider</code> to automatically include 
	/// LinkDecorations as part of linkShapes.   For each call to the provider's 
	/// <code>paintStart</code> and <code>paintEnd</code> methods, the methods are 
	/// called and the 'Decoration' paints itself accordingly.  In these methods 
	/// the routing information for the link itself is passed in the form of a 
	/// <code>Point</code> that is the center of the 'Decoration' and an angle that
	/// ray cast to/from that point would traverse in order to reach the previous
	/// LinkPoint <code>(for paintEnd)</codde> or the next LinkPoint <code>(for 
	/// paintStart)</code>.
	/// </p>
	/// 
	/// <p>
	/// Basic functionality is provided in this abtract decorator to manage Id,
	/// basic paint settings, size, and geometric routines.
	/// </p>
	/// 
	/// @see IAutomaticLinkDecoration
	/// </summary>
	public abstract class AbstractAutomaticLinkDecoration : IAutomaticLinkDecoration {
		
		/// <summary> the center around which to paint </summary>
		protected PointF myCenter = new PointF(0.0f, 0.0f);
		
		/// <summary> the angle to make the decorator point in </summary>
		protected float myDegreesAngle = 0;
		
		/// <summary> the pen used to draw </summary>
		protected Pen myPen = new Pen(Color.Black);
		
		/// <summary> the Brush used to fill if required </summary>
		protected Brush myBrush = new SolidBrush(Color.Black);
		
		/// <summary> flag determining if we 'fill' arrows and such </summary>
		protected bool myFilled = false;
		
		
		
		/// <summary> unique identifier for the LinkDecorator type </summary>
		private System.String myId;
		
		
		
		/// <summary>
		/// Creates a <code>AbstractAutomaticLinkDecoration</code> with the given identifier.
		/// </summary>
		/// <param name="id">an identifier for the type of decorator being created</param>
		protected AbstractAutomaticLinkDecoration(System.String id) {
			myId = id;
		}
		
		
		
		public abstract void paint(IDrawingGraphics g);
		
		public abstract PointF getLinkAttachPoint();
		
		/// <summary> gets the unrotated size of the decoration </summary>
		public abstract Size getOriginalSize();
		
		
		/// <summary> gets the unique identifier for this LinkDecorator </summary>
		/// <returns> a unique String key used for identifying the type of LinkDecoration
		/// </returns>
		public System.String Id {
			get {
				return myId;
			}
			
		}
		
		/// <param name="g">the object upon which to paint.
		/// </param>
		/// <param name="color">the color of the drawing stroke.
		/// </param>
		/// <seealso cref="paint(IDrawingGraphics)">
		/// </seealso>
		public void  paint(IDrawingGraphics g, Color color) {
			setColor(color);
			paint(g);
		}
		
		/// <returns> <code>Rectangle</code> the rectangle that describes the
		/// 'displayBox' for the decorator </returns>
		public virtual Rectangle getBounds() {
			// The square of this size's diagonal is its longest extent under any rotation, so the
			// box stays large enough whatever the angle.
			SizeF size = (SizeF) getOriginalSize();
			float radius =(float)Math.Sqrt((double)(size.Width*size.Width + 
				size.Height*size.Height));
			
			// Half the diagonal is the radius; e.g. size 10x24 gives diagonal 26 and a 26x26 box
			// centered on myCenter.
			return toRectangle(getRect(myCenter, radius / 2));
		}
		
		/// <param name="centerX">the X position of the center of the decorator 
		/// 
		/// </param>
		/// <param name="centerY">the Y position of the center of the decorator 
		/// 
		/// </param>
		public  void  setCenter(int centerX, int centerY) {
			// Only the center moves; callers set the angle separately through setRotationAngle
			// before painting.
			myCenter.X = centerX;
			myCenter.Y = centerY;
		}
		
		/// <param name="angleInDegrees">the angle/rotation to make the decorator point in.
		/// </param>
		public void  setRotationAngle(float angleInDegrees) {
			myDegreesAngle = angleInDegrees;
		}
		
		/// <summary> sets the foreground color of the decoration </summary>
		/// <param name="color">the color to use as the color-of-record for decoration painting
		/// </param>
		public virtual void  setColor(Color color) {
			// An unchanged color returns early, so repeated paint calls do not replace the brush.
			if (color == myPen.Color)
				return;
			
			myPen.Color = color;
			
			// The brush follows the pen color only while filled; an unfilled decoration keeps its
			// own fill color.
			if (myFilled == true)
				myBrush = new SolidBrush(myPen.Color);
		}
		
		/// <param name="color">the backgroud color of the 'filled-stuff' in the decoration.
		/// </param>
		public virtual void  setFillColor(Color color) {
			if (color == ((SolidBrush) myBrush).Color)
				return;
			
			myBrush = new SolidBrush(color);
		}
		
		/// <summary> sets whether or not we fill the arrowheads when we paint</summary>
		/// <param name="filled">flag determining if we fill
		/// </param>
		public  void  setFilled(bool filled) {
			myFilled = filled;
			// A filled decoration is filled in its pen color, which setColor then keeps.
			if (myFilled == true)
				myBrush = new SolidBrush(myPen.Color);
		}
		
		
		
		
		
		/// <summary>
		/// Convenience method for getting a rectangular frame to specifiy a 
		/// circular object.
		/// </summary>
		/// <param name="center">
		/// The center point of the rectangle.
		/// </param>
		/// <param name="halfSize">
		/// The radius of the circular object.
		/// </param>
		/// <returns>
		/// Rectangle A rectangle centered at the point center of dimensions 
		/// halfSize * 2.
		/// </returns>
		protected  RectangleF getRect(PointF center, float halfSize) {
			// Returns a square of side 2 * halfSize; e.g. center (10,10), halfSize 3 gives
			// (7,7,6,6).
			return new RectangleF(center.X - halfSize, center.Y - halfSize, halfSize * 2.0f, halfSize * 2.0f);
		}
		
		/// <summary>
		/// Convenience Method for getting a point up relative to another point.
		/// </summary>
		/// <param name="p">
		/// The point to which the 'getter' will be relative.
		/// </param>
		/// <param name="radius">
		/// The 'radius' in which the returned point will be from p.
		/// </param>
		/// <param name="angleDegrees">
		/// The angle in degrees that the returned point will be relative to p.
		/// </param>
		/// <returns>
		/// A new point that is related to p.
		/// </returns>
		protected  PointF getPointRelative(PointF p, float radius, float angleDegrees) {
			// linkdecor angle is in degrees and the rest of the world uses radians.
			float angle = angleDegrees * (float) Math.PI / 180;
			// Angles grow clockwise on screen because the Y axis points down; 90 degrees gives a
			// point below p.
			return new PointF(p.X + radius * (float) Math.Cos(angle), p.Y + radius * (float) Math.Sin(angle));
		}
		
		/// <summary>
		/// Method to convert from a rectangle representation in float or double
		/// to one in int.
		/// </summary>
		/// <param name="r">
		/// A rectangle of form <code>RectangleF</code>
		/// </param>
		/// <returns>
		/// a rectangle of form <code>Rectangle</code>
		/// </returns>
		protected Rectangle toRectangle(RectangleF r) {
			// Floor on the corner and Ceiling on the size keep the integer box from being smaller
			// than the float one on width and height, though the right edge can still fall short
			// by under a pixel.
			return new Rectangle(
				(int)Math.Floor(r.X), 
				(int)Math.Floor(r.Y), 
				(int)Math.Ceiling(r.Width), 
				(int)Math.Ceiling(r.Height));
		}
		
		/// <summary>
		/// Method to convert from a point in double to int.
		/// </summary>
		/// <param name="p">
		/// a point of form <code>PointF</code>
		/// </param>
		/// <returns>
		/// a point of form <code>Point</code>
		/// </returns>
		protected Point toPoint(PointF p) {
			// Rounds to nearest, unlike toRectangle, which floors its corner.
			return (new Point((int)Math.Round(p.X), (int)Math.Round(p.Y)));
		}
	}
}
