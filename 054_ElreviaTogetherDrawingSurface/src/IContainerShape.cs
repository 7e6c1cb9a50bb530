using System.Drawing;

namespace Elrevia.Together.DrawingSurface {
	/// <summary>
	///   The interface defines shapes that contain nested shapes. It defines functionality
	///   through which it is possible to layout the contained shapes that defined themselves
	///   to participate in the layouting process. It holds the layouting algorithm.
	/// </summary>
	public interface IContainerShape : IShape, IVisibleObject {
		/// <summary>
		/// Lays out the shapes in this shape.
		/// </summary>
		void layout();
		
		/// <summary>
		///   Gets or sets the root container property. The root container is responsible for reseting size
		///   and position of its child shapes, executing layouting algorithm and performing recursive
		///   layouting of the whole diagram.
		/// </summary>
		bool LayoutRoot { get; set; }

		/// <summary>
		///   Gets a system property that describes if
		///   there are any other shapes in shape.
		/// </summary>
		bool IsEmpty { get; }

		/// <summary>
		///   Gets a system property describing the count of shapes
		///   in the container.
		/// </summary>
		int ShapeCount { get; }


		/// <summary>
		///   Adds a shape to the shape container.
		/// </summary>
		/// <param name="lsc">ILayoutableShapeContainer to be added.</param>
		void addShapeContainer( ILayoutableShapeContainer lsc );

		/// <summary>
		///   Removes a sub-shape from the shapes list.
		/// </summary>
		/// <param name="lsc">ILayoutableShapeContainer shape to be removed.</param>
		void removeShapeContainer( ILayoutableShapeContainer lsc );


		/// <summary>
		///   Gets or sets the Default shape container for this container
		/// </summary>
		ILayoutableShapeContainer DefaultContainer { get; set; }


		/// <summary>
		///   Returns spatial information about visible contents of the container.
		/// </summary>
		/// <param name="container">Requesterr container.
		/// If null then the rectangle is taken of whole shape. If not null then only children
		/// of this container are involved in the calculation.</param>
		/// <returns>Rectangle containing visible contents of the container.</returns>
		Rectangle getVisibleBounds( ILayoutableShapeContainer container );
		
		/// <summary>
		///   Returns spatial information about contents of the container.
		/// </summary>
		/// <param name="container">Requesterr container.
		/// If null then the rectangle is taken of whole shape. If not null then only children
		/// of this container are involved in the calculation.</param>
		/// <returns>Rectangle containing whole contents of the container.</returns>
		Rectangle getBounds( ILayoutableShapeContainer container );
	}
}
