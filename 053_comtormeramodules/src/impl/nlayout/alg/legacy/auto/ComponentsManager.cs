using System;
using com.tormera.modules.impl.nlayout.alg.legacy;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	/// <summary>
	/// Splits the graph into connected components (vertices without links belong to none and are
	/// left to LonelyVerticesLayouter) and hands the layouter one component at a time, with the
	/// links of its vertices built.
	/// </summary>
	public sealed class ComponentsManager
	{
		private Optioner myOptioner;
		private java.util.Vector myVerticesArray;
		private java.util.Vector myEdgesArray;
		private int myComponentCount;
		private Vertex[] myVertices;
		private Edge[] myEdges;

		public ComponentsManager(Optioner optioner)
		{
			myOptioner = optioner;
		}

		public void start(java.util.Vector verticesArray, java.util.Vector edgesArray)
		{
			myVerticesArray = verticesArray;
			myEdgesArray = edgesArray;
		}

		/// <summary>A link to itself counts once.</summary>
		public void countAdjacentLinks()
		{
			for (int i = 0; i < myVerticesArray.size(); i++)
				((Vertex) myVerticesArray.elementAt(i)).myNumberOfLinks = 0;
			for (int i = 0; i < myEdgesArray.size(); i++)
			{
				Edge edge = (Edge) myEdgesArray.elementAt(i);
				edge.vertex1.myNumberOfLinks++;
				if (edge.vertex2 != edge.vertex1)
					edge.vertex2.myNumberOfLinks++;
			}
		}

		/// <summary>Numbers the components from 0; a vertex without links gets -1.</summary>
		public void selectComponents()
		{
			for (int i = 0; i < myVerticesArray.size(); i++)
				((Vertex) myVerticesArray.elementAt(i)).myComponent = -1;
			myComponentCount = 0;
			for (int i = 0; i < myVerticesArray.size(); i++)
			{
				Vertex root = (Vertex) myVerticesArray.elementAt(i);
				if (root.myComponent != -1 || root.myNumberOfLinks == 0)
					continue;
				root.myComponent = myComponentCount;
				bool grown = true;
				while (grown)
				{
					grown = false;
					for (int j = 0; j < myEdgesArray.size(); j++)
					{
						Edge edge = (Edge) myEdgesArray.elementAt(j);
						if ((edge.vertex1.myComponent == myComponentCount) != (edge.vertex2.myComponent == myComponentCount))
						{
							edge.vertex1.myComponent = myComponentCount;
							edge.vertex2.myComponent = myComponentCount;
							grown = true;
						}
					}
				}
				myComponentCount++;
			}
		}

		public int getComponentCount()
		{
			return myComponentCount;
		}

		/// <summary>Takes the vertices and edges of component k, indexing its vertices from 0.</summary>
		public void chooseComponent(int k)
		{
			java.util.Vector vertices = new java.util.Vector();
			for (int i = 0; i < myVerticesArray.size(); i++)
			{
				Vertex vertex = (Vertex) myVerticesArray.elementAt(i);
				vertex.index = vertex.myComponent == k ? vertices.size() : -1;
				if (vertex.myComponent == k)
					vertices.addElement(vertex);
			}
			myVertices = new Vertex[vertices.size()];
			for (int i = 0; i < myVertices.Length; i++)
				myVertices[i] = (Vertex) vertices.elementAt(i);
			java.util.Vector edges = new java.util.Vector();
			for (int i = 0; i < myEdgesArray.size(); i++)
			{
				Edge edge = (Edge) myEdgesArray.elementAt(i);
				if (edge.vertex1.myComponent == k)
					edges.addElement(edge);
			}
			myEdges = new Edge[edges.size()];
			for (int i = 0; i < myEdges.Length; i++)
				myEdges[i] = (Edge) edges.elementAt(i);
		}

		/// <summary>
		/// Gives each vertex of the component its links: 1 on the source side, -1 on the target
		/// side, 0 for a link to itself.
		/// </summary>
		public void buildLinksList()
		{
			for (int i = 0; i < myVertices.Length; i++)
			{
				myVertices[i].myLinks = new Link[myVertices[i].myNumberOfLinks];
				myVertices[i].tempInt = 0;
			}
			for (int i = 0; i < myEdges.Length; i++)
			{
				Edge edge = myEdges[i];
				Vertex source = edge.vertex1;
				Vertex target = edge.vertex2;
				source.myLinks[source.tempInt++] = new Link(target, edge, source == target ? 0 : 1);
				if (source != target)
					target.myLinks[target.tempInt++] = new Link(source, edge, -1);
			}
		}

		public Vertex[] getVertices()
		{
			return myVertices;
		}

		public Edge[] getEdges()
		{
			return myEdges;
		}

		/// <summary>Swaps x and y of the component's vertices, bends and icons; twice restores.</summary>
		public void transponateComponent()
		{
			for (int i = 0; i < myVertices.Length; i++)
				myVertices[i].transponate();
			for (int i = 0; i < myEdges.Length; i++)
			{
				Edge edge = myEdges[i];
				for (int j = 0; j < edge.getPointCount(); j++)
					edge.getPointAt(j).transponate();
				for (int j = 0; j < edge.getIconCount(); j++)
					edge.getIconAt(j).transponate();
			}
		}

		/// <summary>
		/// Moves the laid-out component left as far as what is already placed allows, keeping
		/// nComponentsSpace plus extra from it.
		/// </summary>
		public void adjustComponent(RightBound rightBound, int extra)
		{
			int shift = int.MinValue;
			for (int i = 0; i < myVertices.Length; i++)
				shift = Math.Max(shift, rightBound.calculateShift(myVertices[i]));
			for (int i = 0; i < myEdges.Length; i++)
				shift = Math.Max(shift, rightBound.calculateShift(myEdges[i]));
			if (shift == int.MinValue)
				return;
			shift += myOptioner.nComponentsSpace + extra;
			if (shift >= 0)
				return;
			for (int i = 0; i < myVertices.Length; i++)
				myVertices[i].shift(shift, 0);
			for (int i = 0; i < myEdges.Length; i++)
			{
				Edge edge = myEdges[i];
				for (int j = 0; j < edge.getPointCount(); j++)
					edge.getPointAt(j).shift(shift, 0);
				for (int j = 0; j < edge.getIconCount(); j++)
					edge.getIconAt(j).shift(shift, 0);
			}
		}

		/// <summary>Records the component in the bound, so the next one starts to its right.</summary>
		public void calculateNewRightBound(RightBound rightBound)
		{
			for (int i = 0; i < myVertices.Length; i++)
				rightBound.add(myVertices[i]);
			for (int i = 0; i < myEdges.Length; i++)
			{
				rightBound.add(myEdges[i]);
				for (int j = 0; j < myEdges[i].getIconCount(); j++)
					rightBound.add(myEdges[i].getIconAt(j));
			}
		}
	}
}
