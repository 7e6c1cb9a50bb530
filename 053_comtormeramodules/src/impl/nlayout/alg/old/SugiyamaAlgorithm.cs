/*
 * Lays out a graph in layers. doLayout copies the request's graph into an internal SGraph and
 * gives each vertex a layer number by walking a layering forest. It then reorders vertices within
 * each layer to cut edge crossings, computes x and y coordinates, and bends edges whose straight
 * bodies cross other vertices. Unless print options are present, it packs the connected components
 * together before writing the result graph to the response. The steps share state through fields:
 * the SGraph, settings read from the property provider on every call, and the print page sizes
 * that turn the margin helpers from no-ops into shifts. The order of calls in doLayout matters
 * because each step reads the layer numbers, relative positions or coordinates that the step
 * before it wrote.
 */
namespace com.tormera.modules.impl.nlayout.alg.old
{
	using com.tormera.modules.nlayout.algorithm;
	using com.tormera.modules.nlayout.@event;
	using com.tormera.modules.nlayout.geometry;
	using com.tormera.modules.nlayout.graph;
	using com.tormera.modules.nlayout.identification;
	using com.tormera.modules.nlayout.uml;
	using com.tormera.modules.impl.nlayout.alg.old.structure;
	using ArrayList = java.util.ArrayList;
	using TreeMap = java.util.TreeMap;
	using HashMap = java.util.HashMap;
	using Iterator = java.util.Iterator;
	using Integer = java.lang.Integer;
	using Point = java.awt.Point;
	using Dimension = java.awt.Dimension;
	using Rectangle = java.awt.Rectangle;

	/// <summary>
	/// Keeps per-call settings in instance fields, but the vertex alignment and hierarchy direction
	/// are static, so each layout call overwrites them for every instance.
	/// </summary>
	public class SugiyamaAlgorithm : Algorithm
	{
		/// <summary>
		/// External (input) graph.
		/// </summary>
		private Graph sa = null;

		/// <summary>
		/// Internal subgraph - Sugiyama's structure.
		/// </summary>
		private SGraph sb = null;

		/// <summary>
		/// Heuristics used for ordering vertices within a layer.
		/// </summary>
		private sbyte sc;

		/// <summary>
		/// Proportion of the barycenter in the hybrid heuristics.
		/// </summary>
		private double sd;

		/// <summary>
		/// Minimal horizontal distance.
		/// </summary>
		private int se;

		/// <summary>
		/// Minimal vertical distance.
		/// </summary>
		private int sf;

		/// <summary>
		/// Defines correspondence between vertices in adjacent layers.
		/// - 0 - alignment by the left boundary,
		/// - 1 - alignment by the right boundary,
		/// - 2 - alignment by the vertical line passing through the layer's center.
		/// </summary>
		public static sbyte ourVertexAlignment;

		/// <summary>
		/// Hierarchic direction;
		/// - true - the source of a hierarchic edge has a higher position
		/// than the target;
		/// - false - the source of a hierarchic edge has a lower position
		/// than the target.
		/// </summary>
		public static bool ourHierarchyDirection;

		/// <summary>
		/// Flag which informs whether the printing mode is set off.
		/// True - printing mode is set on, false - set off.
		/// </summary>
		private bool sg;

		/// <summary>
		/// Field containing layout printing options: size of one page.
		/// </summary>
		private Dimension sh;

		/// <summary>
		/// Field containing layout printing options: size of the diagram
		/// printing area within one page.
		/// </summary>
		private Dimension si;

		/// <summary>
		/// Is used for laying out diagrams in inverted direction.
		/// Source elements are matched with end elements of edges, and target elements
		/// are matched with start elements of edges.
		/// </summary>
		private bool sj;

		/// <summary>
		/// Smallest coordinate values of the diagram.
		/// </summary>
		private Point sk;

		/// <summary>
		/// The smallest coordinate values of the connected component.
		/// </summary>
		private Point sl;

		/// <summary>
		/// Starts with printing and inverted direction off; doLayout rescans both from each
		/// request, so these values only matter before the first call.
		/// </summary>
		public SugiyamaAlgorithm()
		{
			sg = false;
			sj = false;
			initCoords();
		}

		private void initCoords()
		{
			// sk gives the starting x of the first component in alignHorizontally and the starting
			// y of every component's first layer in alignCCVertically.
			sk = new Point(20, -20);
			CoordinateManager.checkPosition(sk);
			// sl is the top-left point from which arrangeConnectedComponents starts packing
			// components.
			sl = new Point(20, 20);
			CoordinateManager.checkPosition(sl);
		}

		private void assignCorrespondenceVariables()
		{
			// Read again on every doLayout, so property changes between calls take effect; the
			// casts require the provider to return a string, Double or Integer for these keys.
			sc = Constants.findLayerOrderingHeuristicsCorrespondence((string) SugiyamaPropertyProvider.getPropertyValue("option.layout.sugiyama.layerOrderingHeuristics"));
			sd = ((java.lang.Double) SugiyamaPropertyProvider.getPropertyValue("option.layout.sugiyama.hybridProportionParameter")).doubleValue();
			se = ((Integer) SugiyamaPropertyProvider.getPropertyValue("option.layout.sugiyama.minHorizontalDistance")).intValue();
			sf = ((Integer) SugiyamaPropertyProvider.getPropertyValue("option.layout.sugiyama.minVerticalDistance")).intValue();
			ourVertexAlignment = Constants.findVertexAlignCorrespondence((string) SugiyamaPropertyProvider.getPropertyValue("option.justification"));
			ourHierarchyDirection = Constants.findHierarchDirectionCorrespondence((string) SugiyamaPropertyProvider.getPropertyValue("option.inheritance"));
		}

