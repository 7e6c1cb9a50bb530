namespace Elrevia.Together.DrawingSurface.Shapes.Link {
  	using System;
  	using System.Drawing;
  	
	
	/// <summary>
	/// <p>
	/// A line style <code>IAutomaticLinkDecoration</code> object that can be added 
	/// to a LinkShape by the AutomaticDecoratorProvider to create an Arrowhead 
	/// for the end of a Link.  Used by a view to create an arrowhead, or to 
	/// paint an arrow into an image.</p>
	/// 
	/// @see AbstractAutomaticLinkDecoration
	/// @see AutomaticDecorationProvider
	/// @see ILinkDecoration
	/// </summary>
	public class AutomaticArrowDecor : AbstractAutomaticLinkDecoration {
		/// <summary>/// the angles we're using for the points on our contour </summary>
		private float myAngle;
		
		/// <summary>/// the radii we're using to contruct our contour </summary>
		private float myInnerRadius, myOuterRadius;
		
		/// <summary>/// the direction the arrow should point </summary>
		private bool myReverse;
		
		/// <summary>/// the brush used to fill an unfilled arrow </summary>
		private Brush myWhiteBrush = new SolidBrush(Color.White);
		
		
		
		/// <summary>	
		/// Constructor function.
		/// </summary>
		/// <param name="id">
		/// An identifier for the decoration.
		/// </param>
		/// <param name="reverse">
		/// The direction of the decoration, if true, the arrow head should face in 
		/// the opposite direction  from the center of the link.
		/// </param>
		/// <param name="arrowAngle">
		/// An angle in degrees from the line of the link where the edges of the 
		/// arrow should hit the line.  A small angle like 10 will make for a
		/// relatively thin arrow, while a larger angle like 30 will be wider.
		/// </param>
		/// <param name="outerRadius">
		/// The outer radius is the distance in pixels from the center of the tail 
		/// of the arrow to the line on which the edges of the arrow cut off
		/// (where the outer two points of the arrow are)</param>
		/// <param name="innerRadius">
		/// The inner radius is the distance from the arrow tail to the inner point
		/// of the arrow point.</param>
		public AutomaticArrowDecor(System.String id, bool reverse, float arrowAngle, float outerRadius, float innerRadius) : base( id) {
			myReverse = reverse;
			myAngle = arrowAngle;
			myOuterRadius = outerRadius;
			myInnerRadius = innerRadius;
			// Filled arrows take the pen color in setFilled and setColor; unfilled arrows paint
			// with myWhiteBrush instead.
			setFillColor(Color.White);
		}
		
		
		/// <summary>
		/// Gets the attaching point of the decorator.
		/// </summary>
		/// <returns>
		/// A point corresponding to the point for the decorator attach point.
		/// </returns>
		public override PointF getLinkAttachPoint() {
			float tempAngle;
			// Unless reversed, the arrow faces back along the link, so its base lies opposite the
			// link direction.
			tempAngle = (myReverse?myDegreesAngle:myDegreesAngle + 180);
			// Half the longer radius, less one pixel so the link line reaches slightly under the
			// arrow base.
			return getPointRelative(this.myCenter, (Math.Max(myInnerRadius, myOuterRadius) / 2) - 1, tempAngle);
		}
		
		public override Size getOriginalSize() {
			double h = Math.Max(myInnerRadius, myOuterRadius);
			// myAngle is in degrees, as paint draws it; e.g. angle 22, outer radius 12 gives width
			// about 9.
			double w = 2 * Math.Sin(myAngle * Math.PI / 180) * myOuterRadius;

			return new Size((int)h, (int)w);
		}
		
		/// <summary>
		/// Performs the actual painting of the decorator.
		/// </summary>
		/// <param name="g">
		/// The object upon we need to paint.
		/// </param>
		public override void paint(IDrawingGraphics g) {
			// Flip arrow around
			float angle = (myReverse?myDegreesAngle:myDegreesAngle + 180);
			// Starting point p lies half the arrow length from the center, so the arrow is
			// centered on myCenter.
			PointF p = getPointRelative(myCenter, Math.Max(myInnerRadius, myOuterRadius) / 2, angle);
			
			// construct our poly
			PointF[] points = new PointF[]{p,
				                         getPointRelative(p, myOuterRadius, angle + 180 - myAngle),
				                         getPointRelative(p, myInnerRadius, angle + 180),
				                         getPointRelative(p, myOuterRadius, angle + 180 + myAngle),
				                         p};
			
			g.FillPolygon(myFilled?myBrush:myWhiteBrush, points);
			g.DrawPolygon(myPen, points);
		}
	}
}
