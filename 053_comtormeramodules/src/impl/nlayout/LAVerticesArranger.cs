/*
 * Lays out a chosen set of vertices on their own and places the result at a guide point inside the
 * whole graph, as a layout action run through init, doAction and getResult. doAction copies the
 * vertices into a separate graph and runs the shared recursive layouter on it with the recursive
 * option switched on. It then copies the resulting coordinates back onto the original vertices and
 * edges. Next it shifts everything so the bounding box starts at the guide point, nudged by a
 * probe vertex when overlap is to be avoided, and updates attached elements. Finally the moved
 * elements become an InfoStore that getResult returns.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.identification;

namespace com.tormera.modules.impl.nlayout
{
    public class LAVerticesArranger
        : LayoutActionCenter.Action
	{
        private GraphImpl myTotalGraph;
        private LayoutManagerImpl myLayouter;
        private java.util.List myVertexIdsToArrange;
        private java.awt.Point myGuidePoint;
        /// <summary>
        /// Read once from the MutableBoolean in slot four; when true, the placement is tested
        /// against the rest of the graph with a temporary vertex.
        /// </summary>
        private bool myAvoidOverlappingFlag;

        /// <summary>
        /// Stays null when there are no vertices to arrange or the separated graph is empty, so
        /// getResult can return null.
        /// </summary>
        private InfoStore myResponse;

        public override void init(object[] initObjects)
        {
            myVertexIdsToArrange = (java.util.List)initObjects[0];
            myGuidePoint = (java.awt.Point)initObjects[1];
            myTotalGraph = (GraphImpl)initObjects[2];
            myLayouter = (LayoutManagerImpl)initObjects[3];
            myAvoidOverlappingFlag = ((com.tormera.modules.nlayout.util.MutableBoolean)initObjects[4]).getValue();
            // Reset here so a result from an earlier run of this shared instance is never returned
            // for this one.
            myResponse = null;
        }

        public override void doAction()
        {
            java.lang.StringBuffer output = LoggingCenter.createBuffer(LoggingCenter.getLayoutActionLogger(), 0);

            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "arrange vertices action", output);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), output);

            LoggingCenter.appendToBuffer("[in] --> myVertexIdsToArrange = ", myVertexIdsToArrange, output);
            LoggingCenter.appendToBuffer("[in] --> myGuidePoint = ", myGuidePoint, output);
            LoggingCenter.appendToBuffer("[in] --> myAvoidOverlappingFlag = " + (myAvoidOverlappingFlag ? "true" : "false"), output);

            // Empty input returns here, before any pooled objects are taken, so nothing has to be
            // handed back.
            if (myVertexIdsToArrange == null || myVertexIdsToArrange.size() == 0)
            {
                LoggingCenter.appendToBuffer("[out] <-- in-data is inane (no vert to arrange), exit with null respose", output);
                return;
            }

            com.tormera.modules.nlayout.util.ObjectManager om = LayoutAccess.getUtilManager().getObjectManager();
            com.tormera.modules.nlayout.graph.GraphUtil gu = LayoutAccess.getUtilManager().getGraphUtil();

            // Both come from the object manager and are returned in the finally block however
            // doAction ends.
            java.util.Map mapOriginSeparatedGE = (java.util.HashMap)om.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)));
            GraphSubset totalSubset = (GraphSubset)om.getObject(java.lang.Class.FromType(typeof(GraphSubsetImpl)));

            try
            {
                if (myVertexIdsToArrange.size() == 0)
                {
                    return;
                }

                //-- separate vertices
                Graph separatedGraph = gu.separateGraphAdditive(myTotalGraph, myVertexIdsToArrange, mapOriginSeparatedGE, null);
                // separateGraphAdditive has filled mapOriginSeparatedGE with original-to-copy id
                // pairs, which the copy-back loop below reads.
                LoggingCenter.appendToBuffer(".. generatedGraph = ", separatedGraph, output);
                //-- there's nothing to do ?!
                if (separatedGraph.isEmpty())
                {
                    return;
                }

                //-- create layouter
                LayoutActionCenter.Action subLayouter = LayoutActionCenter.getRecursiveLayouter();
                // The recursive option is saved, forced to TRUE for the sub-layout and written
                // back afterwards, so the caller's setting is kept.
                PropertyManager pm = myLayouter.getPropertyManager();
                string isRecursive = pm.getValue("option.layout.recursive", java.lang.Boolean.FALSE.ToString());
                pm.setValue("option.layout.recursive", java.lang.Boolean.TRUE.ToString());

                //-- layout
                subLayouter.init(new object[]{ separatedGraph, myLayouter,
                    null, null, null 
                });

                // The recursive layouter is the shared instance from LayoutActionCenter; its
                // getResult is not read, because the layout is taken from the separated graph's
                // coordinates.
                subLayouter.doAction();

                //-- enough
                pm.setValue("option.layout.recursive", isRecursive);
                LoggingCenter.appendToBuffer(".. layouted generatedGraph = ", separatedGraph, output);

                java.util.Iterator alayedOriginKeys = mapOriginSeparatedGE.keySet().iterator();
                while (alayedOriginKeys.hasNext())
                {
                    GraphElementId originGE_id = (GraphElementId)alayedOriginKeys.next();
                    GraphElementId sepGE_id = (GraphElementId)mapOriginSeparatedGE.get(originGE_id);

                    //-- submerge separated ge into current graph data, register to myResponse
                    GraphElement sepGE = separatedGraph.getElement(sepGE_id);
                    GraphElement reaGE = myTotalGraph.getElement(originGE_id);

                    if (reaGE is Edge)
                    {
                        //-- save env
                        Edge reaEdge = (Edge)reaGE;
                        // The body template is taken before scanCoordinates and passed to
                        // completeBody after it, then the labels are placed again for the new
                        // body.
                        java.util.List preTemplate = reaEdge.getBody().getTemplateTo(null);

                        //-- update
                        reaGE.scanCoordinates(sepGE);

                        //-- restore, both
                        reaEdge.getBody().completeBody(preTemplate);
                        reaEdge.positionLabels();

                        //-- register edge
                        totalSubset.addTo(reaGE, Start.EDGE);
                    }
                    else
                    {
                        //-- registry vertex
                        reaGE.scanCoordinates(sepGE);
                        totalSubset.addTo(reaGE, Start.VERTEX);
                    }
                }

                // The move starts as the guide point and has the bounds origin subtracted, so the
                // box's top-left lands on the guide point: guide (100, 50) and bounds at (20, 30)
                // give a move of (80, 20).
                int moveX = myGuidePoint.x;
                int moveY = myGuidePoint.y;

                java.util.List affectedVert = (java.util.List)om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
                CollectionUtil.appendToList(affectedVert, totalSubset.get(Start.VERTEX));
                // Only the vertices count toward the bounds, which are written into a Rectangle
                // taken from the object manager.
                java.awt.Rectangle rect = gu.calculateCumulativeBounds(affectedVert.iterator(), (java.awt.Rectangle)om.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
                LoggingCenter.appendToBuffer(".. cumulativeBounds = ", rect, output);
                //-- zeroing
                moveX -= rect.x;
                moveY -= rect.y;

                if (myAvoidOverlappingFlag)
                {
                    //-- create dummy V
                    rect.setLocation(myGuidePoint.x, myGuidePoint.y);
                    Vertex firstV = myTotalGraph.getVertex((GraphElementId)myVertexIdsToArrange.get(0));
                    Vertex parent = firstV.getParent();
                    Vertex dummyV = new VertexImpl(null);
                    dummyV.getDescriptor().setPosition(rect.x, rect.y);
                    dummyV.getDescriptor().setSize(rect.width, rect.height);
                    dummyV.setParent(parent);

                    myTotalGraph.addDummyVertex(dummyV);
                    // If the corrector moves the probe, that extra shift is added: a probe pushed
                    // from y 50 to 90 turns the earlier move of (80, 20) into (80, 60).
                    if (ShapeCorrector.correctVertexShape(myTotalGraph, dummyV, true, affectedVert))
                    {
                        moveX += dummyV.getDescriptor().getX() - myGuidePoint.x;
                        moveY += dummyV.getDescriptor().getY() - myGuidePoint.y;
                    }
                    //-- remove dummy V
                    myTotalGraph.deleteStar(dummyV.getId(), null);
                }

                // Both are handed back only here, after their last use in the probe step.
                om.addObject(affectedVert);
                om.addObject(rect);

                LoggingCenter.appendToBuffer(".. moveX = " + moveX, output);
                LoggingCenter.appendToBuffer(".. moveY = " + moveY, output);
                // Vertices and edges in the subset are translated together by the same offset.
                gu.applyParallelTranslation(totalSubset.get((sbyte)(Start.VERTEX | Start.EDGE)), moveX, moveY);

                //-- fit edges
                java.util.Iterator vertIter = totalSubset.get(Start.VERTEX);
                // Each moved vertex gets a cascade update into totalSubset after the translation,
                // so the update works from final positions.
                while (vertIter.hasNext())
                {
                    Vertex curr = (Vertex)vertIter.next();
                    CascadeUpdater.update(curr, null, totalSubset);
                }

                //-- create result
                myResponse = new InfoStoreImpl();
                // The response is built from the subset's vertices and edges after all moves and
                // updates.
                LMAssistant.scanGraphElementsToInfos(totalSubset.get(Start.VERTEX), totalSubset.get(Start.EDGE), myResponse);

                LoggingCenter.appendToBuffer("[out] <-- myResponse = ", myResponse, output);
            }
            finally
            {
                // The log is closed and the map and subset are returned to the object manager even
                // after an early return or an exception.
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), output);
                LoggingCenter.getLayoutActionLogger().log(0, LoggingCenter.clearBuffer(output));

                om.addObject(mapOriginSeparatedGE);
                om.addObject(totalSubset);
            }
        }

        public override object getResult()
        {
            // Inputs are cleared while the response is kept, so the next run must begin with init.
            myTotalGraph = null;
            myLayouter = null;
            myVertexIdsToArrange = null;
            myGuidePoint = null;
            myAvoidOverlappingFlag = false;

            return myResponse;
        }
    }// end of class LAVerticesArranger
}
