namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	/// <summary>
	/// The barycenter of a vertex: the mean position (absPos) of its linked vertices on the level
	/// above (direction -1), below (1) or both (0). A vertex without such neighbours keeps its own
	/// position.
	/// </summary>
	public sealed class Bary
	{
		private int sum;
		private int count;

		public void calculateFor(Vertex vertex, int direction)
		{
			sum = 0;
			count = 0;
			Link[] links = vertex.myLinks;
			for (int i = 0; links != null && i < links.Length; i++)
			{
				Vertex other = links[i].myVertex;
				int dLevel = other.level - vertex.level;
				if (dLevel != 0 && (direction == 0 || dLevel == direction))
				{
					sum += other.absPos;
					count++;
				}
			}
			if (count == 0)
			{
				sum = vertex.absPos;
				count = 1;
			}
		}

		/// <summary>Compares sum/count without division: a/b &lt; c/d as a*d &lt; c*b.</summary>
		public bool lessThan(Bary other)
		{
			return (long)sum * other.count < (long)other.sum * count;
		}

		public bool equalTo(Bary other)
		{
			return (long)sum * other.count == (long)other.sum * count;
		}
	}
}