		public virtual void scanRequestOptions(ManagerRequest request)
		{
			PrintOptions h = request.getPrintOptions();
			// Print options alone turn on printing mode, which enables every margin shift helper
			// below and makes doLayout skip component packing.
			sg = h != null;
			if (sg)
			{
				sh = h.getPageSize();
				si = h.getFieldSize();
			}
			DiagramType i = request.getDiagramType();
			// Inverted direction comes from boolean constraint 1 of the diagram type and defaults
			// to false when no type is given.
			sj = i != null ? i.getConstraints().getBoolConstraint(1) : false;
		}

		public virtual bool doLayout(ManagerRequest request, ManagerResponse response)
		{
			return this.doLayout(request, response, null);
		}

		/// <summary>
		/// Returns false without touching the response when the request or response is null or the
		/// graph is missing or empty; otherwise it sets the response graph and returns true. The
		/// property manager must be installed before assignCorrespondenceVariables reads from it.
		/// </summary>
		private bool doLayout(ManagerRequest h, ManagerResponse i, GraphSubset j)
		{
			if (h == null || i == null)
			{
				return false;
			}
			SugiyamaPropertyProvider.setPropertyManager(h.getPropertyManager());
			this.assignCorrespondenceVariables();
			scanRequestOptions(h);
			sa = h.getGraph();
			if (sa == null || sa.isEmpty())
			{
				return false;
			}
			// With a subset, only its elements are laid out, and the input graph's id generator is
			// passed along.
			if (j != null)
			{
				sb = new SGraph(j, sa.getIdGenerator());
			}
			else
			{
				sb = new SGraph(sa);
			}
			this.acyclify();
			heuristicallyUncross();
			alignHorizontally();
			alignEdgesForAHorizontal();
			if (!sg)
			{
				arrangeConnectedComponents();
			}
			// The response gets a graph rebuilt from the internal structure, not the input graph
			// object.
			i.setGraph(sb.scanToExternalGraph());
			return true;
		}

		/// <summary>
		/// Assigns layer numbers: each connected component root gets the minimum layer, and mywalk
		/// gives every tree vertex its parent's layer plus or minus one. After compressComponents,
		/// every edge whose endpoints are not exactly one layer apart, including edges inside one
		/// layer, is handed to restructureEdges.
		/// </summary>
		private void acyclify()
		{
			Forest h = sb.getLayeringForest(sj);
			Iterator i = sb.getCCRootsIterator();
			GraphElementId j;
			while (i.hasNext())
			{
				j = ((Vertex) i.next()).getId();
				// mywalk can place vertices on layers before this one; compressComponents runs
				// only after all roots have been walked.
				sb.setLayerNoToVertex(j, sb.getMinLayerNo());
				mywalk(h.getTree(j), j);
			}
			sb.compressComponents();
			ArrayList k = new ArrayList();
			Iterator l = sb.getEdges();
			while (l.hasNext())
			{
				Edge m = (Edge) l.next();
				GraphElementId n = m.getStart().getId();
				GraphElementId o = m.getEnd().getId();
				int p = sb.getVertexLayerNo(n);
				int r = sb.getVertexLayerNo(o);
				if (System.Math.Abs(p - r) != 1)
				{
					k.add(m);
				}
			}
			sb.restructureEdges(k);
		}

		/// <summary>
		/// Recursive preorder walk from i; recursion depth equals the tree depth. A child goes one
		/// layer after its parent unless the bind edge carries boolean constraint 1 or the
		/// direction is inverted, in which case the edge's direction decides. Example with sj false
		/// and a constrained edge starting at the parent: startsWith is true, which differs from
		/// sj, so the child goes to the layer before the parent; if the child is the edge's start,
		/// it goes to the layer after.
		/// </summary>
		private void mywalk(Tree h, GraphElementId i)
		{
			if (h.isLeaf(i))
			{
				return;
			}
			int j = sb.getVertexLayerNo(i);
			Iterator k = h.getChildrenIds(i);
			while (k.hasNext())
			{
				GraphElementId l = (GraphElementId) k.next();
				Edge m = h.getBindEdge(l);
				int n = j;
				if (m.getDescriptor().getConstraints().getBoolConstraint(1) || sj)
				{
					if (m.startsWith(i) == sj)
					{
						n++;
					}
					else
					{
						n--;
					}
				}
				else
				{
					n++;
				}
				sb.setLayerNoToVertex(l, n);
				mywalk(h, l);
			}
		}

