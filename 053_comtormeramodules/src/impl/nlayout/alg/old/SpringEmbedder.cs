/*
 * Lays out a graph with a spring model. Each connected component, or a single given subset, is
 * scattered at random and then moved over a set number of iterations by spring and repulsion
 * forces. Finally the components' bounding boxes are packed next to each other. The public
 * doLayout entry points run assignEquivalentSet, layout and doPacking in that order, and these
 * share per-component arrays indexed by component position. Pooled lists and rectangles are
 * borrowed from an ObjectManager and tracked in myUsedObjects until cleanMemory returns them, so
 * initializeMemory must run before those steps.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.algorithm;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.adjustment;
using java.util;
using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;
using Dimension = java.awt.Dimension;
using Utilities = com.ms.vjsharp.util.Utilities;

namespace com.tormera.modules.impl.nlayout.alg.old
{
	public partial class SpringEmbedder : Algorithm
	{
		
		/// <summary>
		/// Picks the force routine in calculateLayoutForce; holds SIMPLE or FRUCHTERMAN_RIENGOLD as
		/// set by setOptions.
		/// </summary>
		private sbyte mySpringKind = 0;
		
		
		//The SpringEmbedder Algorithm proper---related code 
		public const sbyte SIMPLE = 0;
		public const sbyte FRUCHTERMAN_RIENGOLD = 1;
		
		/// <summary>
		/// Arguments to GraphSubset.get that select the vertex iterator or the edge iterator.
		/// </summary>
		private const sbyte VERTICES = 1;
		private const sbyte EDGES = 2;
		
		/// <summary>
		/// Scales both the spring force and the repulsion force in calculateAttractingForce.
		/// </summary>
		private double myRepulsion = 3;
		/// <summary>
		/// Multiplier that turns a summed force vector into a position step for one iteration.
		/// </summary>
		private double myMovement = 10.5;
		
		/// <summary>
		/// Components laid out in this run; index i of the per-component arrays below belongs to
		/// component i.
		/// </summary>
		private List myComponents;
		private List[] myComponentEdges = null;
		private List[] myComponentVertices = null;
		/// <summary>
		/// Per component, the mean ideal edge length from setUpCC; the spring force is zero when
		/// distance plus one equals it.
		/// </summary>
		public int[] myMidCCEdgeLength = null;
		private double myVisibleAreaProportion = 1;    //packing algorithms visible area proportion
		
		private ObjectManager myObjectManager;
		/// <summary>
		/// Every pooled object borrowed during a run, kept so that cleanMemory can return them.
		/// </summary>
		private List myUsedObjects;
		
		/// <summary>
		/// Two scratch lists that calculateSimpleForce reuses for non-adjacent and adjacent
		/// vertices; it clears them after each call, and cleanMemory clears them too.
		/// </summary>
		private ArrayList[] myWorkLists = { new ArrayList(), new ArrayList() };
		
		
		/// <summary>
		/// Returns false on null input. Otherwise it applies the request's options and visible area
		/// proportion, lays out the graph in place and puts the same graph in the response. The
		/// finally block releases memory even if layout throws; the inner doLayout finds
		/// myObjectManager already set and leaves cleanup to this method.
		/// </summary>
		public virtual bool doLayout(ManagerRequest request, ManagerResponse response) {
			if (request == null || response == null) {
				return false;
			}
			initializeMemory();
			try {
				Graph graph = request.getGraph();
				setOptions(request.getPropertyManager());
				myVisibleAreaProportion = request.getVisibleAreaProportion();
				bool result = doLayout(graph);
				response.setGraph(graph);
				return result;
			} finally {
				cleanMemory();
			}
		}
		
		
		/// <summary>
		/// Reads the spring kind, repulsion and movement options; an absent manager leaves the
		/// current values.
		/// </summary>
		private void setOptions(PropertyManager properties) {
			if (properties == null) {
				return;
			}
			// Any spring value other than KIND_OF_SPRING_FR selects SIMPLE.
			mySpringKind = Constants.KIND_OF_SPRING_FR.Equals(properties.getValue(Constants.KIND_OF_SPRING_ON, Constants.KIND_OF_SPRING_DF)) ? FRUCHTERMAN_RIENGOLD : SIMPLE;
			// Defaults are formatted with the invariant culture so parseDouble reads them with a
			// dot decimal separator.
			myRepulsion = java.lang.Double.parseDouble(properties.getValue(Constants.REPULSION_CONSTANT_ON, Constants.REPULSION_CONSTANT_DF.ToString(System.Globalization.CultureInfo.InvariantCulture)));
			myMovement = java.lang.Double.parseDouble(properties.getValue(Constants.MOVEMENT_FACTOR_ON, Constants.MOVEMENT_FACTOR_DF.ToString(System.Globalization.CultureInfo.InvariantCulture)));
		}
		
		
		private void initializeMemory() {
			myObjectManager = LayoutAccess.getUtilManager().getObjectManager();
			// The tracking list is pooled as well and goes back to the pool last, in cleanMemory.
			myUsedObjects = (List) myObjectManager.getObject(java.lang.Class.FromType(typeof(LinkedList)));
		}
		
		
		//==================================================
		//
		// the core of the Spring Embedder stuff
		//
		//==================================================
		
		
		public virtual bool doLayout(Graph graph) {
			if (graph == null) {
				return false;
			}
			// Borrows pool memory only when no caller has done so, so a nested call from
			// doLayout(request) does not release the caller's objects early.
			bool ownsMemory = myObjectManager == null;
			if (ownsMemory) {
				initializeMemory();
			}
			try {
				assignEquivalentSet(graph);
				layout();
				doPacking();
			} finally {
				if (ownsMemory) {
					cleanMemory();
				}
			}
			return true;
		}
		
		
		/// <summary>
		/// Treats the whole subset as one component; it is not split into connected components.
		/// </summary>
		public virtual bool doLayout(GraphSubset graphSubset) {
			if (graphSubset == null) {
				return false;
			}
			bool ownsMemory = myObjectManager == null;
			if (ownsMemory) {
				initializeMemory();
			}
			try {
				assignEquivalentSet(graphSubset);
				layout();
				doPacking();
			} finally {
				if (ownsMemory) {
					cleanMemory();
				}
			}
			return true;
		}
		
		
		/// <summary>
		/// Measures each component's cumulative vertex bounds and asks packBoxes for new locations
		/// with 30 units of spacing. Each component whose location changed is shifted, and its
		/// edges' default bodies are recalculated so they follow the moved vertices. Example:
		/// bounds at (100, 40) packed to (0, 0) translate every vertex by (-100, -40).
		/// </summary>
		private void doPacking() {
			int componentsAmount = myComponents.size();
			Dimension[] dims = new Dimension[componentsAmount];
			Rectangle[] cumuls = new Rectangle[componentsAmount];
			GraphUtil gu = LayoutAccess.getUtilManager().getGraphUtil();
			for (int i = 0; i < componentsAmount; i++) {
				GraphSubset gs = (GraphSubset) myComponents.get(i);
				Rectangle cumulativeBounds = gu.calculateCumulativeBounds(gs.get(VERTICES), (Rectangle) myObjectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), myUsedObjects));
				cumuls[i] = cumulativeBounds;
				dims[i] = cumulativeBounds.getSize();
			}
			int DEFAULT_COMP_SPACE = 30;
			Point[] newPositions = LayoutAccess.getUtilManager().getGraphUtil().packBoxes(dims, DEFAULT_COMP_SPACE, DEFAULT_COMP_SPACE, myVisibleAreaProportion);
			for (int i = 0; i < componentsAmount; i++) {
				GraphSubset gs = (GraphSubset) myComponents.get(i);
				if (!newPositions[i].Equals((object) cumuls[i].getLocation())) {
					gu.applyParallelTranslation(gs.get(VERTICES), newPositions[i].x - cumuls[i].x, newPositions[i].y - cumuls[i].y);
					Iterator ies = gs.get(EDGES);
					while (ies.hasNext()) {
						((Edge) ies.next()).getBody().calculateDefaultBody();
					}
				}
			}
		}
		
		
		private void assignEquivalentSet(Graph graph) {
			// One GraphSubset per connected component; the per-component arrays are sized to
			// match.
			myComponents = LayoutAccess.getUtilManager().getTopolotyManager().getConnectedComponents(graph);
			int components = myComponents.size();
			myComponentVertices = new ArrayList[components];
			myComponentEdges = new ArrayList[components];
			myMidCCEdgeLength = new int[components];
			
			for (int i = 0; i < myComponents.size(); i++) {
				setUpCC(i);
			}
		}
		
		
		private void assignEquivalentSet(GraphSubset graphSubset) {
			myComponents = (List) myObjectManager.getObject(java.lang.Class.FromType(typeof(ArrayList)), myUsedObjects);
			myComponents.add(graphSubset);
			myComponentVertices = new ArrayList[1];
			myComponentEdges = new ArrayList[1];
			myMidCCEdgeLength = new int[1];
			setUpCC(0);
		}
		
		
		/// <summary>
		/// Caches a component's edges and vertices, computes its ideal edge length and scatters its
		/// vertices at random. Each edge adds half of each endpoint's bounds diagonal plus 100, and
		/// the sum is then averaged. For example, two 30x40 endpoints (diagonal 50) give 25 + 25 +
		/// 100 = 150. A component with no edges gets 100.
		/// </summary>
		private void setUpCC(int ccInd) {
			GraphSubset graphSubset = (GraphSubset) myComponents.get(ccInd);
			myComponentEdges[ccInd] = copyAndSortIteratorToList(graphSubset.get(EDGES));
			// One pooled rectangle is passed to every getBoundsTo call in the loop.
			Rectangle sizeDummy = (Rectangle) myObjectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), myUsedObjects);
			int edge;
			for (edge = 0; edge < myComponentEdges[ccInd].size(); edge++) {
				Edge edg = (Edge) myComponentEdges[ccInd].get(edge);
				int startSize = calculateDistance(edg.getStart().getBoundsTo(sizeDummy));
				int endSize = calculateDistance(edg.getEnd().getBoundsTo(sizeDummy));
				myMidCCEdgeLength[ccInd] += startSize / 2 + endSize / 2 + 100;
			}
			myMidCCEdgeLength[ccInd] = myComponentEdges[ccInd].size() == 0 ? 100 : myMidCCEdgeLength[ccInd] / myComponentEdges[ccInd].size();
			myComponentVertices[ccInd] = copyAndSortIteratorToList(graphSubset.get(VERTICES));
			// Start coordinates are random in a square whose side grows by 270 per vertex; for 3
			// vertices that is 0 up to about 810 on each axis.
			int max_number_of_nodes = myComponentVertices[ccInd].size() * 270;
			for (int vertexInd = 0; vertexInd < myComponentVertices[ccInd].size(); vertexInd++) {
				((Vertex) myComponentVertices[ccInd].get(vertexInd)).getDescriptor().setPosition(Utilities.doubleToInt(java.lang.Math.random() * max_number_of_nodes), Utilities.doubleToInt(java.lang.Math.random() * max_number_of_nodes));
			}
		}
		
		
		/// <summary>
		/// Length of the rectangle's diagonal, converted with doubleToInt; null bounds count as 0.
		/// </summary>
		private int calculateDistance(Rectangle size) {
			if (size == null) {
				return 0;
			}
			return Utilities.doubleToInt(java.lang.Math.sqrt(size.width * size.width + size.height * size.height));
		}
		
		
		/// <summary>
		/// Runs min(verticesAmount * 22.2, 700) iterations for each component; 3 vertices give 66.6
		/// before conversion, and from 32 vertices on the cap of 700 applies. In each iteration a
		/// first pass computes every vertex's force, and a second pass moves every vertex by
		/// myMovement times its force.
		/// </summary>
		private void layout() {
			for (int ccInd = 0; ccInd < myComponents.size(); ccInd++) {
				int verticesAmount = myComponentVertices[ccInd].size();
				// One reusable force vector per vertex; each force call resets it before summing.
				Point[] forcesVectors = new Point[verticesAmount];
				for (int forceVectorInd = 0; forceVectorInd < verticesAmount; forceVectorInd++) {
					forcesVectors[forceVectorInd] = new Point(0, 0);
				}
				int iterationsAmount = java.lang.Math.min(Utilities.doubleToInt(verticesAmount * 22.2), 700);
				for (int iteration = 0; iteration < iterationsAmount; iteration++) {
					for (int innerVertality = 0; innerVertality < verticesAmount; innerVertality++) {
						Vertex moveVertex = (Vertex) myComponentVertices[ccInd].get(innerVertality);
						calculateLayoutForce(moveVertex, ccInd, forcesVectors[innerVertality]);
					}
					for (int innerVertality = 0; innerVertality < verticesAmount; innerVertality++) {
						Vertex vertex = (Vertex) myComponentVertices[ccInd].get(innerVertality);
						vertex.getDescriptor().setX(vertex.getDescriptor().getX() + Utilities.doubleToInt(myMovement * forcesVectors[innerVertality].x));
						vertex.getDescriptor().setY(vertex.getDescriptor().getY() + Utilities.doubleToInt(myMovement * forcesVectors[innerVertality].y));
					}
				}
			}
		}
		
		
		private void calculateLayoutForce(Vertex moveVertex, int componentInt, Point forceVector) {
			if (mySpringKind == SIMPLE) {
				calculateSimpleForce(moveVertex, componentInt, forceVector);
			} else if (mySpringKind == FRUCHTERMAN_RIENGOLD) {
				calculateFRForce(moveVertex, componentInt, forceVector);
			}
		}
		
		
		
		/// <summary>
		/// Sums into forceVector a spring force toward each distinct neighbour joined by a non-loop
		/// edge, plus a repulsion from every other vertex in the component. The non-adjacent list
		/// starts as all vertices minus the moving one. Each new neighbour moves to the adjacent
		/// list, so no vertex counts twice, even with parallel edges.
		/// </summary>
		private void calculateSimpleForce(Vertex moveVertex, int componentInt, Point forceVector) {
			forceVector.x = 0;
			forceVector.y = 0;
			int movingX = moveVertex.getDescriptor().getX();
			int movingY = moveVertex.getDescriptor().getY();
			List nonAdjacentVertices = myWorkLists[0];
			ListUtil.addAll(nonAdjacentVertices, myComponentVertices[componentInt]);
			ListUtil.remove(nonAdjacentVertices, moveVertex);
			List adjacentVertices = myWorkLists[1];
			int mini_cc_edge_length = myMidCCEdgeLength[componentInt];
			GraphElementId movingElementId = moveVertex.getId();
			for (int edgeInd = 0; edgeInd < myComponentEdges[componentInt].size(); edgeInd++) {
				Edge edge = (Edge) myComponentEdges[componentInt].get(edgeInd);
				if (edge.isLoop()) {
					continue;
				}
				// A null other end point is skipped, and so is a neighbour already handled through
				// a parallel edge.
				Vertex adjacentVertex = (Vertex) edge.getAnotherEndPoint(movingElementId);
				if (adjacentVertex == null) {
					continue;
				}
				if (adjacentVertices.contains(adjacentVertex)) {
					continue;
				}
				// Before the neighbour joins the adjacent list, it is pushed off any earlier
				// neighbour whose box it overlaps; this changes its stored position.
				addVertex(adjacentVertices, adjacentVertex);
				adjacentVertices.add(adjacentVertex);
				ListUtil.remove(nonAdjacentVertices, adjacentVertex);
				calculateAttractingForce(adjacentVertex, forceVector, movingX, movingY, true, mini_cc_edge_length);
			}
			for (int vertInt = 0; vertInt < nonAdjacentVertices.size(); vertInt++) {
				calculateAttractingForce((Vertex) nonAdjacentVertices.get(vertInt), forceVector, movingX, movingY, false, -1);
			}
			nonAdjacentVertices.clear();
			adjacentVertices.clear();
		}
		
		
		/// <summary>
		/// Adds a force along the unit vector from the moving point toward vertex; a positive force
		/// pulls toward it. With includeSpring the force is myRepulsion * ln(d / L), so neighbours
		/// farther than L attract and nearer ones push away. Without it the force is -myRepulsion /
		/// d², a pure repulsion. Here d is the distance plus one, which avoids dividing by zero for
		/// vertices at the same spot. Example: repulsion 3, L 150 and d 300 give 3 * ln 2 ≈ 2.08
		/// toward the neighbour.
		/// </summary>
		private void calculateAttractingForce(Vertex vertex, Point forceVector, int movingX, int movingY, bool includeSpring, int mini_cc_edge_length) {
			int vertexX = vertex.getDescriptor().getX();
			int vertexY = vertex.getDescriptor().getY();
			double distance = GraphicalUtil.distance(movingX, movingY, vertexX, vertexY) + 1.0;
			double force = !includeSpring ? -myRepulsion / (distance * distance) : myRepulsion * java.lang.Math.log(distance / mini_cc_edge_length);
			forceVector.x += Utilities.doubleToInt(force * ((float) (vertexX - movingX) / distance));
			forceVector.y += Utilities.doubleToInt(force * ((float) (vertexY - movingY) / distance));
		}
		
		
		/// <summary>
		/// For each vertex in list whose box overlaps targetVertex on both axes, shifts
		/// targetVertex away by the overlap plus DELTA (20) on each axis. When coordinates are
		/// equal it moves toward negative values. Example: an x overlap of 10 and a y overlap of 5,
		/// with the target left of and above the other vertex, move it by (-30, -25). An empty list
		/// leaves the target unchanged.
		/// </summary>
		private void addVertex(List list, Vertex targetVertex) {
			if (list.size() == 0) {
				return;
			}
			int targetVertexX = targetVertex.getDescriptor().getX();
			int targetVertexY = targetVertex.getDescriptor().getY();
			int targetVertexW = targetVertex.getDescriptor().getWidth();
			int targetVertexH = targetVertex.getDescriptor().getHeight();
			
			int DELTA = 20;
			for (int i = 0; i < list.size(); i++) {
				Vertex vertex = (Vertex) list.get(i);
				int vertexX = vertex.getDescriptor().getX();
				int vertexY = vertex.getDescriptor().getY();
				int vertexW = vertex.getDescriptor().getWidth();
				int vertexH = vertex.getDescriptor().getHeight();
				
				float intersectX = LineSegment.getIntersectionAmount(targetVertexX, targetVertexX + targetVertexW, vertexX, vertexX + vertexW);
				float intersectY = LineSegment.getIntersectionAmount(targetVertexY, targetVertexY + targetVertexH, vertexY, vertexY + vertexH);
				
				int xIntAmount = Utilities.floatToInt(intersectX);
				int yIntAmount = Utilities.floatToInt(intersectY);
				
				if (xIntAmount != 0 && yIntAmount != 0) {
					int dxSignal = targetVertexX <= vertexX ? -1 : 1;
					targetVertex.getDescriptor().setX(targetVertex.getDescriptor().getX() + (xIntAmount + DELTA) * dxSignal);
					
					int dySignal = targetVertexY <= vertexY ? -1 : 1;
					targetVertex.getDescriptor().setY(targetVertex.getDescriptor().getY() + (yIntAmount + DELTA) * dySignal);
				}
			}
		}
		
		
		private void calculateFRForce(Vertex aMovingVertex, int componentInt, Point forceVector) {
		}
		
		
		
		/// <summary>
		/// Copies the iterator's items in order into a pooled ArrayList that is tracked in
		/// myUsedObjects.
		/// </summary>
		private List copyAndSortIteratorToList(Iterator iterator) {
			List result = (List) myObjectManager.getObject(java.lang.Class.FromType(typeof(ArrayList)), myUsedObjects);
			while (iterator.hasNext()) {
				result.add(iterator.next());
			}
			return result;
		}
		
		/// <summary>
		/// Returns every borrowed object and then the tracking list to the pool, and nulls both
		/// fields so the next doLayout borrows again. The work lists are cleared even when nothing
		/// was borrowed.
		/// </summary>
		private void cleanMemory() {
			if (myObjectManager != null) {
				myObjectManager.addAllObjects(myUsedObjects.iterator());
				myObjectManager.addObject(myUsedObjects);
				myObjectManager = null;
				myUsedObjects = null;
			}
			for (int i = 0; i < myWorkLists.Length; i++) {
				myWorkLists[i].clear();
			}
		}
		
		
		/// <summary>
		/// Builds a triangle of three vertices that all start at (10, 10) and lays it out with the
		/// field defaults, since no options are read.
		/// </summary>
		public static void main(string[] s) {
			GraphElementFactory gef = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			IdGenerator idgen = LayoutAccess.getLayoutFactoryManager().getIdentificationFactory().createIdGenerator();
			Graph graph = gef.createGraph(idgen.getWhiteId());
			graph.setIdGenerator(idgen);
			Vertex v1 = gef.createVertex(idgen.getWhiteId(), new Point(10, 10), new Dimension(50, 50));
			Vertex v2 = gef.createVertex(idgen.getWhiteId(), new Point(10, 10), new Dimension(20, 50));
			Vertex v3 = gef.createVertex(idgen.getWhiteId(), new Point(10, 10), new Dimension(50, 20));
			graph.addVertex(v1);
			graph.addVertex(v2);
			graph.addVertex(v3);
			Edge e1 = gef.createEdge(idgen.getWhiteId(), v1, v2, null, null);
			Edge e2 = gef.createEdge(idgen.getWhiteId(), v2, v3, null, null);
			Edge e3 = gef.createEdge(idgen.getWhiteId(), v3, v1, null, null);
			graph.addEdge(e1);
			graph.addEdge(e2);
			graph.addEdge(e3);
			SpringEmbedder springEmbedder = new SpringEmbedder();
			springEmbedder.doLayout(graph);
		}
	}
}
