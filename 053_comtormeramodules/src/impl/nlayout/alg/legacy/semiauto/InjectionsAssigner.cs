/*
 * Chooses the side and the position at which each edge end attaches to its vertex box. After start
 * records the vertex and edge arrays and marks which selected ends may move, assignInjections
 * reads existing sides and offsets from the current geometry and computes a side for every
 * selected end still at -1. It then twice visits every vertex's sides in the order 3, 4, 1, 2. For
 * each side it builds one MyInjection per attached end with fixed offsets or preferred positions,
 * bounds and attractors, lets the shared InjectionsSolver place them, and writes the offsets back
 * to the edges. Sides follow getInjectionSide (1 left, 2 right, 3 top, 4 bottom), with offsets
 * measured along the side from its left or top corner, while locatePoint and findNearestSide use
 * their own direction codes.
 */
using System;
namespace com.tormera.modules.impl.nlayout.alg.legacy.semiauto {
	
	using Point = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point;
	using Geometer = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer;
	using Utilities = com.ms.vjsharp.util.Utilities;
	
	public sealed class InjectionsAssigner{
		/// <summary>
		/// Solver entry for one end of one edge on the side being built. srcFlag tells which end it
		/// is. prevPointX/prevPointY hold, in real x/y, the point the edge heads to after leaving
		/// this end, which _prepare_calculated_1 uses to order free injections against fixed ones.
		/// </summary>
		private sealed class MyInjection : Injection{
			public Edge edge;
			public bool   srcFlag;
			public int    prevPointX;
			public int    prevPointY;
			
			
			internal MyInjection(Edge edge, bool srcFlag){
				this.edge = edge;
				this.srcFlag = srcFlag;
			}
		}
		/// <summary>
		/// transponateFlag picks the coordinate read for Y-link ends (x instead of y in
		/// addEdgeInjection) and their side (4 instead of 2 in calculateInjectionSide).
		/// </summary>
		public InjectionsAssigner(Optioner optioner, bool transponateFlag){
			this.optioner = optioner;
			this.transponateFlag = transponateFlag;
			
			solver = new InjectionsSolver(this.optioner);
		}		
		/// <summary>
		/// Strong mode, the default, lets prepareInjections release extra ends through needsChange,
		/// and makes findBestPoint walk the bends in orthogonal mode.
		/// </summary>
		public void  setStrongMode(){
			strongMode = true;
		}		
		public void  setWeakMode(){
			strongMode = false;
		}		
		/// <summary>
		/// Must run before assignInjections, since it supplies the arrays every later step reads.
		/// For a selected edge, both ends may be re-placed when it has no points or is a Y-link;
		/// otherwise an end may move only if its vertex was reshaped. srcWas/dstWas are reset to 0,
		/// which calculateFreeInjectionSide reads as "not 2".
		/// </summary>
		public void  start(Vertex[] vertices, Edge[] edges){
			this.vertices = vertices;
			this.edges = edges;
			
			for(int i = 0;i < this.edges.Length;i ++)
			{
				Edge edge = this.edges[i];
				if (edge.isSelected()) {
					if (edge.getPointCount() == 0 || edge.isYLink()) {
						edge.srcChange = true;
						edge.dstChange = true;
					}
					else {
						edge.srcChange = edge.vertex1.isReshaped();
						edge.dstChange = edge.vertex2.isReshaped();
					}
					edge.srcWas = 0;
					edge.dstWas = 0;
				}
			}
		}		
		public void assignInjections(){
			assignInjections(true);
		}
		
