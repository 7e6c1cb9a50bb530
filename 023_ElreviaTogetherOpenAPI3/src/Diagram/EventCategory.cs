/*
 * Bit flags for diagram event categories, matching the int category used by IDiagramEventGroup and
 * IDiagramEventItem; composite values OR their parts, so BOUNDS is 3, ADD_REMOVE is 24 and
 * VISIBILITY is 192.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
	public struct EventCategory
	{
		public const int NONE = 0;

		// location change
		public const int LOCATION = 1;
		public const int SIZE = 2;
		public const int BOUNDS = LOCATION | SIZE;

		// format
		public const int STYLE = 4;

		// containment
		public const int ADD = 8;
		public const int REMOVE = 16;
		public const int ADD_REMOVE = ADD | REMOVE;

		// indication for layout request
		public const int LAYOUT_REQUEST = 32;

		public const int SHOWN = 64;
		public const int HIDDEN = 128;
		public const int VISIBILITY = SHOWN | HIDDEN;

		public const int VIEW = 256;
	}
}
