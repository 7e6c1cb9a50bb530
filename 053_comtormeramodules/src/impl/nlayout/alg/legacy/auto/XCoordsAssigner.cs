using System;
using com.tormera.modules.impl.nlayout.alg.legacy;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	/// <summary>
	/// Places the vertices of each level left to right in their order, with their extents and the
	/// horizontal spaces between them, right of what is already placed at that height. The levels
	/// are then centred on the widest one.
	/// </summary>
	public sealed class XCoordsAssigner
	{
		private Optioner myOptioner;

		public XCoordsAssigner(Optioner optioner)
		{
			myOptioner = optioner;
		}

		public void assignXCoords(Vertex[] vertices, Edge[] edges, Vertex[][] levels, RightBound startX)
		{
			int[] width = new int[levels.Length];
			int start = int.MinValue, widest = 0;
			for (int level = 0; level < levels.Length; level++)
			{
				Vertex[] row = levels[level];
				if (row.Length == 0)
					continue;
				int top = int.MaxValue, bottom = int.MinValue;
				for (int i = 0; i < row.Length; i++)
				{
					top = Math.Min(top, row[i].getTop() - row[i].topExt);
					bottom = Math.Max(bottom, row[i].getBottom() + row[i].bottomExt);
				}
				start = Math.Max(start, startX.getMaxX(top, bottom));
				int w = 0;
				for (int i = 0; i < row.Length; i++)
					w += row[i].leftExt + row[i].getWidth() + row[i].rightExt + (i + 1 < row.Length ? getNodesHSpace(row[i], row[i + 1]) : 0);
				width[level] = w;
				widest = Math.Max(widest, w);
			}
			if (start == int.MinValue)
				return;
			for (int level = 0; level < levels.Length; level++)
			{
				Vertex[] row = levels[level];
				int x = start + (widest - width[level]) / 2;
				for (int i = 0; i < row.Length; i++)
				{
					row[i].setX(x + row[i].leftExt);
					x += row[i].leftExt + row[i].getWidth() + row[i].rightExt + (i + 1 < row.Length ? getNodesHSpace(row[i], row[i + 1]) : 0);
				}
			}
		}

		/// <summary>The space between two neighbours of a level: dummies sit closer together.</summary>
		public int getNodesHSpace(Vertex v1, Vertex v2)
		{
			if (v1.isDummy && v2.isDummy)
				return myOptioner.nDummiesSpaceH;
			if (v1.isDummy || v2.isDummy)
				return myOptioner.nDummySpaceH;
			return myOptioner.nSpaceH;
		}
	}
}