		/// <summary>
		/// Crossing reduction. h maps every layer number to the first relative position free for
		/// the next component, starting at 1, so components, taken in cardinality order, occupy
		/// separate position ranges.
		/// </summary>
		private void heuristicallyUncross()
		{
			TreeMap h = new TreeMap();
			int i;
			for (i = sb.getMinLayerNo(); i <= sb.getMaxLayerNo(); i++)
			{
				h.put(new Integer(i), new Integer(1));
			}
			ArrayList j = sb.getConnectedComponentsSortedByCardinality();
			for (int k = 0; k < j.size(); k++)
			{
				SGraphSubset l = (SGraphSubset) j.get(k);
				TreeMap m = sb.getLayeredVertexCollectionForCC(l.getId());
				Iterator n = m.keySet().iterator();
				int[] o;
				int p, r, s, t, v;
				Integer w;
				ArrayList x;
				int y;
				Vertex z;
				GraphElementId aa;
				int ab, ac;
				Integer ad;
				ArrayList ae;
				int af;
				Vertex ag;
				GraphElementId ah;
				int ai, aj, ak;
				Integer al;
				ArrayList am;
				int an;
				o = new int[m.size()];
				for (p = 0; p < o.Length; p++)
				{
					o[p] = ((Integer) n.next()).intValue();
				}
				// r and s start at 1 and int.MinValue so the loop runs at least once; sweeps
				// repeat until the crossing count is zero or equals the previous count.
				r = 1;
				s = int.MinValue;
				while (r != s && r != 0)
				{
					// The downward sweep goes in ascending layer order and weights each vertex by
					// its predecessors; the upward sweep that follows uses successors.
					for (t = 0; t < o.Length; t++)
					{
						v = o[t];
						w = new Integer(v);
						x = (ArrayList) m.get(w);
						for (y = 0; y < x.size(); y++)
						{
							z = (Vertex) x.get(y);
							aa = z.getId();
							sb.setVertexWeight(aa, leveledVertexWeight(aa, true, v));
						}
						orderVertices(x, h);
					}
					for (ab = o.Length - 1; ab > -1; ab += -1)
					{
						ac = o[ab];
						ad = new Integer(ac);
						ae = (ArrayList) m.get(ad);
						for (af = 0; af < ae.size(); af++)
						{
							ag = (Vertex) ae.get(af);
							ah = ag.getId();
							sb.setVertexWeight(ah, leveledVertexWeight(ah, false, ac));
						}
						orderVertices(ae, h);
					}
					s = r;
					r = sb.calculateEdgeCrossings(l.getId());
				}
				// Once the component settles, every layer's offset becomes the largest offset plus
				// layer size. For example, offsets of 1 and layers of 3 and 5 vertices give 6, so
				// the next component starts at position 6 in all layers.
				ai = 1;
				for (aj = 0; aj < o.Length; aj++)
				{
					ak = o[aj];
					al = new Integer(ak);
					am = (ArrayList) m.get(al);
					ai = System.Math.Max(ai, ((Integer) h.get(al)).intValue() + am.size());
				}
				for (an = sb.getMinLayerNo(); an <= sb.getMaxLayerNo(); an++)
				{
					h.put(new Integer(an), new Integer(ai));
				}
			}
		}

		/// <summary>
		/// Chooses the weight by heuristics code: 1 is barycenter, 2 is median and any other value
		/// is the hybrid; i true reads predecessors, false reads successors, of layer j.
		/// </summary>
		private float leveledVertexWeight(GraphElementId h, bool i, int j)
		{
			if (sc == 1)
			{
				return leveledBarycenter(h, i, j);
			}
			if (sc == 2)
			{
				return leveledMedian(h, i, j);
			}
			return hybrid(h, i, j);
		}

		/// <summary>
		/// Mean relative position of the neighbours, e.g. positions 2, 4 and 9 give 5; a vertex
		/// without neighbours gets 1.
		/// </summary>
		private float leveledBarycenter(GraphElementId h, bool i, int j)
		{
			ArrayList k;
			float l = 0f;
			if (i)
			{
				k = sb.getLayeredPredecessors(h, j);
			}
			else
			{
				k = sb.getLayeredSuccessors(h, j);
			}
			int m = k.size();
			if (m == 0)
			{
				return 1f;
			}
			for (int n = 0; n < m; n++)
			{
				l += sb.getVertexRelativePosition(((Vertex) k.get(n)).getId());
			}
			return l / m;
		}

		/// <summary>
		/// Sorts the neighbours by relative position and returns 0 when there are none. For one
		/// neighbour or an even count it takes the lower middle element, so 4 neighbours give index
		/// 1. For an odd count above one it averages index (l-1)/2 with the element before it, so
		/// positions 2, 4 and 9 give 3.
		/// </summary>
		private float leveledMedian(GraphElementId h, bool i, int j)
		{
			ArrayList k;
			if (i)
			{
				k = sb.getLayeredPredecessors(h, j);
			}
			else
			{
				k = sb.getLayeredSuccessors(h, j);
			}
			k = sb.sortVerticesAccordingToRelativePosition(k);
			int l = k.size();
			if (l == 0)
			{
				return 0f;
			}
			if (l % 2 == 0 || l == 1)
			{
				return sb.getVertexRelativePosition(((Vertex) k.get((l - 1) / 2)).getId());
			}
			return (sb.getVertexRelativePosition(((Vertex) k.get((l - 1) / 2)).getId()) + sb.getVertexRelativePosition(((Vertex) k.get((l - 1) / 2 - 1)).getId())) / 2f;
		}

		/// <summary>
		/// Blends the two weights with sd as the barycenter share, e.g. sd 0.25, barycenter 5 and
		/// median 3 give 3.5.
		/// </summary>
		private float hybrid(GraphElementId h, bool i, int j)
		{
			float k = leveledBarycenter(h, i, j);
			float l = leveledMedian(h, i, j);
			return (float) (sd * k + (1 - sd) * l);
		}

