namespace Elrevia.Together.DrawingSurface {
	/// <summary>
	///   Instances of this type may register with an IShapeContainer for
	///   events related to changes in the container.
	/// </summary>
	public delegate void ContainerEventHandler( ContainerEventType type, IShapeContainer container, IShape shape );

	/// <summary>
	///   Describes possible Events that might be triggered by an IShapeContainer
	/// </summary>
	public enum ContainerEventType {
		/// <summary>
		///   Event type fired when shape is added to container
		/// </summary>
		SHAPE_ADDED = 1,
		
		/// <summary>
		///   Event type fired when shape is removed from container.
		/// </summary>
		SHAPE_REMOVED = 2,
		
		/// <summary>
		///   Event type fired before shape is removed from container.
		/// </summary>
		BEFORE_SHAPE_REMOVED = 3
	}
}