		/// <summary>
		/// With prepare false, the sides and offsets already on the edges are reused as they stand.
		/// Offsets written back during the first pass are what findBestPoint and the unchanged-end
		/// branch of addEdgeInjection read in the second, so an end visited before its opposite end
		/// gets a second chance to see it.
		/// </summary>
		public void  assignInjections(bool prepare){
			if (prepare) {
				prepareInjections();
			}
			assignMissingSides();
			for (pass = 0; pass < 2; pass ++) {
				for(int i = 0; i < vertices.Length; i ++) {
					Vertex vertex = vertices[i];
					assignSideInjections(vertex, 3);
					assignSideInjections(vertex, 4);
					assignSideInjections(vertex, 1);
					assignSideInjections(vertex, 2);
				}
			}
		}		
		/// <summary>
		/// Unselected or unmarked ends keep the side and offset read from their current end point.
		/// The rest get -1 for both, so that assignMissingSides and addEdgeInjection recompute
		/// them. Side is set before offset because calculateInjectionOffset reads the stored side.
		/// In strong mode src is tested first, so the dst test already sees a src flag just raised.
		/// </summary>
		public void  prepareInjections(){
			for(int i = 0;i < edges.Length;i ++)
			{
				Edge edge = edges[i];
				if (strongMode && edge.isSelected()) {
					if (!edge.srcChange) {
						edge.srcChange = needsChange(edge, true);
					}
					if (!edge.dstChange) {
						edge.dstChange = needsChange(edge, false);
					}
				}
				if (!edge.isSelected() || !edge.srcChange) {
					edge.srcInject = getInjectionSide(edge, true);
					edge.srcOffset = calculateInjectionOffset(edge, true);
				} else {
					edge.srcInject = -1;
					edge.srcOffset = -1;
				}
				if (!edge.isSelected() || !edge.dstChange) {
					edge.dstInject = getInjectionSide(edge, false);
					edge.dstOffset = calculateInjectionOffset(edge, false);
				} else {
					edge.dstInject = -1;
					edge.dstOffset = -1;
				}
			}
		}
		
		
		/// <summary>
		/// The solver's range is the side's length: width for top and bottom, height for left and
		/// right. The outermost-space limit uses the shorter dimension; for example, a 120×40 box
		/// with nOutermostSpacePercents 25 gives 40*25/100 = 10. A self-loop with both ends on this
		/// side adds two injections.
		/// </summary>
		private void assignSideInjections(Vertex v, int side){
			int max_size = side == 3 || side == 4 ? v.getWidth() : v.getHeight();
			
			solver.setSize(max_size);
			
			int maxOutermostSpace = System.Math.Min(v.getWidth(), v.getHeight()) * optioner.nOutermostSpacePercents / 100;
			solver.setMaxOutermostSpace(maxOutermostSpace);
			
			// set edges' injections offsets
			solver.resetInjections();
			selfLinkIndex = 0;
			
			for (int i = 0; i < v.myLinks.Length; ++i) {
				
				Edge edge = ((Link) v.myLinks[i]).myEdge;
		
				if (edge.vertex1 == v && edge.srcInject == side) {
					addEdgeInjection(edge, true);
				}
				if (edge.vertex2 == v && edge.dstInject == side) {
					addEdgeInjection(edge, false);
				}
			}
			
			// Must follow all addEdgeInjection calls, since a free injection's bary1 is compared
			// against every fixed offset on this side.
			_prepare_calculated_1();

			// Dummy vertices are not solved; their offsets were pinned to the neighbouring bend in
			// addEdgeInjection.
			if (!v.isDummy) solver.solve();
			
			// Writes every injection's offset back to its edge end, dummy or not, so later sides
			// and the second pass see them.
			_inject_for_dummies();
		}
		
		
		/// <summary>
		/// When the side is top or bottom (svf), left/right and top/bottom are swapped. In that
		/// local frame "top".."bottom" always runs along the side and offsets are taken from "top";
		/// SV names the coordinate across the side and F the one along it.
		/// </summary>
		private void  addEdgeInjection(Edge edge, bool srcFlag){
			bool transponatedFlag = true;
			Vertex desiredVertex = !srcFlag ? edge.vertex2 : edge.vertex1;
			Vertex connectedVertex = !srcFlag ? edge.vertex1 : edge.vertex2;
			
			int pointCount = edge.getPointCount();
			
			int injectSide = !srcFlag ? edge.dstInject : edge.srcInject;
			int injectSideFlag = injectSide == 3 || injectSide == 4?1:0;
			
			
			bool svf = injectSideFlag != 0;
			
			int left = !svf?desiredVertex.getLeft():desiredVertex.getTop();
			int right = !svf?desiredVertex.getRight():desiredVertex.getBottom();
			int top = !svf?desiredVertex.getTop():desiredVertex.getLeft();
			int bottom = !svf?desiredVertex.getBottom():desiredVertex.getRight();
			
			MyInjection injection = new MyInjection(edge, srcFlag);
			
			
			// A Y-link end is pinned at its first or last point's coordinate, and it skips bounds,
			// attractors and icon space.
			if (edge.isYLink()) {
				
				Point p = edge.getPointAt(srcFlag ? 0 : pointCount - 1);
				
				injection.offset = !transponateFlag ? (p.y - top) : (p.x - top);
				solver.addInjection(injection);

				return;
			}
			
			bool change = !srcFlag ? edge.dstChange : edge.srcChange;
			int oldOffset = !srcFlag ? edge.dstOffset : edge.srcOffset;
			
			// The end is re-placed when it is marked for change or has no stored offset; otherwise
			// its old offset is kept as fixed.
			if (change || oldOffset == -1) {
				
				if (desiredVertex != connectedVertex) {

					// calculation of best offset & best point
					int bestPointSV = 0, bestPointF = 0;
					// The along-side coordinate of the point the edge runs to next becomes the
					// preferred bestOffset.
					Point bestPoint = findBestPoint(edge, srcFlag, svf);
					if (bestPoint != null)
					{
						if (svf) {
							bestPointSV = bestPoint.y; bestPointF = bestPoint.x;
						} else {
							bestPointSV = bestPoint.x; bestPointF = bestPoint.y;
						}
						
						injection.bestOffset = bestPointF - top;
					}
					
					// edge's second point
					int positionSV = bestPointSV, positionF = bestPointF;

					// edge's second point's window border coordinates
					int savSVF = !svf?connectedVertex.getLeft():connectedVertex.getTop();
					int saeSVF = !svf?connectedVertex.getRight():connectedVertex.getBottom();
					int savF = !svf?connectedVertex.getTop():connectedVertex.getLeft();
					int saeF = !svf?connectedVertex.getBottom():connectedVertex.getRight();
					
					// edge's injection and second point's injections are on one side?
					int spSide = !srcFlag ? edge.srcInject : edge.dstInject;
					
					// True when both ends lie on sides of the same orientation (both top/bottom or
					// both left/right). Without a best point, the edge is assumed to leave from
					// the facing border of the other box at its middle. Bounds are the overlap of
					// the two boxes along the side, relative to "top": spans 100..200 and 150..300
					// give 50..100, and disjoint spans give none.
					if (svf && (spSide == 3 || spSide == 4) || !svf && (spSide == 1 || spSide == 2)) {
					    // so if they are
					    
					    if (bestPoint == null) {
							// choose default position based on window border coordinates
					   		positionSV = spSide == 1 || spSide == 3?savSVF:saeSVF;
						    positionF = (savF + saeF) / 2;
					    }

					    // vary 'positionF' within desiredVertex boundaries
					    int minBound = System.Math.Max(savF, top) - top;
					    int maxBound = System.Math.Min(saeF, bottom) - top;

					    // Bounds depend only on the two boxes, so they are recorded on every pass,
					    // because each pass creates its injections afresh.
					    if (minBound <= maxBound) {
						    injection.minBound = minBound;
						    injection.maxBound = maxBound;
				        }
				    } else {
				        // they are located on same lines --> we should think about init position
				        if (bestPoint == null) {
				      	  	// Ends on sides of different orientation default to the other box's
				      	  	// center.
				      	  	positionSV = (savSVF + saeSVF) / 2;
					        positionF = (savF + saeF) / 2;
				        }
				    }

				    // Only on left and right sides: the end is pulled toward positionF when a best
				    // point exists, or when the other box lies wholly above or below this one.
				    if (!svf) {
						// attract edges to the vertices
						if (bestPoint != null || saeF < top || savF > bottom) {
							injection.attractorFlag = true;
							injection.attractorOffset = positionF - top;
						}
				    }
					
					// In free mode, bary2 is 1000 times the point where the line from
					// positionSV/positionF to this box's center crosses this side's border line.
					// It is skipped when both points share the across coordinate, where that line
					// would run parallel to the border. In orthogonal mode bary2 is positionF
					// itself, not taken relative to "top".
					if (!optioner.bOrthogonalMode) {

						int selfCenterSV = (left + right) / 2;
						int selfCenterF = (top + bottom) / 2;
						
						if (positionSV != selfCenterSV) {
							int intersectionY1000 = Utilities.floatToInt(1000f * Geometer.calculateIntersectionWithVertical((float) positionSV, (float) positionF, (float) selfCenterSV, (float) selfCenterF, (float) (injectSide == 1 || injectSide == 3?left:right)));
							injection.bary2 = intersectionY1000;
						}
					
					} else {
						injection.bary2 = positionF;
					}
					if (svf) {
						injection.prevPointX = positionF;
						injection.prevPointY = positionSV;
					} else {
						injection.prevPointX = positionSV;
						injection.prevPointY = positionF;
					}
				} else {
					// Each self-loop end gets a key near int.MaxValue, one smaller for each
					// self-loop end already added on this side. This puts these ends after all
					// others and keeps their keys distinct.
					injection.attractorOffset = injection.bary1 = injection.bary2 = int.MaxValue - selfLinkIndex ++;
					injection.attractorFlag = true;
				}
			} else {
				// The branch already excludes -1, so any other negative stored offset throws here.
				if (oldOffset < 0) {
					throw new java.lang.RuntimeException("SIJAS001");
				}
				injection.offset = oldOffset;
				
				// Without a best point, the second point from this end serves as prevPoint, which
				// needs at least two points.
				Point kp = findBestPoint(edge, srcFlag, svf);
				if (kp == null)
				{
					kp = edge.getPointAt(!srcFlag ? (pointCount - 2) : 1);
				}
				injection.prevPointX = kp.x;
				injection.prevPointY = kp.y;
			}
			
			// Icon space is requested with codes 1/2 on left/right sides and 3/4 on top/bottom
			// sides, following the side's orientation.
			injection.leftIconSpace = IconSpacing.calculateInjectionIconsSpace(edge, srcFlag, !svf ? 1 : 3);
			injection.rightIconSpace = IconSpacing.calculateInjectionIconsSpace(edge, srcFlag, !svf ? 2 : 4);
			
			// On a dummy vertex the offset is pinned to the x of the edge's next bend. For edges
			// of two points or fewer it uses getInjectionX with the flipped end flag instead. This
			// stands in for the solver, which assignSideInjections skips for dummies.
			if (desiredVertex.isDummy)
			{
				if (pointCount > 2) {
					int X = edge.getPointAt(srcFlag ? 1 : pointCount - 2).x;
					injection.offset = X - top;
				} else {
					int X = edge.getInjectionX(srcFlag ^ transponatedFlag);
					injection.offset = X - top;
				}
			}
			
			solver.addInjection(injection);
		}
		