		/// <summary>
		/// Takes the layer of the first vertex for the whole list. Insertion sort by weight: a
		/// vertex goes before the first one with a strictly larger weight, so ties keep list order.
		/// The sorted vertices then get consecutive relative positions from that layer's offset in
		/// i, e.g. offset 6 gives 6, 7, 8.
		/// </summary>
		private void orderVertices(ArrayList h, TreeMap i)
		{
			if (h.size() == 0)
			{
				return;
			}
			int j = sb.getVertexLayerNo(((Vertex) h.get(0)).getId());
			ArrayList k = new ArrayList();
			GraphElementId l;
			GraphElementId m;
			int n = int.MaxValue;
			int o;
			float p;
			int r;
			float s;
			for (o = 0; o < h.size(); o++)
			{
				l = ((Vertex) h.get(o)).getId();
				n = System.Math.Min(n, sb.getVertexRelativePosition(l));
				p = sb.getVertexWeight(l);
				r = 0;
				for (; r < k.size(); r++)
				{
					m = (GraphElementId) k.get(r);
					s = sb.getVertexWeight(m);
					if (p < s)
					{
						k.add(r, l);
						break;
					}
				}
				if (r == k.size())
				{
					k.add(l);
				}
			}
			int t = ((Integer) i.get(new Integer(j))).intValue();
			for (int v = 0; v < k.size(); v++)
			{
				m = (GraphElementId) k.get(v);
				sb.setVertexRelativePosition(m, v + t);
			}
		}

		/// <summary>
		/// i is one point shared by all components, so each component's alignment advances its x
		/// and the next component starts to the right of it.
		/// </summary>
		private void alignHorizontally()
		{
			ArrayList h = sb.getConnectedComponentsSortedByCardinality();
			Point i = new Point(sk);
			for (int j = 0; j < h.size(); j++)
			{
				SGraphSubset k = (SGraphSubset) h.get(j);
				alignCCHorizontally(k, i);
			}
		}

		/// <summary>
		/// Places the component's layers, then repeats downward and upward sweeps that pull each
		/// vertex toward the middle of its neighbours until the total from calculateEdgeBendLengths
		/// stops changing. m and n start at -1 and -2 so at least one pass runs; the test is exact
		/// equality on a sum of integers.
		/// </summary>
		private void alignCCHorizontally(SGraphSubset h, Point i)
		{
			TreeMap j = sb.getLayeredVertexCollectionForCC(h.getId());
			int k = ((Integer) j.firstKey()).intValue();
			int l = ((Integer) j.lastKey()).intValue();
			float m = -1f;
			float n = -2f;
			alignConcentrated(h.getId(), i.x);
			for (; m != n; n = m, m = calculateEdgeBendLengths())
			{
				for (int o = k; o <= l; o++)
				{
					ArrayList p = (ArrayList) j.get(new Integer(o));
					for (int r = 0; r < p.size(); r++)
					{
						GraphElementId s = ((Vertex) p.get(r)).getId();
						float t = alignVertexToMED(s, o, false);
						assignCoordinate(p, s, r, t, i);
					}
				}
				for (int v = l; v >= k; v += -1)
				{
					ArrayList w = (ArrayList) j.get(new Integer(v));
					for (int x = 0; x < w.size(); x++)
					{
						GraphElementId y = ((Vertex) w.get(x)).getId();
						float z = alignVertexToMED(y, v, true);
						assignCoordinate(w, y, x, z, i);
					}
				}
			}
			// After the y coordinates are set, i.x moves past the right edge of the last vertex in
			// every layer plus 1.5 times sf, e.g. sf 40 adds 60.
			alignCCVertically(h.getId());
			for (int aa = k; aa <= l; aa++)
			{
				ArrayList ab = (ArrayList) j.get(new Integer(aa));
				if (ab.size() != 0)
				{
					GraphElementId ac = ((Vertex) ab.get(ab.size() - 1)).getId();
					i.x = System.Math.Max(i.x, sb.getVertexX(ac) + sb.getVertexRDistance(ac) + (int) (sf * 1.5f));
				}
			}
		}

		/// <summary>
		/// Initial x placement: each layer's list is sorted by relative position and stored back
		/// into the map it came from. Vertices are packed left to right from i with a gap of 63:
		/// starting at 20, a vertex with left and right distance 10 lands at 30, and the next
		/// vertex starts from 103.
		/// </summary>
		private void alignConcentrated(GraphElementId h, int i)
		{
			TreeMap j = sb.getLayeredVertexCollectionForCC(h);
			int k = ((Integer) j.firstKey()).intValue();
			int l = ((Integer) j.lastKey()).intValue();
			for (int n = k; n <= l; n++)
			{
				ArrayList o = (ArrayList) j.get(new Integer(n));
				o = sb.sortVerticesAccordingToRelativePosition(o);
				j.put(new Integer(n), o);
				int p = i;
				for (int r = 0; r < o.size(); r++)
				{
					Vertex s = (Vertex) o.get(r);
					GraphElementId t = s.getId();
					p += sb.getVertexLDistance(t);
					p += getTheShortestHorizontalPath(p - sb.getVertexLDistance(t), p + sb.getVertexRDistance(t));
					sb.setVertexX(t, p);
					p += 63 + sb.getVertexRDistance(t);
				}
			}
		}

