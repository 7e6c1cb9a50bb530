using System;
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.ShapeLayout
{
	/// <summary>
	/// 	Extension of the traditional deck layout. All shapes in the container take 
	/// 	the whole space instead of one visible shape.
	/// </summary>
	public class DeckLayout : IShapeLayout
	{
		/// <summary>
		/// Default empty constructor.
		/// </summary>
		public DeckLayout() {

		}

		/// <summary>
		/// Cannot change layout.
		/// </summary>
		public bool FixedLayoutPolicy {
			////////////////////////////////////////////////
			// 	Usually should be true. Otherwise recursive calls 
			//	to the layout will be made.
			////////////////////////////////////////////////
			get { return true; } 
		}
		
		//	Documentation is in the IShapeLayout interface.
		public Size getMinimumLayoutSize(IShapeCollection container, Size size)
		{
			// Per dimension, the minimum is the largest minimum among visible shapes: 40x10 and
			// 20x30 give 40x30. With no visible shape it is 0x0.
			Size min = new Size(0, 0);
			Size minShape;
			foreach (Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape in container.Shapes)
			{
				if (shape != null && shape.Visible)
				{
					//	No size specified for insets in stack layout because shapes' location
					// is not calculated in relation with container's insets
					minShape = shape.getMinimumSize(size);
					//	compute new min size
					min = new Size(Math.Max(min.Width, minShape.Width), Math.Max(min.Height, minShape.Height));
				}
			}

			return min;
		}

		//	Documentation is in the IShapeLayout interface.
		public Size getMaximumLayoutSize(IShapeCollection container, Size size)
		{
			// Per dimension, the maximum is the smallest maximum, starting from MAX_SIZE; with no
			// visible shape MAX_SIZE is returned.
			Size max = ViewConstants.MAX_SIZE;
			Size maxShape;
			foreach(Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape in container.Shapes)
			{
				if (shape != null && shape.Visible) {
					//	No size specified for insets in stack layout because shapes' location
					// is not calculated in relation with container's insets
					maxShape = shape.getMaximumSize(size); 
					//	compute new max size
					max = new Size(Math.Min(max.Width, maxShape.Width),
						Math.Min(max.Height, maxShape.Height));
				}
			}

			return max;
		}

		//	Documentation is in the IShapeLayout interface.
		public Size getPreferredLayoutSize(IShapeCollection container, Size size)
		{

			//	Ensure that there's a space for visible shapes labels
			Size prefSize = new Size(0, 0);
			
			Size prefShape;
			foreach (Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape in container.Shapes)
			{
				if (shape != null && shape.Visible) {
					//	No size specified for insets in stack layout because shapes' location
					// is not calculated in relation with container's insets
					prefShape = shape.getPreferredSize(size);

					// Same rule as the minimum: the largest preferred width and the largest
					// preferred height, which may come from different shapes.
					prefSize = new Size(Math.Max(prefSize.Width, prefShape.Width),
						Math.Max(prefSize.Height, prefShape.Height));
				}
			}

			return prefSize;
		}

		//	Documentation is in the IShapeLayout interface.
		public void layout(IShapeCollection container)
		{
			// Null and hidden shapes are skipped below; only an empty collection returns here.
			if (container.ShapeCount == 0)
			{
				return;
			}

			Rectangle bounds = container.getBounds();

			///////////////////////////////////////
			//	Align all shapes with the Deck Layout
			///////////////////////////////////////
			foreach(Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape in container.Shapes)
			{
				if (shape != null && shape.Visible) {
					// Every visible shape gets the full container bounds, so the shapes overlap
					// exactly. Their own minimum and maximum sizes are not applied.
					shape.Location = bounds.Location;
					shape.Size = bounds.Size;
				}
			}
		}
	}
}
