namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Change categories that the diagram links raise, the same bits the top shapes raise by number:
	/// moves and bounds as 054's EventCategory, a look-only change (selection, handles) as VIEW,
	/// show and hide of the shape itself (64, 128) and through a container (65536, 131072).
	/// </summary>
	public class ShapeEventCategories
	{
		public const int MOVE = Elrevia.Together.DrawingSurface.EventCategory.LOCATION;
		public const int BOUNDS = Elrevia.Together.DrawingSurface.EventCategory.BOUNDS;
		public const int NODE_BOX = Elrevia.Together.DrawingSurface.EventCategory.VIEW;
		public const int SHOW = Elrevia.Together.DrawingSurface.EventCategory.VISIBLE;
		public const int HIDE = Elrevia.Together.DrawingSurface.EventCategory.INVISIBLE;
		public const int VISIBILITY = 65536;
		public const int HIDDENNESS = 131072;
	}
}