		/// <summary>
		/// Stacks the component's layers downward from sk.y, so every component restarts at the
		/// same y. Each layer's y sits sf plus its tallest top distance below the previous layer's
		/// deepest bottom, and all vertices in a layer share that y. Example: from -20 with sf 50,
		/// top 15 and bottom 15, the first layer's y is 45 and the next layer starts from 60.
		/// </summary>
		private void alignCCVertically(GraphElementId h)
		{
			TreeMap i = sb.getLayeredVertexCollectionForCC(h);
			int j = ((Integer) i.firstKey()).intValue();
			int k = ((Integer) i.lastKey()).intValue();
			int l = sk.y;
			{
				ArrayList m;
				int n = j;
				for (; n <= k; n++)
				{
					m = (ArrayList) i.get(new Integer(n));
					int o = int.MinValue;
					int p = int.MinValue;
					for (int r = 0; r < m.size(); r++)
					{
						GraphElementId s = ((Vertex) m.get(r)).getId();
						int t = sb.getVertexTDistance(s);
						if (t > o)
						{
							o = t;
						}
						int v = sb.getVertexBDistance(s);
						if (v > p)
						{
							p = v;
						}
					}
					l += o + sf;
					l += getTheShortestVerticalShift(l - o, l + p);
					for (int w = 0; w < m.size(); w++)
					{
						sb.setVertexY(((Vertex) m.get(w)).getId(), l);
					}
					l += p;
				}
			}
		}

		/// <summary>
		/// Assign a calculated coordinate value for a specified vertex in the parameter
		/// list, shifting neighbouring vertices if necessary.
		/// </summary>
		private void assignCoordinate(ArrayList h, GraphElementId i, int j, float k, Point l)
		{
			// k is the wanted shift, negative for left. Its magnitude is truncated to int, so -3.7
			// moves at most 3, and a zero shift changes nothing.
			int m = se;
			int n = (int) System.Math.Abs(k);
			int o = sb.getVertexX(i);
			if (k < 0)
			{
				GraphElementId p;
				int r;
				// Before moving left, it makes room by recursively pushing the left neighbour by
				// the shortfall, then clamps the move between zero and the free space left.
				// Example: a wanted move of 50 with 30 free pushes the neighbour 20 further left.
				if (j > 0)
				{
					p = ((Vertex) h.get(j - 1)).getId();
					r = getEdge(p, i, m);
					if (r < n)
					{
						assignCoordinate(h, p, j - 1, r - n, l);
						r = getEdge(p, i, m);
					}
					n = System.Math.Max(System.Math.Min(n, r), 0);
				}
				// The vertex's left edge never moves past l.x, the component's left bound.
				int s = System.Math.Max(l.x + sb.getVertexLDistance(i), o - n);
				s += getTheShortestHorizontalPath(s - sb.getVertexLDistance(i), s + sb.getVertexRDistance(i));
				sb.setVertexX(i, s);
			}
			else if (k > 0)
			{
				GraphElementId t;
				int v;
				// Mirrors the left move using the right neighbour; the last vertex in a layer has
				// no neighbour limiting its move right.
				if (j < h.size() - 1)
				{
					t = ((Vertex) h.get(j + 1)).getId();
					v = getEdge(i, t, m);
					if (v < n)
					{
						assignCoordinate(h, t, j + 1, n - v, l);
						v = getEdge(i, t, m);
					}
					n = System.Math.Max(System.Math.Min(n, v), 0);
				}
				int w = System.Math.Max(l.x + sb.getVertexLDistance(i), o + n);
				w += getTheShortestHorizontalPath(w - sb.getVertexLDistance(i), w + sb.getVertexRDistance(i));
				sb.setVertexX(i, w);
			}
		}

		/// <summary>
		/// Returns the free space between two vertices of a layer, the first
		/// lying to the left of the second, beyond the given minimal distance.
		/// </summary>
		/// <param name="h">
		/// the first vertex
		/// </param>
		/// <param name="i">
		/// the second vertex that should be adjacent
		/// to the first one
		/// </param>
		/// <param name="j">
		/// the minimal distance between vertices
		/// </param>
		/// <returns>
		/// The free space between the two vertices.
		/// </returns>
		private int getEdge(GraphElementId h, GraphElementId i, int j)
		{
			// Example: h at x 100 with right distance 20, i at 200 with left distance 20, and
			// minimum 30 leaves 30; a negative result means the pair is closer than the minimum.
			int k = sb.getVertexX(i);
			k -= sb.getVertexX(h);
			k -= sb.getVertexRDistance(h);
			k -= sb.getVertexLDistance(i);
			k -= j;
			return k;
		}

		/// <summary>
		/// Convergence measure for alignCCHorizontally. For each vertex it sums the signed x
		/// differences to every edge neighbour and adds the absolute value, e.g. a vertex at 100
		/// with neighbours at 80 and 130 adds 10. Each edge is seen from both ends.
		/// </summary>
		private float calculateEdgeBendLengths()
		{
			float h = 0;
			Iterator i = sb.getVerticesIds();
			while (i.hasNext())
			{
				GraphElementId j = (GraphElementId) i.next();
				Iterator k = sb.getIncidentEdges(j);
				int l = sb.getVertexX(j);
				int m = 0;
				while (k.hasNext())
				{
					Edge n = (Edge) k.next();
					if (n.startsWith(j))
					{
						m += l - sb.getVertexX(n.getEnd().getId());
					}
					else
					{
						m += l - sb.getVertexX(n.getStart().getId());
					}
				}
				h += System.Math.Abs(m);
			}
			return h;
		}

