#region Using directives

using System;
using java.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.util;
using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;
#endregion

namespace com.tormera.modules.impl.nlayout.alg.sugiyama
{
	/// <summary>
	/// This class realises the logic of algorithm's third stage - <code><em> coordination </em></code>.
	/// Class is capable to handle larger variety of options which lead to the different behavior and different layout
	/// of the final graph.
	/// </summary>
	public class Coordinator
	{
		/// <summary>
		/// Option "align" refers to vertex' alignment: left side start-point, or right side end-point, or middle point of
		/// layer cross section have to be aligned to correspodnign edge's point.
		/// </summary>
		private float align;
		/// <summary>
		/// Deternimes if the hierarchical edges are drawn verticaly or horizontaly.
		/// </summary>
		private bool isVertHier;
		/// <summary>
		/// Minimal distance between vertices in pixels. Is defined by the corresponding option set. The distance holds between vertices of the same layer (actualy between layered vertices - <see cref="Layered"/> of the same layer).
		/// </summary>
		private int minHorizontalDistance;
		/// <summary>
		/// Minimal distance between layers in pixels. Is defined by the corresponding option set.
		/// </summary>
		private int minVerticalDistance;
		/// <summary>
		/// Minimal distance between bends in horizontal direction. Is calculated dependig on the <see cref="minHorizontalDistance"/> field.
		/// </summary>
		private int minHorizontalBendDistance;
		/// <summary>
		/// Print options used for packing the components on pages.
		/// </summary>
		private PrintOptions printOptions;
		/// <summary>
		/// Proportion between width and height of the page the components are packed on.
		/// </summary>
		private double visibleAreaPropertion;
		/// <summary>
		/// States for algorithm's dataOwner. It's name is hidden inside to prevent names overlaping.
		/// </summary>
		private SugiyamaAlgorithm dataOwner;
		/// <summary>
		/// Temporary storage used in {@link #positionEdgeBetweenLayers} and {@link #findyminy} methods.
		/// </summary>
		private Rectangle tempRect;

		////////////////////////////////////////////////
		//////////       CONSTRUCTORS      /////////////
		////////////////////////////////////////////////
		//////////       PUBLIC BLOCK      /////////////
		////////////////////////////////////////////////

		/// <summary>
		/// Constructor of <code>Coordinator</code> class.
		/// </summary>
		/// <param name="dataOwner">defines <code>Coordinator</code> instance</param>
		public Coordinator(SugiyamaAlgorithm dataOwner)
		{
			this.dataOwner = dataOwner;
		}

		/// <summary>
		/// Scanning coordinator options and fill the corresponding fields with values of specified properties.
		///
		/// Fields to  which values are assigned:
		/// <seealso cref="align"/>
		/// <seealso cref="isVertHier"/>
		/// <seealso cref="minHorizontalDistance"/>
		/// <seealso cref="minVerticalDistance"/>
		/// </summary>
		/// <param name="propertyManager"></param>
		public virtual void scanCoordinatorInstructions(PropertyManager propertyManager)
		{
			// Justification option: 1 aligns vertices to the start of the layer cross section
			// (align 0), 4 to the end (align 1), any other value to the middle (0.5).
			sbyte selectOpt = Constants.findVertexAlignCorrespondence(SugiyamaPropertyProvider.getSelectValue("option.justification", propertyManager));
			if (selectOpt == 1)
			{
				align = 0f;
			}
			else if (selectOpt == 4)
			{
				align = 1f;
			}
			else
			{
				align = 0.5f;
			}
			isVertHier = Constants.findHierarchDirectionCorrespondence(SugiyamaPropertyProvider.getSelectValue("option.inheritance", propertyManager));

			minHorizontalDistance = SugiyamaPropertyProvider.getIntValue("option.layout.sugiyama.minHorizontalDistance", propertyManager);
			minVerticalDistance = SugiyamaPropertyProvider.getIntValue("option.layout.sugiyama.minVerticalDistance", propertyManager);
			// Bend spacing is a seventh of the vertex spacing but never below 7 pixels; for
			// example a distance of 70 gives 10, while 35 gives 7.
			minHorizontalBendDistance = Math.Max(minHorizontalDistance / 7, 7);
		}

		/// <summary>
		/// Set <code>Coordinator</code>'s {@link #printOptions}.
		/// </summary>
		/// <param name="printOptions">set </param>
		public virtual void setPrintOptions(PrintOptions printOptions)
		{
			this.printOptions = printOptions;
		}

		/// <summary>
		/// Set the proportion between width and height for each component's page. It used for calculating the size of the component's page.
		/// This field value is sent to
		/// {@link com.tormera.modules.nlayout.graph.GraphUtil#packBoxes(Dimension[] dims, int pageBorder, int border, double propertion)} method
		/// Algorithm provides packing of separat graphs - such calculation allow to locate graphs not on one long page.
		/// </summary>
		/// <param name="visibleAreaPropertion">set </param>
		public virtual void setVisibleAreaPropertion(double visibleAreaPropertion)
		{
			this.visibleAreaPropertion = visibleAreaPropertion;
		}

		/// <summary>
		/// Clear filds and invalidate local variables.
		/// </summary>
		public virtual void clear()
		{
			printOptions = null;
			visibleAreaPropertion = 1;
			tempRect = null;
		}

