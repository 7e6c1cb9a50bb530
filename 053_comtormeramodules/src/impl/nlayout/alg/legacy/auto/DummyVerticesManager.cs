/*
 * Splits each edge whose end levels differ by more than one into a chain through zero-size dummy
 * vertices, one per skipped level, then later merges the chain back into the first edge. Call
 * start first, then createDummyVertices; getVertices and getEdges then return arrays whose tails
 * hold the dummies and the new segments. removeDummyVertices copies each chain's points, icons and
 * group into its first edge and restores the arrays. A dummy's link 0 leads toward the edge's
 * vertex2 end and link 1 back toward vertex1.
 */
using System;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	public sealed class DummyVerticesManager
	{
		private Vertex[] myVertices;
		private Edge[] myEdges;
		/// <summary>
		/// Arrays before dummies were added; set only when some dummy is needed, and restored on
		/// removal.
		/// </summary>
		private Vertex[] myOriginalVertices;
		private Edge[] myOriginalEdges;
		private int myDummyCount;
		
		// <summary>Determines list of vertices and edges.
		// Call this first.</summary>
		public void  start(Vertex[] vertices, Edge[] edges)
		{
			myVertices = vertices;
			myEdges = edges;
			myDummyCount = 0;
		}

		// <summary>Creates dummy vertices and changes lists of vertices and edges.</summary>
		public void  createDummyVertices()
		{
			// needed is both the dummy count and the new-edge count. An edge spanning n levels
			// gets n-1 dummies and n-1 new segments, and the original edge stays as the first
			// segment.
			int needed = countDummyVertices();
			if (needed == 0)
			{
				return ;
			}

			int j;
			Vertex[] newVertices = new Vertex[myVertices.Length + needed];
			for (j = 0; j < myVertices.Length; j++)
			{
				newVertices[j] = myVertices[j];
			}

			myOriginalVertices = myVertices;
			myVertices = newVertices;
			Edge[] newEdges = new Edge[myEdges.Length + needed];
			for (int k = 0; k < myEdges.Length; k++)
			{
				newEdges[k] = myEdges[k];
			}

			myOriginalEdges = myEdges;
			myEdges = newEdges;
			int createdEdges = 0;
			int createdVertices = 0;
			// Only the original edges are scanned; the new segments sit after them.
			for (int k1 = 0; k1 < myEdges.Length - needed; k1++)
			{
				Edge edge = myEdges[k1];
				Vertex vertex = edge.vertex1;
				Vertex vertex1 = edge.vertex2;
				int srcLevel = vertex.level;
				int dstLevel = vertex1.level;
				if (srcLevel == - 1 || dstLevel == - 1)
				{
					continue;
				}
				int span = Math.Abs(srcLevel - dstLevel);
				if (span <= 1)
				{
					continue;
				}
				int step = dstLevel > srcLevel?1:- 1;
				int level;
				// For example, source level 1 and target level 4 give dummies at levels 2 and 3.
				for (level = srcLevel + step; level != dstLevel; level += step)
				{
					Vertex dummy = new Vertex();
					dummy.setWidth(0);
					dummy.setHeight(0);
					dummy.isDummy = true;
					dummy.level = level;
					dummy.myLinks = new Link[2];
					// A dummy is selected if either end vertex is.
					dummy.setSelected(!(! vertex.isSelected() && ! vertex1.isSelected()));
					myVertices[myVertices.Length - needed + createdVertices] = dummy;
					createdVertices++;
				}
				
				// horPos 3 icons move to the middle segment, or the last one for groupable edges,
				// and horPos 2 icons move to the last. For example, span 3 non-groupable gives
				// src+1, the second segment.
				int iconLevel = ! edge.isGroupable()?srcLevel + step * ((span - 1) / 2):dstLevel - step;
				int lastLevel = dstLevel - step;
				// index sits one before this edge's first dummy, so myVertices[index+1] is the
				// first segment's lower end; it advances once per segment.
				int index = myVertices.Length - needed + createdVertices - span;
				for (int segmentLevel = srcLevel; segmentLevel != dstLevel; segmentLevel += step)
				{
					Vertex upper = segmentLevel == srcLevel?vertex:myVertices[index];
					Vertex lower = segmentLevel == dstLevel - step?vertex1:myVertices[index + 1];
					Edge segment;
					if (segmentLevel == srcLevel)
					{
						segment = edge;
					}
					else
					{
						segment = new Edge();
						segment.setVertical(edge.isVertical());
						segment.setGroupId(edge.getGroupId());
						myEdges[myEdges.Length - needed + createdEdges] = segment;
						createdEdges++;
					}
					
					segment.vertex1 = upper;
					segment.vertex2 = lower;
					Link link = null;
					// The original ends keep their existing link for edge, now aimed along the
					// chain. New dummy links fill slot 0 (iDirected 1) and slot 1 (iDirected -1).
					if (upper == vertex)
					{
						link = findLink(vertex, edge);
					}
					else
					{
						link = new Link();
						upper.myLinks[0] = link;
					}
					
					link.myVertex = lower;
					link.myEdge = segment;
					link.iDirected = 1;
					if (lower == vertex1)
					{
						link = findLink(vertex1, edge);
					}
					else
					{
						link = new Link();
						lower.myLinks[1] = link;
					}
					
					link.myVertex = upper;
					link.myEdge = segment;
					link.iDirected = - 1;
					if (edge != segment)
					{
						if (segmentLevel == iconLevel || segmentLevel == lastLevel)
						{
							for (int j5 = 0; j5 < edge.getIconCount(); j5++)
							{
								Icon icon = edge.getIconAt(j5);
								int horPos = icon.getHorPos();
								if (horPos == 3 && segmentLevel == iconLevel || horPos == 2 && segmentLevel == lastLevel)
								{
									edge.deleteIconAt(j5);
									// Steps back after a delete so the next icon is not skipped.
									j5--;
									segment.addIcon(icon);
								}
							}
						}
					}
					index++;
				}
			}
			
			// The counts must match countDummyVertices, or a runtime exception is thrown.
			if (createdVertices != needed || createdEdges != needed)
			{
				throw new java.lang.RuntimeException("DVM001");
			}
			myDummyCount += createdVertices;
		}
		
		// <summary>Removes dummy vertices and changes lists of vertices and edges.</summary>
		public void  removeDummyVertices()
		{
			if (myDummyCount == 0)
			{
				return ;
			}
			for (int i = 0; i < myEdges.Length; i++)
			{
				// Each chain is merged once, from its first edge: the one whose vertex2 is a dummy
				// and whose vertex1 is not.
				if (! myEdges[i].vertex2.isDummy || myEdges[i].vertex1.isDummy)
				{
					continue;
				}
				Edge edge = myEdges[i];
				Vertex vertex = edge.vertex1;
				Vertex vertex1 = edge.vertex2;
				Vertex current = null;
				Vertex previous = null;
				for (current = vertex1; current.isDummy; )
				{
					Edge segment = current.myLinks[0].myEdge;
					Point point = segment.getPointAt(0);
					Point point1 = edge.getPointAt(edge.getPointCount() - 1);
					if (point.x != point1.x || point.y != point1.y)
					{
						// A first point equal to the merged edge's last point is skipped.
						edge.addPoint(point);
					}
					
					for (int j = 1; j < segment.getPointCount(); j++)
					{
						edge.addPoint(segment.getPointAt(j));
					}

					for (int k = 0; k < segment.getIconCount(); k++)
					{
						Icon icon = segment.getIconAt(k);
						edge.addIcon(icon);
						if (icon.getSegment() != - 1)
						{
							// Rebases the index onto the merged list. For example, a 4-point edge
							// plus a 3-point segment whose first point repeats gives 6 points, and
							// segment index 1 becomes 6-3+1=4.
							icon.setSegment(edge.getPointCount() - segment.getPointCount() + icon.getSegment());
						}
					}

					EdgesGroup edgesGroup = segment.myGroup;
					if (edgesGroup != null)
					{
						// An edge can take only one group; a second one throws.
						if (edge.myGroup != null)
						{
							throw new java.lang.RuntimeException("DVM002");
						}
						
						edge.myGroup = edgesGroup;
						Edge[] groupEdges = edgesGroup.myEdges;
						int l = 0;
						for (; l < groupEdges.Length; l++)
						{
							if (groupEdges[l] == segment)
							{
								groupEdges[l] = edge;
								break;
							}
						}
						
						if (l == groupEdges.Length)
						{
							throw new java.lang.RuntimeException("DVM003");
						}
					}

					previous = current;
					current = current.myLinks[0].myVertex;
				}
				
				// Reconnects the original edge to the real end vertex. The end's link is found
				// through the last segment, the one leading from the previous dummy.
				edge.vertex2 = current;
				Link link = findLink(vertex, edge);
				link.myVertex = current;
				link.myEdge = edge;
				link = findLink(current, previous.myLinks[0].myEdge);
				link.myVertex = vertex;
				link.myEdge = edge;
			}
			
			// The original arrays hold no dummies or segments; they were set in
			// createDummyVertices, since myDummyCount is above zero here.
			myVertices = myOriginalVertices;
			myEdges = myOriginalEdges;
			myDummyCount = 0;
		}
		
		// <summary>Provides an accessor to the list of vertices.</summary>
		public Vertex[] getVertices()
		{
			return myVertices;
		}
		
		// <summary>Provides an accessor to the list of edges.</summary>
		public Edge[] getEdges()
		{
			return myEdges;
		}
		
		// <summary>Provides an accessor to total number of dummy vertices.</summary>
		public int getDummyVerticeCount()
		{
			return myDummyCount;
		}
		
		// <summary>Determines an edge which corresponds to the dummy vertex.</summary>
		public static Edge getOrigin(Vertex v)
		{
			if (! v.isDummy)
			{
				throw new java.lang.RuntimeException("DVM004");
			}
			Vertex vertex;
			Link link = null;
			for (vertex = v; vertex.isDummy; )
			{
				link = vertex.myLinks[1];
				vertex = link.myVertex;
			}

			return link.myEdge;
		}
		
		// <summary>Total number of needed dummy vertices.</summary>
		private int countDummyVertices()
		{
			// An edge spanning d>1 levels needs d-1 dummies, so levels 0 and 3 need 2. Edges with
			// an end at level -1 are ignored.
			int i = 0;
			for (int j = 0; j < myEdges.Length; j++)
			{
				Vertex vertex;
				Vertex vertex1;
				int k;
				int l;
				vertex = myEdges[j].vertex1;
				vertex1 = myEdges[j].vertex2;
				k = vertex.level;
				l = vertex1.level;
				if (k == - 1 || l == - 1)
				{
					continue;
				}
				int i1 = Math.Abs(k - l);
				if (i1 > 1)
				{
					i += i1 - 1;
				}
			}
			return i;
		}
		
		// <summary>Determines link which corresponds to given edge.</summary>
		private static Link findLink(Vertex owner, Edge edge)
		{
			Link[] links = owner.myLinks;
			int i = 0;
			for (; i < links.Length; i++)
			{
				if (links[i].myEdge == edge)
				{
					break;
				}
			}

			return links[i];
		}
		
		public DummyVerticesManager()
		{
			myVertices = null;
			myEdges = null;
			myOriginalVertices = null;
			myOriginalEdges = null;
			myDummyCount = 0;
		}
	}
}
