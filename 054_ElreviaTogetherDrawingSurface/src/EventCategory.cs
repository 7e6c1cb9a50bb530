namespace Elrevia.Together.DrawingSurface {
	/// <summary>
	///   This structure contains constants describing
	///   event categories.
	/// </summary>
	public struct EventCategory {
		/// <summary>
		///   Describes an event attached to the shape and is handled by it self only.
		///   Corresponds to <see cref="ShapeEvent.NONE"/>.
		/// </summary>
		public const int NONE = 0;

		
		
		/// <summary>
		///   Describes events related to location changes.
		///   Corresponds to <see cref="ShapeEvent.LOCATION"/>.
		/// </summary>
		public const int LOCATION = 1;

		
		
		/// <summary>
		///   Describes event related to size changes.
		///   Corresponds to <see cref="ShapeEvent.SIZE"/>.
		/// </summary>
		public const int SIZE = 2;

		
		
		/// <summary>
		///   Describes event related to bounds changes.
		///   Corresponds to <see cref="ShapeEvent.BOUNDS"/>.
		/// </summary>
		public const int BOUNDS = 3;

		
		
		/// <summary>
		///   Describes event related to style changes.
		///   Corresponds to <see cref="ShapeEvent.STYLE"/>.
		/// </summary>
		public const int STYLE = 4;

		
		
		/// <summary>
		///   Describes event related to adding shapes.
		///   Corresponds to <see cref="ShapeEvent.ADD"/>.
		/// </summary>
		public const int ADD = 8;
		
		
		
		/// <summary>
		///   Describes event related to removing shapes.
		///   Corresponds to <see cref="ShapeEvent.REMOVE"/>.
		/// </summary>
		public const int REMOVE = 16;

		/// <summary>
		///   Describes event related both to adding and removing shapes.
		///   Corresponds to <see cref="ShapeEvent.ADD_REMOVE"/>.
		/// </summary>
		public const int ADD_REMOVE = 24;


		
		/// <summary>
		///   Describes a request for layout of the shape.
		///   Corresponds to <see cref="ShapeEvent.LAYOUT_REQUEST"/>.
		/// </summary>
		public const int LAYOUT_REQUEST = 32;

		
		
		/// <summary>
		///   Describes an event of the shape being made visible.
		///   Corresponds to <see cref="ShapeEvent.VISIBLE"/>.
		/// </summary>
		public const int VISIBLE = 64;

		
		
		/// <summary>
		///   Describes an event of shape being rendered not visible.
		///   Corresponds to <see cref="ShapeEvent.INVISIBLE"/>.
		/// </summary>
		public const int INVISIBLE = 128;


		
		/// <summary>
		///   Describes view related changes of the shape.
		///   Corresponds to <see cref="ShapeEvent.VIEW"/>.
		/// </summary>
		public const int VIEW = 256;

		/// <summary>
		///   Describes changes to shapes that contain link shapes
		///   Corresponds to <see cref="ShapeEvent.LINK_PARTICIPANT_CHANGED"/>
		/// </summary>
		public const int LINK_PARTICIPANT_CHANGED = 512;
	

		/// <summary>Describes the removal of a shape from the system.
		/// Corresponds to <see cref="ShapeEvent.REMOVED"/></summary>
		public const int REMOVED = 2048;
		
		/// <summary>
		/// Describes an event that notifies the containing object that a notified object has changed size.
		/// Corresponds to <see cref="ShapeEvent.INNER_LAYOUT"/>
		/// </summary>
		public const int INNER_LAYOUT = 4096;

		
		/// <summary>
		/// Describes the change of a property of the shape.
		/// Corresponds to <see cref="ShapeEvent.PROPERTY_CHANGED"/>
		/// </summary>
		public const int PROPERTY_CHANGED = 1024;

		/// <summary>A change of the shape's own location or size.</summary>
		public const int SELF_GEOMETRY = BOUNDS;

		/// <summary>Shapes added or removed.</summary>
		public const int STRUCTURE = ADD_REMOVE;

		/// <summary>Any change of the shape itself: its bounds, style or a property.</summary>
		public const int SELF = BOUNDS | STYLE | PROPERTY_CHANGED;
	}//end struct EventCategory
}