		/// <summary>
		/// This method is used for set right positions for bends. The edges between every two neighbouring layers
		/// are positioned first, then the lying edges of every layer are walked through.
		/// </summary>
		/// <param name="layeredCC">represents layered graph as TreeMap, filled with bends and vertices placed at corresponding layers</param>
		public virtual void positionEdges(TreeMap layeredCC)
		{
			// Layer keys are treated as consecutive from the last key onwards, so a layer that is
			// missing from the map would come back as null here.
			Int32 lKey = ((MutableInteger)layeredCC.lastKey()).getValue();

			MutableInteger MI = dataOwner.getMI(0);
			// With n layers the loop covers n - 1 adjacent pairs; a map with a single layer has no
			// pairs, and the edges loop runs zero times.
			int end = lKey + layeredCC.size() - 1;

			for (int i = lKey; i < end; i++)
			{
				MI.setValue(i);
				List upBot = (List) layeredCC.get(MI);
				MI.setValue(i + 1);
				List botUp = (List) layeredCC.get(MI);

				// Every pair is processed before any lying edge, because the bends added here
				// become part of the sliced edges that the later steps read.
				positionEdgeBetweenLayers(upBot, botUp);
			}

			// по вершинам
			for (int i = lKey; i <= end; i++)
			{
				MI.setValue(i);
				positionEdgesAtLayer((List) layeredCC.get(MI));
			}
		}

		/// <summary>
		/// This method replaces all layered <code>Edges</code> with <code>Edges</code> in the Base Graph, setting for the last positions of bends, corresponding to
		/// original <code>Edges</code>. In cases where the edge is not split, the <code>Edge</code> gets its default body.
		/// </summary>
		public virtual void finalizeEdges()
		{
			Iterator iter = dataOwner.mySlicedEdges.keySet().iterator();
			GraphElementFactory geFact = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			List _bendes = dataOwner.getArrayList();
			while (iter.hasNext())
			{
				Edge edge = (Edge) iter.next();
				SimpleEdgeBody edgeBody = edge.getBody();
				// The body is reset first so that segments from an earlier run are not kept
				// alongside the new ones.
				edgeBody.reset(null);
				List bendes = (List) dataOwner.mySlicedEdges.get(edge);
				if (bendes.size() == 0)
				{
					edgeBody.calculateDefaultBody();
				}
				else
				{
					int startLayer = (((Layered) dataOwner.myVertexToLayeredMap.get(edge.getStart())).getLayerNo());
					int endLayer = (((Layered) dataOwner.myVertexToLayeredMap.get(edge.getEnd())).getLayerNo());
					_bendes.clear();
					for (int i = 0; i < bendes.size(); i++)
					{
						// The direction flag keeps a sized bend's two points in the same order as
						// the edge runs, from start layer to end layer.
						siftBendes((Bend) bendes.get(i), _bendes, ((startLayer < endLayer)));
					}
					// The null points at both ends make the first and last segments open, so they
					// attach to the edge's endpoints.
					_bendes.add(0, null);
					_bendes.add(null);

					// n bend points plus the two null ends give n + 1 segments, each linking a
					// point to the one after it.
					for (int i = 0; i < _bendes.size() - 1; i++)
					{
						Point p1 = (Point) _bendes.get(i);
						Point p2 = (Point) _bendes.get(i + 1);
						EdgeSegmentLine esl = geFact.createEdgeSegmentLine();
						esl.setOutPoint(p1);
						esl.setInPoint(p2);
						edgeBody.addSegment(esl);
					}
				}
			}
		}

		/// <summary>
		/// This method adds the points of the specified bend to the list. A bend having a size gives a second point,
		/// which is added either after or before the first one, depending on the direction.
		/// </summary>
		/// <param name="b">bend of the edge</param>
		/// <param name="dest">list of points (coordinates) for bend</param>
		/// <param name="fill">defines direction</param>
		private void siftBendes(Bend b, List dest, bool fill)
		{
			// вертикальные логические координаты или горизонтальные?
			bool v = this.isVertHierarchical();

			Point bend = dataOwner.getPoint();
			// pos is written to the primary axis (the one crossing the layers) and auxPos to the
			// axis along the layer; !v picks the opposite axis of v.
			BoxInfo.setPointCoordinate(bend, b.getPos(), !v);
			BoxInfo.setPointCoordinate(bend, b.getAuxPos(), v);
			dest.add(bend);
			if (b.getSize() != 0)
			{
				Point size = dataOwner.getPoint();
				BoxInfo.setPointCoordinate(size, b.getPos() + b.getSize(), !v);
				BoxInfo.setPointCoordinate(size, b.getAuxPos(), v);
				if (fill)
				{
					dest.add(size);
				}
				else
				{
					// With the opposite direction the end point goes in front of the start point,
					// so the list stays ordered along the edge.
					dest.add(dest.size() - 1, size);
				}
			}
		}

		/// <summary>
		/// This method walks through the lying edges of every vertex of the specified layer.
		/// </summary>
		/// <param name="layer">list of layered vertices of the layer</param>
		private void positionEdgesAtLayer(List layer)
		{
			for (int i = 0; i < layer.size(); i++)
			{
				Layered layered = (Layered) layer.get(i);
				if (layered.isBend()) continue;
				List lyingEdges = (List) dataOwner.myLayeredToLyingEdgesMap.get(layered);
				if (lyingEdges == null) continue;
				int minPos = Int32.MaxValue;
				Vert vert = (Vert) layered;
				int fromNo = vert.getNoAtLayer();
				for (int j = 0; j < lyingEdges.size(); j++)
				{
					Edge lyingEdge = (Edge) lyingEdges.get(j);
					Vert anotherVert = (Vert) dataOwner.myVertexToLayeredMap.get(lyingEdge.getAnotherEndPoint(vert.getVertexRO().getId()));
					int toNo = anotherVert.getNoAtLayer();
					// fromNo moves on to each end in turn, so the ranges walked assume the lying
					// edges are listed in increasing order of the other end's position.
					for (int k = fromNo; k <= toNo; k++)
					{
						minPos = Math.Min(minPos, findPos(anotherVert));
					}
					fromNo = toNo;
				}
			}
		}