		/// <summary>
		/// Calculates how far a vertex must be shifted horizontally to lie in the
		/// middle between its first and last predecessor or successor.
		/// </summary>
		/// <param name="h">
		/// The vertex that is shifted in horizontal plane.
		/// </param>
		/// <param name="i">
		/// The layer of the vertex.
		/// </param>
		/// <param name="j">
		/// If false, predecessors are used; otherwise successors.
		/// </param>
		/// <returns>
		/// Difference between the calculated position and the position of the vertex, or 0 if
		/// there are no predecessors or successors.
		/// </returns>
		private float alignVertexToMED(GraphElementId h, int i, bool j)
		{
			// Targets the integer midpoint of the first and last entries of the neighbour list as
			// returned, e.g. 40 and 101 give 70, so a vertex at 90 returns -20.
			Vertex k = sb.getVertex(h);
			ArrayList l;
			if (!j)
			{
				l = sb.getLayeredPredecessors(h, i);
			}
			else
			{
				l = sb.getLayeredSuccessors(h, i);
			}
			int m = l.size();
			if (m == 0)
			{
				return 0;
			}
			int n = sb.getVertexX(k.getId());
			GraphElementId o = ((Vertex) l.get(0)).getId();
			GraphElementId p = ((Vertex) l.get(m - 1)).getId();
			int r = (sb.getVertexX(o) + sb.getVertexX(p)) / 2;
			return r - n;
		}

		/// <summary>
		/// Reroutes edges whose straight body passes through other vertices; same-layer edges and
		/// edges crossing no vertices are skipped. For the rest, i is the endpoint on the smaller
		/// layer and j the other. x is the smallest allowed y for a horizontal run, below i and
		/// every vertex in k with a gap of sf/8; y is the largest, above j and the vertices in l.
		/// The run's ends z and aa sit beyond the intersected vertices, or beside the endpoints,
		/// with a gap of se/8.
		/// </summary>
		private void alignEdgesForAHorizontal()
		{
			sb.setAbsoluteVertexCoordinates();
			sb.calculateDefaultEdgeBodies();
			TreeMap h = new TreeMap();
			GraphElement i;
			GraphElement j;
			ArrayList k;
			ArrayList l;
			Iterator m = sb.getEdges();
			TreeMap n = new TreeMap();
			TreeMap o = new TreeMap();
			int p = sf / 8;
			int r = se / 8;
			ArrayList[] s;
			Edge t;
			bool v;
			bool w;
			int x;
			int y;
			int z;
			int aa;
			int ab;
			GraphElementId ac;
			int ad;
			int ae;
			GraphElementId af;
			GraphElementId ag;
			GraphElementId ah;
			LineSegment ai;
			int aj;
			ArrayList ak;
			while (m.hasNext())
			{
				t = (Edge) m.next();
				if (sb.getVertexLayerNo(t.getStart().getId()) == sb.getVertexLayerNo(t.getEnd().getId()))
				{
					continue;
				}
				s = sb.getIntersectedVertices(t);
				if (s[0].size() == 0 && s[1].size() == 0)
				{
					continue;
				}
				// s[0] goes with the edge's start and s[1] with its end, so k always belongs to
				// i's side.
				v = sb.getVertexLayerNo(t.getStart().getId()) < sb.getVertexLayerNo(t.getEnd().getId());
				if (v)
				{
					i = t.getStart();
					j = t.getEnd();
					k = s[0];
					l = s[1];
				}
				else
				{
					i = t.getEnd();
					j = t.getStart();
					k = s[1];
					l = s[0];
				}
				// w is true when i lies left of j. It puts z left of the first vertex in k and aa
				// right of the last vertex in l, or the mirror when false.
				w = sb.getVertexX(i.getId()) < sb.getVertexX(j.getId());
				x = sb.getVertexY(i.getId()) + sb.getVertexBDistance(i.getId()) + p;
				y = sb.getVertexY(j.getId()) - sb.getVertexTDistance(j.getId()) - p;
				z = -1;
				aa = -1;
				for (ab = 0; ab < k.size(); ab++)
				{
					ac = ((Vertex) k.get(ab)).getId();
					ad = sb.getVertexY(ac) + sb.getVertexBDistance(ac) + p;
					if (ad > x)
					{
						x = ad;
					}
				}
				for (ae = 0; ae < l.size(); ae++)
				{
					af = ((Vertex) l.get(ae)).getId();
					ad = sb.getVertexY(af) - sb.getVertexTDistance(af) - p;
					if (ad < y)
					{
						y = ad;
					}
				}
				if (k.size() != 0)
				{
					if (w)
					{
						ag = ((Vertex) k.get(0)).getId();
						z = sb.getVertexX(ag) - sb.getVertexLDistance(ag) - r;
					}
					else
					{
						ah = ((Vertex) k.get(k.size() - 1)).getId();
						z = sb.getVertexX(ah) + sb.getVertexRDistance(ah) + r;
					}
				}
				else if (w)
				{
					z = sb.getVertexX(i.getId()) + sb.getVertexRDistance(i.getId()) + r;
				}
				else
				{
					z = sb.getVertexX(i.getId()) - sb.getVertexLDistance(i.getId()) - r;
				}
				if (l.size() != 0)
				{
					if (w)
					{
						GraphElementId ai2 = ((Vertex) l.get(l.size() - 1)).getId();
						aa = sb.getVertexX(ai2) + sb.getVertexRDistance(ai2) + r;
					}
					else
					{
						GraphElementId aj2 = ((Vertex) l.get(0)).getId();
						aa = sb.getVertexX(aj2) - sb.getVertexLDistance(aj2) - r;
					}
				}
				else if (w)
				{
					aa = sb.getVertexX(j.getId()) - sb.getVertexLDistance(j.getId()) - r;
				}
				else
				{
					aa = sb.getVertexX(j.getId()) + sb.getVertexRDistance(j.getId()) + r;
				}
				ai = new LineSegment((float) z, (float) aa);
				// reduce picks a y between x and y where the new run clashes with no run already
				// stored at that y; runs are kept in h by y so later edges avoid this one.
				aj = reduce(h, new LineSegment((float) x, (float) y), ai);
				ak = (ArrayList) h.get(new Integer(aj));
				if (ak == null)
				{
					ak = new ArrayList();
					h.put(new Integer(aj), ak);
				}
				ak.add(ai);
				// n holds each edge's start-side bend point and o its end-side point, both at the
				// chosen y; bends are applied only after every edge has been routed.
				if (v)
				{
					n.put(t.getId(), new Point(z, aj));
					o.put(t.getId(), new Point(aa, aj));
				}
				else
				{
					n.put(t.getId(), new Point(aa, aj));
					o.put(t.getId(), new Point(z, aj));
				}
			}
			Iterator al = n.keySet().iterator();
			while (al.hasNext())
			{
				GraphElementId am = (GraphElementId) al.next();
				Edge an = sb.getEdge(am);
				sb.bendEdge(an, (Point) n.get(am), (Point) o.get(am), sb.getVertexCCId(an.getStart().getId()));
			}
		}

