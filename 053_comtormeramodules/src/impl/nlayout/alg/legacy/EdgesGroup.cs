namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	/// <summary>
	/// Group of edges with common inject point
	/// </summary>
	public sealed class EdgesGroup : EdgeBase
	{
		public int id;

		/// <summary>
		/// Null until edges are assigned.
		/// </summary>
		public Edge[] myEdges; // edges of this group

		public int mostLeft;

		public int mostRight;
		public EdgesGroup()
		{
			this.myEdges = null;
		}
	}
}
