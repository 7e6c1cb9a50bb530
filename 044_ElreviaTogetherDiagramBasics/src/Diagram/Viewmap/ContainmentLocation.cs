namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap
{
	/// <summary>
	/// Where a link's satellite sits, by compass point, as the position prescription of a
	/// LinkSatelliteViewmapDescriptor: 0 and 1 by the source end, 2 and 3 at the middle, 4 and 5 by
	/// the destination end, the even one on one side of the link and the odd one on the other (as
	/// the layout's label constraints read them). Written from its caller, 086's
	/// TransitionLinkViewmap.
	/// </summary>
	public class ContainmentLocation
	{
		public const int NORTHWEST = 0;
		public const int NORTH = 2;
		public const int CENTER = 3;
		public const int SOUTHEAST = 5;
	}
}
