using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.impl.nlayout
{
	/// <summary>
	/// The sides a group of vertices is aligned to (LayoutManager.alignVertices). LEFT_CENTRE
	/// lines the centres up on one vertical line, TOP_CENTRE on one horizontal line.
	/// </summary>
	public abstract class Side
	{
		public const sbyte LEFT = BoxInfo.LEFT_SIDE;
		public const sbyte TOP = BoxInfo.TOP_SIDE;
		public const sbyte RIGHT = BoxInfo.RIGHT_SIDE;
		public const sbyte BOTTOM = BoxInfo.BOTTOM_SIDE;
		public const sbyte LEFT_CENTRE = BoxInfo.VERTICAL_CENTER;
		public const sbyte TOP_CENTRE = BoxInfo.HORIZONTAL_CENTER;
	}
}