		/// <summary>
		/// Sets bary1, the solver's ordering key. A fixed injection uses its offset. A free,
		/// non-self-loop one extends each fixed edge's last segment, from its prevPoint to its
		/// injection point, to the across coordinate z2 of its own prevPoint. Every fixed edge that
		/// the along coordinate z3 lies beyond must come earlier, and bary1 is one more than the
		/// largest such offset. With fixed offsets 10 and 30 where only the first qualifies, bary1
		/// is 11; with none it is 0. Self-loop ends keep their addEdgeInjection key.
		/// </summary>
		private void  _prepare_calculated_1(){
			for(int j = 0;j < solver.getInjectionCount();j ++)
			{
				MyInjection injection = (MyInjection) solver.getInjection(j);
				if (injection.offset != -1) {
					injection.bary1 = injection.offset;
				} else {
					Edge edge = injection.edge;
					if (edge.vertex1 != edge.vertex2) {
						
						bool sf = injection.srcFlag;
						int injectionSide = !sf?edge.dstInject:edge.srcInject;
						
						int svfi = injectionSide == 3 || injectionSide == 4 ? 1:0;
						
						bool svf = svfi != 0;
						int z2 = svf ? injection.prevPointY : injection.prevPointX;
						int z3 = svf ? injection.prevPointX : injection.prevPointY;
						
						int maxOffset = -1;
						for(int k = 0;k < solver.getInjectionCount();k ++)
						{
							MyInjection injectionX = (MyInjection) solver.getInjection(k);
							int offset = injectionX.offset;
							if (offset != -1 && offset > maxOffset) {
								Edge edgeX = injectionX.edge;
								
								bool sfx = injectionX.srcFlag;
							
								int px, py, ppy, ppx;
								
								if (svf) {
									px = edgeX.getInjectionY(sfx);
									py = edgeX.getInjectionX(sfx);
									ppy = injectionX.prevPointY;
									ppx = injectionX.prevPointX;
								}
								else {
									px = edgeX.getInjectionX(sfx);
									py = edgeX.getInjectionY(sfx);
									ppy = injectionX.prevPointX;
									ppx = injectionX.prevPointY;
								}
								
								// A segment whose ends share the across coordinate runs parallel
								// to the crossing line and is skipped.
								if (ppy != px) {
									int bcp2x = Geometer.calculateIntersectionWithVertical(ppy, ppx, px, py, z2);
									if (z3 > bcp2x) {
										maxOffset = offset;
									}
								}
							}
						}
						injection.bary1 = (maxOffset + 1);
					}
				}
			}
		}
		