		/// <summary>
		/// This method is used for positioning of edges between layers. For every pair of linked layered vertices
		/// the bends needed to pass the vertices lying in the way are created.
		/// </summary>
		/// <param name="upper">list of layered graph's vertices for the upper layer</param>
		/// <param name="lower">list of layered graph's vertices for the lower layer</param>
		private void positionEdgeBetweenLayers(List upper, List lower)
		{
			// вертикальные логические координаты или горизонтальные?
			bool v = this.isVertHierarchical();

			// The rectangle is kept in a field because findyminy reuses it for each neighbour it
			// checks, instead of taking a new one for every test.
			tempRect = dataOwner.getRectangle();
			List edges = dataOwner.getArrayList();
			Point head = dataOwner.getPoint();
			Point tail = dataOwner.getPoint();
			for (int i = 0; i < upper.size(); i++)
			{
				Layered link_up = (Layered) upper.get(i);
				positionRepresentativePoint(link_up, head, true);
				int headPos = BoxInfo.getPointCoordinate(head, v);
				int upperStart = findPosAux(link_up);
				// This is twice the distance from the representative point to the nearer side of
				// the vertex, and it is the room for spreading parallel edges. For a bend findDist
				// is 0, so the room is 0 and the edges do not spread.
				int upperRoom = Math.Min(headPos - upperStart, upperStart + findDist(link_up) - headPos) * 2;

				List low = (List) this.dataOwner.myLayeredToLowerNeighbours.get(link_up);
				if (low == null) continue;
				for (int j = 0; j < low.size(); j++)
				{
					Layered link_low = (Layered) low.get(j);

					positionRepresentativePoint(link_low, tail, false);
					int tailPos = BoxInfo.getPointCoordinate(tail, v);
					int lowerStart = findPosAux(link_low);
					int lowerRoom = Math.Min(tailPos - lowerStart, lowerStart + findDist(link_low) - tailPos) * 2;

					Point line_head = findyminy(upper, i, true, head, tail);
					Point line_tail = this.findyminy(lower, link_low.getNoAtLayer(), false, (line_head != null ? line_head : head), tail);
					// When neither layer has a vertex in the way of the straight segment, no bends
					// are needed for this pair.
					if ((line_head == null) && (line_tail == null)) continue;

					fillEdgesList(link_up, link_low, edges);

					// There is always at least one edge here, since a bend supplies its own edge
					// and two linked vertices have at least one edge between them.
					int upperDelta = upperRoom / edges.size();
					int lowerDelta = lowerRoom / edges.size();

					for (int k = 0; k < edges.size(); k++)
					{
						Edge e = (Edge) edges.get(k);
						// Offsets alternate around the centre: k = 0, 1, 2, 3, 4 gives 0, +d, -d,
						// +2d, -2d.
						int dx = (k + 1) / 2 * upperDelta * ((k + 1) % 2 != 0 ? -1 : 1);
						int dy = (k + 1) / 2 * lowerDelta * ((k + 1) % 2 != 0 ? -1 : 1);
						processEdge(e, link_up, link_low, line_head, line_tail, dx, dy);
					}
				}
			}
		}


		/// <summary>
		/// This method finds the place of the edge's segment between the two layers and inserts the bends there.
		/// </summary>
		/// <param name="e">edge to add bends to</param>
		/// <param name="greenLayer">layered vertex from layer where edge must be placed as "upper"</param>
		/// <param name="redLayer">layered vertex from layer where edge must be placed as "lower"</param>
		/// <param name="greenP">point (X, Y) for bend of edge the place at upper layer</param>
		/// <param name="redP">point (X, Y) for bend of edge the place at lower layer</param>
		/// <param name="deltaIncUpper">shift of the bend at the upper point</param>
		/// <param name="deltaIncLower">shift of the bend at the lower point</param>
		private void processEdge(Edge e, Layered greenLayer, Layered redLayer, Point greenP, Point redP, int deltaIncUpper, int deltaIncLower)
		{
			// The result of the first call is not used; the second call returns the list that is
			// worked on.
			dataOwner.getOrCreate(e, dataOwner.mySlicedEdges, false);
			List a1 = dataOwner.getOrCreate(e, dataOwner.mySlicedEdges, false);

			bool newdir = false;
			int ind = -1;
			// Index -1 stands for the start vertex and a1.size() - 1 for the end vertex, so every
			// segment of the edge, from start to end, is checked.
			for (; ind < a1.size(); ind++)
			{
				Layered red = (Layered) (ind <= -1 ? dataOwner.myVertexToLayeredMap.get(e.getStart()) : a1.get(ind));
				Layered green = (Layered) (ind >= a1.size() - 1 ? dataOwner.myVertexToLayeredMap.get(e.getEnd()) : a1.get(ind + 1));
				if ((red.getLayerNo() == greenLayer.getLayerNo()) && (green.getLayerNo() == redLayer.getLayerNo()))
				{
					newdir = true;
					break;
				}
				if ((red.getLayerNo() == redLayer.getLayerNo()) && (green.getLayerNo() == greenLayer.getLayerNo()))
				{
					newdir = false;
					break;
				}
			}
			// Both bends are inserted at the same index, so the one added second comes first; the
			// order of the calls decides which end of the segment each bend lands on.
			if (newdir)
			{
				addBend(e, a1, ind + 1, redP, deltaIncLower);
				addBend(e, a1, ind + 1, greenP, deltaIncUpper);
			}
			else
			{
				addBend(e, a1, ind + 1, greenP, deltaIncUpper);
				addBend(e, a1, ind + 1, redP, deltaIncLower);
			}
		}

		/// <summary>
		/// This method add bends to the newStruct ArrayList and then set's
		/// bendes values to this bendes and newStruct ArrayList index as a key.
		/// </summary>
		/// <param name="e">current Edge</param>
		/// <param name="newStruct">newStruct ArrayList</param>
		/// <param name="k">index number</param>
		/// <param name="rp">representative points of new Bend</param>
		/// <param name="delta">difference between X or Y (of next rp) and rp</param>
		private void addBend(Edge e, List newStruct, int k, Point rp, int delta)
		{
			// A null point means no bend is needed at this layer.
			if (null == rp) return;
			// вертикальные логические координаты или горизонтальные?
			bool isVert = this.isVertHierarchical();
			// The value -77 is passed through unchanged to the bend factory.
			Bend bend = dataOwner.getBend(-77, e, k);
			bend.setPos(BoxInfo.getPointCoordinate(rp, !isVert));
			bend.setAuxPos(BoxInfo.getPointCoordinate(rp, isVert) + delta);
			bend.setSize(0);
			newStruct.add(k, bend);
		}

