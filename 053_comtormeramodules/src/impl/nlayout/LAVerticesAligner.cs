/*
 * Moves a chosen set of vertices so they share one left, right, top, bottom or centre coordinate,
 * as a layout action run through init, doAction and getResult in that order. init takes the vertex
 * ids, the side and the graph, plus an optional subset that collects the moved elements. doAction
 * picks the minimum, maximum or average-centre routine by side. Each routine makes two passes over
 * the vertices: the first finds the shared coordinate and the second shifts each vertex onto it.
 * Every shift goes through the graph utility's recursive translation and then a cascade update,
 * and the moved vertex is recorded in the response subset, which getResult returns.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.uml;


namespace com.tormera.modules.impl.nlayout
{
    public class LAVerticesAligner
        : LayoutActionCenter.Action
    {
        // IN-DATA
        private java.util.List myVertexIdsToAlign;
        /// <summary>
        /// Side code set by init; doAction ignores any value other than the six cases it handles,
        /// and getResult overwrites it with 77.
        /// </summary>
        private sbyte mySide;
        private Graph myGraph;

        /// <summary>
        /// Receives each vertex that was moved, and is also passed to the recursive translation and
        /// the cascade update; a caller can supply its own subset in init to gather results across
        /// several actions.
        /// </summary>
        private GraphSubset myResponse;


        public override void init(object[] initObjects)
        {
            myVertexIdsToAlign = (java.util.List)initObjects[0];
            mySide = ((java.lang.Byte)initObjects[1]).byteValue();
            myGraph = (Graph)initObjects[2];
            // The fourth slot is optional: a shorter array or a null there gives a fresh
            // GraphSubsetImpl, so myResponse is never null after init.
            myResponse = initObjects.Length >= 4 ? (GraphSubset)initObjects[3] : null;
            if (myResponse == null)
            {
                myResponse = new GraphSubsetImpl();
            }
        }

        public override object getResult()
        {
            // Dropping the inputs means a later doAction without a new init does nothing, because
            // its null check skips all work; the response itself is kept and returned.
            myGraph = null;
            myVertexIdsToAlign = null;
            mySide = 77;
            return myResponse;
        }

        public override void doAction()
        {
            java.lang.StringBuffer output = LoggingCenter.createBuffer(LoggingCenter.getLayoutActionLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), " Align action for side: " + BoxInfo.getSideName(mySide), output);

            try
            {
                if (myVertexIdsToAlign != null && myGraph != null)
                {
                    // One Point and one Dimension are handed to getPositionTo and getSizeTo, and
                    // the results are assigned back, so a single pair serves every vertex in every
                    // pass.
                    java.awt.Point pos = new java.awt.Point(0, 0);
                    java.awt.Dimension size = new java.awt.Dimension(0, 0);

                    // Any side outside the six listed falls to default and leaves every vertex
                    // where it is.
                    switch (mySide)
                    {
                        case Side.LEFT:
                        case Side.TOP:
                            {
                                align2Min(pos, size);
                                break;
                            }
                        case Side.RIGHT:
                        case Side.BOTTOM:
                            {
                                align2Max(pos, size);
                                break;
                            }
                        case Side.LEFT_CENTRE:
                        case Side.TOP_CENTRE:
                            {
                                align2Center(pos, size);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
            finally
            {
                // Runs in finally so the log entry is closed and written even when an alignment
                // step throws.
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), output);
                LoggingCenter.getLayoutActionLogger().log(0, LoggingCenter.clearBuffer(output));
            }
        }


        private void align2Min(java.awt.Point pos, java.awt.Dimension size)
        {
            // elements resolves the ids against the graph as vertices; the iterator is built again
            // before the second pass because the first one is used up.
            java.util.Iterator iter = LayoutAccess.getUtilManager().getGraphUtil().elements(myGraph, myVertexIdsToAlign.iterator(), (sbyte)Start.VERTEX);
            int minCoord = int.MaxValue;

            while (iter.hasNext())
            {
                Vertex v = (Vertex)iter.next();
                pos = v.getPositionTo(pos);
                size = v.getSizeTo(size);
                // Sides left, right and left centre compare x; the others compare y. For
                // x values 40, 10 and 25, every vertex moves to x 10.
                minCoord = !isHorizontal() ? java.lang.Math.min(minCoord, pos.y) : java.lang.Math.min(minCoord, pos.x);
            }

            // A value still at MaxValue means no vertex was found, so nothing is moved.
            if (minCoord == int.MaxValue) return;
            iter = LayoutAccess.getUtilManager().getGraphUtil().elements(myGraph, myVertexIdsToAlign.iterator(), (sbyte)Start.VERTEX);

            while (iter.hasNext())
            {
                Vertex v = (Vertex)iter.next();
                pos = v.getPositionTo(pos);
                size = v.getSizeTo(size);
                if (isHorizontal())
                    alignHorizontal(v, myGraph, minCoord);
                else
                    alignVertical(v, myGraph, minCoord);
            }
        }


        private void align2Max(java.awt.Point pos, java.awt.Dimension size)
        {
            java.util.Iterator iter = LayoutAccess.getUtilManager().getGraphUtil().elements(myGraph, myVertexIdsToAlign.iterator(), (sbyte)Start.VERTEX);
            int maxCoord = int.MinValue;

            while (iter.hasNext())
            {
                Vertex v = (Vertex)iter.next();
                pos = v.getPositionTo(pos);
                size = v.getSizeTo(size);
                // Far edges are compared as position plus size: vertices at x 10 with width 30 and
                // at x 50 with width 20 give a maximum of 70.
                maxCoord = !isHorizontal() ? java.lang.Math.max(maxCoord, pos.y + size.height) : java.lang.Math.max(maxCoord, pos.x + size.width);
            }

            if (maxCoord == int.MinValue) return;
            iter = LayoutAccess.getUtilManager().getGraphUtil().elements(myGraph, myVertexIdsToAlign.iterator(), (sbyte)Start.VERTEX);
            while (iter.hasNext())
            {
                Vertex v = (Vertex)iter.next();
                pos = v.getPositionTo(pos);
                size = v.getSizeTo(size);
                // Subtracting each vertex's own size lines up the far edges: in that example the
                // first vertex goes to x 40, while the second already sits at 70 - 20 = 50 and
                // alignHorizontal leaves it alone.
                if (isHorizontal())
                    alignHorizontal(v, myGraph, maxCoord - size.width);
                else
                    alignVertical(v, myGraph, maxCoord - size.height);
            }
        }


        /// <summary>
        /// True means coordinates are read and moved along x; TOP, TOP_CENTRE and BOTTOM work on
        /// y.
        /// </summary>
        private bool isHorizontal()
        {
            return Side.LEFT == mySide || Side.LEFT_CENTRE == mySide || Side.RIGHT == mySide;
        }


        private void align2Center(java.awt.Point pos, java.awt.Dimension size)
        {
            int vertCount = 0;
            java.util.Iterator iterator = LayoutAccess.getUtilManager().getGraphUtil().elements(myGraph, myVertexIdsToAlign.iterator(), (sbyte)Start.VERTEX);
            int centreCoords = 0;
            while (iterator.hasNext())
            {
                Vertex v = (Vertex)iterator.next();
                pos = v.getPositionTo(pos);
                size = v.getSizeTo(size);
                // Centres use integer halves, so a width of 31 counts as 15; the running sum is
                // held in an int.
                centreCoords += isHorizontal() ? pos.x + size.width / 2 : pos.y + size.height / 2;
                ++vertCount;
            }

            // With no vertices the routine returns here, before the average would divide by zero.
            if (vertCount == 0) return;
            // For centres 20 and 60 the average is 40, and a vertex of width 30 is then moved to x
            // 40 - 15 = 25.
            int avgCentreCoords = centreCoords / vertCount;

            iterator = LayoutAccess.getUtilManager().getGraphUtil().elements(myGraph, myVertexIdsToAlign.iterator(), (sbyte)Start.VERTEX);
            while (iterator.hasNext())
            {
                Vertex v = (Vertex)iterator.next();
                pos = v.getPositionTo(pos);
                size = v.getSizeTo(size);
                if (isHorizontal())
                    alignHorizontal(v, myGraph, avgCentreCoords - size.width / 2);
                else
                    alignVertical(v, myGraph, avgCentreCoords - size.height / 2);
            }
        }

        private void alignHorizontal(Vertex v, Graph graph, int targetCoordVal)
        {
            com.tormera.modules.nlayout.util.ObjectManager om = LayoutAccess.getUtilManager().getObjectManager();

            // The check reads the vertex descriptor; a vertex already at the target is neither
            // moved nor added to the response.
            if (v.getDescriptor().getX() != targetCoordVal)
            {
                // A list taken from the object manager carries the single start vertex into the
                // recursive translation and is handed back with addObject once that call returns.
                java.util.List outsidersTransitive = (java.util.List)om.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
                //-- add myself
                outsidersTransitive.add(v);
                // The shift is target minus current x, for example 10 - 40 = -30, with 0 for y;
                // the translation also receives the graph and the response subset.
                LayoutAccess.getUtilManager().getGraphUtil().applyParallelTranslationRecursively(outsidersTransitive.iterator(), targetCoordVal - v.getDescriptor().getX(), 0, myGraph, myResponse);
                om.addObject(outsidersTransitive);

                // The cascade update runs after the move so it works from the new position, and it
                // writes into the same response.
                CascadeUpdater.update(v, null, myResponse);

                //-- register one more time
                myResponse.addTo(v, Start.VERTEX);
            }
        }

        private void alignVertical(Vertex v, Graph graph, int targetCoordVal)
        {
            com.tormera.modules.nlayout.util.ObjectManager om = LayoutAccess.getUtilManager().getObjectManager();

            // Same steps as alignHorizontal but on y: the shift goes in the second translation
            // argument and x gets 0.
            if (v.getDescriptor().getY() != targetCoordVal)
            {
                java.util.List outsidersTransitive = (java.util.List)om.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));

                //-- add myself
                outsidersTransitive.add(v);
                LayoutAccess.getUtilManager().getGraphUtil().applyParallelTranslationRecursively(outsidersTransitive.iterator(), 0, targetCoordVal - v.getDescriptor().getY(), myGraph, myResponse);
                om.addObject(outsidersTransitive);

                CascadeUpdater.update(v, null, myResponse);

                //-- register one more time
                myResponse.addTo(v, Start.VERTEX);
            }
        }
    }// end of class LAVerticesAligner
}
