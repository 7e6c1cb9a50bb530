/*
 * Lays out a graph in layers. doLayout runs a fixed pipeline: split the graph into connected
 * components, give every vertex a layer number and a position within its layer, insert Bend
 * placeholders where an edge crosses several layers, repeatedly move elements within each layer
 * using link counts taken from the adjacent layer, and finally hand the per-component layer maps
 * to the Coordinator for vertex and edge coordinates. The stages communicate only through the
 * instance's maps (edges by direction, vertex to Vert, per-component layer lists, sliced edges,
 * upper and lower neighbour lists), so they must run in the order doLayout calls them. Working
 * collections, Verts, Bends and keys are borrowed from the shared object manager against a
 * pending-release list; release() hands them back and clears all per-run state. Only inheritance
 * edges move a neighbour to another layer, and a diagram-type flag swaps which edge direction
 * counts as incoming.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.sugiyama {
    
    [JavaInterfaces("1;com/tormera/modules/nlayout/algorithm/Algorithm;")]
    public class SugiyamaAlgorithm : com.tormera.modules.nlayout.algorithm.Algorithm {
        
        /// <summary>
        /// The graph being laid out. It is set at the start of doLayout, given back in the
        /// response, and cleared by release.
        /// </summary>
        private com.tormera.modules.nlayout.graph.Graph myGraph;
        
        /// <summary>
        /// When true, getIncomingEdges and getOutgoingEdges swap the in and out edge maps, and each
        /// component's root is chosen by outgoing rather than incoming inheritance edges.
        /// </summary>
        private bool myInheritanceAsHorizontal;
        
        private com.tormera.modules.nlayout.util.ObjectManager myObjectManager;
        
        /// <summary>
        /// Everything borrowed from the pool during one run; release() hands it all back to the
        /// manager.
        /// </summary>
        private java.util.List myPendingRelease;
        
        private int myConnectedComponentsNo;
        
        /// <summary>
        /// One Vertex list per component, with the chosen root moved to index 0.
        /// </summary>
        private java.util.List myConnectedComponentsVertexContents;
        
        /// <summary>
        /// Maps each vertex to its non-loop outgoing edges. A vertex with none maps to the shared
        /// immutable empty list, which may be read but not added to.
        /// </summary>
        [JavaFlags(0)]
        public java.util.HashMap myOutEdges;
        
        /// <summary>
        /// Maps each vertex to its non-loop incoming edges, using the same empty-list rule as
        /// myOutEdges.
        /// </summary>
        [JavaFlags(0)]
        public java.util.HashMap myInEdges;
        
        /// <summary>
        /// Maps each vertex to its loop edges. These are fetched only for vertices that have both
        /// incoming and outgoing edges; every other vertex maps to the shared empty list.
        /// </summary>
        [JavaFlags(0)]
        public java.util.HashMap myLoopEdges;
        
        /// <summary>
        /// Maps each vertex to its Vert across all components. Being present here is also the
        /// visited mark used by putVertexToLayered.
        /// </summary>
        [JavaFlags(0)]
        public java.util.HashMap myVertexToLayeredMap;
        
        /// <summary>
        /// One TreeMap per component, keyed by MutableInteger layer number. Each value lists the
        /// Verts and Bends on that layer in position order, and each element's noAtLayer equals its
        /// index in that list.
        /// </summary>
        private java.util.List myConnectedComponentsVertexToLayeredMap;
        
        /// <summary>
        /// Maps an edge that spans more than one layer to its Bends, ordered from the start
        /// vertex's side. Being present here also marks the edge as already handled.
        /// </summary>
        [JavaFlags(0)]
        public java.util.HashMap mySlicedEdges;
        
        /// <summary>
        /// Maps each Layered to its neighbours on the layer numbered one less, sorted by noAtLayer.
        /// </summary>
        [JavaFlags(0)]
        public java.util.HashMap myLayeredToUpperNeighbours;
        
        /// <summary>
        /// Maps each Layered to its neighbours on the layer numbered one more, sorted by noAtLayer.
        /// </summary>
        [JavaFlags(0)]
        public java.util.HashMap myLayeredToLowerNeighbours;
        
        /// <summary>
        /// Maps a Vert to edges whose two ends share its layer. Each edge is stored under the
        /// endpoint with the lower position and sorted by the other endpoint's position.
        /// </summary>
        [JavaFlags(0)]
        public java.util.HashMap myLayeredToLyingEdgesMap;
        
        /// <summary>
        /// Created on the first layout and reused afterwards; release() only clears it.
        /// </summary>
        private com.tormera.modules.impl.nlayout.alg.sugiyama.Coordinator myCoordinator;
        
        virtual public bool doLayout(com.tormera.modules.nlayout.algorithm.ManagerRequest request, com.tormera.modules.nlayout.algorithm.ManagerResponse response) {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            // A null request, or a null or empty graph, returns false before anything is borrowed
            // from the pool.
            if (request == null) {
                return false;
            }
            myGraph = request.getGraph();
            if (myGraph == null || myGraph.isEmpty()) {
                return false;
            }
            // bootstrap sets up the pool that every stage inside the try borrows from.
            local.bootstrap();
            local.prepareRequestData(request);
            // The stages read each other's maps, so this order must be kept. The finally block
            // hands back pooled objects and drops the graph whether the stages return normally or
            // throw.
            try {
                local.connectedComponentsCreation();
                local.layeredMappingCreation();
                local.layerOrderingHeuristics();
                local.vertexPositioning();
                local.edgePositioning();
                response.setGraph(myGraph);
                return true;
            }
            finally {
                local.release();
            }
        }
        
        private void prepareRequestData(com.tormera.modules.nlayout.algorithm.ManagerRequest request) {
            com.tormera.modules.nlayout.uml.DiagramType type = request.getDiagramType();
            // Without a diagram type, inheritance stays vertical. The constraint index read here
            // is the same one isInheritanceEdge reads on edge descriptors.
            myInheritanceAsHorizontal = type != null ? type.getConstraints().getBoolConstraint(1) : false;
            // Later layouts reuse the coordinator made on the first call, giving it fresh
            // instructions, print options and visible-area proportion each time.
            if (myCoordinator == null) {
                myCoordinator = new com.tormera.modules.impl.nlayout.alg.sugiyama.Coordinator(this);
            }
            myCoordinator.scanCoordinatorInstructions(request.getPropertyManager());
            myCoordinator.setPrintOptions(request.getPrintOptions());
            myCoordinator.setVisibleAreaPropertion(request.getVisibleAreaProportion());
        }
        
        private void bootstrap() {
            myObjectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
            // The pending list is itself taken from the pool without being recorded in itself;
            // release returns it separately after its contents.
            myPendingRelease = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
            // The Bend and Vert guardians are registered together, and only Bend is checked, so
            // registration happens once per object manager.
            if (!myObjectManager.classIsGuarded(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.sugiyama.Bend)))) {
                myObjectManager.registerGuardian(com.tormera.modules.impl.nlayout.alg.sugiyama.Bend.GUARDIAN, java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.sugiyama.Bend)));
                myObjectManager.registerGuardian(com.tormera.modules.impl.nlayout.alg.sugiyama.Vert.GUARDIAN, java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.sugiyama.Vert)));
            }
        }
        
        private void connectedComponentsCreation() {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            com.tormera.modules.nlayout.graph.TopologyManager topologyManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getTopolotyManager();
            // One list of vertex ids per component, as the topology manager groups them.
            java.util.List connectedComponentsVertexIds = topologyManager.getConnectedComponentsVertexContents(myGraph);
            myConnectedComponentsNo = connectedComponentsVertexIds.size();
            myConnectedComponentsVertexContents = getArrayList();
            myOutEdges = getHashMap();
            myInEdges = getHashMap();
            myLoopEdges = getHashMap();
            for (int connectedComponentNo = 0; connectedComponentNo < myConnectedComponentsNo; connectedComponentNo++) {
                java.util.List connectedComponent = getArrayList();
                myConnectedComponentsVertexContents.add(connectedComponent);
                java.util.List connectedComponentVertexId = (java.util.List)connectedComponentsVertexIds.get(connectedComponentNo);
                // Because the count starts at Int32.MinValue, the first vertex always becomes the
                // candidate. A later vertex replaces it only with a strictly higher count, so ties
                // keep the earliest. The count is the inheritance-edge count that catagorizeEdges
                // returns, not the number of all edges.
                int maxEdgesNo = System.Int32.MinValue;
                int maxEdgesVertexNo = -1;
                for (int vertexNo = 0; vertexNo < connectedComponentVertexId.size(); vertexNo++) {
                    com.tormera.modules.nlayout.graph.Vertex vertex = myGraph.getVertex((com.tormera.modules.nlayout.identification.GraphElementId)connectedComponentVertexId.get(vertexNo));
                    connectedComponent.add(vertex);
                    // catagorizeEdges also fills the in, out and loop maps for this vertex.
                    int vertexEdgesNo = local.catagorizeEdges(vertex);
                    if (vertexEdgesNo > maxEdgesNo) {
                        maxEdgesNo = vertexEdgesNo;
                        maxEdgesVertexNo = vertexNo;
                    }
                }
                // Moves the chosen vertex to the front without changing the order of the others.
                // For [a, b, c] with b chosen, add gives [b, a, b, c] and removing index 2 gives
                // [b, a, c]. Index 0 is the root that layeredMappingCreation places on layer 0.
                connectedComponent.add(0, connectedComponent.get(maxEdgesVertexNo));
                connectedComponent.remove(maxEdgesVertexNo + 1);
            }
        }
        
        [JavaFlags(0)]
        virtual public java.util.List getOrCreate(object keyObject, java.util.Map storage, bool inane) {
            java.util.List result = (java.util.List)storage.get(keyObject);
            if (result == null) {
                result = !inane ? getArrayList() : (java.util.List)java.util.Collections.EMPTY_LIST;
                storage.put(keyObject, result);
            }
            return result;
        }
        
        private int catagorizeEdges(com.tormera.modules.nlayout.graph.Vertex vertex) {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            com.tormera.modules.nlayout.identification.GraphElementId vertexId = vertex.getId();
            java.util.List incomingEdges = myGraph.getIncomingEdges(vertexId);
            java.util.List outgoingEdges = myGraph.getOutgoingEdges(vertexId);
            bool selfLoopSinkOrSource;
            // A vertex missing either direction counts as a sink or source. Its loop edges are
            // then not looked up, and its loop entry becomes the shared empty list.
            if (incomingEdges.size() != 0 && outgoingEdges.size() != 0) {
                selfLoopSinkOrSource = false;
            }
            else {
                selfLoopSinkOrSource = true;
            }
            bool sinkOrSource = selfLoopSinkOrSource;
            java.util.List incidentLoopEdges = !sinkOrSource ? (java.util.List)myGraph.getIncidentLoopEdges(vertexId) : (java.util.List)java.util.Collections.EMPTY_LIST;
            int outgoingNo = local.catagorizeEdges(outgoingEdges, vertex, myOutEdges);
            int incomingNo = local.catagorizeEdges(incomingEdges, vertex, myInEdges);
            com.tormera.modules.nlayout.geometry.ListUtil.addAll(getOrCreate(vertex, myLoopEdges, sinkOrSource), incidentLoopEdges);
            // Returns the inheritance-edge count on the side that getIncomingEdges treats as
            // incoming: the graph's incoming edges when vertical, its outgoing edges when
            // horizontal.
            return !myInheritanceAsHorizontal ? incomingNo : outgoingNo;
        }
        
        private int catagorizeEdges(java.util.List edges, com.tormera.modules.nlayout.graph.Vertex vertex, java.util.HashMap storage) {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            java.util.List result = null;
            int inheritanceNum = 0;
            // Loop edges are skipped here and kept only in myLoopEdges. The vertex's list is
            // created lazily, so a vertex with only loops stores the shared empty list. Every
            // non-loop edge is stored, but only inheritance edges are counted.
            for (int i = 0; i < edges.size(); i++) {
                com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge)edges.get(i);
                if (edge.isLoop()) {
                    continue;
                }
                if (result == null) {
                    result = getOrCreate(vertex, storage, false);
                    storage.put(vertex, result);
                }
                result.add(edge);
                if (local.isInheritanceEdge(edge)) {
                    inheritanceNum++;
                }
            }
            if (result == null) {
                storage.put(vertex, java.util.Collections.EMPTY_LIST);
            }
            return inheritanceNum;
        }
        
        private bool isInheritanceEdge(com.tormera.modules.nlayout.graph.Edge edge) {
            return edge.getDescriptor().getConstraints().getBoolConstraint(1);
        }
        
        private void layeredMappingCreation() {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            myVertexToLayeredMap = getHashMap();
            myConnectedComponentsVertexToLayeredMap = getArrayList();
            mySlicedEdges = getHashMap();
            myLayeredToUpperNeighbours = getHashMap();
            myLayeredToLowerNeighbours = getHashMap();
            myLayeredToLyingEdgesMap = getHashMap();
            for (int connectedComponentNo = 0; connectedComponentNo < myConnectedComponentsNo; connectedComponentNo++) {
                java.util.List connectedComponent = (java.util.List)myConnectedComponentsVertexContents.get(connectedComponentNo);
                java.util.TreeMap connectedComponentVertexToLayeredMap = (java.util.TreeMap)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.TreeMap)), myPendingRelease);
                myConnectedComponentsVertexToLayeredMap.add(connectedComponentVertexToLayeredMap);
                local.putVertexToLayered((com.tormera.modules.nlayout.graph.Vertex)connectedComponent.get(0), 0, connectedComponentVertexToLayeredMap);
                local.assignUpperBoundsToLayeredEdges(connectedComponent, connectedComponentNo);
            }
        }
        
        private void putVertexToLayered(com.tormera.modules.nlayout.graph.Vertex vertex, int layerNo, java.util.TreeMap connectedComponentVertexToLayeredMap) {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            // A vertex already mapped keeps its first layer. This is the visited check that ends
            // the depth-first recursion, so a vertex's layer comes from the first path that
            // reaches it, and edges found later may span several layers or lie within one.
            if (myVertexToLayeredMap.containsKey(vertex)) {
                return;
            }
            com.tormera.modules.impl.nlayout.alg.sugiyama.Vert mVert = local.getVert(layerNo, vertex);
            myVertexToLayeredMap.put(vertex, mVert);
            // The layer list is created on first use under a new key. The Vert is appended, so its
            // noAtLayer is its index at the end of the list.
            java.util.List layeredsOnLayer = getOrCreate(local.getMI(layerNo), connectedComponentVertexToLayeredMap, false);
            mVert.setNoAtLayer(layeredsOnLayer.size());
            layeredsOnLayer.add(mVert);
            java.util.List incomingEdges = local.getIncomingEdges(vertex);
            for (int noAtIncoming = 0; noAtIncoming < incomingEdges.size(); noAtIncoming++) {
                com.tormera.modules.nlayout.graph.Edge incomingEdge = (com.tormera.modules.nlayout.graph.Edge)incomingEdges.get(noAtIncoming);
                com.tormera.modules.nlayout.graph.Vertex startVertex = (com.tormera.modules.nlayout.graph.Vertex)incomingEdge.getAnotherEndPoint(vertex.getId());
                // An inheritance edge puts the other end one layer up or down, while any other
                // edge keeps it on this layer. In vertical mode, with root r on layer 0:
                // inheritance edge c→r puts c on 1, inheritance edge r→p puts p on -1, and a plain
                // edge r→q puts q on 0.
                int tempAux = layerNo + (!local.isInheritanceEdge(incomingEdge) ? 0 : 1);
                local.putVertexToLayered(startVertex, tempAux, connectedComponentVertexToLayeredMap);
            }
            java.util.List outgoingEdges = local.getOutgoingEdges(vertex);
            for (int noAtOutgoing = 0; noAtOutgoing < outgoingEdges.size(); noAtOutgoing++) {
                com.tormera.modules.nlayout.graph.Edge outgoingEdge = (com.tormera.modules.nlayout.graph.Edge)outgoingEdges.get(noAtOutgoing);
                com.tormera.modules.nlayout.graph.Vertex endVertex = (com.tormera.modules.nlayout.graph.Vertex)outgoingEdge.getAnotherEndPoint(vertex.getId());
                int tempAux2 = layerNo - (!local.isInheritanceEdge(outgoingEdge) ? 0 : 1);
                local.putVertexToLayered(endVertex, tempAux2, connectedComponentVertexToLayeredMap);
            }
        }
        
        private java.util.List getIncomingEdges(com.tormera.modules.nlayout.graph.Vertex vertex) {
            // Horizontal mode swaps the maps, so the same layering code treats the graph's
            // outgoing edges as incoming.
            return (java.util.List)(!myInheritanceAsHorizontal ? myInEdges.get(vertex) : myOutEdges.get(vertex));
        }
        
        private java.util.List getOutgoingEdges(com.tormera.modules.nlayout.graph.Vertex vertex) {
            return (java.util.List)(!myInheritanceAsHorizontal ? myOutEdges.get(vertex) : myInEdges.get(vertex));
        }
        
        private void assignUpperBoundsToLayeredEdges(java.util.List connectedComponent, int connectedComponentNo) {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            java.util.TreeMap connectedComponentVertexToLayeredMap = (java.util.TreeMap)myConnectedComponentsVertexToLayeredMap.get(connectedComponentNo);
            // Each edge is reached from both of its endpoints. Sliced edges are skipped the second
            // time through mySlicedEdges, and the insert helpers keep the other cases free of
            // duplicates by returning when the element is already present.
            for (int vertexNo = 0; vertexNo < connectedComponent.size(); vertexNo++) {
                com.tormera.modules.nlayout.graph.Vertex vertex = (com.tormera.modules.nlayout.graph.Vertex)connectedComponent.get(vertexNo);
                local.assignUpperBoundsToEdges((java.util.List)myInEdges.get(vertex), connectedComponentVertexToLayeredMap);
                local.assignUpperBoundsToEdges((java.util.List)myOutEdges.get(vertex), connectedComponentVertexToLayeredMap);
            }
        }
        
        private void assignUpperBoundsToEdges(java.util.List edges, java.util.TreeMap connectedComponentVertexToLayeredMap) {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            // One pooled key is reused for every layer lookup in this call.
            com.tormera.modules.nlayout.util.MutableInteger layerNo = getMI(0);
            for (int edgeNo = 0; edgeNo < edges.size(); edgeNo++) {
                com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge)edges.get(edgeNo);
                java.util.List constractedEdges = (java.util.List)mySlicedEdges.get(edge);
                // An edge that is already sliced was handled from its other endpoint.
                if (constractedEdges != null) {
                    continue;
                }
                com.tormera.modules.impl.nlayout.alg.sugiyama.Vert startMostLayeredVert = (com.tormera.modules.impl.nlayout.alg.sugiyama.Vert)myVertexToLayeredMap.get(edge.getStart());
                com.tormera.modules.impl.nlayout.alg.sugiyama.Vert endMostLayeredVert = (com.tormera.modules.impl.nlayout.alg.sugiyama.Vert)myVertexToLayeredMap.get(edge.getEnd());
                int startLayer = startMostLayeredVert.getLayerNo();
                int endLayer = endMostLayeredVert.getLayerNo();
                // Edges spanning more than one layer get a Bend list. Edges between adjacent
                // layers leave constractedEdges null and link their endpoints directly.
                int tempCast = System.Math.Abs(startLayer - endLayer);
                bool notSpanning;
                if (!(tempCast > 1)) {
                    notSpanning = true;
                }
                else {
                    notSpanning = false;
                }
                if (!notSpanning) {
                    constractedEdges = getArrayList();
                    mySlicedEdges.put(edge, constractedEdges);
                }
                // A same-layer edge is filed under the endpoint with the lower noAtLayer (the end
                // vertex on a tie), and no neighbour links are made for it.
                if (startLayer == endLayer) {
                    int startMostNoAtLayer = startMostLayeredVert.getNoAtLayer();
                    int endMostNoAtLayer = endMostLayeredVert.getNoAtLayer();
                    com.tormera.modules.impl.nlayout.alg.sugiyama.Vert rightMostVertex = startMostNoAtLayer >= endMostNoAtLayer ? endMostLayeredVert : startMostLayeredVert;
                    java.util.List laying = getOrCreate(rightMostVertex, myLayeredToLyingEdgesMap, false);
                    local.insertSortedEdges(laying, edge, rightMostVertex);
                    continue;
                }
                // Steps from the start layer toward the end layer one layer at a time. For
                // example, start on layer 3 and end on layer 0 give step -1 and Bends on layers 2
                // and 1 with noAtEdge 0 and 1, each appended at the end of its layer.
                int heightUpMovement = startLayer >= endLayer ? -1 : 1;
                int currentLayer = startLayer + heightUpMovement;
                int noAtEdge = 0;
                while (currentLayer != endLayer) {
                    com.tormera.modules.impl.nlayout.alg.sugiyama.Bend lBend = getBend(currentLayer, edge, noAtEdge);
                    layerNo.setValue(currentLayer);
                    // This relies on each intermediate layer already having a list. Placement
                    // changes the layer by at most one per edge from layer 0, so every layer
                    // between two placed vertices of a component holds something.
                    java.util.List layeredAtLayerNo = (java.util.List)connectedComponentVertexToLayeredMap.get(layerNo);
                    lBend.setNoAtLayer(layeredAtLayerNo.size());
                    constractedEdges.add(lBend);
                    layeredAtLayerNo.add(lBend);
                    currentLayer += heightUpMovement;
                    noAtEdge++;
                }
                com.tormera.modules.impl.nlayout.alg.sugiyama.Layered startLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)myVertexToLayeredMap.get(edge.getStart());
                // Links form the chain start, Bends, end, and the map choice keeps "upper" meaning
                // the layer numbered one less. If start has the higher number, each next element
                // goes into the previous element's upper list and the previous element into the
                // next one's lower list; the roles swap when start has the lower number.
                java.util.Map upperNeighbours = startLayer >= endLayer ? myLayeredToUpperNeighbours : myLayeredToLowerNeighbours;
                java.util.Map lowerNeighbours = startLayer >= endLayer ? myLayeredToLowerNeighbours : myLayeredToUpperNeighbours;
                if (constractedEdges != null) {
                    for (int noAtSliced = 0; noAtSliced < constractedEdges.size(); noAtSliced++) {
                        com.tormera.modules.impl.nlayout.alg.sugiyama.Layered nextLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)constractedEdges.get(noAtSliced);
                        java.util.List tempNeighbours = getOrCreate(startLayered, upperNeighbours, false);
                        local.insertSortedLayered(tempNeighbours, nextLayered);
                        local.insertSortedLayered(getOrCreate(nextLayered, lowerNeighbours, false), startLayered);
                        startLayered = nextLayered;
                    }
                }
                com.tormera.modules.impl.nlayout.alg.sugiyama.Layered endLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)myVertexToLayeredMap.get(edge.getEnd());
                local.insertSortedLayered(getOrCreate(startLayered, upperNeighbours, false), endLayered);
                local.insertSortedLayered(getOrCreate(endLayered, lowerNeighbours, false), startLayered);
            }
        }
        
        private void insertSortedLayered(java.util.List layereds, com.tormera.modules.impl.nlayout.alg.sugiyama.Layered lay) {
            // Keeps the list ascending by noAtLayer with no duplicates. For positions [0, 2, 5],
            // inserting position 3 stops at index 2 and gives [0, 2, 3, 5]. Equal positions go
            // after the existing ones, and an element already present (by Equals) is not added
            // again.
            int noAtLayer = lay.getNoAtLayer();
            int i;
            for (i = 0; i < layereds.size(); i++) {
                com.tormera.modules.impl.nlayout.alg.sugiyama.Layered layered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)layereds.get(i);
                if (lay.Equals(layered)) {
                    return;
                }
                if (layered.getNoAtLayer() > noAtLayer) {
                    break;
                }
            }
            layereds.add(i, lay);
        }
        
        private void insertSortedEdges(java.util.List edges, com.tormera.modules.nlayout.graph.Edge edge, com.tormera.modules.impl.nlayout.alg.sugiyama.Vert layered) {
            int i;
            // Uses the same ordering, keyed by the noAtLayer of each edge's other endpoint as seen
            // from the given Vert.
            for (i = 0; i < edges.size(); i++) {
                com.tormera.modules.nlayout.graph.Edge e = (com.tormera.modules.nlayout.graph.Edge)edges.get(i);
                if (e.Equals(edge)) {
                    return;
                }
                com.tormera.modules.impl.nlayout.alg.sugiyama.Vert vert = (com.tormera.modules.impl.nlayout.alg.sugiyama.Vert)myVertexToLayeredMap.get(e.getAnotherEndPoint(layered.getVertexRO().getId()));
                if (vert.getNoAtLayer() > layered.getNoAtLayer()) {
                    break;
                }
            }
            edges.add(i, edge);
        }
        
        private void layerOrderingHeuristics() {
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaAlgorithm local = this;
            for (int connectedComponentNo = 0; connectedComponentNo < myConnectedComponentsNo; connectedComponentNo++) {
                java.util.List connectedComponent = (java.util.List)myConnectedComponentsVertexContents.get(connectedComponentNo);
                java.util.TreeMap connectedComponentVertexToLayeredMap = (java.util.TreeMap)myConnectedComponentsVertexToLayeredMap.get(connectedComponentNo);
                // Two reusable lookup keys; their initial values are overwritten before any
                // lookup.
                com.tormera.modules.nlayout.util.MutableInteger downMILayer = getMI(-113);
                com.tormera.modules.nlayout.util.MutableInteger upMILayer = getMI(-114);
                // The layer range comes from the TreeMap's last and first keys; the two passes
                // below walk it in opposite directions.
                int topMostLayerNo = ((com.tormera.modules.nlayout.util.MutableInteger)connectedComponentVertexToLayeredMap.lastKey()).getValue();
                int bottomMostLayerNo = ((com.tormera.modules.nlayout.util.MutableInteger)connectedComponentVertexToLayeredMap.firstKey()).getValue();
                // Allows up to four sweeps per vertex in the component, so 5 vertices allow at
                // most 20 sweeps.
                int i = connectedComponent.size() * 4;
                int stabilityCnt = 0;
                for (int noCC = 0; noCC < i; noCC++) {
                    bool notChanged = true;
                    // First pass: layer j is reordered against layer j + 1.
                    for (int j = topMostLayerNo; j < bottomMostLayerNo; j++) {
                        downMILayer.setValue(j);
                        upMILayer.setValue(j + 1);
                        java.util.List layeredDownMILayer = (java.util.List)connectedComponentVertexToLayeredMap.get(downMILayer);
                        java.util.List layeredUpMILayer = (java.util.List)connectedComponentVertexToLayeredMap.get(upMILayer);
                        if (local.layeredOrder(layeredDownMILayer, layeredUpMILayer, true)) {
                            notChanged = false;
                        }
                    }
                    // Second pass: layer j is reordered against layer j - 1.
                    for (int j = bottomMostLayerNo; j > topMostLayerNo; j += -1) {
                        downMILayer.setValue(j);
                        upMILayer.setValue(j - 1);
                        java.util.List layeredDownMILayer = (java.util.List)connectedComponentVertexToLayeredMap.get(downMILayer);
                        java.util.List layeredUpMILayer = (java.util.List)connectedComponentVertexToLayeredMap.get(upMILayer);
                        if (local.layeredOrder(layeredDownMILayer, layeredUpMILayer, false)) {
                            notChanged = false;
                        }
                    }
                    // A sweep counts as unchanged only if no layeredOrder call found a candidate.
                    // Four unchanged sweeps in a row end this component early.
                    if (notChanged) {
                        stabilityCnt++;
                    }
                    else {
                        stabilityCnt = 0;
                    }
                    if (stabilityCnt == 4) {
                        break;
                    }
                }
            }
        }
        
        private bool layeredOrder(java.util.List layers, java.util.List movingLayer, bool down) {
            // Only layers is reordered; movingLayer is only read. With these map choices, in both
            // directions, upperNeighbours takes an element of layers to its neighbours in
            // movingLayer, and lowerNeighbours takes an element of movingLayer back to its
            // neighbours in layers.
            java.util.Map upperNeighbours = !down ? (java.util.Map)myLayeredToUpperNeighbours : (java.util.Map)myLayeredToLowerNeighbours;
            java.util.Map lowerNeighbours = !down ? (java.util.Map)myLayeredToLowerNeighbours : (java.util.Map)myLayeredToUpperNeighbours;
            com.tormera.modules.impl.nlayout.alg.sugiyama.Layered maxLayered = null;
            int maxDist = 0;
            int maxDesired = -1;
            // Each element's index i is taken as its noAtLayer; the move below keeps the two
            // equal.
            for (int i = 0; i < layers.size(); i++) {
                com.tormera.modules.impl.nlayout.alg.sugiyama.Layered curentLayer = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)layers.get(i);
                java.util.List upperLayers = (java.util.List)upperNeighbours.get(curentLayer);
                if (upperLayers == null || upperLayers.size() == 0) {
                    continue;
                }
                int upperSize = upperLayers.size();
                // The neighbour list is sorted, so its first and last entries give the lowest and
                // highest neighbour positions in movingLayer.
                int upppestStatic = ((com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)upperLayers.get(0)).getNoAtLayer();
                int lowestStatic = ((com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)upperLayers.get(upperSize - 1)).getNoAtLayer();
                int upward = 0;
                int upwardPos = -1;
                // Scans movingLayer above the lowest neighbour position. For each scanned element,
                // it counts links back into layers whose side of i differs from that element's
                // side, and stops at the first element with no link list. upwardPos keeps the
                // position of the last link counted.
                for (int upperIndex = upppestStatic - 1; upperIndex >= 0; upperIndex += -1) {
                    com.tormera.modules.impl.nlayout.alg.sugiyama.Layered upperLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)movingLayer.get(upperIndex);
                    java.util.List upperLower = (java.util.List)lowerNeighbours.get(upperLayered);
                    if (upperLower == null) {
                        break;
                    }
                    for (int upperLowerIndex = 0; upperLowerIndex < upperLower.size(); upperLowerIndex++) {
                        com.tormera.modules.impl.nlayout.alg.sugiyama.Layered upperLowerLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)upperLower.get(upperLowerIndex);
                        if ((upperLayered.getNoAtLayer() < i ? 1 : 0) != (upperLowerLayered.getNoAtLayer() < i ? 1 : 0)) {
                            upward++;
                            upwardPos = upperLowerLayered.getNoAtLayer();
                        }
                    }
                }
                int downward = 0;
                int downwardPos = -1;
                // Mirror scan below the highest neighbour position, reading each link list from
                // its end.
                for (int lowerIndex = lowestStatic + 1; lowerIndex < movingLayer.size(); lowerIndex++) {
                    com.tormera.modules.impl.nlayout.alg.sugiyama.Layered lowerLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)movingLayer.get(lowerIndex);
                    java.util.List lowerUpper = (java.util.List)lowerNeighbours.get(lowerLayered);
                    if (lowerUpper == null) {
                        break;
                    }
                    for (int lowerUpperIndex = lowerUpper.size() - 1; lowerUpperIndex >= 0; lowerUpperIndex += -1) {
                        com.tormera.modules.impl.nlayout.alg.sugiyama.Layered lowerUpperLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)lowerUpper.get(lowerUpperIndex);
                        if ((lowerLayered.getNoAtLayer() > i ? 1 : 0) != (lowerUpperLayered.getNoAtLayer() > i ? 1 : 0)) {
                            downward++;
                            downwardPos = lowerUpperLayered.getNoAtLayer();
                        }
                    }
                }
                // The score multiplies the link counts by the element's number of neighbours. Only
                // a score above the best so far wins, so a zero score never wins and ties keep the
                // earlier element. For example, upward 2, downward 1 and 3 neighbours give 9, with
                // upwardPos as the target.
                int tempDistance = (upward + downward) * upperSize;
                if (tempDistance > maxDist) {
                    maxDist = tempDistance;
                    maxLayered = curentLayer;
                    maxDesired = upward >= downward ? upwardPos : downwardPos;
                }
            }
            // Moves the single winning element, shifting the elements in between by one so
            // noAtLayer stays equal to the list index. For [A, B, C, D] with A moving from 0 to 2:
            // B becomes 0 and C becomes 1, then remove and insert give [B, C, A, D] with A at 2.
            if (maxLayered != null && maxLayered.getNoAtLayer() != maxDesired) {
                int maxCurrent = maxLayered.getNoAtLayer();
                if (maxCurrent < maxDesired) {
                    for (int i = maxCurrent + 1; i <= maxDesired; i++) {
                        com.tormera.modules.impl.nlayout.alg.sugiyama.Layered newLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)layers.get(i);
                        newLayered.setNoAtLayer(i - 1);
                    }
                }
                else {
                    for (int i = maxDesired; i <= maxCurrent - 1; i++) {
                        com.tormera.modules.impl.nlayout.alg.sugiyama.Layered newLayered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)layers.get(i);
                        newLayered.setNoAtLayer(i + 1);
                    }
                }
                layers.remove(maxCurrent);
                layers.add(maxDesired, maxLayered);
                maxLayered.setNoAtLayer(maxDesired);
            }
            int tempAux;
            // Returns true whenever some candidate scored above zero, even if it already sat at
            // its target position.
            if (maxLayered == null) {
                tempAux = 0;
            }
            else {
                tempAux = 1;
            }
            return tempAux != 0;
        }
        
        private void vertexPositioning() {
            // The coordinator positions each component separately. The results, index-aligned with
            // the layer maps, are then passed to packCCs in one call.
            java.util.List ccAoPositions = getArrayList();
            for (int i = 0; i < myConnectedComponentsNo; i++) {
                object ccAoPosition = myCoordinator.positionVertices((java.util.TreeMap)myConnectedComponentsVertexToLayeredMap.get(i));
                ccAoPositions.add(ccAoPosition);
            }
            myCoordinator.packCCs(myConnectedComponentsVertexToLayeredMap, ccAoPositions);
        }
        
        private void edgePositioning() {
            // Every edge body in the graph is reset before any component's edges are positioned,
            // and finalizeEdges runs once after all components.
            java.util.Iterator edges = myGraph.edges();
            while (edges.hasNext()) {
                com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge)edges.next();
                edge.getBody().reset(null);
            }
            for (int i = 0; i < myConnectedComponentsNo; i++) {
                myCoordinator.positionEdges((java.util.TreeMap)myConnectedComponentsVertexToLayeredMap.get(i));
            }
            myCoordinator.finalizeEdges();
        }
        
        [JavaFlags(0)]
        virtual public java.util.HashMap getHashMap() {
            return (java.util.HashMap)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)), myPendingRelease);
        }
        
        [JavaFlags(0)]
        virtual public java.util.List getArrayList() {
            return (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myPendingRelease);
        }
        
        [JavaFlags(0)]
        virtual public com.tormera.modules.impl.nlayout.alg.sugiyama.Bend getBend(int layerNo, com.tormera.modules.nlayout.graph.Edge edge, int noAtEdge) {
            // init sets the layer, edge and index on the borrowed Bend.
            com.tormera.modules.impl.nlayout.alg.sugiyama.Bend result = (com.tormera.modules.impl.nlayout.alg.sugiyama.Bend)myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.sugiyama.Bend)), myPendingRelease);
            result.init(layerNo, edge, noAtEdge);
            return result;
        }
        
        private com.tormera.modules.impl.nlayout.alg.sugiyama.Vert getVert(int layerNo, com.tormera.modules.nlayout.graph.Vertex vertex) {
            // init sets the layer and vertex on the borrowed Vert.
            com.tormera.modules.impl.nlayout.alg.sugiyama.Vert result = (com.tormera.modules.impl.nlayout.alg.sugiyama.Vert)myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.alg.sugiyama.Vert)), myPendingRelease);
            result.init(layerNo, vertex);
            return result;
        }
        
        [JavaFlags(0)]
        virtual public com.tormera.modules.nlayout.util.MutableInteger getMI(int i) {
            // Each call returns a separate key with its value set.
            com.tormera.modules.nlayout.util.MutableInteger result = (com.tormera.modules.nlayout.util.MutableInteger)myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.util.MutableInteger)), myPendingRelease);
            result.setValue(i);
            return result;
        }
        
        [JavaFlags(0)]
        virtual public java.awt.Point getPoint() {
            return (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myPendingRelease);
        }
        
        [JavaFlags(0)]
        virtual public java.awt.Dimension getDimension() {
            return (java.awt.Dimension)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Dimension)), myPendingRelease);
        }
        
        [JavaFlags(0)]
        virtual public java.awt.Rectangle getRectangle() {
            return (java.awt.Rectangle)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myPendingRelease);
        }
        
        private void release() {
            // The pool step is skipped if bootstrap never ran. The pending list's contents go back
            // first, then the list itself.
            if (myObjectManager != null) {
                myObjectManager.addAllObjects(myPendingRelease.iterator());
                myObjectManager.addObject(myPendingRelease);
                myPendingRelease = null;
                myObjectManager = null;
            }
            // Per-run references are dropped. myInheritanceAsHorizontal is not reset because
            // prepareRequestData sets it on every run.
            myGraph = null;
            myConnectedComponentsNo = 0;
            myConnectedComponentsVertexContents = null;
            myInEdges = null;
            myOutEdges = null;
            myLoopEdges = null;
            myVertexToLayeredMap = null;
            myConnectedComponentsVertexToLayeredMap = null;
            mySlicedEdges = null;
            myLayeredToUpperNeighbours = null;
            myLayeredToLowerNeighbours = null;
            myLayeredToLyingEdgesMap = null;
            // The coordinator is cleared but kept. This needs prepareRequestData to have created
            // it, which doLayout does before the try.
            myCoordinator.clear();
        }
        
        public SugiyamaAlgorithm() {
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        virtual public object MemberwiseClone() {
            // ObjectImpl.clone is called only for its effect; the .NET shallow member copy is
            // returned.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override System.String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
