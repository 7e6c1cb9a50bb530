namespace Elrevia.Together.DrawingSurface.Shapes.Link {
  	using System;
  	using Elrevia.Together.DrawingSurface.Util;
	using System.Drawing;
	using System.Collections;
  
  	/// <summary>
  	/// Arrowhead drawn at the end of a link from two points, recomputing its outline on every
  	/// paint.
  	/// </summary>
  	public class ArrowDecor : ILinkDecoration {
		// Angle between center line and edge of head at arrow point
		double angle;
    
		// Radius to outside of the arrow outline
		double outerRadius;
    
		// Radius to inside of the arrow outline
		double innerRadius;
		
		// Direction of the link
		double direction;
		
		// The caches
		Point[]                     myPoints;

		// The pen used to draw
		protected Pen myPen;
		
		// The Brush used to fill 
		protected Brush myBrush;

		// If we fill
		private bool filled = false;
		
		//
		// Constructors
		//
		/**
		* Construct an ArrowDecor
		* @param angle The angle of the arrowhead in radians (outer angle)
		* @param outerRadius The distance from arrow base to anti-point
		* @param innerRadius The distance from arrow base to point
		*/
		public ArrowDecor(double angle, double outerRadius, double innerRadius) {
			this.angle = angle;
			this.outerRadius = outerRadius;
			this.innerRadius = innerRadius;
			myPen = new Pen(Color.Black);
			myBrush = new SolidBrush(Color.White);		
		}
      
		/**
		* Perform associated manipulations on the link
		* This default behavior does nothing
		* @param LinkPoint lastPoint The last point of the link
		* @param LinkPoint penultimatePoint The next-to-last point of the link
		* @returns LinkPoint The revised link end point
		*/
		public Point advanceLinkEndPoint(Point lastPoint, Point penultimatePoint) {
			return(lastPoint);
		}
      
		public void setColor(Color color) {
			myPen.Color = color;
			// The brush is recolored in place, so a filled arrow follows the foreground while an
			// unfilled one stays white.
			if ( filled )
				((SolidBrush)myBrush).Color = color;
			else
				((SolidBrush)myBrush).Color = Color.White;
		}
      
		public void setFilled(bool filled) {
			// A repeated value returns early, leaving the brush untouched.
			if ( this.filled == filled )
				return;
			((SolidBrush)myBrush).Color = (filled?myPen.Color:Color.White);
			this.filled = filled;
		}
		
		/**
		* Paint the decoration on the graphics object
		* @param IDrawingGraphics g
		* @param Point p1 Another point on the line we'll be drawing
		* @param Point p2 The link endpoint where we'll be drawing
		* @param foreground color to use when drawing
		*/
		public virtual void paint(IDrawingGraphics g, Point p1, Point p2, Color foreground) {
			// First off, let's figure out the angle of the link...
			calcGeometry(p1, p2);
			// The color is set after the geometry and before filling, so both fill and outline use
			// the foreground passed in.
			setColor(foreground);
			g.FillPolygon(myBrush, myPoints);
			g.DrawPolygon(myPen, myPoints);
		}
		
		protected virtual void calcGeometry(Point p1, Point p2) {
			// Compute the direction of the link into the point from the previous one
			direction = Math.PI / 2 - Math.Atan2((double)(p2.X - p1.X), p1.Y - p2.Y);
            
			// Gather the outline
			IList outlinePoints = Outline(p1, direction);
			myPoints = new Point[outlinePoints.Count];
			outlinePoints.CopyTo(myPoints, 0);
		}
		
		/// <summary>
		/// Computes the same outline as calcGeometry without touching the cached points or the
		/// direction field.
		/// </summary>
		public virtual Rectangle getBounds(Point p1, Point p2) {
			double temp = Math.PI / 2 - Math.Atan2((double)(p2.X - p1.X), p1.Y - p2.Y);
            
			IList outlinePoints = Outline(p1, temp);
			return Geom.Bounds(outlinePoints);
		}
		
		/**
		* Create an IList that represents the outline of our decoration.
		* These range from a generated arrow to a circle to anything of any shape
		* that the interpreter chooses to create (e.g. a rounded arrowhead, etc).
		* Must contain at least the point (0,0) to be drawn.
		* @param p The point to inflect our outline from
		* @param direction Where to adjust our decoration, in radians.
		*/
		protected virtual IList Outline(Point p, double direction) {
			// Geometry to hold the polygon points
			IList outlinePointsIn = new ArrayList();
            
			// Anti-point of the arrow
			outlinePointsIn.Add(p);
            
			// Outer left point
			outlinePointsIn.Add(getPointRelative(p, outerRadius, direction - angle));
            
			// Point of the arrow
			outlinePointsIn.Add(getPointRelative(p, innerRadius, direction));
            
			// Arrow base
			outlinePointsIn.Add(getPointRelative(p, outerRadius, direction + angle));
            
			// Back to anti-point
			outlinePointsIn.Add(p);            
			// The outline starts and ends at p, so the polygon closes explicitly; it always holds
			// five points.
			return outlinePointsIn;
		}
		
		protected Point getPointRelative(Point p, double radius, double angle) {
			// The sine is subtracted because screen Y points down; each offset is truncated toward
			// zero, not rounded.
			return new Point(p.X + (int)(radius * Math.Cos(angle)), 
				p.Y - (int)(radius * Math.Sin(angle)));
		}
		protected double Angle {
			get {
				return angle;
			}
			set {
				angle = value;
			}
		}
		protected double InnerRadius {
			get {
				return innerRadius;
			}
			set {
				innerRadius = value;
			}
		}
		protected double OuterRadius {
			get {
				return outerRadius;
			}
			set {
				outerRadius = value;
			}
		}
		protected double Direction {
			get {
				return direction;
			}
			set {
				direction = value;
			}
		}
		
		protected Pen Pen {
			get {
				return myPen;
			}
		}
		protected Brush Brush {
			get {
				return myBrush;
			}
		}
	}
}