		private void _inject_for_dummies()
		{
			for (int i = 0; i < solver.getInjectionCount(); ++i) 
			{
				MyInjection injection = (MyInjection) solver.getInjection(i);
				Edge edge = injection.edge;
				if (injection.srcFlag) {
					edge.srcOffset = injection.offset;
				} else {
					edge.dstOffset = injection.offset;
				}
			}
		}		
		
		
		/// <summary>
		/// Gives every selected end left at -1 a computed side. Its offset stays -1, so
		/// addEdgeInjection positions it.
		/// </summary>
		private void  assignMissingSides(){
			for(int i = 0;i < edges.Length;i ++)
			{
				Edge edge = edges[i];
				if (edge.isSelected()) {
					if (edge.srcInject == - 1) {
						edge.srcInject = calculateInjectionSide(edge, true);
					}
					if (edge.dstInject == - 1) {
						edge.dstInject = calculateInjectionSide(edge, false);
					}
				}
			}
		}
		
		/// <summary>
		/// Y-links always attach to one fixed side. In orthogonal mode with points, the first
		/// segment decides: equal x (vertical) gives top or bottom, anything else gives left or
		/// right.
		/// </summary>
		private int calculateInjectionSide(Edge edge, bool srcFlag){
			if (edge.isYLink()) {
				return !transponateFlag?2:4;
			}
			
			if (!optioner.bOrthogonalMode) {
				return calculateFreeInjectionSide(edge, srcFlag);
			}
			
			int pointCount = edge.getPointCount();
			if (pointCount == 0) {
				return calculateFreeInjectionSide(edge, srcFlag);
			}
			
			Point selfPoint = edge.getPointAt(!srcFlag ? (pointCount - 1) : 0);
			Point connectedPoint = edge.getPointAt(!srcFlag ? (pointCount - 2) : 1);
			
			return calculateSideByCenters(edge, srcFlag, selfPoint.x == connectedPoint.x);
		}
		