		/// <summary>
		/// This method walks the layer from the specified index and checks if the segment between the points crosses
		/// the layered vertices. If so, the point where a bend must be placed to pass them is returned.
		/// </summary>
		/// <param name="lExt">list of <code>Layered</code> vertexes of the layer</param>
		/// <param name="ind">index at the layer to start from</param>
		/// <param name="isUpper">determines if position realized for the upper layer</param>
		/// <param name="head">point in which one bend must be placed</param>
		/// <param name="tail">point in which another bend must be placed</param>
		/// <returns>point where bend must be placed, or null</returns>
		private Point findyminy(List lExt, int ind, bool isUpper, Point head, Point tail)
		{
			bool iS_3 = true;
			bool v = this.isVertHierarchical();

			int head_ord = BoxInfo.getPointCoordinate(head, v);
			int tail_ord = BoxInfo.getPointCoordinate(tail, v);
			// For the upper layer the search runs from the tail's position toward the head, and
			// for the lower layer the other way round.
			int start = isUpper ? tail_ord : head_ord;
			int end = isUpper ? head_ord : tail_ord;
			bool isDown = (isUpper ? (head_ord < tail_ord) : (head_ord > tail_ord));

			int delta = !isDown ? (-1) : 1;
			Point ret = null;

			// The walk moves away from the given index in the direction of the other endpoint and
			// stops at either end of the layer.
			for (int i = ind + delta; !isDown && i >= 0 || isDown && i < lExt.size(); i += delta)
			{
				Layered link = (Layered) lExt.get(i);
				int Y = !isDown ? findPosAux(link) + findDist(link) : findPosAux(link);
				// Vertices past the other endpoint can't sit in the segment's way, so the walk
				// ends there.
				if ((isDown && (Y >= start)) || (!isDown && (Y <= start))) break;
				locateRectangleByLayered(tempRect, link);
				// A minimum size of 2 keeps zero-width bend rectangles hittable in the
				// intersection test.
				tempRect.width = Math.Max(tempRect.width, 2);
				tempRect.height = Math.Max(tempRect.height, 2);

				// Once a detour point exists, later tests use the bent segment, so each further
				// vertex is checked against the route already changed.
				Point pt_1 = (null != ret && isUpper) ? ret : head;
				Point pt_2 = (null != ret && !isUpper) ? ret : tail;
				if (PlaneSegment.intersecrsWithRect(tempRect, pt_1, pt_2))
				{
					// The detour is placed 10 pixels beyond the blocking vertex on the side facing
					// the other layer.
					int Y1 = !isUpper ? findPos(link) - 10 : findPos(link) + findSize(link, true) + 10;
					if (null == ret)
					{
						ret = dataOwner.getPoint();
					}
					else
					{
						// When several vertices block the way, the value that clears them all is
						// kept: the smallest for the lower layer, the largest for the upper layer.
						Y1 = !isUpper ? Math.Min(Y1, BoxInfo.getPointCoordinate(ret, (v ^ iS_3))) : Math.Max(Y1, BoxInfo.getPointCoordinate(ret, (v ^ iS_3)));
					}
					BoxInfo.setPointCoordinate(ret, end, v);
					BoxInfo.setPointCoordinate(ret, Y1, (v ^ iS_3));
				}
			}
			return ret;
		}


		/// <summary>
		/// This method collects the edges between the two layered vertices.
		/// </summary>
		/// <param name="fromLayered"><code>Layered</code> vertex</param>
		/// <param name="toLayered"><code>Layered</code> vertex</param>
		/// <param name="dest">list for edges</param>
		private void fillEdgesList(Layered fromLayered, Layered toLayered, List dest)
		{
			dest.clear();
			if (fromLayered.isBend() || toLayered.isBend())
			{
				// An edge touching a bend is the single edge that the bend belongs to.
				dest.add(fromLayered.isBend() ? ((Bend) fromLayered).getEdgeRO() : ((Bend) toLayered).getEdgeRO());
			}
			else
			{
				Vertex vert = ((Vert) fromLayered).getVertexRO();
				GraphElementId toVertId = ((Vert) toLayered).getVertexRO().getId();
				int i;
				Edge edge;

				// Edges are gathered in both directions, so edges reversed during layering are
				// still collected.
				List attusList = (List) this.dataOwner.myInEdges.get(vert);
				for (i = 0; i < attusList.size(); i++)
				{
					edge = (Edge) attusList.get(i);
					if (edge.getStart().getId().Equals(toVertId))
					{
						dest.add(edge);
					}
				}

				List othersList = (List) this.dataOwner.myOutEdges.get(vert);
				for (int j = 0; j < othersList.size(); j++)
				{
					edge = (Edge) othersList.get(j);
					if (edge.getEnd().getId().Equals(toVertId))
					{
						dest.add(edge);
					}
				}
			}
		}

