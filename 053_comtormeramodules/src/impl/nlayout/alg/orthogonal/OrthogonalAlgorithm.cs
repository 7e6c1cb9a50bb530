/*
 * Lays out a graph on a grid of rows and columns, one grid (a lattice) per connected component,
 * and turns the grid into coordinates and orthogonal edge bodies. doLayout borrows pooled objects
 * and calls apply. apply runs each phase over every component before starting the next: place
 * vertices on rows and columns (strategy chosen by exteriorModel), build edge infos and sort
 * incidences by side, optimize with ClearHead, insert extra lattice elements and spread anchors,
 * size elements, pack the component boxes, then set positions and build edge bodies. Leftover
 * diagonal end segments are then rerouted. All phases share the id-keyed info maps and the object
 * manager with its list of borrowed objects.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.orthogonal
{
using Sorter = com.tormera.modules.nlayout.geometry.Sorter;
using ListUtil = com.tormera.modules.nlayout.geometry.ListUtil;
using Algorithm = com.tormera.modules.nlayout.algorithm.Algorithm;
using ManagerRequest = com.tormera.modules.nlayout.algorithm.ManagerRequest;
using ManagerResponse = com.tormera.modules.nlayout.algorithm.ManagerResponse;
using Edge = com.tormera.modules.nlayout.graph.Edge;
using EdgeSegment = com.tormera.modules.nlayout.graph.edge.EdgeSegment;
using EdgeSegmentLine = com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine;
using Graph = com.tormera.modules.nlayout.graph.Graph;
using GraphElement = com.tormera.modules.nlayout.graph.GraphElement;
using GraphElementFactory = com.tormera.modules.nlayout.graph.GraphElementFactory;
using GraphSubset = com.tormera.modules.nlayout.graph.GraphSubset;
using Vertex = com.tormera.modules.nlayout.graph.Vertex;
using LayoutAccess = com.tormera.modules.nlayout.LayoutAccess;
using GraphElementId = com.tormera.modules.nlayout.identification.GraphElementId;
using ConstraintSet = com.tormera.modules.nlayout.util.ConstraintSet;
using ObjectManager = com.tormera.modules.nlayout.util.ObjectManager;
using ArrayList = java.util.ArrayList;
using Dimension = java.awt.Dimension;
using Point = java.awt.Point;
using HashMap = java.util.HashMap;
using Iterator = java.util.Iterator;
using LinkedList = java.util.LinkedList;
using List = java.util.List;
using Class = java.lang.Class;

public partial class OrthogonalAlgorithm:Algorithm
{
   /// <summary>
   /// Maps a vertex id to its OrthogonalVertexInfo. Filled by whichever placement strategy apply
   /// runs, and read by every later phase.
   /// </summary>
   private HashMap infosVertices;
   /// <summary>
   /// Maps an edge id to its OrthogonalEdgeInfo. Filled by organizeConnections for non-loop edges
   /// only.
   /// </summary>
   private HashMap infosEdges;
   /// <summary>
   /// Set by initSharedStructures and reset to null in doLayout's finally block, so helpers that
   /// borrow objects only work while doLayout is running.
   /// </summary>
   public com.tormera.modules.nlayout.util.ObjectManager sharedObjectManager;
   /// <summary>
   /// Records the objects borrowed through sharedObjectManager so doLayout can hand them all back
   /// at the end.
   /// </summary>
   public java.util.List sharedBorrowedObjects;
   /// <summary>
   /// Picks the row/column placement strategy in apply; FLD_TREE unless changed elsewhere.
   /// </summary>
   private sbyte exteriorModel = FLD_TREE;
   public const sbyte FLD_DUMMY = 0;
   public const sbyte FLD_TREE = 1;
   public const sbyte FLD_BALANCED = 2;
   /// <summary>
   /// Holds one packed offset per component, in the same order as the component list. Written by
   /// calculateLatticesTranslation and indexed by component number in
   /// arrangeLatticeMatrixAndSolveEdges.
   /// </summary>
   private Point[] packedPositions = null;
   /// <summary>
   /// Subtracted from the x and y of non-dummy vertices when lattice positions become coordinates.
   /// </summary>
   private static readonly int positionInElement;
   /// <summary>
   /// Passed to packBoxes so the arrangement of component boxes follows the proportion the request
   /// gives.
   /// </summary>
   private double visibleAreaProportion = 1d;

   /// <summary>
   /// Returns false without touching anything if the request, the response or the graph is null;
   /// otherwise lays out the graph in place, stores it in the response and returns true. If
   /// anything throws, the finally block still hands back borrowed objects and clears the shared
   /// fields.
   /// </summary>
   virtual public bool doLayout(ManagerRequest request, ManagerResponse response)
   {
      OrthogonalAlgorithm thisObject = this;
      if (request == null || response == null || request.getGraph() == null)
         return false;
      try
      {
         // Must come first: the two info maps below are borrowed from the manager this call sets
         // up.
         thisObject.initSharedStructures();
         thisObject.infosVertices = (HashMap) sharedObjectManager.getObject(Class.FromType(typeof(HashMap)), sharedBorrowedObjects);
         thisObject.infosEdges = (HashMap) sharedObjectManager.getObject(Class.FromType(typeof(HashMap)), sharedBorrowedObjects);
         thisObject.initConstants(request.getPropertyManager());
         thisObject.visibleAreaProportion = request.getVisibleAreaProportion();

         Graph graph = request.getGraph();
         thisObject.apply(graph);
         // Runs after apply because it reworks the edge bodies that apply produced.
         thisObject.avoidVertexLoopsAndTwoEdgesLoops(graph);
         
         response.setGraph(graph);
         return true;
      }
      finally
      {
         // The manager is null here if initSharedStructures did not get as far as assigning it.
         if (sharedObjectManager != null)
         {
            // Hands back every recorded object, then the recording list itself (it was not
            // recorded in itself), then clears both fields so a later call starts fresh.
            sharedObjectManager.addAllObjects(sharedBorrowedObjects.iterator());
            sharedObjectManager.addObject(sharedBorrowedObjects);
            sharedBorrowedObjects = null;
            sharedObjectManager = null;
         }
      }
   }
   
   /// <summary>
   /// Fetches the object manager and borrows the list that tracks borrowed objects. Guardians for
   /// the two info classes are registered only when the manager does not already guard them, so
   /// repeated layouts do not register them twice.
   /// </summary>
   private void  initSharedStructures()
   {
      sharedObjectManager = LayoutAccess.getUtilManager().getObjectManager();
      sharedBorrowedObjects = (List) sharedObjectManager.getObject(Class.FromType(typeof(LinkedList)));
      if (!sharedObjectManager.classIsGuarded(Class.FromType(typeof(OrthogonalEdgeInfo))))
         sharedObjectManager.registerGuardian(OrthogonalEdgeInfo.GUARDIAN, Class.FromType(typeof(OrthogonalEdgeInfo)));
      if (!sharedObjectManager.classIsGuarded(Class.FromType(typeof(OrthogonalVertexInfo))))
         sharedObjectManager.registerGuardian(OrthogonalVertexInfo.GUARDIAN, Class.FromType(typeof(OrthogonalVertexInfo)));
   }
   
   /// <summary>
   /// For each edge, clears constraint 64 and then looks for segments that are neither vertical nor
   /// horizontal. firstSegment is set only when the very first core segment is such a diagonal.
   /// lastSegment is the next diagonal found after that point, and the scan stops there. For
   /// example, with segments horizontal, diagonal, vertical, diagonal, firstSegment stays null and
   /// lastSegment is the second segment. Each diagonal found is replaced by a default body computed
   /// through a temporary zero-size vertex.
   /// </summary>
   private void  avoidVertexLoopsAndTwoEdgesLoops(Graph graph)
   {
      Iterator edges = graph.edges();
      GraphElementFactory graphElementFactory = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
      
      while (edges.hasNext())
      {
         Edge edge = (Edge) edges.next();
         ((ConstraintSet) edge.getDescriptor().getConstraints()).setConstraint(64, false);
         
         Iterator coreSegments = edge.getBody().coreSegments(true);
         EdgeSegmentLine firstSegment = null;
         EdgeSegmentLine lastSegment = null;
         bool firstFound = false;
         
         while (coreSegments.hasNext())
         {
            EdgeSegmentLine segment = (EdgeSegmentLine) coreSegments.next();
            if (segment.isVertical() || segment.isHorizontal())
               firstFound = true;
            else if (!firstFound)
            {
               firstSegment = segment;
               firstFound = true;
            }
            else
            {
               lastSegment = segment;
               break;
            }
         }
         
         // A helper edge runs from the edge's start to a dummy vertex at the diagonal's in point.
         // Its default body is inserted at position 0 of the edge's body, the diagonal is removed,
         // and the body is reduced. deleteStar is then called on the dummy's id, so the dummy
         // serves only as a temporary anchor.
         if (firstSegment != null)
         {
            Vertex vertex = graphElementFactory.createVertex((GraphElementId) null);
            vertex.getDescriptor().setPosition(firstSegment.getInPoint());
            vertex.getDescriptor().setSize(0, 0);
            graph.addDummyVertex(vertex);
            // The helper edge gets a copy of the original constraints, so its default body is
            // computed under the same rules. Constraint 64 is cleared on it just as on the
            // original.
            Edge tempEdge = graphElementFactory.createEdge((GraphElementId) null, edge.getStart(), (GraphElement) vertex, (Edge.Constraints) edge.getDescriptor().getConstraints().getCopy(), (List) null);
            ((ConstraintSet) tempEdge.getDescriptor().getConstraints()).setConstraint(64, false);
            graph.addEdge(tempEdge);
            tempEdge.calculateDefaultBody();
            edge.getBody().replenish(0, tempEdge.getBody());
            edge.getBody().removeSegment((EdgeSegment) firstSegment);
            edge.reduceBody();
            graph.deleteStar(vertex.getId(), null);
         }
         
         // Mirror of the case above: the dummy sits at the diagonal's out point, the helper edge
         // runs to the edge's end, and its body is appended rather than inserted at 0.
         if (lastSegment != null)
         {
            Vertex vertex = graphElementFactory.createVertex((GraphElementId) null);
            vertex.getDescriptor().setPosition(lastSegment.getOutPoint());
            vertex.getDescriptor().setSize(0, 0);
            graph.addDummyVertex(vertex);
            Edge tempEdge = graphElementFactory.createEdge((GraphElementId) null, (GraphElement) vertex, edge.getEnd(), (Edge.Constraints) edge.getDescriptor().getConstraints().getCopy(), (List) null);
            ((ConstraintSet) tempEdge.getDescriptor().getConstraints()).setConstraint(64, false);
            graph.addEdge(tempEdge);
            tempEdge.calculateDefaultBody();
            edge.getBody().replenish(tempEdge.getBody());
            edge.getBody().removeSegment((EdgeSegment) lastSegment);
            edge.reduceBody();
            graph.deleteStar(vertex.getId(), null);
         }
      }
   }
   
   /// <summary>
   /// Each phase finishes for all components before the next begins. Packing in particular needs
   /// the final width and height of every lattice, and arrangeLatticeMatrixAndSolveEdges needs the
   /// packed offsets.
   /// </summary>
   private void  apply(Graph graph)
   {
      OrthogonalAlgorithm thisObject = this;
      List connectedComponents = LayoutAccess.getUtilManager().getTopolotyManager().getConnectedComponents(graph);
      int cc_number = connectedComponents.size();

      int[] sizes = new int[cc_number];
      ArrayList[] cc_vertices = new ArrayList[cc_number];
      Lattice[] cc_lattices = new Lattice[cc_number];
      int i;
      for (i = 0; i < cc_number; i++)
      {
         GraphSubset subset = (GraphSubset) connectedComponents.get(i);
         // Uses the count for role 1, the same role getCCList uses to list a component's vertices;
         // the placement code indexes rows and columns from 0 to that count minus 1.
         sizes[i] = subset.getSize(1);
         
         cc_lattices[i] = new Lattice(sizes[i], sharedObjectManager, sharedBorrowedObjects);
         
         cc_vertices[i] = thisObject.getCCList(subset);
         
         // The three constants choose how rows and columns are first assigned. All three
         // strategies create the vertex infos that later phases read.
         if (exteriorModel == FLD_DUMMY)
         {
            thisObject.organizeVertexAnchorToLatticeAnalyzingOutgoing(graph, cc_vertices[i], cc_lattices[i]);
         }
         else if (exteriorModel == FLD_TREE)
         {
            thisObject.organizeVertexAnchorToLattice(graph, cc_vertices[i], cc_lattices[i]);
         }
         else if (exteriorModel == FLD_BALANCED)
         {
            thisObject.organizeVertexAnchorToLatticeAnalyzingIncomingOutgoing(graph, cc_vertices[i], cc_lattices[i]);
         }
      }
      
      // Edge infos need rows and columns for both end vertices, so this loop runs only after every
      // component has been placed.
      for (i = 0; i < cc_number; i++)
      {
         thisObject.organizeConnections((GraphSubset) connectedComponents.get(i), graph, cc_vertices[i]);
      }
      
      // A single ClearHead, built with this algorithm, serves all components.
      ClearHead clearHead = new ClearHead(this);
      for (i = 0; i < cc_number; i++)
      {
         thisObject.optimize(clearHead, graph, cc_vertices[i], cc_lattices[i]);
      }
      
      for (i = 0; i < cc_number; i++)
         thisObject.buildPoints(cc_vertices[i], cc_lattices[i]);
      
      for (i = 0; i < cc_number; i++)
         thisObject.arrangeLatticeElementSize(cc_vertices[i], cc_lattices[i]);
      
      thisObject.calculateLatticesTranslation(cc_lattices);
      
      for (i = 0; i < cc_number; i++)
      {
         thisObject.arrangeLatticeMatrixAndSolveEdges(graph, (GraphSubset) connectedComponents.get(i), cc_vertices[i], cc_lattices[i], i);
      }
   }

	/// <summary>
	/// Runs the ClearHead passes on one component in a fixed order, ending with the removal of free
	/// lattice elements before points are built.
	/// </summary>
	private void optimize(ClearHead ch, Graph graph, ArrayList vertexInfos, Lattice lattice)
	{
		ch.optimize_1_1(graph, vertexInfos);
		ch.optimize_0_1_first(graph, vertexInfos, lattice);
		ch.optimize_0_1_second(vertexInfos, lattice);
		ch.removeFreeLatticeElements(lattice);
	}

	/// <summary>
	/// Builds one box per lattice from its width and height. packBoxes returns one position per
	/// box, in the same order; the two 10s are passed through as given.
	/// </summary>
	private void  calculateLatticesTranslation(Lattice[] cc_lattices)
	{
		Dimension[] boxes = new Dimension[cc_lattices.Length];
		
		for (int i = 0; i < (cc_lattices.Length); i++)
			boxes[i] = new Dimension(cc_lattices[i].getWidth(), cc_lattices[i].getHeight());
		
		packedPositions = LayoutAccess.getUtilManager().getGraphUtil().packBoxes(boxes, 10, 10, visibleAreaProportion);
	}
	
	private void  arrangeLatticeMatrixAndSolveEdges(Graph graph, GraphSubset subsetGraph, ArrayList vertexInfos, Lattice lattice, int index)
	{
		// Rows (role true) are offset by the packed y, columns (role false) by the packed x, each
		// plus a margin of 10.
		lattice.setPositionsToElements(true, packedPositions[index].y + 10);
		lattice.setPositionsToElements(false, packedPositions[index].x + 10);
		
		// Collects dummy vertices so their incident edges can be adjusted after all edge bodies
		// exist.
		List deleted = (LinkedList) sharedObjectManager.getObject(Class.FromType(typeof(LinkedList)), sharedBorrowedObjects);
		for (int i = 0; i < vertexInfos.size(); i++)
		{
			Vertex vertex = (Vertex) vertexInfos.get(i);
			OrthogonalVertexInfo orthogonalVertexInfo = getVertexInfo(vertex);
			
			bool isDummy = orthogonalVertexInfo.isDummy();
			
			if (isDummy)
				deleted.add(vertex);
			
			// A vertex spans its own element and the added elements before it. Subtracting the
			// added count gives the first spanned element, which sets the position. Example: row 5
			// with 2 added rows spans rows 3 to 5 and is positioned at row 3.
			Lattice.Element lineLattice = lattice.getElement(orthogonalVertexInfo.getRow().getNo() - orthogonalVertexInfo.getAddedRows(), true);
			Lattice.Element colomnLattice = lattice.getElement(orthogonalVertexInfo.getColomn().getNo() - orthogonalVertexInfo.getAddedColomns(), false);
			
			// Dummy vertices sit exactly on the element position; other vertices are shifted by
			// positionInElement.
			vertex.getDescriptor().setX(colomnLattice.getPosition() - ((!isDummy)?positionInElement:0));
			vertex.getDescriptor().setY(lineLattice.getPosition() - ((!isDummy)?positionInElement:0));
		}
		
		GraphSubset allEdges = subsetGraph;
		// Role 2 lists the component's edges. Loops are skipped because organizeConnections
		// created no edge info for them.
		Iterator edges = allEdges.get((sbyte) 2);
		while (edges.hasNext())
		{
			Edge edge = (Edge) edges.next();
			if (edge.isLoop())
				continue;
			getEdgeInfo(edge).createBody(edge);
		}
		
		// Finish solve vertices body.
		
		for (int i = 0; i < deleted.size(); i++)
		{
			// For each dummy vertex, straight (vertical or horizontal) incident edges have the
			// points of their first segment moved onto the dummy. Other incident edges are passed
			// to verifyNearestBend.
			Vertex vertex = (Vertex) deleted.get(i);
			OrthogonalVertexInfo vertexInfo = getVertexInfo(vertex);
			// Lists are borrowed per dummy and recorded, so they are handed back with the rest
			// when doLayout ends.
			List edgesStraight = (List) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
			List edges1 = graph.getIncidentEdges(vertex.getId());
			List incidentEdges = (List) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
			
			for (int j = 0; j < edges1.size(); j++)
			{
				Edge incidentEdge = (Edge) edges1.get(j);
				OrthogonalEdgeInfo edgeInfo = getEdgeInfo(incidentEdge);
				
				if (edgeInfo.isVertical())
				{
					EdgeSegmentLine segment = (EdgeSegmentLine) incidentEdge.getBody().getSegmentWithNo(0);
					// Which end of segment 0 is edgePoint depends on whether the edge starts at
					// this dummy; ownerPoint is always the opposite end.
					Point edgePoint = (!incidentEdge.startsWith(vertex.getId()))?segment.getOutPoint():segment.getInPoint();
					Point ownerPoint = (!incidentEdge.startsWith(vertex.getId()))?segment.getInPoint():segment.getOutPoint();
					
					// A vertical edge only needs its x aligned with the dummy; ownerPoint is then
					// moved to the dummy's full position in the loop below.
					edgePoint.x = vertex.getDescriptor().getX();
					edgesStraight.add(ownerPoint);
				}
				else if (edgeInfo.isHorizontal())
				{
					EdgeSegmentLine segment = (EdgeSegmentLine) incidentEdge.getBody().getSegmentWithNo(0);
					Point edgePoint = (!incidentEdge.startsWith(vertex.getId()))?segment.getOutPoint():segment.getInPoint();
					Point ownerPoint = (!incidentEdge.startsWith(vertex.getId()))?segment.getInPoint():segment.getOutPoint();
					
					edgePoint.y = vertex.getDescriptor().getY();
					edgesStraight.add(ownerPoint);
				}
				else
					incidentEdges.add(incidentEdge);
			}
			
			for (int j = 0; j < edgesStraight.size(); j++)
			{
				Point point = (Point) edgesStraight.get(j);
				point.x = vertex.getDescriptor().getX();
				point.y = vertex.getDescriptor().getY();
			}
			
			for (int j = 0; j < incidentEdges.size(); j++)
			{
				Edge incidentEdge = (Edge) incidentEdges.get(j);
				OrthogonalEdgeInfo edgeInfo = getEdgeInfo(incidentEdge);
				edgeInfo.verifyNearestBend(vertexInfo, vertex, incidentEdge);
			}
		}
	}
	
	/// <summary>
	/// Tree placement. It creates a vertex info for each vertex, marks zero-size vertices as
	/// dummies, and puts the vertex of highest degree at the central row and column. On ties the
	/// first such vertex wins because of the strict comparison. indirectCOG then spreads the rest
	/// outward from there. Example: 5 vertices give central index (5-1)/2 = 2.
	/// </summary>
	private void  organizeVertexAnchorToLattice(Graph graph, ArrayList vertexInfos, Lattice lattice)
	{
		OrthogonalAlgorithm thisObject = this;
		int size = vertexInfos.size();
		// Availability flags for rows (ml) and columns (mc); an index becomes false once a vertex
		// takes that element.
		bool[] mlAvaliable = new bool[size];
		bool[] mcAvaliable = new bool[size];
		// Marks which vertices, by their index in vertexInfos, are already placed.
		bool[] COGTest = new bool[size];
		thisObject.fillArray(mlAvaliable, true);
		thisObject.fillArray(mcAvaliable, true);
		thisObject.fillArray(COGTest, false);
		Vertex vertex = null;
		// Starting at Int32.MinValue means any non-empty component picks a vertex, even when every
		// degree is 0.
		int degreeMax = System.Int32.MinValue, indexes = - 1;
		for (int i = 0; i < size; i++)
		{
			Vertex v = (Vertex) vertexInfos.get(i);
			GraphElementId id = v.getId();
			int degree = graph.getVertexDegree(id);
			if (degreeMax < degree)
			{
				degreeMax = degree;
				vertex = v;
				indexes = i;
			}
			
			OrthogonalVertexInfo vertexInfo = (OrthogonalVertexInfo) sharedObjectManager.getObject(Class.FromType(typeof(OrthogonalVertexInfo)), sharedBorrowedObjects);
			vertexInfo.setDummy(thisObject.isDummy(v.getDescriptor()));
			
			infosVertices.put(id, vertexInfo);
		}
		OrthogonalVertexInfo vertexInfo2 = getVertexInfo(vertex);
		int centralIndex = (size - 1) / 2;
		vertexInfo2.setRow(lattice.getElement(centralIndex, true));
		vertexInfo2.setColomn(lattice.getElement(centralIndex, false));
		mlAvaliable[centralIndex] = false;
		mcAvaliable[centralIndex] = false;
		COGTest[indexes] = true;
		thisObject.indirectCOG(graph, vertexInfos, COGTest, vertex, vertexInfo2, mlAvaliable, mcAvaliable, lattice);
	}

	private bool isDummy(Vertex.Descriptor desc)
	{
		// A vertex with zero width and zero height is treated as a dummy.
		return (desc.getWidth() == 0 && desc.getHeight() == 0)?true:false;
	}
	
	private void  fillArray(bool[] array, bool b)
	{
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
				array[i] = b;
		}
	}
	
	/// <summary>
	/// Places every unplaced neighbour of vertex before recursing into any of them, so siblings
	/// take the free rows and columns nearest their parent. Each neighbour gets the nearest free
	/// row to the parent's row and the nearest free column to the parent's column. Recursion then
	/// continues from each newly placed neighbour in the order they were placed.
	/// </summary>
	private void  indirectCOG(Graph graph, ArrayList vertexInfos, bool[] COG, Vertex vertex, OrthogonalVertexInfo vertexInfo, bool[] mlAvaliable, bool[] mcAvaliable, Lattice lattice)
	{
		OrthogonalAlgorithm thisObject = this;
		
		List connected = graph.getIncidentVertices(vertex.getId());
		int colomnNumber = vertexInfo.getColomn().getNo();
		int lineNumber = vertexInfo.getRow().getNo();
		ArrayList dfsC = (ArrayList) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
		
		for (int i = 0; i < connected.size(); i++)
		{
			Vertex conVertex = (Vertex) connected.get(i);
			// COG flags are indexed by position in vertexInfos, so the neighbour is looked up
			// there first.
			int index_1 = vertexInfos.indexOf(conVertex);
			if (COG[index_1])
				continue;
			OrthogonalVertexInfo vertexInfoLocal = getVertexInfo(conVertex);
			int line1 = thisObject.getCOG(mlAvaliable, lineNumber);
			int colomn1 = thisObject.getCOG(mcAvaliable, colomnNumber);
			vertexInfoLocal.setRow(lattice.getElement(line1, true));
			vertexInfoLocal.setColomn(lattice.getElement(colomn1, false));
			mlAvaliable[line1] = false;
			mcAvaliable[colomn1] = false;
			COG[index_1] = true;
			dfsC.add(conVertex);
		}
		for (int j = 0; j < dfsC.size(); j++)
		{
			Vertex conVertex = (Vertex) dfsC.get(j);
			thisObject.indirectCOG(graph, vertexInfos, COG, conVertex, getVertexInfo(conVertex), mlAvaliable, mcAvaliable, lattice);
		}
	}
	
	/// <summary>
	/// Balanced placement. Despite the variable names, edgeOut holds incoming edges and edgeIn
	/// holds outgoing ones. For vertex i, incoming[i] keeps the start vertices of its incoming
	/// edges that come earlier in the list, and outgoing[i] keeps the end vertices of its outgoing
	/// edges that come later. Rows are then assigned in list order and columns in reverse order.
	/// Either way, the neighbours a vertex averages over are already placed.
	/// </summary>
	private void  organizeVertexAnchorToLatticeAnalyzingIncomingOutgoing(Graph graph, ArrayList vertexInfos, Lattice lattice)
	{
		OrthogonalAlgorithm thisObject = this;
		int size = vertexInfos.size();
		bool[] mlAvaliable = new bool[size];
		bool[] mcAvaliable = new bool[size];
		thisObject.fillArray(mlAvaliable, true);
		thisObject.fillArray(mcAvaliable, true);
		ArrayList[] incoming = new ArrayList[size];
		ArrayList[] outgoing = new ArrayList[size];
		for (int i = 0; i < vertexInfos.size(); i++)
		{
			Vertex vertex = (Vertex) vertexInfos.get(i);
			GraphElementId id = vertex.getId();
			OrthogonalVertexInfo vertexInfo = (OrthogonalVertexInfo) sharedObjectManager.getObject(Class.FromType(typeof(OrthogonalVertexInfo)), sharedBorrowedObjects);
			
			vertexInfo.setDummy(thisObject.isDummy(vertex.getDescriptor()));
			
			infosVertices.put(id, vertexInfo);
			List edgeOut = graph.getIncomingEdges(id);
			List edgeIn = graph.getOutgoingEdges(id);
			for (int j = 0; j < edgeOut.size(); j++)
			{
				Edge edge = (Edge) edgeOut.get(j);
				Vertex vertexOut = (Vertex) edge.getStart();
				int vertexIndex = vertexInfos.indexOf(vertexOut);
				if (vertexIndex < i)
				{
					incoming[i] = thisObject.getIncidence(incoming[i]);
					incoming[i].add(vertexOut);
				}
			}
			for (int j = 0; j < edgeIn.size(); j++)
			{
				Edge edge = (Edge) edgeIn.get(j);
				Vertex vertexIn = (Vertex) edge.getEnd();
				int vertexIndex = vertexInfos.indexOf(vertexIn);
				if (vertexIndex > i)
				{
					outgoing[i] = thisObject.getIncidence(outgoing[i]);
					outgoing[i].add(vertexIn);
				}
			}
		}
		
		for (int i = 0; i < vertexInfos.size(); i++)
		{
			Vertex vertex = (Vertex) vertexInfos.get(i);
			OrthogonalVertexInfo ovi = getVertexInfo(vertex);
			int lineNumber;
			// With earlier predecessors, the vertex goes to the free row nearest their average
			// row; without them, near (size-1)/3. Example: size 7 gives row 2.
			if (incoming[i] != null && incoming[i].size() != 0)
				lineNumber = thisObject.getCOG(mlAvaliable, thisObject.getMidPoint(incoming[i], true));
			else
				lineNumber = thisObject.getCOG(mlAvaliable, (size - 1) / 3);
			ovi.setRow(lattice.getElement(lineNumber, true));
			mlAvaliable[lineNumber] = false;
		}
		
		for (int i = vertexInfos.size() - 1; i > - 1; i += - 1)
		{
			Vertex vertex = (Vertex) vertexInfos.get(i);
			OrthogonalVertexInfo ovi = getVertexInfo(vertex);
			int colomnNumber;
			// With later successors, the vertex goes to the free column nearest their average
			// column; without them, near (size-1)*2/3. Example: size 7 gives column 4.
			if (outgoing[i] != null && outgoing[i].size() != 0)
				colomnNumber = thisObject.getCOG(mcAvaliable, thisObject.getMidPoint(outgoing[i], false));
			else
				colomnNumber = thisObject.getCOG(mcAvaliable, (size - 1) * 2 / 3);
			ovi.setColomn(lattice.getElement(colomnNumber, false));
			mcAvaliable[colomnNumber] = false;
		}
	}
	
	/// <summary>
	/// Returns the integer average of the listed vertices' element numbers for the given role,
	/// truncated. Example: rows 1, 2 and 4 give 7/3 = 2. Callers pass only non-empty lists.
	/// </summary>
	private int getMidPoint(ArrayList vertices, bool flag)
	{
		int value = 0;
		for (int i = 0; i < vertices.size(); i++)
		{
			OrthogonalVertexInfo ovinfo = getVertexInfo((Vertex) vertices.get(i));
			value += ovinfo.getLatticeElement(flag).getNo();
		}
		return value / vertices.size();
	}
	
	/// <summary>
	/// In-degree and out-degree placement. Vertices are sorted by in-degree to assign rows and by
	/// out-degree to assign columns, and both orders go through placeVertexNewOptimized.
	/// </summary>
	private void  organizeVertexAnchorToLatticeAnalyzingOutgoing(Graph graph, ArrayList vertexInfos, Lattice lattice)
	{
		OrthogonalAlgorithm thisObject = this;
		int size = vertexInfos.size();
		bool[] mlAvaliable = new bool[size];
		bool[] mcAvaliable = new bool[size];
		fillArray(mlAvaliable, true);
		fillArray(mcAvaliable, true);
		int[] inDegree = new int[size];
		int[] outDegree = new int[size];
		for (int i = 0; i < size; i++)
		{
			Vertex vertex = (Vertex) vertexInfos.get(i);
			GraphElementId id = vertex.getId();
			inDegree[i] = graph.getVertexInDegree(id);
			outDegree[i] = graph.getVertexOutDegree(id);
			
			OrthogonalVertexInfo vertexInfo = (OrthogonalVertexInfo) sharedObjectManager.getObject(Class.FromType(typeof(OrthogonalVertexInfo)), sharedBorrowedObjects);
			vertexInfo.setDummy(thisObject.isDummy(vertex.getDescriptor()));
			
			infosVertices.put(id, vertexInfo);
		}
		
		Sorter srt = LayoutAccess.getUtilManager().getSorter();
		thisObject.placeVertexNewOptimized(mlAvaliable, srt.sort((List) vertexInfos, inDegree, false), true, lattice);
		
		thisObject.placeVertexNewOptimized(mcAvaliable, srt.sort((List) vertexInfos, outDegree, false), false, lattice);
	}
	
	/// <summary>
	/// Walks the sorted list from last to first; each vertex takes the free element nearest the
	/// middle, size/2. Example: with 4 vertices the elements are taken in the order 2, 3, 1, 0, so
	/// the last vertex in sorted order gets the middle.
	/// </summary>
	private void  placeVertexNewOptimized(bool[] nAvaliable, List vertexInfos, bool flag, Lattice lattice)
	{
		OrthogonalAlgorithm thisObject = this;
		int location = vertexInfos.size() / 2;
		for (int i = vertexInfos.size() - 1; i > - 1; i += - 1)
		{
			Vertex v = (Vertex) vertexInfos.get(i);
			int n = thisObject.getCOG(nAvaliable, location);
			OrthogonalVertexInfo vertexInfo = getVertexInfo(v);
			vertexInfo.setLatticeElement(lattice.getElement(n, flag), flag);
			nAvaliable[n] = false;
		}
	}
	
	/// <summary>
	/// Searches outward from location. At step i it tries location+i, then location-i, and returns
	/// the first free index, so ties favour the higher index. Once a direction leaves the array it
	/// stays off. Returns -1 when nothing is free. Example: length 5, location 2, only 0 and 4
	/// free: steps 0 and 1 find nothing, and step 2 returns 4.
	/// </summary>
	private int getCOG(bool[] nAvaliable, int location)
	{
		int lenght = nAvaliable.Length;
		bool debugger = true;
		bool debugger1 = true;
		for (int i = 0; i < lenght; i++)
		{
			int a = location + i;
			int b = location - i;
			if (a >= lenght)
				debugger = false;
			if (b < 0)
				debugger1 = false;
			if (debugger && nAvaliable[a])
			{
				return a;
			}
			else if (debugger1 && nAvaliable[b])
			{
				return b;
			}
		}
		return - 1;
	}
	
	/// <summary>
	/// Looks up the info by vertex id; returns null for a vertex not placed in this run.
	/// </summary>
	public virtual OrthogonalVertexInfo getVertexInfo(Vertex vertex)
	{
		return (OrthogonalVertexInfo) infosVertices.get(vertex.getId());
	}
	
	private OrthogonalVertexInfo getVertexInfo(GraphElementId vertex)
	{
		return (OrthogonalVertexInfo) infosVertices.get(vertex);
	}
	
	/// <summary>
	/// Creates an edge info for each non-loop edge of the component, linking the infos of both ends
	/// and computing its bend. It then sorts each vertex's incident edges into four groups.
	/// Incoming edges go left when the edge info's column is below the vertex's column, otherwise
	/// right. Outgoing edges are split the same way by row. The groups are stored under codes 18,
	/// 14, 12 and 16, which buildPoints passes back to changeAnchorPoints.
	/// </summary>
	private void  organizeConnections(GraphSubset subGraph, Graph graph, ArrayList vertexInfos)
	{
      OrthogonalAlgorithm thisObject = this;
		Iterator allEdges = subGraph.get((sbyte) 2);
		while (allEdges.hasNext())
		{
			Edge edge = (Edge) allEdges.next();
			if (edge.isLoop())
				continue;
			OrthogonalEdgeInfo orthogonalEdgeInfo = (OrthogonalEdgeInfo) sharedObjectManager.getObject(Class.FromType(typeof(OrthogonalEdgeInfo)), sharedBorrowedObjects);
			orthogonalEdgeInfo.setStartVertex(thisObject.getVertexInfo(edge.getStart().getId()));
			orthogonalEdgeInfo.setEndVertex(thisObject.getVertexInfo(edge.getEnd().getId()));
			orthogonalEdgeInfo.calculateBend();
			infosEdges.put(edge.getId(), orthogonalEdgeInfo);
		}
		
		int size = vertexInfos.size();
		for (int index = 0; index < size; index++)
		{
			Vertex vertex = (Vertex) vertexInfos.get(index);
			OrthogonalVertexInfo vertexInfo = getVertexInfo(vertex);
			
			int lin = vertexInfo.getRow().getNo();
			int col = vertexInfo.getColomn().getNo();

			ArrayList leftInEdges = null;
			ArrayList rightInEdges = null;
            ArrayList leftOutEdges = null;
			ArrayList rightOutEdges = null;
			
			List incomingEdges = graph.getIncomingEdges(vertex.getId());
			
			for (int i = 0; i < incomingEdges.size(); i++)
			{
				Edge edge = (Edge) incomingEdges.get(i);
				if (edge.isLoop())
					continue;
				OrthogonalEdgeInfo edgeInfo = getEdgeInfo(edge);
				if (edgeInfo.getColomn().getNo() < col)
					leftInEdges = thisObject.create(leftInEdges, edge);
				else
					rightInEdges = thisObject.create(rightInEdges, edge);
			}
			
			List outgoingEdges = graph.getOutgoingEdges(vertex.getId());
			
			for (int i = 0; i < outgoingEdges.size(); i++)
			{
				Edge edge = (Edge) outgoingEdges.get(i);
				if (edge.isLoop())
					continue;
				OrthogonalEdgeInfo edgeInfo = getEdgeInfo(edge);
				if (edgeInfo.getRow().getNo() < lin)
					leftOutEdges = thisObject.create(leftOutEdges, edge);
				else
					rightOutEdges = thisObject.create(rightOutEdges, edge);
			}
			
			// getIncidence replaces a missing group with an empty list, so every vertex has all
			// four groups.
			vertexInfo.setIncidences(getIncidence(leftInEdges), 18);
			vertexInfo.setIncidences(getIncidence(rightInEdges), 14);
			vertexInfo.setIncidences(getIncidence(leftOutEdges), 12);
			vertexInfo.setIncidences(getIncidence(rightOutEdges), 16);
		}
	}
	
	public virtual OrthogonalEdgeInfo getEdgeInfo(Edge edge)
	{
		return (OrthogonalEdgeInfo) infosEdges.get(edge.getId());
	}
	
	/// <summary>
	/// Returns the given list, or a fresh empty one from the manager when it is null.
	/// </summary>
	private ArrayList getIncidence(ArrayList incidences)
	{
		if (incidences == null)
		{
			ArrayList list = (ArrayList) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)));
			return list;
		}
		return incidences;
	}
	
	/// <summary>
	/// Copies the role-1 elements of the component into a borrowed list. The order here fixes the
	/// indexes that every placement array uses.
	/// </summary>
	private ArrayList getCCList(GraphSubset subGraph)
	{
		ArrayList vertexInfos = (ArrayList) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
		Iterator vertices = subGraph.get((sbyte) 1);
		while (vertices.hasNext())
		{
			vertexInfos.add(vertices.next());
		}
		return vertexInfos;
	}
	
	/// <summary>
	/// Iterates the live map. It is meaningful only during a layout, since the map is handed back
	/// to the object manager when doLayout finishes.
	/// </summary>
	public virtual Iterator getVertexInfosIterator()
	{
		return infosVertices.values().iterator();
	}
	
	public virtual Iterator getEdgeInfosIterator()
	{
		return infosEdges.values().iterator();
	}

	/// <summary>
	/// Splits each vertex's height evenly over the rows it spans, and its width over the columns.
	/// Each row or column takes the largest share among its vertices. Example: height 90 with 2
	/// added rows gives 90/3 = 30 for each of rows r-2 to r. Integer division truncates.
	/// </summary>
	private void  arrangeLatticeElementSize(ArrayList vertexInfos, Lattice lattice)
	{
		int i;

		int[] horizSizes = new int[lattice.getSize(true)];

		int[] vertSizes = new int[lattice.getSize(false)];

		Sorter sorter = LayoutAccess.getUtilManager().getSorter();
		sorter.fill(vertSizes, 0);
		sorter.fill(horizSizes, 0);

		for (i = 0; i < vertexInfos.size(); i++)
      {
			Vertex vertex = (Vertex) vertexInfos.get(i);

			OrthogonalVertexInfo vertexInfo = getVertexInfo(vertex);

			int height = vertex.getDescriptor().getHeight() / (1 + vertexInfo.getAddedRows());
			int width = vertex.getDescriptor().getWidth() / (1 + vertexInfo.getAddedColomns());

			int lineNumber = vertexInfo.getRow().getNo();
			int colomnNumber = vertexInfo.getColomn().getNo();

			for (int j = 0; j <= vertexInfo.getAddedRows(); j++)
			{
			   Lattice.Element lineLattice = lattice.getElement(lineNumber - j, true);
			   horizSizes[lineLattice.getNo()] = System.Math.Max(horizSizes[lineLattice.getNo()], height);
			   lineLattice.setSize(horizSizes[lineLattice.getNo()]);
			}
			
			for (int j = 0; j <= vertexInfo.getAddedColomns(); j++)
			{
            Lattice.Element colomnLattice = lattice.getElement(colomnNumber - j, false);
			   vertSizes[colomnLattice.getNo()] = System.Math.Max(vertSizes[colomnLattice.getNo()], width);
			   colomnLattice.setSize(vertSizes[colomnLattice.getNo()]);
			}
			
			// Adding More Distance between vertices

         vertexInfo.increaseLastElementSizes(
            System.Math.Max(Lattice.DISTANCE_BETWEEN_ELEMENTS, (int)(height * 0.1f)),
            System.Math.Max(Lattice.DISTANCE_BETWEEN_ELEMENTS, (int)(width * 0.1f)));
		}
	}
	
	/// <summary>
	/// Groups vertex infos by the row element and the column element they sit on. Before each such
	/// element it inserts as many new elements as the largest added count of the vertices there.
	/// Then it spreads the edge anchors of each vertex over its element and the ones just inserted
	/// before it. Insertion has to come first, because changeAnchorPoints assigns elements counting
	/// down from the vertex's own element.
	/// </summary>
	private void  buildPoints(ArrayList vertexInfos, Lattice lattice)
	{
		OrthogonalAlgorithm thisObject = this;
		HashMap hashLine = (HashMap) sharedObjectManager.getObject(Class.FromType(typeof(HashMap)), sharedBorrowedObjects);
		HashMap hashColomn = (HashMap) sharedObjectManager.getObject(Class.FromType(typeof(HashMap)), sharedBorrowedObjects);
		for (int i = 0; i < vertexInfos.size(); i++)
		{
			Vertex vertex = (Vertex) vertexInfos.get(i);
			OrthogonalVertexInfo vertexInfo = getVertexInfo(vertex);
			
			thisObject.createLatticeHashPoints(vertexInfo.getRow(), hashLine, vertexInfo);
			thisObject.createLatticeHashPoints(vertexInfo.getColomn(), hashColomn, vertexInfo);
		}
		thisObject.insertElementsInLattice(hashLine.keySet().iterator(), hashLine, lattice);
		thisObject.insertElementsInLattice(hashColomn.keySet().iterator(), hashColomn, lattice);
		
		for (int i = 0; i < vertexInfos.size(); i++)
		{
			Vertex vertex = (Vertex) vertexInfos.get(i);
			OrthogonalVertexInfo vertexInfo = getVertexInfo(vertex);
			
			// Groups 18 and 14 (incoming) are spread over rows; groups 12 and 16 (outgoing) over
			// columns.
			thisObject.changeAnchorPoints((sbyte) 18, vertex, vertexInfo, true, lattice);
			thisObject.changeAnchorPoints((sbyte) 14, vertex, vertexInfo, true, lattice);
			thisObject.changeAnchorPoints((sbyte) 12, vertex, vertexInfo, false, lattice);
			thisObject.changeAnchorPoints((sbyte) 16, vertex, vertexInfo, false, lattice);
		}
	}
	
	/// <summary>
	/// Appends vertexInfo to the list keyed by erp, creating and recording the list on first use.
	/// </summary>
	private void  createLatticeHashPoints(Object erp, HashMap hash, Object vertexInfo)
	{
		ArrayList pl = (ArrayList) (hash.get(erp));
		if (pl == null)
		{
			pl = (ArrayList) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
			hash.put(erp, pl);
		}
		pl.add(vertexInfo);
	}
	
	/// <summary>
	/// The keys are read again from the map inside, so the count inserted before each element
	/// depends only on the vertices grouped under it.
	/// </summary>
	private void  insertElementsInLattice(Iterator it, HashMap hash, Lattice lattice)
	{
		it = hash.keySet().iterator();
		while (it.hasNext())
		{
			Lattice.Element elem = (Lattice.Element) it.next();
			ArrayList list = (ArrayList) (hash.get(elem));
			int max = 0;
			for (int i = 0; i < list.size(); i++)
			{
				OrthogonalVertexInfo vertexInfo = (OrthogonalVertexInfo) list.get(i);
				max = System.Math.Max(max, vertexInfo.getAddedElements(elem.getRole()));
			}
			lattice.insertElementsBefore(elem, max);
		}
	}
	
	/// <summary>
	/// Creates the list on first use, so callers must keep the returned reference.
	/// </summary>
	private ArrayList create(ArrayList list, Object obj)
	{
		if (list == null)
			list = (ArrayList) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
		list.add(obj);
		return list;
	}
	
	/// <summary>
	/// Splits one incidence group into straight edges and two sides, decided by whether the
	/// opposite vertex's element number is at least this vertex's. Each side is sorted by the edge
	/// info's element in the other role, and the sort direction flips for groups 18 and 12. The
	/// sides are joined as right, straight, left, and edge i gets element lineElement - i. Example:
	/// a vertex on row 6 with three edges gives them rows 6, 5 and 4.
	/// </summary>
	private void  changeAnchorPoints(sbyte orthogonality, Vertex vertex, OrthogonalVertexInfo vertexInfo, bool isTrue, Lattice lattice)
	{
		OrthogonalAlgorithm thisObject = this;
		
		List incidence = vertexInfo.getIncidences(orthogonality);
		if (incidence == null || incidence.size() == 0)
		{
			return ;
		}
		
		int lineElement = vertexInfo.getLatticeElement(isTrue).getNo();
		List left = (List) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
		List right = (List) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
		List linecentral = (List) sharedObjectManager.getObject(Class.FromType(typeof(ArrayList)), sharedBorrowedObjects);
		for (int i = 0; i < incidence.size(); i++)
		{
			Edge edge = (Edge) incidence.get(i);
			OrthogonalVertexInfo getAnotherVertexInfo = thisObject.getVertexInfo(edge.getAnotherEndPoint(vertex.getId()).getId());
			Lattice.Element element = getAnotherVertexInfo.getLatticeElement(isTrue);
			if (getEdgeInfo(edge).isStraight())
			{
				linecentral.add(edge);
				continue;
			}
			
			if (element.getNo() >= lineElement)
				right.add(edge);
			else
				left.add(edge);
		}
		
		bool inverse = !isTrue;

      int[] elementLeft = new int[left.size()];
		for (int i = 0; i < left.size(); i++)
		{
			OrthogonalEdgeInfo edgeInfo = getEdgeInfo((Edge) left.get(i));
			elementLeft[i] = edgeInfo.getLatticeElement(inverse).getNo();
		}
		
		Sorter sorter = LayoutAccess.getUtilManager().getSorter();
		if (orthogonality != 18 && orthogonality != 12)
			left = sorter.sort(left, elementLeft, true);
		else
			left = sorter.sort(left, elementLeft, false);

      int[] elementRight = new int[right.size()];
		
		for (int i = 0; i < right.size(); i++)
		{
			OrthogonalEdgeInfo edgeInfo = getEdgeInfo((Edge) right.get(i));
			elementRight[i] = edgeInfo.getLatticeElement(inverse).getNo();
		}
		
		if (orthogonality != 18 && orthogonality != 12)
			right = sorter.sort(right, elementRight, false);
		else
			right = sorter.sort(right, elementRight, true);
		
		// From here the local variable names the sorted right list, and the straight and left
		// edges are appended to it.
		incidence = right;
      ListUtil.addAll(incidence, linecentral);
		ListUtil.addAll(incidence, left);
		for (int i = 0; i < incidence.size(); i++)
		{
			OrthogonalEdgeInfo edgeInfo = getEdgeInfo((Edge) incidence.get(i));
			edgeInfo.setLatticeElement(lattice.getElement(lineElement - i, isTrue), isTrue);
		}
	}
	
	/// <summary>
	/// Takes no setup; all working state is created inside doLayout.
	/// </summary>
	public OrthogonalAlgorithm()
	{
	}
}
}
