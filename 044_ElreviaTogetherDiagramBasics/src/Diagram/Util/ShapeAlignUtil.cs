using System;
using System.Collections;
using System.Drawing;

using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// Implements the Shape alignment logic for all diagrams
	/// </summary>
	public class ShapeAlignUtil
	{
		/// <summary>alignment left</summary>
		public const int ALIGN_LEFT = 0;
		/// <summary>alignment right</summary>
		public const int ALIGN_RIGHT = 1;
		/// <summary>alignment top</summary>
		public const int ALIGN_TOP = 2;
		/// <summary>alignment bottom</summary>
		public const int ALIGN_BOTTOM = 3;
		/// <summary>alignment center in x direction</summary>
		public const int ALIGN_CENTER_X = 4;
		/// <summary>alignment center in y direction</summary>
		public const int ALIGN_CENTER_Y = 5;

		/// <summary>
		/// Aligns the given collection of shapes by alignType
		/// </summary>
		/// <param name="masterShape">the shape which shall be taken as master. may be null.</param>
		/// <param name="shapes">a collection of IShape</param>
		/// <param name="alignType">align type (see above)</param>
		public static void alignShapes( IShape masterShape, ICollection shapes, 
										int alignType)
		{
			// Additional safety check:
			if (shapes.Count < 2)
			{
				// Fewer than two shapes gives nothing to align against.
				return;
			}

			int alignPoint;
			// pick an arbitrary shape as master if none specified
			if (masterShape == null)
			{
				// The collection's first shape becomes the master.
				System.Collections.IEnumerator enumerator = shapes.GetEnumerator();
				enumerator.MoveNext();
				masterShape = enumerator.Current as IShape;
			}

			// calculate the align point
			alignPoint = getAlignPoint( masterShape.DisplayBox, alignType);

			foreach (IShape shape in shapes)
			{
				// Every shape except the master moves to the master's align point; the master
				// stays put.
				if (!shape.Equals(masterShape))
				{
					// calculate the new location
					Rectangle newLocation = calculateNewLocation(shape.DisplayBox, alignPoint, alignType);

					// set the new location
					shape.Location = newLocation.Location;
				}
			}
		}

		/// <summary>
		/// calculates the align point in a given rectangle
		/// </summary>
		/// <param name="rect">the rectangle which serves as reference</param>
		/// <param name="alignType">the type of alignment</param>
		/// <returns>the point usable for further align calculation</returns>
		private static int getAlignPoint( Rectangle rect, int alignType)
		{
			switch (alignType)
			{
				case ALIGN_LEFT:
					return rect.Left;
				case ALIGN_RIGHT:
					return rect.Right;
				case ALIGN_TOP:
					return rect.Top;
				case ALIGN_BOTTOM:
					return rect.Bottom;
				case ALIGN_CENTER_X:
					// Integer division rounds down, e.g. Left 10 and Right 15 give 12.
					return (rect.Left + rect.Right) / 2;
				case ALIGN_CENTER_Y:
					return (rect.Bottom + rect.Top) / 2;
			}
			// An unknown type gives 0, and calculateNewLocation then moves the shapes to the
			// origin.
			return 0; // unknown align type
		}

		/// <summary>
		/// calculates a new location for a shape
		/// </summary>
		/// <param name="src">the reference rectangle</param>
		/// <param name="alignPoint">the align point as returned by getAlignPoint</param>
		/// <param name="alignType">the algin type</param>
		/// <returns>the new location of the target shape</returns>
		private static Rectangle calculateNewLocation(Rectangle src, int alignPoint, int alignType)
		{

			switch (alignType)
			{
				case ALIGN_LEFT:
					return new Rectangle(alignPoint, src.Top, src.Width, src.Height);
				case ALIGN_RIGHT:
					return new Rectangle(alignPoint - src.Width, src.Top, src.Width, src.Height);
				case ALIGN_TOP:
					return new Rectangle(src.Left, alignPoint, src.Width, src.Height);
				case ALIGN_BOTTOM:
					return new Rectangle(src.Left, alignPoint - src.Height, src.Width, src.Height);
				case ALIGN_CENTER_X:
					// Width/2 also rounds down, e.g. point 12 and width 5 puts Left at 10.
					return new Rectangle(alignPoint - src.Width / 2, src.Top, src.Width, src.Height);
				case ALIGN_CENTER_Y:
					return new Rectangle(src.Left, alignPoint - src.Height / 2, src.Width, src.Height);
			}
			return new Rectangle(0,0,0,0);
		}
	}
}