		/// <summary>
		/// This method places the representative point of the specified layered vertex: for a bend its start or end point,
		/// for a vertex the middle of one of its sides.
		/// </summary>
		/// <param name="layered">either vertex or bend</param>
		/// <param name="dest">point to set</param>
		/// <param name="fill">defines which end is taken</param>
		private void positionRepresentativePoint(Layered layered, Point dest, bool fill)
		{
			// вертикальные логические координаты или горизонтальные?
			bool v = this.isVertHierarchical();
			if (layered.isBend())
			{
				Bend b = (Bend) layered;
				BoxInfo.setPointCoordinate(dest, b.getAuxPos(), v);
				// fill picks the far end of a bend (pos + size), or the near end when false.
				BoxInfo.setPointCoordinate(dest, b.getPos() + (!fill ? 0 : b.getSize()), !v);
			}
			else
			{
				Vertex.Descriptor dp = ((Vert) layered).getVertexRO().getDescriptor();
				if (this.isVertHier)
				{
					// With a vertical hierarchy the point is the centre of the bottom side (fill)
					// or of the top side; otherwise it is the centre of the right or left side.
					dest.move(dp.getX() + dp.getWidth() / 2, dp.getY() + (!fill ? 0 : dp.getHeight()));
				}
				else
				{
					dest.move(dp.getX() + (!fill ? 0 : dp.getWidth()), dp.getY() + dp.getHeight() / 2);
				}
			}
		}

		/// <summary>
		/// This method return calculated vertex position (aligned as you wish).
		/// Follwoing class' fields are used for calculations: <seealso cref="minVerticalDistance"/>, <seealso cref="minHorizontalDistance"/>,
		/// <seealso cref="align"/>.
		/// </summary>
		/// <returns>bounds of the positioned component</returns>
		public virtual Rectangle positionVertices(TreeMap layeredCC)
		{
			// Loop offsets have to be set first, because findDist and findSize count them in the
			// sizes used for placing.
			positionLoopEdges();
			positionVerticesAtLayers(layeredCC);
			// Lyings are counted before the bounds are taken, since getBoundsOfCC uses them to
			// widen layers.
			positionLyings(layeredCC);
			return getBoundsOfCC(layeredCC);
		}

		/// <summary>
		/// This method is used for packing the layered graph. When previous methods of pass have already been done (i.e. the positionVertices() method) -
		/// the graph has its dimension. With use of GraphUtil calculates desirable positions of the components, either on pages
		/// by the print options or on one page, and moves every Vertex and Bend accordingly.
		/// </summary>
		public virtual void packCCs(List layeredCCs, List bounds)
		{

			java.awt.Dimension[] dims = new java.awt.Dimension[bounds.size()];
			for (int i = 0; i < bounds.size(); i++)
			{
				Rectangle r = (Rectangle) bounds.get(i);
				java.awt.Dimension dim = dataOwner.getDimension();
				dim.setSize(r.width, r.height);
				dims[i] = dim;
			}

			var graphUtil = LayoutAccess.getUtilManager().getGraphUtil();
			// A margin of 10 is passed to packing. Print options, when set, send components onto
			// pages; otherwise they share one page with the given aspect ratio.
			Point[] points =  (null != printOptions) ? graphUtil.packBoxesOnPages(dims, 10, printOptions) : graphUtil.packBoxes(dims, 10, 10, visibleAreaPropertion);

			for (int i = 0; i < layeredCCs.size(); i++)
			{
				Rectangle objb = (Rectangle) bounds.get(i);
				// Each component is moved as a whole, by the offset from its computed bounds to
				// the packed position.
				int deltaX = points[i].x - objb.x;
				int deltaY = points[i].y - objb.y;

				TreeMap layeredCC = (TreeMap) layeredCCs.get(i);
				Iterator mapper = layeredCC.values().iterator();
				while (mapper.hasNext())
				{
					List layer = (List) mapper.next();
					for (int j = 0, jEnd = layer.size(); j < jEnd; j++)
					{
						Layered layered = (Layered) layer.get(j);

						if (layered.isBend())
						{
							Bend bend = (Bend) layered;
							// With a vertical hierarchy auxPos is X and pos is Y; otherwise it is
							// the other way round.
							if (this.isVertHierarchical())
							{
								bend.setAuxPos(bend.getAuxPos() + deltaX);
								bend.setPos(bend.getPos() + deltaY);
							}
							else
							{
								bend.setPos(bend.getPos() + deltaX);
								bend.setAuxPos(bend.getAuxPos() + deltaY);
							}
						}
						else
						{
							Vertex.Descriptor desc = ((Vert) layered).getVertexRO().getDescriptor();
							desc.setX(desc.getX() + deltaX);
							desc.setY(desc.getY() + deltaY);
						}
					}
				}
			}
		}

		////////////////////////////////////////////////
		//////////     IMPLEMENTATION BLOCK    /////////
		////////////////////////////////////////////////

		/// <summary>
		/// Positions loop edges.
		/// </summary>
		private void positionLoopEdges()
		{
			for (Iterator iter = dataOwner.myLoopEdges.keySet().iterator(); iter.hasNext();)
			{
				Vertex vertex = (Vertex) iter.next();
				List loopList = (List) dataOwner.myLoopEdges.get(vertex);
				if (loopList.size() == 0) continue;
				Vert vert = (Vert) dataOwner.myVertexToLayeredMap.get(vertex);
				// The loop area grows with the number of loops: 1 loop gives 16, 3 loops give 16 +
				// 2 * 9 = 34.
				vert.setLoopOffset(16 + (loopList.size() - 1) * 9);
			}
		}

		/// <summary>
		/// Calculates lying edges of given CCs
		/// </summary>
		/// <param name="layeredCC">layered connected component</param>
		private void positionLyings(TreeMap layeredCC)
		{
			Int32 lKey = ((MutableInteger)layeredCC.lastKey()).getValue();

			MutableInteger MI = dataOwner.getMI(0);
			int end = lKey + layeredCC.size() - 1;
			for (int N = lKey; N <= end; N++)
			{
				MI.setValue(N);
				List cLayer = (List) layeredCC.get(MI);
				for (int i = 0; i < cLayer.size(); i++)
				{
					Layered currLayered = (Layered) cLayer.get(i);
					int currLayeredNo = currLayered.getNoAtLayer();
					List lyingEdges = (List) dataOwner.myLayeredToLyingEdgesMap.get(currLayered);
					if (lyingEdges == null) continue;
					for (int j = 0; j < lyingEdges.size(); j++)
					{
						Edge lyingEdge = (Edge) lyingEdges.get(j);
						Vertex anotherVertex = (Vertex) lyingEdge.getAnotherEndPoint(((Vert) currLayered).getVertexRO().getId());
						Layered anotherLayered = (Layered) dataOwner.myVertexToLayeredMap.get(anotherVertex);
						int anotherLayeredNo = anotherLayered.getNoAtLayer();
						// Only the vertices lying strictly between the two ends get a count; the
						// ends themselves are left out.
						for (int k = currLayeredNo + 1; k < anotherLayeredNo; k++)
						{
							((Layered) cLayer.get(k)).increaseLyings();
						}
					}
				}
			}
		}

