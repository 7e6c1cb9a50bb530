using System;
using System.Drawing;
using static com.tormera.modules.impl.nlayout.graph.GraphicsUtil;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using Elrevia.Together.DrawingSurface.Util;

namespace com.tormera.modules.impl.nlayout.graph
{
	/// <summary>
	/// Axis-aligned rectangle outline backed by a java.awt.Rectangle.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/Shape;")]
	public class RectangularShape : Shape
	{
		private java.awt.Rectangle myRect;
		public RectangularShape(int x, int y, int w, int h)
		{
			myRect = new java.awt.Rectangle(x, y, w, h);
		}
		
		public virtual void setBounds(int x, int y, int w, int h)
		{
			myRect.setBounds(x, y, w, h);
		}// end of setBounds
		
		/// <summary>
		/// Returns the live rectangle, so a caller that changes it also changes this shape.
		/// </summary>
		public virtual java.awt.Rectangle getBounds()
		{
			return myRect;
		}// end of getBounds
		
		public virtual bool contains(int x, int y)
		{
			return myRect.contains(x, y);
		}// end of contains
		
		public virtual bool contains(int x, int y, int w, int h)
		{
			// The rectangle is given as origin plus width and height and is passed to
			// Rectangle.contains as such.
			return(myRect.contains(new java.awt.Rectangle(x, y, w, h)))?true:false;
		}// end of contains
		
		public virtual bool intersects(int x, int y, int w, int h)
		{
			return myRect.intersects(new java.awt.Rectangle(x, y, w, h));
		}// end of intersects
		
		public virtual PathIterator getPathIterator(AffineTransform at)
		{
			return null;
		}// end of getPathIterator
		
		public virtual void transform(AffineTransform at)
		{
		}// end of transform
		
		/// <summary>
		/// Builds a new shape from the current bounds, so the copy does not share myRect.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			return new RectangularShape(myRect.x, myRect.y, myRect.width, myRect.height);
		}// end of MemberwiseClone
		
		public virtual void paint(object drawingContext)
		{
			((GraphicsUtil.Graphics)drawingContext).drawRect(myRect.x, myRect.y, myRect.width, myRect.height);
		}// end of paint
		
		public virtual Shape.PointEnumeration getIntersectionPoints(Shape s)
		{
			return null;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override global::System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
