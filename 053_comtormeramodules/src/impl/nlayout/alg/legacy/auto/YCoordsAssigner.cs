using System;
using com.tormera.modules.impl.nlayout.alg.legacy;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	/// <summary>
	/// Places the levels one below the other, nSpaceV apart. Each level is as high as its highest
	/// vertex with its top and bottom extents, and the vertices of a level are centred on it.
	/// </summary>
	public sealed class YCoordsAssigner
	{
		private Optioner myOptioner;
		private Vertex[][] myLevels;

		public YCoordsAssigner(Optioner optioner)
		{
			myOptioner = optioner;
		}

		public void assignYCoords(Vertex[] vertices, Edge[] edges, Vertex[][] levels, int startY)
		{
			myLevels = levels;
			int y = startY;
			for (int level = 0; level < levels.Length; level++)
				y = assignYCoords(level, y) + myOptioner.nSpaceV;
		}

		/// <summary>Places one level with its top (extents included) at top; returns its bottom.</summary>
		public int assignYCoords(int level, int top)
		{
			Vertex[] row = myLevels[level];
			int above = 0, height = 0, below = 0;
			for (int i = 0; i < row.Length; i++)
			{
				above = Math.Max(above, row[i].topExt);
				height = Math.Max(height, row[i].getHeight());
				below = Math.Max(below, row[i].bottomExt);
			}
			for (int i = 0; i < row.Length; i++)
				row[i].setY(top + above + (height - row[i].getHeight()) / 2);
			return top + above + height + below;
		}
	}
}
