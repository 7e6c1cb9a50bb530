/*
 * Runs the layout engine on small graphs and checks the geometry it hands back. Most tests load a
 * graph file through IdeHost.Jobs053.LoadGraph, which fills a name-to-info map. They then lay the
 * graph out, move it or align it, and find each vertex's box in the resulting InfoStore by the id
 * taken from that map. TwoNodes builds a graph straight from the factories instead, after a
 * LoadGraph call that starts the engine. The last few tests call the legacy geometer, the
 * injections solver, the spring embedder's property provider and the vertex utility directly, with
 * no graph.
 */
using System.IO;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
using CrossPermitter = com.tormera.modules.impl.nlayout.alg.legacy.geometry.CrossPermitter;
using Injection = com.tormera.modules.impl.nlayout.alg.legacy.Injection;
using InjectionsSolver = com.tormera.modules.impl.nlayout.alg.legacy.InjectionsSolver;
using Point = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point;
using Rectangle = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle;
using Line = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using Xunit;

namespace Elrevia.Tests.P053
{
    public class LayoutTests
    {
        /// <summary>
        /// The slack of one unit on each side lets an end point on the border, or one unit beyond
        /// it, still count. For example, a vertex at x 10 with width 80 accepts x from 9 to 91.
        /// </summary>
        static bool Within(java.awt.Point p, Vertex.Info v)
        {
            return p.x >= v.getX() - 1 && p.x <= v.getX() + v.getWidth() + 1 && p.y >= v.getY() - 1 && p.y <= v.getY() + v.getHeight() + 1;
        }

        // The job's path: a graph file handed to a layout manager and laid out with an algorithm.
        [Theory]
        [InlineData("sugiyama")]
        [InlineData("spring_embedder")]
        [InlineData("tree")]
        [InlineData("orthogonal")]
        [InlineData("legacy")]
        public void PlacesNodesApartAndRoutesEachEdgeFromItsStartToItsEnd(string algorithm)
        {
            string file = Path.GetTempFileName();
            // Each node line gives a name and two numbers, and each edge line gives two node
            // names. The same four-node graph is used by the partial layout test.
            File.WriteAllLines(file, new[] { "node A 80 40", "node B 60 30", "node C 60 30", "node D 50 20", "edge B A", "edge C A", "edge D C" });
            java.util.Map names = new java.util.HashMap();
            // The names map ties the file's names to element ids. Without it the laid-out vertices
            // could not be matched back to A to D.
            LayoutManager manager = IdeHost.Jobs053.LoadGraph(file, names);
            // The spring embedder starts from random points and its springs part no two nodes
            // that share no neighbour (B and D), so the random start is seeded: the same layout on
            // every run.
            typeof(java.lang.Math).GetField("random_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new System.Random(1));
            // The request names the algorithm, so every theory case lays out the same graph with a
            // different one.
            InfoStore laidOut = manager.doLayout(LayoutAccess.getLayoutFactoryManager().getEventFactory().createLayoutRequest(algorithm));
            java.util.Map byId = new java.util.HashMap();
            // The checks below look vertices up by id, so they do not depend on the order in which
            // the store yields them.
            for (java.util.Iterator i = laidOut.vertexInfos(); i.hasNext(); ) { var v = (Vertex.Info)i.next(); byId.put(v.getId(), v); }
            var boxes = new System.Collections.Generic.List<Vertex.Info>();
            foreach (string name in new[] { "A", "B", "C", "D" })
                boxes.Add((Vertex.Info)byId.get(((GraphElement.Info)names.get(name)).getId()));
            // Every pair of the four boxes is compared once, since j starts after i: that makes
            // six comparisons. java.awt.Rectangle.intersects is false for boxes that only touch,
            // so touching boxes pass.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    Assert.False(new java.awt.Rectangle(boxes[i].getX(), boxes[i].getY(), boxes[i].getWidth(), boxes[i].getHeight())
                        .intersects(new java.awt.Rectangle(boxes[j].getX(), boxes[j].getY(), boxes[j].getWidth(), boxes[j].getHeight())), algorithm + " overlaps");
            for (java.util.Iterator i = laidOut.edgeInfos(); i.hasNext(); )
            {
                var e = (Edge.Info)i.next();
                // The casts assume that each edge body begins and ends with a straight segment.
                // Any other segment type throws InvalidCastException here.
                var first = (EdgeSegmentLine)e.getBody().get(0);
                var last = (EdgeSegmentLine)e.getBody().get(e.getBody().size() - 1);
                // The first segment must leave the edge's start vertex, and the last must enter
                // its end vertex, each within the slack that Within allows.
                Assert.True(Within(first.getOutPoint(), (Vertex.Info)byId.get(e.getStartElementId())), algorithm + " edge start");
                Assert.True(Within(last.getInPoint(), (Vertex.Info)byId.get(e.getEndElementId())), algorithm + " edge end");
            }
        }