		/// <summary>
		/// y grows downward, so a box whose center is above or level with the other's uses its
		/// bottom (4) or, for left/right, its right (2); ties pick 4 or 2.
		/// </summary>
		private int calculateSideByCenters(Edge edge, bool srcFlag, bool horVert){
			Vertex selfVertex = !srcFlag ? edge.vertex2 : edge.vertex1;
			Vertex connectedVertex = !srcFlag ? edge.vertex1 : edge.vertex2;
			
			int selfTop = selfVertex.getTop(); int selfBottom = selfVertex.getBottom();
			int selfLeft = selfVertex.getLeft(); int selfRight = selfVertex.getRight();
			
			int connectedTop = connectedVertex.getTop(); int connectedBottom = connectedVertex.getBottom();
			int connectedLeft = connectedVertex.getLeft(); int connectedRight = connectedVertex.getRight();
			
			if (horVert) {
				int selfAvgY = (selfTop + selfBottom) / 2;
				int connectedAvgY = (connectedTop + connectedBottom) / 2;
				return (selfAvgY <= connectedAvgY ? 4 : 3);
			} else {
				int selfAvgX = (selfLeft + selfRight) / 2;
				int connectedAvgX = (connectedLeft + connectedRight) / 2;
				return (selfAvgX <= connectedAvgX ? 2 : 1);
			}
		}
		
		/// <summary>
		/// A self-loop puts the source on the bottom and the target on the right. Otherwise the
		/// direction from this box to the edge's next point, classified by locatePoint, picks the
		/// side. When there is no next point, a reference point derived from the other box is used
		/// instead.
		/// </summary>
		private int calculateFreeInjectionSide(Edge edge, bool srcFlag){
			Vertex selfVertex = !srcFlag ? edge.vertex2 : edge.vertex1;
			Vertex connectedVertex = !srcFlag ? edge.vertex1 : edge.vertex2;
			
			int selfVertexWas = !srcFlag ? edge.dstWas : edge.srcWas;
			
			if (selfVertex == connectedVertex) {
				return !srcFlag ? 2 : 4;
			}
			
			Point connectedPoint = findBestPoint(edge, srcFlag, selfVertexWas != 2);
			
			
			
			int selfVertexAvgY = (selfVertex.getTop() + selfVertex.getBottom()) / 2;
			int selfVertexAvgX = (selfVertex.getLeft() + selfVertex.getRight()) / 2;
			
			if (connectedPoint != null)
			{
				
				int k3 = locatePoint(connectedPoint, selfVertex);
				
				// A long-side-only box with the point straight off one side attaches to a long
				// side, chosen by which side of its center the point lies on.
				if (selfVertex.myLongSideOnly) {
					if (k3 == 1 || k3 == 2 || k3 == 3 || k3 == 4) {
						if (selfVertex.getWidth() > selfVertex.getHeight()) {
							return (selfVertexAvgY <= connectedPoint.y ? 4 : 3);
						} else {
							return (selfVertexAvgX <= connectedPoint.x ? 2 : 1);
						}
					}
				}
				
				int k8a = k3;
				// Straight and inside codes map up→3, down→4, left→1, right→2. Only corner codes
				// 5–8 go on.
				if (k8a != 1 && k8a != -1) {
					if (k8a == 3 || k8a == -3) {
						return 4;
					}
					if (k8a == 4 || k8a == -4) {
						return 1;
					}
					if (k8a == 2 || k8a == -2) {
						return 2;
					}
				} else {
					return 3;
				}
				
				// For a corner, a second point is located as well: this box's center clamped into
				// the other box, or a side midpoint of this box when they overlap. The corner
				// resolves toward whichever of its sides that point favours; up-left with the
				// second point up gives top, and with it left gives left.
				Point point = calculateNearestPoint(connectedVertex, selfVertex);
				int k4 = locatePoint(point, selfVertex);
				
				if (selfVertex.myLongSideOnly) {
					if (selfVertex.getWidth() > selfVertex.getHeight()) {
						return (selfVertexAvgY <= point.y ? 4 : 3);
					} else {
						return (selfVertexAvgX <= point.x ? 2 : 1);
					}
				}
				
				int k4g = k4;
				switch (k3) {
					case 5:
						switch (k4g) {
							case 1: case 6: case 2:
								return 3;
							case 4: case 8: case 3:
								return 1;
							default:
								return 3;
						}
					case 6:
						switch (k4g) {
							case 5:
							case 1:
							case 4:
								return 3;
							case 7: case 3: case 2:
								return 2;
							default:
								return 3;
						}
					case 8:
						switch (k4g) {
							case 3: case 7: case 2:
								return 4;
							case 4: case 5: case 1:
								return 1;
							default:
								return 4;
						}
					case 7:
						switch (k4g) {
							case 8: case 3: case 4:
								return 4;
							case 2: case 6: case 1:
								return 2;
							default:
								return 4;
						}
					default:
						throw new java.lang.RuntimeException("SIJAS002");
				}
				
			} else {
				
				// Without a next point, the second reference alone decides. Corners give top or
				// bottom, unless the end's Was value is 2, which switches them to left or right.
				Point point = calculateNearestPoint(connectedVertex, selfVertex);
				
				if (selfVertex.myLongSideOnly) {
					if (selfVertex.getWidth() > selfVertex.getHeight()) {
						return (selfVertexAvgY <= point.y ? 4 : 3);
					} else {
						return (selfVertexAvgX <= point.x ? 2 : 1);
					}
				}
				
				int k5 = locatePoint(point, selfVertex);
				int k5a = k5;
				if (k5a != 1 && k5a != -1) {
					if (k5a == 3 || k5a == -3) {
						return 4;
					}
					if (k5a == 4 || k5a == -4) {
						return 1;
					}
					if (k5a == 2 || k5a == -2) {
						return 2;
					}
					switch (k5a) {
						case 5:
							return (selfVertexWas != 2 ? 3 : 1);
						case 6:
							return (selfVertexWas != 2 ? 3 : 2);
						case 7:
							return (selfVertexWas != 2 ? 4 : 2);
						case 8:
							return (selfVertexWas != 2 ? 4 : 1);
					}
				} else {
					return 3;
				}
				
				throw new java.lang.RuntimeException("SIJAS003");
			}
		}
		
		
		// 1 - up       2 - right       3 - down    4 - left
		//-1 - up side  -2 - right side -3 - down   -4 - left side
		//5 - up & left 6 - up & right  7 - down & right 8 - down & left
		private int locatePoint(Point point, Vertex vertex){
			// Beyond the nInjectionChangeThreshold band around the box, the result is a straight
			// code 1–4 or a corner code 5–8. Inside the band but outside the box, the larger gap
			// wins, with ties going up or down: for box 0..100×0..50, threshold 10, point (105,
			// −3) has gap 5 right against 3 up, so 2. A point on the border returns that side.
			// Strictly inside, the nearest side is returned negated, ties in order up, right,
			// down, left: (30, 20) gives −1.
			int px = point.x;
			int py = point.y;
			
			int left = vertex.getLeft(); int right = vertex.getRight();
			int top = vertex.getTop(); int bottom = vertex.getBottom();
			
			int threshold = optioner.nInjectionChangeThreshold;
			
			int thresholdLeft = left - threshold; int thresholdRight = right + threshold;
			int thresholdTop = top - threshold; int thresholdBottom = bottom + threshold;
			
			if (py <= thresholdTop) {
				if (px <= thresholdLeft) return 5;
				if (px >= thresholdRight) return 6;
				return 1;
			}
			
			if (py >= thresholdBottom) {
				if (px <= thresholdLeft) return 8;
				if (px >= thresholdRight) return 7;
				return 3;
			}
			
			if (px <= thresholdLeft) return 4;
			if (px >= thresholdRight) return 2;
			
			if (py <= top) {
				if (px <= left) {
					return (left - px > top - py ? 4 : 1);
				}
				if (px >= right) {
					return (px - right > top - py ? 2 : 1);
				}
				return 1;
			}
			
			if (py >= bottom) {
				if (px <= left) {
					return (left - px > py - bottom ? 4 : 3);
				}
				if (px >= right) {
					return (px - right > py - bottom ? 2 : 3);
				}
				return 3;
			}
			
			if (px <= left) return 4;
			if (px >= right) return 2;
			
			int k = py - top;
			int k1 = right - px;
			int k2 = bottom - py;
			int k3 = px - left;
			
			int m = k; int n = 1;
			if (k1 < m) {
				m = k1;
				n = 2;
			}
			if (k2 < m) {
				m = k2;
				n = 3;
			}
			if (k3 < m) {
				m = k3;
				n = 4;
			}
			
			return -n;
		}

