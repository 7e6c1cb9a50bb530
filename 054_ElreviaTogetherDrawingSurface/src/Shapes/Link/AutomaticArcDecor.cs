namespace Elrevia.Together.DrawingSurface.Shapes.Link {
  	using System;
  	using System.Drawing;
  	
	
	/// <summary>
	/// <p>
	/// A simple 'up' or 'down' arc used to represent either the beginning of a link
	/// or the ending of a link is being used by the  
	/// <code>AutomaticDecorationProvider</code> class to automatically put
	/// decorations on linkShapes.
	/// </p>
	/// 
	/// @see AbstractAutomaticLinkDecoration
	/// @see AutomaticDecorationProvider
	/// @see IAutomaticLinkDecoration
	/// </summary>
	public class AutomaticArcDecor : AbstractAutomaticLinkDecoration {
		
		/// <summary>/// the radius from the arc's center to its imaginary edge </summary>
		private float myRadius;
		
		/// <summary>
		/// Gets the central point for the Arc decoration.
		/// </summary>
		/// <returns>
		/// The central point for the Arc decoration.
		/// </returns>
		private Point getCenterPoint() {
			// We use +1 because the original angle in the 3.2 version.
			// For some reason, the arc.addArc with a non zero angle move it
			// to the left pixel.
			
			Point returnValue = toPoint(getPointRelative(myCenter, myRadius + 4, myDegreesAngle));
			// Both coordinates shift one pixel to line the drawn arc up with the rest of the link.
			returnValue.X += 1;
			returnValue.Y += 1;
			return returnValue;
		}
		
		
		/// <summary> constructs whatamajigger </summary>
		public AutomaticArcDecor(System.String id, float radius) : base( id) {
			myRadius = radius;
			
			myPen.Width = 2;
		}
		
		
		public override void paint(IDrawingGraphics g) {
			RectangleF r = getRect(getCenterPoint(), myRadius);
			// The half circle starts 90 degrees past the link direction and sweeps 180, so it
			// bulges along the link angle.
			g.DrawArc(myPen, r, myDegreesAngle + 90, 180);
		}
		
		public override PointF getLinkAttachPoint() {
			// The link attaches 4 pixels out from the center, while the arc center lies myRadius +
			// 4 out, leaving the arc at the attach point.
			return getPointRelative(myCenter, 4, myDegreesAngle);
		}
		
		public override Size getOriginalSize() {
			// Width is the radius and height the diameter, matching a half circle lying on its
			// flat side.
			return new Size((int)myRadius, (int)myRadius * 2);
		}
		
		public override Rectangle getBounds() {
			// One extra pixel of radius covers the 2-pixel pen stroke that straddles the arc
			// outline.
			RectangleF r = getRect(getCenterPoint(), myRadius + 1);
			return toRectangle(r);
		}
	}
}
