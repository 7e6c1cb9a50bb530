/*
 * An area in layout space that reports its bounds, tests points and rectangles, exposes its
 * outline through a PathIterator, and can be transformed by an AffineTransform and painted onto an
 * untyped drawing context. Creator builds one from an untyped area object, and PointEnumeration
 * walks the points where it intersects another shape.
 */
using System;

namespace com.tormera.modules.nlayout.graph
{
	/// <remarks>
	/// This class interface is been inspired by the java awt.shape class design.
	/// </remarks>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface Shape
	{
		java.awt.Rectangle getBounds();

		bool contains(int x, int y);

		bool contains(int x, int y, int w, int h);

		bool intersects(int x, int y, int w, int h);

		com.tormera.modules.nlayout.graph.PathIterator getPathIterator(com.tormera.modules.nlayout.graph.AffineTransform at);

		void transform(com.tormera.modules.nlayout.graph.AffineTransform at);

		System.Object MemberwiseClone();

		void paint(System.Object drawingContext);

		com.tormera.modules.nlayout.graph.Shape.PointEnumeration getIntersectionPoints(com.tormera.modules.nlayout.graph.Shape s);

		[com.ms.vjsharp.cor.JavaFlags(1545)]
		[com.ms.vjsharp.cor.JavaInterface]
		public interface Creator
		{
			com.tormera.modules.nlayout.graph.Shape createShape(System.Object areaObject);
		}

		[com.ms.vjsharp.cor.JavaFlags(1545)]
		[com.ms.vjsharp.cor.JavaInterface]
		public interface PointEnumeration
		{
			java.awt.Point nextPoint();

			bool hasMoreElements();
		}
	}
}