		/// <summary>
		/// When the boxes overlap in both axes, returns the midpoint of the connectedVertex
		/// parameter's side chosen by findNearestSide. Otherwise returns that box's center clamped
		/// into the selfVertex parameter's box.
		/// </summary>
		private Point calculateNearestPoint(Vertex selfVertex, Vertex connectedVertex)
		{
			int selfLeft = selfVertex.getLeft(); int selfRight = selfVertex.getRight();
			int selfTop = selfVertex.getTop(); int selfBottom = selfVertex.getBottom();
			
			int connectedLeft = connectedVertex.getLeft(); int connectedRight = connectedVertex.getRight();
			int connectedTop = connectedVertex.getTop(); int connectedBottom = connectedVertex.getBottom();
			
			int overlapLeft = System.Math.Max(selfLeft, connectedLeft);
			int overlapRight = System.Math.Min(selfRight, connectedRight);
			
			if (overlapLeft <= overlapRight) {
				int overlapTop = System.Math.Max(selfTop, connectedTop);
				int overlapBottom = System.Math.Min(selfBottom, connectedBottom);
				
				if (overlapTop <= overlapBottom) {
					
					int injSide = findNearestSide(selfVertex, connectedVertex);
					
					switch (injSide) {
						case 1:
							return new Point((connectedLeft + connectedRight) / 2, connectedTop);
						case 2:
							return new Point(connectedRight, (connectedTop + connectedBottom) / 2);
						case 3:
							return new Point((connectedLeft + connectedRight) / 2, connectedBottom);
						case 4:
							return new Point(connectedLeft, (connectedTop + connectedBottom) / 2);
					}
				}
			}
			
			int connectedCenterX = (connectedLeft + connectedRight) / 2;
			connectedCenterX = System.Math.Min(connectedCenterX, selfRight);
			connectedCenterX = System.Math.Max(connectedCenterX, selfLeft);
			
			int connectedCenterY = (connectedTop + connectedBottom) / 2;
			connectedCenterY = System.Math.Min(connectedCenterY, selfBottom);
			connectedCenterY = System.Math.Max(connectedCenterY, selfTop);
			
			return (new Point(connectedCenterX, connectedCenterY));
		}
		
