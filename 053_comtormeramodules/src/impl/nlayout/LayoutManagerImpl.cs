/*
 * Turns edit and layout requests, given as info objects and element ids, into changes on an
 * in-memory diagram graph, and reports the elements that moved back as info stores. Single-element
 * edits go through the vertex and edge helpers. Bulk work such as layout, alignment, arrangement,
 * edge ordering and reshaping goes to actions from LayoutActionCenter: each is prepared with init
 * on a positional object array, run with doAction and read with getResult. Most mutating calls end
 * with fireContentChanged on the graph, and many collect log text in a buffer that is flushed in a
 * finally block. Scratch GraphSubset and MutableBoolean objects come from the shared object
 * manager and are handed back with addObject after use.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.uml;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.impl.nlayout.graph;
using List = java.util.List;
using Iterator = java.util.Iterator;
using StringBuffer = java.lang.StringBuffer;
using Point = java.awt.Point;

namespace com.tormera.modules.impl.nlayout
{
    /// <summary>
    ///  it's not safe to share this object
    ///
    ///  NB: this class is not synchronized. It is needed to provide this
    ///  feature in the derived classes if necessary
    /// </summary>
    public class LayoutManagerImpl:LMAssistant, LayoutManager
    {
        /// <summary>
        /// Bucket keys for GraphSubset, used with addTo, get, isEmpty and removeFrom to keep
        /// vertices apart from edges.
        /// </summary>
        private const sbyte VERTEX = 1;
        private const sbyte EDGE = 2;
        private const int REGULAR_LOG_LEVEL = 0;
        /// <summary>
        /// Accepted by alignVertices as an align side in addition to the sides BoxInfo.sideIsValid
        /// approves; both values fit in the sbyte parameter, whose range is -128 to 127.
        /// </summary>
        private const int HORIZ_ALIGNMENT = 112;
        private const int VERT_ALIGNMENT = 111;
        /// <summary>
        /// Constraint slot and value forced onto the dummy vertex in
        /// sideAffixedVertexPositionPredictionUtil.
        /// </summary>
        private const int DEGREE_CONSTRAINT = 0;
        private const float FULL_DEGREE = 77f;
        /// <summary>
        /// Property key that doInitialLayout forces to "true" for the length of its layout run and
        /// then sets back.
        /// </summary>
        private const string RECURSIVE_LAYOUT_OPTION = "option.layout.recursive";

        /// <summary>
        /// Only passes its arguments to the base class, which holds myGraph and myPropertyManager
        /// as used by every method here.
        /// </summary>
        public  LayoutManagerImpl(DiagramType diagramType, PropertyManager propertyManager):base(diagramType, propertyManager)
        {
            return ;
        } //LayoutManagerImpl

        //---------------------------------new-interfaces---------------------------->

        public virtual Vertex.Info vertexCreated(Vertex.Info vertexInfo, bool avoidOverlapping)
        {
            if (vertexInfo == null)
                return null;
            // The last argument and the returned info both depend on the helper's own state: the
            // result is non-null only when hasElementBeenUpdated reports a change. Null therefore
            // means either no input, a failed creation, or a vertex that was kept exactly as
            // given.
            Vertex vertex = HelperService.getVertexHelper().createVertexFromInfoAndValidtae(myGraph, vertexInfo, avoidOverlapping, true);
            if (vertex == null)
                return null;
            myGraph.fireContentChanged();
            return (Vertex.Info) (HelperService.getVertexHelper().hasElementBeenUpdated()?vertex.getInfo():null);
        } //vertexCreated

        public virtual InfoStore vertexReshaped(Vertex.Info vertexInfo, bool avoidOverlapping)
        {
            if (vertexInfo == null)
                return null;
            // hasElementBeenUpdated takes no argument and reports on the helper, so it is read
            // straight after this scan and before any other helper call.
            Vertex vertex = HelperService.getVertexHelper().scanVertexLocationParametersFromInfo(myGraph, vertexInfo, avoidOverlapping);
            bool vertexHasBeenUpdated = HelperService.getVertexHelper().hasElementBeenUpdated();
            ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
            // A scratch subset taken from the object manager; it and cascadeSubset are handed back
            // at the end of the method.
            GraphSubset vertexSubset = (GraphSubset) objectManager.getObject(java.lang.Class.FromType(typeof(GraphSubsetImpl)));
            if (vertexHasBeenUpdated == true)
            {
                vertexSubset.addTo(vertex, VERTEX);
            } //if
            vertexSubset.addTo(vertex, VERTEX);
            GraphSubset cascadeSubset = (GraphSubset) objectManager.getObject(java.lang.Class.FromType(typeof(GraphSubsetImpl)));
            // Cascade effects of the reshaped vertex are gathered into cascadeSubset; replenish
            // then merges the reshaped vertex into that set as well.
            CascadeUpdater.update(vertexSubset.get(VERTEX), null, cascadeSubset);
            cascadeSubset.replenish(vertexSubset);
            // The reshaped vertex itself stays in the report only if the helper changed it while
            // scanning; otherwise only the elements affected by the cascade are returned.
            if (vertexHasBeenUpdated != true)
            {
                cascadeSubset.removeFrom(vertex, VERTEX);
            } //if
            InfoStore results = null;
            // A result is built only when at least one vertex or edge is left to report; otherwise
            // null is returned.
            if (!cascadeSubset.isEmpty(EDGE) || !cascadeSubset.isEmpty(VERTEX))
            {
                results = new InfoStoreImpl();
                LMAssistant.scanGraphElementsToInfos(cascadeSubset.get(VERTEX), cascadeSubset.get(EDGE), results);
            } //if
            myGraph.fireContentChanged();
            // Both subsets are handed back after their contents have been copied into results, so
            // they must not be used after this point.
            objectManager.addObject(vertexSubset);
            objectManager.addObject(cascadeSubset);
            return results;
        } //vertexReshaped

        public virtual void vertexDeleted(GraphElementId vertexId)
        {
            // The same deleteStar call serves vertices, edges and group deletes; the id alone
            // selects what is removed.
            myGraph.deleteStar(vertexId, null);
            myGraph.fireContentChanged();
        } //vertexDeleted

        public virtual Edge.Info edgeCreated(Edge.Info edgeInfo)
        {
            if (edgeInfo == null)
                return null;
            // Unlike vertexCreated, the info is returned whenever creation succeeds, after
            // validateEdge has been run on the new edge.
            Edge edge = HelperService.getEdgeHelper().createEdgeFromInfo(myGraph, edgeInfo);
            if (edge == null)
                return null;
            HelperService.getEdgeHelper().validateEdge(edge, null);
            myGraph.fireContentChanged();
            return (Edge.Info) edge.getInfo();
        } //edgeCreated

        public virtual void edgeDeleted(GraphElementId edgeId)
        {
            myGraph.deleteStar(edgeId, null);
            myGraph.fireContentChanged();
        } //edgeDeleted

        public virtual Edge.Info bodyPredictionUtil(BodyPredictionRequest request)
        {
            // Prediction only: the action gets the request and the graph, and its result is
            // returned without calling fireContentChanged.
            LayoutActionCenter.Action predictor = LayoutActionCenter.getEdgeBodyPredictor();
            predictor.init(new object[]{request, myGraph});
            predictor.doAction();
            Edge.Info result = (Edge.Info) predictor.getResult();
            return result;
        } //bodyPredictionUtil

        public virtual void sideAffixedVertexPositionPredictionUtil(Vertex.Info vertexInfo)
        {
            // Log text is built in this buffer and written once in the finally block, including on
            // the early returns below.
            StringBuffer logInfo = LoggingCenter.createBuffer(LoggingCenter.getSideAffixedPredictionUtilLogger(), 0);
            try
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "::sideAffixedVertexPositionPredictionUtil\n", logInfo);
                LoggingCenter.appendToBuffer("[1]\n[in-data] vertexInfo = \n\t", vertexInfo, logInfo);

                if (vertexInfo == null)
                {
                    return ;
                } //if

                Vertex vertex = myGraph.getVertex(vertexInfo.getId());
                LoggingCenter.appendToBuffer("[2]\nGraph contains vertex for it. Vertex = \n\t", vertex, logInfo);

                if (vertex == null)
                {
                    return ;
                } //if

                Vertex parent = vertex.getParent();

                // Nothing is predicted for a top-level vertex, that is one without a parent or one
                // whose parent id matches the id of the graph itself, read through a cast to
                // VertexImpl.
                if (parent == null || parent.getId().Equals(((VertexImpl) myGraph).getId()) == true)
                {
                    return ;
                } //if

                VertexUtil vertexUtil = VertexUtil.getVertexUtil();

                if (vertexUtil.isSideAffixed(vertex.getDescriptor()) != true)
                {
                    return ;
                } //if

                // A dummy with a null id stands in for the real vertex. It takes the requested
                // geometry from vertexInfo, the real vertex's constraints, and the
                // DEGREE_CONSTRAINT slot set to FULL_DEGREE.
                Vertex tempVertex = new VertexImpl((GraphElementId) null);

                tempVertex.setParent(parent);

                tempVertex.getDescriptor().readFrom(vertexInfo);
                tempVertex.getDescriptor().getConstraints().readFrom(vertex.getDescriptor().getConstraints());
                ((ConstraintSet) tempVertex.getDescriptor().getConstraints()).setConstraint(DEGREE_CONSTRAINT, FULL_DEGREE);

                int x = vertex.getDescriptor().getX();
                int y = vertex.getDescriptor().getY();

                // The real vertex is parked at int.MinValue on both axes so that positioning sees
                // the dummy in its place; x and y are kept for the restore below.
                vertex.getDescriptor().setPosition(int.MinValue, int.MinValue);

                LoggingCenter.appendToBuffer("[3]\nDummy vertex for in-data has been created. Dummy = \n\t", tempVertex, logInfo);
                myGraph.addDummyVertex(tempVertex);
                LoggingCenter.appendToBuffer("[4]\nVertex has just been substituted by dummy. Dummy [added to graph] = \n\t", tempVertex, logInfo);            
                // The dummy's computed position is then written back into the caller's vertexInfo
                // through a cast to Vertex.Descriptor, so the argument itself carries the answer.
                vertexUtil.positionSideAffixedVertex(tempVertex, myGraph, false, null);
                LoggingCenter.appendToBuffer("[5]\nPositioning operation has been performed for dummy. Dummy [positioned] = \n\t", tempVertex, logInfo);

                ((Vertex.Descriptor) vertexInfo).setPosition(tempVertex.getDescriptor().getX(), tempVertex.getDescriptor().getY());
            
                LoggingCenter.appendToBuffer("[6]\n[out-data] vertexInfo to return = ", vertexInfo, logInfo);

                // The dummy is removed and the real vertex returns to its saved place, leaving the
                // graph's geometry as it was before the call.
                myGraph.deleteStar(tempVertex.getId(), null);
                vertex.getDescriptor().setPosition(x, y);
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), logInfo);
                LoggingCenter.getSideAffixedPredictionUtilLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(logInfo));
            }
            return ;
        } //sideAffixedVertexPositionPredictionUtil

        public virtual Edge.Info labelsReseted(LabelsResetedRequest request)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getInteractiveLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "label reset", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("[in] --> request = \n", request, s);
            // This early return happens before the try, so the buffer started above is not flushed
            // for a null request.
            if (request == null)
                return null;

            try
            {
                GraphElementId edgeId = request.getEdgeId();
                Edge.Info requestedLabels = null;

                // For an unknown edge id, null is returned, but fireContentChanged still runs.
                if (myGraph.containsEdge(edgeId) == true)
                {
                    EdgeImpl edge = (EdgeImpl) myGraph.getEdge(edgeId);

                    // Labels are read first, then the body's adornments are positioned, then the
                    // labels are placed; the result is the edge's info taken after all three
                    // steps.
                    edge.readLabels(request.getLabelsInfos());
                    edge.getBody().positionAdornments();
                    edge.positionLabels();

                    requestedLabels = (Edge.Info) edge.getInfo();
                } //if

                myGraph.fireContentChanged();

                LoggingCenter.appendToBuffer("[ou] <-- respone = \n", requestedLabels, s);
                return requestedLabels;
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getInteractiveLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        } //labelsReseted

        public virtual InfoStore doLayout(LayoutRequest request)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getLayoutActionLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "full layout ", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("--> [in] request =", request, s);
            InfoStore results;
            try
            {            
                if (request == null)
                {
                    return null;
                }
                // performLayout yields null for an empty graph, and selectedGroupUpdated ignores
                // null, so an empty diagram comes back as null with no change.
                results = performLayout(request.getPrintOptions(), myGraph, request.getAlgorithmHandler(), request.getVisibleAreaProportion());
                // Copies the computed geometry from the results into the graph's own vertices and
                // edges before listeners are told of the change.
                selectedGroupUpdated(results);
                LoggingCenter.appendToBuffer("<-- [out] response = ", results, s);
                myGraph.fireContentChanged();
                return results;
            }              
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getLayoutActionLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        }

        public virtual InfoStore doInitialLayout(LayoutRequest request)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getLayoutActionLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "initial layout", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("[in] <--  request = ", request, s);
            InfoStore results;
            try
            {
                if (request == null || request.thereAreNoCreatedElements() == true)
                {
                    return null;
                }
                // Unlike selectedGroupCreated, no overlap avoidance is asked for and no subset
                // collects affected elements; the whole graph is laid out next instead.
                fillGraphWithInfos(request.getCreatedElements(), false, false, null, true);
                LoggingCenter.appendToBuffer("[1] just filled graph = ", myGraph, s);

                bool recursiveProperty = false;
                string recursiveStr = RECURSIVE_LAYOUT_OPTION;
                if (myPropertyManager != null) {
                    // The current value, defaulting to "false", is saved before the option is
                    // forced to "true" for this run. Example: if the property was unset, it ends
                    // up explicitly "false" after the restore below.
                    recursiveProperty = java.lang.Boolean.valueOf(myPropertyManager.getValue(recursiveStr, "false")).booleanValue();
                    myPropertyManager.setValue(recursiveStr, "true");
                }
                results = performLayout(request.getPrintOptions(), myGraph, request.getAlgorithmHandler(), request.getVisibleAreaProportion());
                if (myPropertyManager != null) {
                    myPropertyManager.setValue(recursiveStr, recursiveProperty ? "true" : "false");
                }

                selectedGroupUpdated(results);
                myGraph.fireContentChanged();
                LoggingCenter.appendToBuffer("[out] --> response = ", results, s);
                return results;
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getLayoutActionLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        } //doInitialLayout

        public virtual InfoStore doPartialLayout(List generatrixVerticesIds)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getLayoutActionLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "partical layout", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("[in] --> generatrix ids = ", generatrixVerticesIds, s);
            try
            {
                // Fewer than two generatrix ids gives null and no layout.
                if (generatrixVerticesIds == null || generatrixVerticesIds.size() <= 1)
                {
                    return null;
                }
                LayoutActionCenter.Action partialLayouter = LayoutActionCenter.getRecursiveLayouter();
                // The ids go in the eighth slot of the recursive layouter's argument array, with
                // print options, proportion, algorithm handler and root all left null.
                partialLayouter.init(new object[]{myGraph, this, null, null, null, null, null, generatrixVerticesIds});
                partialLayouter.doAction();
                myGraph.fireContentChanged();
                InfoStore results = (InfoStore) partialLayouter.getResult();
                LoggingCenter.appendToBuffer("[out] <-- response = \n", results, s);
                return results;
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getLayoutActionLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        } //doPartialLayout

        public virtual InfoStore doLayoutWith(LayoutRequest request)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getLayoutActionLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "layout with kept selection", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("[in] --> request = \n", request, s);
            try
            {
                if (request == null)
                {
                    return null;
                }
                List savedElementsIds = request.getElementsToSave();
                // With fewer than two ids to keep, this falls back to a full doLayout, which
                // writes its own log entry inside this one.
                if (savedElementsIds == null || savedElementsIds.size() <= 1)
                {
                    return doLayout(request);
                }
                LayoutActionCenter.Action partialLayouter = LayoutActionCenter.getRecursiveLayouter();
                // Here the saved ids sit in the seventh slot, after a null root, and print
                // options, proportion (boxed as java.lang.Double) and algorithm handler are
                // passed.
                partialLayouter.init(new object[]{myGraph, this, request.getPrintOptions(), new java.lang.Double(request.getVisibleAreaProportion()), request.getAlgorithmHandler(), null, savedElementsIds});
                partialLayouter.doAction();
                myGraph.fireContentChanged();
                InfoStore results = (InfoStore) partialLayouter.getResult();
                LoggingCenter.appendToBuffer("[out] <-- response = \n", results, s);
                return results;
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getLayoutActionLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        } //doLayoutWith


        public virtual InfoStore doInnerLayout(LayoutRequest request)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getLayoutActionLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "inner layout", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("[in] --> request = \n", request, s);
            try
            {
                // A root id is required; if the graph has no vertex for it, getVertex may give
                // null, which is then passed to the layouter as the root.
                if (request == null || request.getRootId() == null)
                {
                    return null;
                }
                LayoutActionCenter.Action innerRecursiveLayouter = LayoutActionCenter.getRecursiveLayouter();
                // The root vertex occupies the sixth slot; print options and proportion are left
                // null for an inner layout.
                innerRecursiveLayouter.init(new object[]{myGraph, this, null, null, request.getAlgorithmHandler(), myGraph.getVertex(request.getRootId())});
                innerRecursiveLayouter.doAction();
                myGraph.fireContentChanged();
                InfoStore results = (InfoStore) innerRecursiveLayouter.getResult();
                LoggingCenter.appendToBuffer("[out] <-- response = \n", results, s);
                return results;
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getLayoutActionLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        } //doInnerLayout

        private InfoStore performLayout(PrintOptions printOptions, Graph graph, string algorithmHandler, double visibleAreaProportion)
        {
            // Shared by doLayout and doInitialLayout. A null or empty graph gives null without
            // creating an action.
            if (graph == null || graph.isEmpty() == true)
            {
                return null;
            }
            LayoutActionCenter.Action fullLayouter = LayoutActionCenter.getRecursiveLayouter();
            // Argument order for a full layout: graph, this manager, print options, proportion
            // boxed as java.lang.Double, algorithm handler; the other layout methods extend this
            // same layout.
            fullLayouter.init(new object[]{graph, this, printOptions, new java.lang.Double(visibleAreaProportion), algorithmHandler});
            fullLayouter.doAction();
            myGraph.fireContentChanged();
            return (InfoStore) fullLayouter.getResult();
        } //performLayout

        public virtual InfoStore orderEdges(List ids, bool orderIncident)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getLayoutActionLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "order edges", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("[in] --> requested ids = ", ids, s);
            LoggingCenter.appendToBuffer("[in] --> order incident = " + (orderIncident ? "true" : "false"), s);
            try
            {
                LayoutActionCenter.Action edgeOrderer = LayoutActionCenter.getEdgesOrderer();
                // The scratch subset is filled by the orderer; whatever subset getResult returns
                // is converted to infos and then handed back to the object manager.
                GraphSubset affectedElements = (GraphSubset) LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(GraphSubsetImpl)));
                // ids is passed unchecked, and orderIncident is boxed as java.lang.Boolean for the
                // object array.
                edgeOrderer.init(new object[]{ids, new java.lang.Boolean(orderIncident), myGraph, affectedElements});
                edgeOrderer.doAction();
                affectedElements = (GraphSubset) edgeOrderer.getResult();
                InfoStore affectedElementsInfoStore = new InfoStoreImpl();
                LMAssistant.scanGraphElementsToInfos(affectedElements.get(VERTEX), affectedElements.get(EDGE), affectedElementsInfoStore);
                LoggingCenter.appendToBuffer("[out] <-- response = \n", affectedElementsInfoStore, s);
                LayoutAccess.getUtilManager().getObjectManager().addObject(affectedElements);
                myGraph.fireContentChanged();

                return affectedElementsInfoStore;
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getLayoutActionLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        } //orderEdges

        public virtual InfoStore alignVertices(List verticesIdsToAlign, sbyte alignSide)
        {
            if (verticesIdsToAlign == null || verticesIdsToAlign.size() == 0)
            {
                return null;
            } //if

            // An align side passes if BoxInfo accepts it or if it equals HORIZ_ALIGNMENT or
            // VERT_ALIGNMENT. Example: 112 passes even when it is not a box side.
            if (BoxInfo.sideIsValid(alignSide) == false && alignSide != HORIZ_ALIGNMENT && alignSide != VERT_ALIGNMENT)
            {
                return null;
            } //if

            ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();

            GraphSubset affectedElements = (GraphSubset) objectManager.getObject(java.lang.Class.FromType(typeof(GraphSubsetImpl)));
            LayoutActionCenter.Action verticesAligner = LayoutActionCenter.getVerticesAligner();
            // The side is boxed as java.lang.Byte; the aligner records every vertex and edge it
            // moves in affectedElements.
            verticesAligner.init(new object[]{verticesIdsToAlign, new java.lang.Byte(alignSide), myGraph, affectedElements});
            verticesAligner.doAction();
            // The subset returned by the aligner replaces the scratch one; it is the one converted
            // to infos and handed back.
            affectedElements = (GraphSubset) verticesAligner.getResult();

            InfoStore affectedElementsInfoStore = new InfoStoreImpl();
            LMAssistant.scanGraphElementsToInfos(affectedElements.get(VERTEX), affectedElements.get(EDGE), affectedElementsInfoStore);

            objectManager.addObject(affectedElements);
            myGraph.fireContentChanged();
            return affectedElementsInfoStore;
        } //alignVertices

        public virtual InfoStore arrangeVertices(List verticesIdsToArange, Point guidePoint, bool avoidOverlapping)
        {
            LayoutActionCenter.Action verticesArranger = LayoutActionCenter.getVerticesArranger();
            ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
            // The overlap flag travels to the arranger in a pooled MutableBoolean, which is handed
            // back only after doAction has finished with it.
            MutableBoolean mutableBooleanAvoidOverlapping = (MutableBoolean) objectManager.getObject(java.lang.Class.FromType(typeof(MutableBoolean)));
            mutableBooleanAvoidOverlapping.setValue(avoidOverlapping);
            verticesArranger.init(new object[]{verticesIdsToArange, guidePoint, myGraph, this, mutableBooleanAvoidOverlapping});
            verticesArranger.doAction();
            objectManager.addObject(mutableBooleanAvoidOverlapping);
            myGraph.fireContentChanged();
            // The arranger also receives this manager, and its result is returned as the InfoStore
            // unchanged; the list and guide point are not checked here.
            return (InfoStore) verticesArranger.getResult();
        } //arrangeVertices

        public virtual InfoStore selectedGroupCreated(InfoStore createdElements, bool avoidVertexOverlapping)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getInteractiveLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "multiple create", s);
            LoggingCenter.appendToBuffer("[in] --> avoidOverlapping = " + (avoidVertexOverlapping ? "true" : "false"), s);
            LoggingCenter.appendToBuffer("[in] --> created elements = ", createdElements, s);
            LoggingCenter.appendToBuffer("[instance] " + java.lang.System.identityHashCode(this), s);
            try
            {
                if (createdElements == null) {
                    return null;
                }
                // A fresh subset, not one from the object manager, so it is not handed back
                // afterwards.
                GraphSubset affectedElements = new GraphSubsetImpl();
                InfoStore affectedInfoStore = new InfoStoreImpl();
                // Adds the created elements to the graph with the caller's overlap choice; the
                // subset collects every element added or changed, which is then returned as infos.
                fillGraphWithInfos(createdElements, avoidVertexOverlapping, true, affectedElements, false);
                LMAssistant.scanGraphElementsToInfos(affectedElements.get(VERTEX), affectedElements.get(EDGE), affectedInfoStore);
                LoggingCenter.appendToBuffer("[out] <-- response= ", affectedInfoStore, s);
                myGraph.fireContentChanged();
                return affectedInfoStore;
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getInteractiveLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        } //selectedGroupCreated

        public virtual void selectedGroupDeleted(List deletedElementsIds)
        {
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getInteractiveLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "multiple delete", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("[in]--> elements to delete ", deletedElementsIds, s);
            LoggingCenter.appendToBuffer("[instance] " + java.lang.System.identityHashCode(this), s);
            try
            {
                if (deletedElementsIds == null) {
                    return;
                }
                // Ids are deleted one at a time in list order; each entry must be a
                // GraphElementId.
                for (int i = 0; i < deletedElementsIds.size(); i ++)
                    myGraph.deleteStar((GraphElementId) deletedElementsIds.get(i), null);

                myGraph.fireContentChanged();
            }        
            finally
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
                LoggingCenter.getInteractiveLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
            }
        } //selectedGroupDeleted

        public virtual InfoStore selectedGroupReshaped(InfoStore reshapedElements, java.util.Map requirements)
        {
            // A request with neither vertex nor edge infos is logged and ignored with a null
            // result.
            if (reshapedElements == null || (reshapedElements.thereIsNoEdgeInfo() && reshapedElements.thereIsNoVertexInfo()))
            {
                LoggingCenter.getInteractiveLogger().log(REGULAR_LOG_LEVEL,
                       "\n------>\nmultiple reshape has just been called for empty request\n<------");
                return null;
            }
        
            LoggingCenter.getInteractiveLogger().log(REGULAR_LOG_LEVEL, "reshape [instance] " + java.lang.System.identityHashCode(this));
            LayoutActionCenter.Action reshaper = LayoutActionCenter.getReshaper();
            // The requirements map goes to the reshaper without being examined here.
            reshaper.init(new object[]{myGraph, reshapedElements, requirements});
            reshaper.doAction();
            myGraph.fireContentChanged();
            return (InfoStore) reshaper.getResult();
        } //selectedGroupReshaped

        public virtual void selectedGroupUpdated(InfoStore updatedElements)
        {
            // Null input returns before any log buffer is created.
            if (updatedElements == null) {
                return;
            }
            StringBuffer s = LoggingCenter.createBuffer(LoggingCenter.getInteractiveLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "multiple update", s);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), s);
            LoggingCenter.appendToBuffer("--> [in] updated elements = ", updatedElements, s);
            LoggingCenter.appendToBuffer("[instance] " + java.lang.System.identityHashCode(this), s);
            // Writes each info's descriptor back into the graph element with the same id and skips
            // ids the graph does not hold. Unlike most methods here, it does not call
            // fireContentChanged, so callers such as doLayout call it themselves.
            Iterator vertexInfosIter = updatedElements.vertexInfos();
            while (vertexInfosIter.hasNext()) {
                Vertex.Info vertexInfo = (Vertex.Info)vertexInfosIter.next();
                Vertex myVertex = myGraph.getVertex(vertexInfo.getId());
                if (myVertex == null) {
                    continue;
                }
                myVertex.getDescriptor().readFrom(vertexInfo);
            }
            Iterator edgeInfosIter = updatedElements.edgeInfos();
            while (edgeInfosIter.hasNext()) {
                Edge.Info edgeInfo = (Edge.Info)edgeInfosIter.next();
                Edge myEdge = myGraph.getEdge(edgeInfo.getId());
                if (myEdge == null) {
                    continue;
                }
                myEdge.getDescriptor().readFrom(edgeInfo);
                // Edges also take their label descriptors, which the vertex loop has no
                // counterpart for.
                myEdge.readLabels(edgeInfo.getLabelDescriptors());
            }
            LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), s);
            LoggingCenter.getInteractiveLogger().log(REGULAR_LOG_LEVEL, LoggingCenter.clearBuffer(s));
        } //selectedGroupUpdated

        public virtual Edge getEdge(Edge.Info info)
        {
            // Only the info's id is used for the lookup; the rest of the info is ignored.
            return myGraph.getEdge(info.getId());
        } //getEdge
    } //End of class LayoutManagerImpl
}
