namespace com.tormera.modules.impl.nlayout
{
	/// <summary>
	/// The parts of a GraphSubset: its vertices, its edges, or both (VERTEX | EDGE).
	/// </summary>
	public abstract class Start
	{
		public const sbyte VERTEX = 1;
		public const sbyte EDGE = 2;
	}
}