		/// <summary>
		/// Sides are numbered 1 top, 2 right, 3 bottom, 4 left, and the pair of matching borders
		/// closest together wins, ties to the lower number. When one box contains the other,
		/// differences under 15 are skipped: {5, 40, 20, 60} gives 3 instead of 1. If all
		/// differences are under 15, the result is 1.
		/// </summary>
		private int findNearestSide(Vertex vertex1, Vertex vertex2)
		{
			bool fla = vertex1.getContainingNode() == vertex2 || vertex2.getContainingNode() == vertex1;
			int skipThreshold = 15;
			int d3, d4;
			int[] ad = new int[4];
			ad[0] = System.Math.Abs(vertex2.getTop() - vertex1.getTop());
			ad[1] = System.Math.Abs(vertex2.getRight() - vertex1.getRight());
			ad[2] = System.Math.Abs(vertex2.getBottom() - vertex1.getBottom());
			ad[3] = System.Math.Abs(vertex2.getLeft() - vertex1.getLeft());
			
			int n = 0;
			
			for (d3 = 0; d3 < 4; d3++) {
				if (ad[d3] < ad[n] ) {
					n = d3;
				}
			}
			
			if (fla && ad[n] < skipThreshold) {
				n = -1;
				for (d4 = 0; d4 < 4; d4++) {
					if (ad[d4] >= skipThreshold) {
						if (n < 0) {
							n = d4;
						}
						else if (ad[d4] < ad[n]) {
							n = d4;
						}
					}
				}
				if (n < 0) {
					n = 0;
				}
			}
			
			return n + 1;
		}
		
		
		/// <summary>
		/// Returns the point the edge runs to after leaving the srcFlag end, or null; offset and
		/// side are read from the opposite end. With at most two points, that is the opposite
		/// injection point, returned only if its offset is known and its side's orientation matches
		/// horVert (top/bottom when true). Outside strong orthogonal mode it is the neighbouring
		/// point.
		/// </summary>
		private Point findBestPoint(Edge edge, bool srcFlag, bool horVert){
			bool transponatedFlag = true;
			
			int pointCount = edge.getPointCount();
			int offset = !srcFlag ? edge.srcOffset : edge.dstOffset;
			int side = !srcFlag ? edge.srcInject : edge.dstInject;
			
			if (pointCount <= 2) { // two-points edge ...
				if (offset == -1) {
					return null;
				}
				
				Point injPoint = edge.getInjectionPoint(srcFlag ^ transponatedFlag);
      			if (horVert) {
			        if (side == 3 || side == 4) {
			          return (injPoint);
			        }
    			} else {
			        if (side == 1 || side == 2) {
			          return (injPoint);
			        }
				}
				return (null);
			}
			
			if (!(strongMode && optioner.bOrthogonalMode)) {
		        return (edge.getPointAt(!srcFlag ? (pointCount - 2) : 1));
		    }
			
			// Walks the bends from this end. The edge's selected point returns at once; otherwise
			// the walk stops at the first segment with equal x (horVert) or equal y, and null
			// means no such segment exists. On the final segment, the opposite injection's
			// coordinate replaces the along coordinate when its side matches, and null is returned
			// while the opposite offset is unknown.
			Point point = null;
			int i = 1;
			for (; i < pointCount - 1; i++) {
				point = edge.getPointAt(!srcFlag ? (pointCount - 1 - i) : i);
				
				if (point == edge.getSelectedPoint()) {
					return (point);
				}
				
				Point prevPoint = edge.getPointAt(!srcFlag ? (pointCount - 1 - i - 1) : (i+1));

        		if (horVert && point.x == prevPoint.x || !horVert && point.y == prevPoint.y) {
			          break;
				}
			}
			if (i == pointCount - 1) {
				return (null);
			}

			if (i == pointCount - 2) {
				if (offset == -1) {
					return (null);
				}
				
				if (horVert) {
					if (side == 3 || side == 4) {
						return (new Point(edge.getInjectionX(srcFlag ^ transponatedFlag), point.y));
					} else {
						return (point);
					}
				}
				
				if (side == 1 || side == 2) {
					return (new Point(point.x, edge.getInjectionY(srcFlag ^ transponatedFlag)));
				}
				
				return (point);
			}
			
			return point;
		}
		