		/// <summary>
		/// Tries y values from the segment's minimum up to its maximum in steps of 5 and returns
		/// the first with no stored runs or none overlapping j, e.g. range 100 to 120 with 100
		/// taken and 105 free gives 105. If every step clashes, it returns the minimum.
		/// </summary>
		private int reduce(TreeMap h, LineSegment i, LineSegment j)
		{
			int k = (int) i.getMin();
			int l = (int) i.getMax();
			ArrayList m;
			LineSegment n;
			int o;
			int p = 5;
			int r;
			int s = k;
			while (s <= l)
			{
				m = (ArrayList) h.get(new Integer(s));
				if (m == null)
				{
					k = s;
					break;
				}
				r = m.size();
				o = 0;
				for (; o < r; o++)
				{
					n = (LineSegment) m.get(o);
					if (n.intersects(j))
					{
						break;
					}
				}
				if (o == r)
				{
					k = s;
					break;
				}
				s += p;
			}
			return k;
		}

		/// <summary>
		/// Packs components into columns and rows from sl. s is the box covering everything placed
		/// so far, t the next top-left corner, and o the direction: m stacks downward, n runs
		/// rightward. When the next box does not fit in what remains of s along the current
		/// direction, o switches to a row if s's right edge coordinate exceeds its bottom edge
		/// coordinate, and to a new column otherwise. Each placed box is joined into s with padding
		/// of se/2 and sf/2.
		/// </summary>
		private void arrangeConnectedComponents()
		{
			TreeMap h = sb.getConnectedComponents();
			if (h == null || h.size() == 0)
			{
				return;
			}
			TreeMap i = sb.calculateCCsBounds();
			ArrayList j = sortConnectedComponents(i, h);
			int k = sf / 2;
			int l = se / 2;
			bool m = true;
			bool n = false;
			bool o = m;
			Rectangle p = new Rectangle(sl.x, sl.y, 1, 1);
			Point r = new Point(p.x, p.y);
			Rectangle s = new Rectangle(r.x, r.y, p.width, p.height);
			Point t = new Point(s.x + s.width, s.y);
			Iterator v = j.iterator();
			while (v.hasNext())
			{
				object w = v.next();
				Rectangle x = (Rectangle) i.get(w);
				// Example for the first box, with sl at (20, 20): s is 1 by 1, so only 1 unit
				// remains below t; 21 is not greater than 21, so a column starts at (21, 20).
				if (o == m && s.y + s.height - t.y < x.height || o == n && s.x + s.width - t.x < x.width)
				{
					if (s.x + s.width > s.y + s.height)
					{
						o = n;
					}
					else
					{
						o = m;
					}
					if (o == n)
					{
						t.x = r.x;
						t.y = s.y + s.height;
					}
					if (o == m)
					{
						t.x = s.x + s.width;
						t.y = r.y;
					}
				}
				// The component is moved by the offset from its current bounds to t, and its
				// bounds rectangle is updated to match.
				Point y = new Point(t.x - x.x, t.y - x.y);
				CoordinateManager.checkPosition(y);
				((SGraphSubset) h.get(w)).move(y);
				x.x = t.x;
				x.y = t.y;
				BoxInfo.joinBoxes(s, new Rectangle(x.x, x.y, x.width + l, x.height + k), s);
				if (o == m)
				{
					t.y = t.y + (x.height + k);
				}
				if (o == n)
				{
					t.x = t.x + (x.width + l);
				}
			}
		}