		/// <summary>
		/// This method used for positioning of vertices in layers by minimal distance between vertices and by alignment.
		/// </summary>
		/// <param name="layeredCC">layed graph, containing vertices (actually vertices' represendatives - <code>Bends</code> being also vertcies).</param>
		private void positionVerticesAtLayers(TreeMap layeredCC)
		{
			int iterations = 0;
			Int32 lKey = ((MutableInteger)layeredCC.lastKey()).getValue();

			MutableInteger MI = dataOwner.getMI(0);
			int end = lKey + layeredCC.size() - 1;

			// как была бы м позиционированы в одной лини
			for (int N = lKey; N <= end; N++)
			{
				MI.setValue(N);
				List currLayer = (List) layeredCC.get(MI);
				int dim = 0;
				for (int j = 0, size = currLayer.size(); j < size; j++)
				{
					Layered cl = (Layered) currLayer.get(j);
					positionAtAuxAxis(cl, dim);
					// The starting spread adds 111 on top of the minimum distance, so the first
					// layout is loose before alignment.
					dim += findDist(cl) + minHorizontalDistance + 111;
				}
			}

			// Sweeps down and up repeat until the total edge length stops changing.
			int ted = calculateAlterations(layeredCC);
			// Starting one below the current value makes sure the loop runs at least once.
			int oldd = ted - 1;

			while (ted != oldd)
			{
				// вниз
				for (int N = lKey + 1; N <= end; N++)
				{
					MI.setValue(N);
					List currLayer = (List) layeredCC.get(MI);
					placeVerticesAtLayer(currLayer, this.dataOwner.myLayeredToUpperNeighbours);
				}

				// вверх
				for (int N = end - 1; N >= lKey; N--)
				{
					MI.setValue(N);
					List currLayer = (List) layeredCC.get(MI);
					placeVerticesAtLayer(currLayer, this.dataOwner.myLayeredToLowerNeighbours);
				}

				oldd = ted;
				ted = calculateAlterations(layeredCC);
				// Only the exact same total twice in a row stops the loop, so values that go back
				// and forth would never settle; after 100 rounds an exception is thrown.
				if (++iterations > 100)
					throw new java.lang.RuntimeException("mazafaka[bedug] we are hinging at positioning in aux axis (sugiyama)");
			}
		}

		/// <summary>
		/// This method is called from positionVerticesAtLayers until the calculated value stops changing.
		/// </summary>
		/// <param name="layeredCC">list of layed graph's vertices (sorted ba x-axis)</param>
		/// <returns>integer in which layout overall metric is initially stored</returns>
		private int calculateAlterations(TreeMap layeredCC)
		{
			int total = 0;
			int lKey = ((MutableInteger)layeredCC.lastKey()).getValue();
			MutableInteger MI = dataOwner.getMI(0);
			int end = lKey + layeredCC.size() - 1;
			for (int N = lKey; N <= end; N++)
			{
				MI.setValue(N);
				List cLayer = (List) layeredCC.get(MI);
				for (int j = 0; j < cLayer.size(); j++)
				{
					Layered current = (Layered) cLayer.get(j);
					int posit = findPosAux(current) + findDist(current) / 2;
					List lowers = (List) this.dataOwner.myLayeredToLowerNeighbours.get(current);
					// This break leaves the rest of the layer once any layered has no entry for
					// lower neighbours.
					if (lowers == null) break;
					for (int l = 0; l < lowers.size(); l++)
					{
						Layered lower = (Layered) lowers.get(l);
						int anotherPosit = findPosAux(lower) + findDist(lower) / 2;
						// This is the distance between the centres of a layered and its lower
						// neighbour along the layer.
						int distance = (int) Math.Abs(System.Convert.ToDouble(anotherPosit) - System.Convert.ToDouble(posit));
						total += distance;
					}
				}
			}
			return total;
		}

		/// <summary>
		/// Vertices of a layer are repositioned to place them the same direction but respect the minimal distances.
		/// </summary>
		/// <param name="layer">list of layer representatives</param>
		/// <param name="map">returns the corresponding <code>List</code> of neighbours for layered vertex (upper or lower neighbours)</param>
		private void placeVerticesAtLayer(List layer, Map map)
		{
			int size = layer.size();

			for (int j = 0; j < size; j++)
			{
				Layered layered = (Layered) layer.get(j);
				List layeredNeighbours = (List) map.get(layered);
				int medianVal = 0;
				int layeredPosit = findPosAux(layered);

				if ((layeredNeighbours != null) && (layeredNeighbours.size() != 0))
				{
					int layeredSize = layeredNeighbours.size();
					int begin = 0;
					int lsize = 0;

					// With an odd count the target is the centre of the middle neighbour; with an
					// even count it is the centre of the span from the left middle to the right
					// middle.
					if (layeredSize % 2 == 1)
					{
						Layered middle = (Layered) layeredNeighbours.get(layeredSize / 2);
						begin = findPosAux(middle);
						lsize = findDist(middle);
					}
					else
					{
						Layered left = (Layered) layeredNeighbours.get(layeredSize / 2 - 1);
						Layered right = (Layered) layeredNeighbours.get(layeredSize / 2);
						begin = findPosAux(left);
						lsize = findPosAux(right) + findDist(right) - begin;
					}
					// The shift moves the vertex centre onto the median. For example, a median
					// span from 100 to 140 and a vertex 20 wide at 50 give 100 + 20 - 10 - 50 =
					// 60, so the vertex moves to 110.
					medianVal = begin + lsize / 2 - findDist(layered) / 2 - layeredPosit;
				}

				System.Int32 Z = (layeredPosit + medianVal);
				positionAtAuxAxis(layered, Z);

				// After each move the neighbours on both sides are pushed apart, so the minimum
				// distances hold before the next vertex is placed.
				shiftFollowingApart(layer, j);
				shiftPrecedingApart(layer, j);
			}
		}