		/// <summary>
		/// Uses the opposite end's flag. An edge with no points may always move. Otherwise it may
		/// move only if the opposite end moves and the edge has at most two points (free mode) or
		/// four (orthogonal mode).
		/// </summary>
		private bool needsChange(Edge edge, bool srcFlag){
	    	int pc = edge.getPointCount();
			if (pc == 0) return true;
				
			bool sc = !srcFlag ? edge.srcChange : edge.dstChange;
			if (!sc) return false;
			
	    	if (!optioner.bOrthogonalMode) { return (pc <= 2 ? true : false); }
    		else { return (pc <= 4 ? true : false); }
		}
		
		/// <summary>
		/// A point strictly inside a border gives that side. A corner is resolved by the first
		/// segment: if it is mostly vertical (|dx| &lt;= |dy|), top or bottom; on long-side-only
		/// boxes, by the long side. Returns -1 for no vertex, a point off the border, or a
		/// long-side-only box touched on a short side; a square one rejects all four sides but
		/// takes left or right at corners. Throws with fewer than two points.
		/// </summary>
		public static int getInjectionSide(Edge edge, bool srcFlag){
			Vertex vertex = !srcFlag ? edge.vertex2 : edge.vertex1;
			if (vertex == null) {
				return -1;
			}
			int i = edge.getPointCount();
			if (i < 2) {
				throw new java.lang.RuntimeException("SIJAS004");
			}
			Point point = edge.getPointAt(!srcFlag ? (i - 1) : 0);
			int x = point.x;
			int y = point.y;
			int vLeft = vertex.getLeft();
			int vRight = vertex.getRight();
			int vTop = vertex.getTop();
			int vBottom = vertex.getBottom();
			bool flag1 = vertex.myLongSideOnly;
			if (x == vLeft && vTop < y && y < vBottom) {
				return flag1 && vertex.getWidth() >= vertex.getHeight() ? - 1 : 1;
			}
			if (x == vRight && vTop < y && y < vBottom) {
				return flag1 && vertex.getWidth() >= vertex.getHeight() ? - 1 : 2;
			}
			if (y == vTop && vLeft < x && x < vRight) {
				return flag1 && vertex.getWidth() <= vertex.getHeight() ? - 1 : 3;
			}
			if (y == vBottom && vLeft < x && x < vRight) {
				return flag1 && vertex.getWidth() <= vertex.getHeight() ? - 1 : 4;
			}
			Point point1 = edge.getPointAt(!srcFlag ? (i - 2) : 1);
			int k2 = System.Math.Abs(point1.x - x);
			int i3 = System.Math.Abs(point1.y - y);
			if (x == vLeft && y == vTop) {
				if (!flag1) return k2 <= i3 ? 3 : 1;
				else return vertex.getWidth() <= vertex.getHeight() ? 1 : 3;
			}
			if (x == vRight && y == vTop) {
				if (!flag1) return k2 <= i3 ? 3 : 2;
				else return vertex.getWidth() <= vertex.getHeight() ? 2 : 3;
			}
			if (x == vLeft && y == vBottom) {
				if (!flag1) return k2 <= i3 ? 4 : 1;
				else return vertex.getWidth() <= vertex.getHeight() ? 1 : 4;
			}
			if (x == vRight && y == vBottom) {
				if (!flag1) return k2 <= i3 ? 4 : 2;
				else return vertex.getWidth() <= vertex.getHeight() ? 2 : 4;
			}
			return -1;
		}
	
		/// <summary>
		/// Offset of the existing end point along its side: x from the box's left for top/bottom, y
		/// from its top for left/right, and -1 when the stored side is neither.
		/// </summary>
		private static int calculateInjectionOffset(Edge edge, bool srcFlag){
			Vertex vertex = !srcFlag ? edge.vertex2 : edge.vertex1;
			if (vertex == null) {
				return -1;
			}
			int i = edge.getPointCount();
			if (i < 2) {
				throw new java.lang.RuntimeException("SIJAS005");
			}
			Point point = edge.getPointAt(!srcFlag ? (i - 1) : 0);
			int j = (!srcFlag ? edge.dstInject : edge.srcInject);
			int k = j;
			if (k == 3 || k == 4) {
				return point.x - vertex.getLeft();
			}
			switch (k) {
				
				case 1: 
				case 2: 
					return point.y - vertex.getTop();
				
			}
			return -1;
		}
		
		
		private Optioner optioner;
		
		private bool transponateFlag;
		
		/// <summary>
		/// Shared by all sides; assignSideInjections resets it before each side.
		/// </summary>
		private InjectionsSolver solver;
		
		/// <summary>
		/// Set by start; every other public method assumes it is set.
		/// </summary>
		private Vertex[] vertices;
		
		private Edge[] edges;
		
		private bool strongMode = true;
		
		private int pass;
		
		/// <summary>
		/// Counts self-loop ends on the side being built and is reset for each side.
		/// </summary>
		private int selfLinkIndex;
	}
}
