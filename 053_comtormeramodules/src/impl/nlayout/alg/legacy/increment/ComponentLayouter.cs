using System;
using com.tormera.modules.impl.nlayout.alg.legacy;
using com.tormera.modules.impl.nlayout.alg.legacy.auto;

namespace com.tormera.modules.impl.nlayout.alg.legacy.increment
{
	/// <summary>
	/// Lays a component out again keeping where its vertices are: the levels are the rows of the
	/// vertices' current tops, ordered left to right, and the auto layouter places and routes them
	/// without assigning new levels or orders.
	/// </summary>
	public sealed class ComponentLayouter : AbstractComponentLayouter
	{
		private DummyVerticesManager myDummyManager;
		private com.tormera.modules.impl.nlayout.alg.legacy.auto.ComponentLayouter myLayouter;

		public ComponentLayouter(Optioner optioner)
		{
			myDummyManager = new DummyVerticesManager();
			myLayouter = new com.tormera.modules.impl.nlayout.alg.legacy.auto.ComponentLayouter(optioner, myDummyManager);
		}

		public void doLayout(Vertex[] vertices, Edge[] edges, RightBound startX, int startY)
		{
			java.util.TreeSet tops = new java.util.TreeSet();
			for (int i = 0; i < vertices.Length; i++)
				tops.add(new java.lang.Integer(vertices[i].getTop()));
			java.util.ArrayList rows = new java.util.ArrayList(tops);
			for (int i = 0; i < vertices.Length; i++)
				vertices[i].level = rows.indexOf(new java.lang.Integer(vertices[i].getTop()));
			myDummyManager.start(vertices, edges);
			myDummyManager.createDummyVertices();
			vertices = myDummyManager.getVertices();
			edges = myDummyManager.getEdges();
			Vertex[][] levels = new Vertex[rows.size()][];
			for (int level = 0; level < levels.Length; level++)
			{
				java.util.ArrayList row = new java.util.ArrayList();
				for (int i = 0; i < vertices.Length; i++)
					if (vertices[i].level == level)
						row.add(vertices[i]);
				levels[level] = new Vertex[row.size()];
				for (int i = 0; i < levels[level].Length; i++)
					levels[level][i] = (Vertex) row.get(i);
				Array.Sort(levels[level], (a, b) => a.getLeft().CompareTo(b.getLeft()));
				for (int i = 0; i < levels[level].Length; i++)
					levels[level][i].absPos = i;
			}
			myLayouter.doLayoutForIncrement(vertices, edges, levels, startX, startY);
		}
	}
}