		/// <summary>
		/// Shifts the layered vertices following the specified one forward, so that the minimal distances between them hold.
		/// </summary>
		/// <param name="layer">list of layer representative vertices</param>
		/// <param name="ind">index in layer to perform expansion shift</param>
		private void shiftFollowingApart(List layer, int ind)
		{
			for (int i = ind + 1; i < layer.size(); i++)
			{
				Layered layered = (Layered) layer.get(i);
				Layered previous = (Layered) layer.get(i - 1);
				int distance = (layered.isBend() && previous.isBend()) ? minHorizontalBendDistance : minHorizontalDistance;

				int posit = findPosAux(layered);
				int difference = posit - distance - (findPosAux(previous) + findDist(previous));
				if (difference < 0)
				{
					positionAtAuxAxis(layered, posit - difference);
				}
				else
				{
					// A shift stops at the first pair that is already far enough apart, because
					// everything beyond was spaced before.
					break;
				}
			}
		}

		/// <summary>
		/// Shifts the layered vertices preceding the specified one backward, so that the minimal distances between them hold.
		/// </summary>
		/// <param name="layer">list of layer representative vertices</param>
		/// <param name="ind">index in layer to perform expansion shift</param>
		private void shiftPrecedingApart(List layer, int ind)
		{
			for (int i = ind - 1; i >= 0; i--)
			{
				Layered layered = (Layered) layer.get(i);
				Layered previous = (Layered) layer.get(i + 1);
				int distance = (layered.isBend() && previous.isBend()) ? this.minHorizontalBendDistance : this.minHorizontalDistance;

				int posit = findPosAux(layered);
				int difference = findPosAux(previous) - (posit + findDist(layered) + distance);
				if (difference < 0)
				{
					positionAtAuxAxis(layered, posit + difference);
				}
				else
				{
					break;
				}
			}
		}

		/// <summary>
		/// Positions the layered vertices along the primary axis layer by layer and returns the bounds of the component.
		/// </summary>
		private Rectangle getBoundsOfCC(TreeMap layeredCC)
		{
			Rectangle bounds = null;
			Int32 lKey = ((MutableInteger)layeredCC.lastKey()).getValue();

			int end = lKey + layeredCC.size() - 1;
			MutableInteger MI = dataOwner.getMI(0);
			int layerStart = 0;
			for (int N = lKey; N <= end; N++)
			{
				MI.setValue(N);
				List layer = (List) layeredCC.get(MI);

				int maxSecondary = 0, maxLoop = 0;
				int maxAmountOfLyings = 0;
				for (int j = 0, size = layer.size(); j < size; j++)
				{
					Layered layered = (Layered) layer.get(j);
					if (!layered.isBend())
					{
						maxSecondary = Math.Max(maxSecondary, findSize(layered, false));
						maxLoop = Math.Max(maxLoop, findSize(layered, true));
					}

					maxAmountOfLyings = Math.Max(maxAmountOfLyings, layered.getLyings());
				}

				// Room is kept in front of the layer for lying edges, 10 pixels each, weighted by
				// 1 - align. The rest, weighted by align, is added after the layer.
				layerStart += java.lang.Math.round(maxAmountOfLyings * (1 - align) * 10);
				for (int j = 0, size = layer.size(); j < size; j++)
				{
					Layered layered = (Layered) layer.get(j);
					positionAtPrimAxis(layered, maxSecondary, layerStart);
					if (bounds == null)
					{
						bounds = dataOwner.getRectangle();
						locateRectangleByLayered(bounds, layered);
					}
					else
					{
						locateRectAndAddLayered(bounds, layered);
					}
				}

				// maxLoop stays at 0 when the layer holds only bends.
				layerStart += minVerticalDistance + maxLoop + java.lang.Math.round(maxAmountOfLyings * align) * 10;
			}
			return bounds;
		}

		/// <summary>
		/// Locates a <code>Rectangle</code> instance according to receiving parameter's location. Method is used for positioning representative
		/// points (<code>Bend</code>s) and vertices.
		/// </summary>
		/// <param name="dest">given <code>Rectangle</code> instance</param>
		/// <param name="layered">new location for <code>Rectangle</code> instance</param>
		private void locateRectangleByLayered(Rectangle dest, Layered layered)
		{
			if (layered.isBend())
			{
				Bend bend = (Bend) layered;
				if (isVertHierarchical())
				{
					dest.setBounds(bend.getAuxPos(), bend.getPos(), 0, bend.getSize());
				}
				else
				{
					dest.setBounds(bend.getPos(), bend.getAuxPos(), bend.getSize(), 0);
				}
			}
			else
			{

				Vert vert = (Vert) layered;
				Vertex v1 = vert.getVertexRO();
				Vertex.Descriptor dp = v1.getDescriptor();
				Int32 loopOffset = vert.getLoopOffset();
				dest.setBounds(dp.getX(), dp.getY(), dp.getWidth() + loopOffset, dp.getHeight() + loopOffset);
			}
		}