        /// <summary>
        /// Scans the store linearly for the vertex whose id matches the named element. Returns null
        /// when the store holds no such vertex.
        /// </summary>
        static java.awt.Rectangle Box(InfoStore store, java.util.Map names, string name)
        {
            for (java.util.Iterator i = store.vertexInfos(); i.hasNext(); )
            {
                var v = (Vertex.Info)i.next();
                if (v.getId().Equals(((GraphElement.Info)names.get(name)).getId()))
                    return new java.awt.Rectangle(v.getX(), v.getY(), v.getWidth(), v.getHeight());
            }
            return null;
        }

        // The partial layout's path: only the named vertices are laid out again, the others stay.
        [Fact]
        public void PartialLayoutMovesOnlyTheNamedNodes()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "node A 80 40", "node B 60 30", "node C 60 30", "node D 50 20", "edge B A", "edge C A", "edge D C" });
            java.util.Map names = new java.util.HashMap();
            LayoutManager manager = IdeHost.Jobs053.LoadGraph(file, names);
            // A request made without an algorithm name uses the engine's default, which gives the
            // baseline for D's box.
            InfoStore full = manager.doLayout(LayoutAccess.getLayoutFactoryManager().getEventFactory().createLayoutRequest());
            java.util.List ids = new java.util.ArrayList();
            foreach (string name in new[] { "A", "B", "C" })
                ids.add(((GraphElement.Info)names.get(name)).getId());
            // D is not in the list, so its box in the partial result must equal its box after the
            // full layout.
            InfoStore partial = manager.doPartialLayout(ids);
            Assert.Equal(Box(full, names, "D"), Box(partial, names, "D"));
            Assert.False(Box(partial, names, "A").intersects(Box(partial, names, "B")));
            Assert.False(Box(partial, names, "B").intersects(Box(partial, names, "C")));
        }

        // Aligning to the left side lines the left edges up: B moves along x to A's, not along y.
        [Fact]
        public void AligningToTheLeftSideMovesAlongX()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "node A 50 20", "node B 50 20" });
            java.util.Map names = new java.util.HashMap();
            LayoutManager manager = IdeHost.Jobs053.LoadGraph(file, names);
            var b = (Vertex.Info)names.get("B");
            // B is placed at (80, 50) and handed to the manager through selectedGroupUpdated.
            // Alignment then starts from that position, not the loaded one.
            b.setPosition(80, 50);
            InfoStore placed = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createInfoStore();
            placed.addVertexInfo(b);
            manager.selectedGroupUpdated(placed);
            java.util.List both = new java.util.ArrayList();
            both.add(((GraphElement.Info)names.get("A")).getId());
            both.add(b.getId());
            InfoStore moved = manager.alignVertices(both, com.tormera.modules.impl.nlayout.Side.LEFT);
            // B takes A's left edge at x 0 and keeps its y of 50. Its size, 50 by 20, stays as the
            // file line gave it.
            Assert.Equal(new java.awt.Rectangle(0, 50, 50, 20), Box(moved, names, "B"));
        }

        /// <summary>
        /// Builds vertex a at (0, 0) and vertex b at (0, 200), each 50 by 50, joined by edge e from
        /// a to b. The id generator is set on the graph so that edges added later, as in the
        /// parallel-link test, take ids from the same generator.
        /// </summary>
        static Graph TwoNodes(out Vertex a, out Vertex b, out Edge e)
        {
            IdeHost.Jobs053.LoadGraph(Path.GetTempFileName(), new java.util.HashMap()); // starts the engine as the job does
            GraphElementFactory f = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
            var ids = LayoutAccess.getLayoutFactoryManager().getIdentificationFactory().createIdGenerator();
            Graph graph = f.createGraph(ids.getWhiteId());
            graph.setIdGenerator(ids);
            graph.addVertex(a = f.createVertex(ids.getWhiteId(), new java.awt.Point(0, 0), new java.awt.Dimension(50, 50)));
            graph.addVertex(b = f.createVertex(ids.getWhiteId(), new java.awt.Point(0, 200), new java.awt.Dimension(50, 50)));
            graph.addEdge(e = f.createEdge(ids.getWhiteId(), a, b));
            // Gives e a route of its own, which the tests that bend it replace with reset.
            e.calculateDefaultBody();
            return graph;
        }

        // Moving the vertex a user-bent link ends at takes the link's end along.
        [Fact]
        public void MovingALinksEndVertexReattachesItsEnd()
        {
            Graph graph = TwoNodes(out Vertex a, out Vertex b, out Edge e);
            GraphElementFactory f = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
            java.util.List body = new java.util.ArrayList();
            // The route leaves a's right side at (50, 25), runs out to x 100, drops to y 225 and
            // comes back to b's right side at (50, 225). The y of 225 is the middle of b, which
            // spans 200 to 250.
            body.add(f.createEdgeSegmentLine(new java.awt.Point(50, 25), new java.awt.Point(100, 25)));
            body.add(f.createEdgeSegmentLine(new java.awt.Point(100, 25), new java.awt.Point(100, 225)));
            body.add(f.createEdgeSegmentLine(new java.awt.Point(100, 225), new java.awt.Point(50, 225)));
            e.getBody().reset(body);
            e.getDescriptor().getConstraints().setConstraint(128, true);
            // b moves to (300, 200), so its new box spans x 300 to 350 and y 200 to 250. The
            // link's last in point must land inside that box.
            LayoutAccess.getUtilManager().getGraphUtil().moveWithSuccessors(graph, b.getId(), new java.awt.Point(300, 200), null);
            java.awt.Point end = e.getBody().getLastCoreSegment().getInPoint();
            Assert.True(end.x >= 300 && end.x <= 350 && end.y >= 200 && end.y <= 250, end.ToString());
        }

        // Elements moved together, an edge listed first, are each moved once.
        [Fact]
        public void TranslatingAnEdgeAndItsVerticesMovesEachOnce()
        {
            Graph graph = TwoNodes(out Vertex a, out Vertex b, out Edge e);
            java.util.List moved = new java.util.ArrayList();
            moved.add(e); moved.add(a); moved.add(b);
            // Shifts the elements by 10 along x. Both vertices start at x 0, so a result of 20
            // would mean a vertex was moved once through the edge and again on its own.
            LayoutAccess.getUtilManager().getGraphUtil().applyParallelTranslationRecursively(moved.iterator(), 10, 0, graph, null);
            Assert.Equal(10, a.getDescriptor().getX());
            Assert.Equal(10, b.getDescriptor().getX());
        }

        // Two links join A and B: deleting one leaves them neighbours, deleting both parts them.
        [Fact]
        public void DeletingOneOfTwoParallelLinksKeepsTheNodesNeighbours()
        {
            Graph graph = TwoNodes(out Vertex a, out Vertex b, out Edge e);
            Edge second = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createEdge(graph.getIdGenerator().getWhiteId(), a, b);
            graph.addEdge(second);
            // Removing e leaves second still joining a and b, so b must stay among a's neighbours
            // until second is deleted too.
            graph.deleteStar(e.getId(), null);
            Assert.True(graph.getIncidentVertices(a.getId()).contains(b));
            graph.deleteStar(second.getId(), null);
            Assert.False(graph.getIncidentVertices(a.getId()).contains(b));
        }

        // A bent link's bounds are those of its route, whatever rectangle they are written into.
        [Fact]
        public void ALinksBoundsAreThoseOfItsRoute()
        {
            Graph graph = TwoNodes(out Vertex a, out Vertex b, out Edge e);
            GraphElementFactory f = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
            java.util.List body = new java.util.ArrayList();
            body.add(f.createEdgeSegmentLine(new java.awt.Point(50, 25), new java.awt.Point(150, 25)));
            body.add(f.createEdgeSegmentLine(new java.awt.Point(150, 25), new java.awt.Point(150, 225)));
            e.getBody().reset(body);
            // The route runs from (50, 25) to (150, 25) to (150, 225). That gives min x 50, min y
            // 25, width 150 - 50 = 100 and height 225 - 25 = 200.
            Assert.Equal(new java.awt.Rectangle(50, 25, 100, 200), e.getBody().getBoundsTo(null));
        }

        /// <summary>
        /// Allows every crossing. Installing it on the geometer changes what mayCombine answers for
        /// crossing lines.
        /// </summary>
        class Permit : CrossPermitter { public bool permitCrossing(Line l1, Line l2) { return true; } }

        // The legacy layouter's geometry: crossing points, and which elements may lie together.
        [Fact]
        public void GeometerFindsCrossingsAndLetsPermittedLinesCross()
        {
            // The two diagonals of the square from 0 to 10 meet at its centre, (5, 5).
            Point cross = Geometer.calculateCrossPoint(0, 0, 10, 10, 0, 10, 10, 0);
            Assert.Equal(5, cross.x);
            Assert.Equal(5, cross.y);
            // The horizontal lines at y 0 and y 5 are parallel, so no crossing point is returned.
            Assert.Null(Geometer.calculateCrossPoint(0, 0, 10, 0, 0, 5, 10, 5));
            var geometer = new Geometer(null);
            Line l1 = new Line(0, 0, 10, 10), l2 = new Line(0, 10, 10, 0);
            Assert.False(geometer.mayCombine(l1, l2));
            Assert.True(geometer.mayCombine(l1, new Line(20, 0, 30, 0)));
            // A point strictly inside the rectangle may not lie with it, but the point (0, 5) on
            // its left edge may.
            Assert.False(geometer.mayCombine(new Point(5, 5), new Rectangle(0, 0, 10, 10)));
            Assert.True(geometer.mayCombine(new Point(0, 5), new Rectangle(0, 0, 10, 10)));
            geometer.setCrossPermitter(new Permit());
            Assert.True(geometer.mayCombine(l1, l2));
            Point moved = new Point(5, 5);
            // The point starts at the rectangle's centre and ends with x 10, the rectangle's right
            // edge.
            geometer.shiftPointForOK(moved, new Rectangle(0, 0, 10, 10), 4);
            Assert.Equal(10, moved.x);
        }

        // The spring embedder's options are described, each with the value the embedder starts from.
        [Fact]
        public void SpringEmbedderDescribesItsOptions()
        {
            var provider = new com.tormera.modules.impl.nlayout.alg.sugiyama.SpringEmbedderPropertyProvider();
            // The cast assumes that the repulsion option is described by a
            // DoublePropertyDescriptor. The option's default is 3.0, and the spring option's
            // default is the text "Simple".
            var repulsion = (com.tormera.modules.nlayout.adjustment.DoublePropertyDescriptor)provider.getPropertyDescriptor("repulsion");
            Assert.Equal(3.0, repulsion.getDefaultValue());
            Assert.Equal("Simple", provider.getPropertyDescriptor("spring").getDefaultValueString());
        }

        // A side-affixed vertex goes to the side of its parent it lies nearest to.
        [Fact]
        public void NearestSideIsTheSideTheVertexLiesOn()
        {
            // The service manager is static state shared with the other tests, so it is set only
            // when no earlier test has set one.
            if (LayoutAccess.getServiceManager() == null) LayoutAccess.setServiceManager(new Elrevia.Together.Diagram.Layout.stub.LServiceManagerWW());
            var util = com.tormera.modules.impl.nlayout.graph.VertexUtil.getVertexUtil();
            var parent = new java.awt.Rectangle(0, 0, 100, 100);
            // The first child spans x 95 to 105, across the parent's right edge at 100. The second
            // spans y -5 to 5, across its top edge at 0.
            Assert.Equal(com.tormera.modules.nlayout.geometry.BoxInfo.RIGHT_SIDE, util.getNearestSide(new java.awt.Rectangle(95, 40, 10, 20), parent, 0.5f));
            Assert.Equal(com.tormera.modules.nlayout.geometry.BoxInfo.TOP_SIDE, util.getNearestSide(new java.awt.Rectangle(40, -5, 20, 10), parent, 0.5f));
        }

        class End : Injection { }

        // Link ends along a side: ordered by barycenter, spread evenly, kept within their bounds.
        [Fact]
        public void InjectionsSolverOrdersEndsAndKeepsThemInBounds()
        {
            var solver = new InjectionsSolver(null);
            solver.setSize(100);
            solver.setMaxOutermostSpace(0);
            // Ordered by bary1, the ends run left (-50), bounded (0), right (50). Only bounded
            // carries limits, 70 to 80.
            End right = new End { bary1 = 50 }, left = new End { bary1 = -50 }, bounded = new End { bary1 = 0, minBound = 70, maxBound = 80 };
            solver.addInjection(right);
            solver.addInjection(left);
            solver.addInjection(bounded);
            // Across size 100, left and right are placed at 25 and 75. The bounded end lies
            // between them by barycenter, but it is held at its minBound of 70.
            solver.solve();
            Assert.Equal(25, left.offset);
            Assert.Equal(75, right.offset);
            Assert.Equal(70, bounded.offset);
        }
    }
}
