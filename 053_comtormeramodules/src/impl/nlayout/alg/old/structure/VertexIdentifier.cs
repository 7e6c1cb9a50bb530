using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.impl.nlayout.alg.old.structure
{
	/// <summary>
	/// The sides of a vertex whose distance SVertexInfo keeps.
	/// </summary>
	public abstract class VertexIdentifier
	{
		public const sbyte LEFT = BoxInfo.LEFT_SIDE;
		public const sbyte TOP = BoxInfo.TOP_SIDE;
		public const sbyte RIGHT = BoxInfo.RIGHT_SIDE;
		public const sbyte BOTTOM = BoxInfo.BOTTOM_SIDE;
	}
}