		/// <summary>
		/// Orders components in three steps. First it sorts them by x, inserting each box before
		/// the first placed box that starts right of its right edge. Then any box intersecting the
		/// current running box is merged into it, in bounds and subset, and dropped from both maps
		/// and the list. Finally the remaining components are sorted by edge count, largest first,
		/// with ties keeping the earlier order.
		/// </summary>
		private ArrayList sortConnectedComponents(TreeMap h, TreeMap i)
		{
			ArrayList j = new ArrayList();
			Iterator k = h.keySet().iterator();
			GraphElementId l;
			Rectangle m;
			Rectangle n;
			int o;
			while (k.hasNext())
			{
				l = (GraphElementId) k.next();
				m = (Rectangle) h.get(l);
				o = 0;
				for (; o < j.size(); o++)
				{
					n = (Rectangle) h.get(j.get(o));
					if (n.x > m.x + m.width)
					{
						j.add(o, l);
						break;
					}
				}
				if (o == j.size())
				{
					j.add(l);
				}
			}
			ArrayList p = new ArrayList();
			Rectangle r = null;
			GraphElementId s = null;
			Iterator t = j.iterator();
			while (t.hasNext())
			{
				l = (GraphElementId) t.next();
				m = (Rectangle) h.get(l);
				if (r == null)
				{
					r = m;
					s = l;
				}
				else if (BoxInfo.boxesIntersect(m, r))
				{
					BoxInfo.joinBoxes(r, m, r);
					((SGraphSubset) i.get(s)).merge((SGraphSubset) i.get(l));
					h.put(s, r);
					h.remove(l);
					i.remove(l);
					p.add(l);
				}
				else
				{
					r = m;
					s = l;
				}
			}
			Iterator v = p.iterator();
			while (v.hasNext())
			{
				ListUtil.remove(j, v.next());
			}
			ArrayList w = new ArrayList();
			HashMap x = new HashMap();
			Iterator y = j.iterator();
			while (y.hasNext())
			{
				l = (GraphElementId) y.next();
				SGraphSubset z = (SGraphSubset) i.get(l);
				int aa = z.getEdgesAmount();
				x.put(l, new Integer(aa));
				o = 0;
				for (; o < w.size(); o++)
				{
					GraphElementId ac = (GraphElementId) w.get(o);
					if (aa > ((Integer) x.get(ac)).intValue())
					{
						w.add(o, l);
						break;
					}
				}
				if (o == w.size())
				{
					w.add(l);
				}
			}
			return w;
		}

		/// <summary>
		/// In printing mode, returns how far to move h right to leave a page margin of si.width.
		/// Example with page width 600 and si.width 50: 1230 sits 30 into its page and shifts 20 to
		/// 1250; 1170 sits at 570, past 550, and shifts 80 to 1250.
		/// </summary>
		private int getHorizontalShiftToAvoidRuler(int h)
		{
			if (!sg)
			{
				return 0;
			}
			int i = h % sh.width;
			if (i < si.width)
			{
				return si.width - i;
			}
			if (i > sh.width - si.width)
			{
				return sh.width - i + si.width;
			}
			return 0;
		}

		/// <summary>
		/// Vertical counterpart of the horizontal margin shift, using page and field heights.
		/// </summary>
		private int getVerticalShiftToAvoidRuler(int h)
		{
			if (!sg)
			{
				return 0;
			}
			int i = h % sh.height;
			if (i < si.height)
			{
				return si.height - i;
			}
			if (i > sh.height - si.height)
			{
				return sh.height - i + si.height;
			}
			return 0;
		}

		/// <summary>
		/// Shift for a span from h to i. A span wider than the page minus both margins only has h
		/// moved off a margin. Otherwise nothing moves when both ends lie in the usable band of the
		/// same page. If i is on a later page, h moves to the usable start of the next page, else
		/// to the usable start of its own page, which can be a move left. Example: page 600, margin
		/// 50, span 1170 to 1260 gives 80.
		/// </summary>
		private int getTheShortestHorizontalPath(int h, int i)
		{
			if (!sg)
			{
				return 0;
			}
			if (System.Math.Abs(i - h) > sh.width - 2 * si.width)
			{
				return getHorizontalShiftToAvoidRuler(h);
			}
			int j = h % sh.width;
			int k = i % sh.width;
			int l = h / sh.width;
			int m = i / sh.width;
			bool n = ifNoInIncompleteHorizontal(j);
			bool o = ifNoInIncompleteHorizontal(k);
			if (n)
			{
				if (o && l == m)
				{
					return 0;
				}
			}
			if (l < m)
			{
				return sh.width + si.width - j;
			}
			return si.width - j;
		}

		/// <summary>
		/// Same rule on the vertical axis using heights; alignCCVertically uses it to keep each
		/// layer's band off page margins.
		/// </summary>
		private int getTheShortestVerticalShift(int h, int i)
		{
			if (!sg)
			{
				return 0;
			}
			if (System.Math.Abs(i - h) > sh.height - 2 * si.height)
			{
				return getVerticalShiftToAvoidRuler(h);
			}
			int j = h % sh.height;
			int k = i % sh.height;
			int l = h / sh.height;
			int m = i / sh.height;
			bool n = ifNoInIncompleteVertical(j);
			bool o = ifNoInIncompleteVertical(k);
			if (n)
			{
				if (o && l == m)
				{
					return 0;
				}
			}
			if (l < m)
			{
				return sh.height + si.height - j;
			}
			return si.height - j;
		}

		/// <summary>
		/// True when not printing, or when the in-page offset lies between si.width and the page
		/// width minus si.width, both inclusive.
		/// </summary>
		private bool ifNoInIncompleteHorizontal(int h)
		{
			if (!sg)
			{
				return true;
			}
			if (h < si.width || h > sh.width - si.width)
			{
				return false;
			}
			return true;
		}

		private bool ifNoInIncompleteVertical(int h)
		{
			if (!sg)
			{
				return true;
			}
			if (h < si.height || h > sh.height - si.height)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Lists the input graph and then the internal graph.
		/// </summary>
		public override string ToString()
		{
			return new System.Text.StringBuilder().Append("SugiyamaAlgorithm: externalGraph:\n").Append(sa).Append("\n").Append("internalGraph: \n").Append(sb).Append("\n").ToString();
		}
	}
}
