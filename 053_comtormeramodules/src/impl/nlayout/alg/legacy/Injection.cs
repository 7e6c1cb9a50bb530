namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	/// <summary>
	/// One link end to be placed along a side of a vertex by InjectionsSolver. bary1, then bary2,
	/// order the ends along the side; offset is the solved distance from the side's start.
	/// </summary>
	public abstract class Injection
	{
		public int bary1;
		public int bary2;
		/// <summary>The offset wanted for this end, or -1 when any place will do.</summary>
		public int bestOffset = -1;
		public int minBound = int.MinValue;
		public int maxBound = int.MaxValue;
		/// <summary>When set, the end is pulled to attractorOffset (clamped to the side).</summary>
		public bool attractorFlag;
		public int attractorOffset;
		public int leftIconSpace;
		public int rightIconSpace;
		public int offset = -1;
	}
}