		/// <summary>
		/// This method extends the specified <code>Rectangle</code> by the specified <code>Layered</code>.
		/// </summary>
		/// <param name="dest">specified <code>Rectangle</code> instance</param>
		/// <param name="layered">specified <code>Vertex</code> or <code>Bend</code> (<code>Layered</code> representatives)</param>
		private void locateRectAndAddLayered(Rectangle dest, Layered layered)
		{
			if (layered.isBend())
			{
				Bend bend = (Bend) layered;
				if (isVertHierarchical())
				{
					dest.add(bend.getAuxPos(), bend.getPos());
					dest.add(bend.getAuxPos(), bend.getPos() + bend.getSize());
				}
				else
				{
					dest.add(bend.getPos(), bend.getAuxPos());
					dest.add(bend.getPos() + bend.getSize(), bend.getAuxPos());
				}
			}
			else
			{
				Vert vert = (Vert) layered;

				Vertex v = vert.getVertexRO();
				Vertex.Descriptor dp = v.getDescriptor();
				Int32 loopOffset = vert.getLoopOffset();
				dest.add(dp.getX(), dp.getY());
				dest.add(dp.getX() + dp.getWidth() + loopOffset, dp.getY() + dp.getHeight() + loopOffset);
			}
		}

		/// <summary>
		/// This method positions separate vertice according to the specified parameters.
		/// </summary>
		/// <param name="layered">specified vertex</param>
		/// <param name="axis">secondary axis</param>
		/// <param name="layerStart">point from which positioning of an vertex will start</param>
		private void positionAtPrimAxis(Layered layered, int axis, int layerStart)
		{
			if (layered.isBend())
			{
				Bend bend = (Bend) layered;
				// A bend takes the middle half of the layer's depth: it starts a quarter of the
				// way in and is half the depth long.
				bend.setPos(layerStart + axis / 4);
				bend.setSize(axis / 2);
			}
			else
			{
				Vertex.Descriptor dp = ((Vert) layered).getVertexRO().getDescriptor();
				// The vertex is aligned inside the layer depth: with align 0.5, depth 60 and size
				// 40, it is offset by 10.
				this.equal2(dp, layerStart + (int) ((axis - this.findSize(layered, false)) * this.align));
			}
		}

		/// <summary>
		/// Find size (width or height) of specified <code>Layered</code>.
		/// </summary>
		/// <param name="layered">either "layered vertex" or specific bend</param>
		/// <param name="secondary">defines if the loop offset is added</param>
		/// <returns>size (determines width or height of the <code>Layered</code>)</returns>
		private int findSize(Layered layered, bool secondary)
		{

			if (layered.isBend())
			{
				return ((Bend) layered).getSize();
			}

			Vert vert = (Vert) layered;
			Vertex.Descriptor vert_d = (vert).getVertexRO().getDescriptor();
			int add = !secondary ? 0 : vert.getLoopOffset();
			// For a vertical hierarchy the size across the layer is the height; otherwise it is
			// the width.
			return !isVertHierarchical() ? vert_d.getWidth() + add : vert_d.getHeight() + add;
		}

		/// <summary>
		/// This method finds the size of a <code>Layered</code> instance along its layer, including the loop offset.
		/// </summary>
		/// <param name="layered">either "layered vertex" or specific bend</param>
		/// <returns>size along the layer, 0 for bends</returns>
		private int findDist(Layered layered)
		{
			if (layered.isBend())
			{
				return 0;
			}
			Vert vert = (Vert) layered;
			Vertex.Descriptor dp = vert.getVertexRO().getDescriptor();
			return !isVertHierarchical() ? dp.getHeight() + vert.getLoopOffset() : dp.getWidth() + vert.getLoopOffset();
		}

		/// <summary>
		/// This method returns the position of the specified <code>Layered</code> along the primary axis.
		/// </summary>
		/// <param name="layered">either "layered vertex" or specific bend</param>
		/// <returns>position the layered vertex at layered graph</returns>
		private int findPos(Layered layered)
		{
			if (layered.isBend())
			{
				return ((Bend) layered).getPos();
			}

			Vertex.Descriptor dp = ((Vert) layered).getVertexRO().getDescriptor();
			return !isVertHierarchical() ? dp.getX() : dp.getY();
		}

		/// <summary>
		/// This method returns the position of the specified <code>Layered</code> along the auxiliary axis (along its layer).
		/// </summary>
		/// <param name="layered">either "layered vertex" or specific bend</param>
		/// <returns>position the layered vertex at layered graph</returns>
		private int findPosAux(Layered layered)
		{

			if (layered.isBend())
			{
				return ((Bend) layered).getAuxPos();
			}

			Vertex.Descriptor dp = ((Vert) layered).getVertexRO().getDescriptor();
			return !isVertHierarchical() ? dp.getY() : dp.getX();
		}

		/// <summary>
		/// This method sets the position of the specified <code>Layered</code> along the auxiliary axis.
		/// </summary>
		/// <param name="layered">either "layered vertex" or specific bend</param>
		/// <param name="pos">set position for vertice at axis</param>
		private void positionAtAuxAxis(Layered layered, int pos)
		{
			if (layered.isBend())
			{
				((Bend) layered).setAuxPos(pos);
			}
			else
			{
				Vertex.Descriptor dp = ((Vert) layered).getVertexRO().getDescriptor();
				if (isVertHierarchical())
				{
					dp.setX(pos);
				}
				else
				{
					dp.setY(pos);
				}
			}
		}

		/// <summary>
		/// This method sets the position along the primary axis to the specified <code>Vertex.Descriptor</code>:
		/// Y for vertical hierarchy, X otherwise.
		/// </summary>
		/// <param name="dp">apply the result of calculation to the specified <code>Vertex.Descriptor</code></param>
		/// <param name="pos">integer number, providing either X or Y coordinate</param>
		private void equal2(Vertex.Descriptor dp, int pos)
		{

			if (isVertHierarchical())
			{
				dp.setY(pos);
			}
			else
			{
				dp.setX(pos);
			}
		}

		/// <returns>if <code>true</code>, the hierarchical edges are drawn vertically.</returns>
		private bool isVertHierarchical()
		{
			return isVertHier;
		}
	}

}
