/*
 * Places the points where edges meet their vertices in two phases. assignInjectionsSides must run
 * first. For each edge it picks a way, then derives from levels and positions which numbered side
 * of each end vertex the edge attaches to, and marks both offsets unknown. assignInjections then
 * makes repeated passes over every vertex side. Each visit builds one MyInjection per attached
 * edge or edge group, solves them with the shared InjectionsSolver and writes the offsets back.
 * Offsets stored at one vertex become barycentres for the opposite ends later on, and only the
 * first pass narrows bounds to the facing vertex.
 */
using System;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
    public sealed class InjectionsAssigner
    {
        /// <summary>
        /// Solver entry that records its edge or group and, for a single edge, whether it is the
        /// source end, so storeOffsets can write the result back.
        /// </summary>
        private sealed class MyInjection : Injection
        {
            public EdgeBase edgeBase;
            public bool srcFlag;
            public MyInjection(Edge edge, bool srcFlag)
            {
                edgeBase = edge;
                this.srcFlag = srcFlag;
            }

            public MyInjection(EdgesGroup edgesGroup)
            {
                edgeBase = edgesGroup;
                srcFlag = false;
            }
        }

        private Optioner myOptioner;
        private InjectionsSolver mySolver;
        private Vertex[] myVertices;
        private Edge[] myEdges;
        private Vertex[][] myLevels;
        /// <summary>
        /// One-based pass number; only pass 1 applies the overlap bounds in the add methods.
        /// </summary>
        private int myPass;
        /// <summary>
        /// Restarted for each vertex side; each self-loop injection takes the next value so that
        /// their attractor offsets differ.
        /// </summary>
        private int myAttractorIndex;
        public InjectionsAssigner(Optioner optioner)
        {
            myVertices = null;
            myEdges = null;
            myLevels = null;
            myPass = 0;
            myAttractorIndex = 0;
            myOptioner = optioner;
            mySolver = new InjectionsSolver(myOptioner);
        }

        public void assignInjectionsSides(Vertex[] vertices, Edge[] edges, Vertex[][] levels)
        {
            InjectionsAssigner injectionsAssigner = this;
            myVertices = vertices;
            myEdges = edges;
            myLevels = levels;
            for (int i = 0; i < myEdges.Length; i++)
            {
                Edge edge = myEdges[i];
                // chooseWay must come first because assignInjectSides maps self-loops to sides by
                // way. chooseWay also reads neighbouring edges' way: edges earlier in myEdges
                // already carry their new value, while later ones keep their previous one.
                edge.way = injectionsAssigner.chooseWay(edge);
                injectionsAssigner.assignInjectSides(edge);
                // The value -1 means the offset is unsolved, and the add methods ignore it until
                // storeOffsets replaces it.
                edge.srcOffset = edge.dstOffset = -1;
            }

        }

        public void assignInjections(Vertex[] vertices, Edge[] edges, Vertex[][] levels)
        {
            InjectionsAssigner injectionsAssigner = this;
            myVertices = vertices;
            myEdges = edges;
            myLevels = levels;
            myPass = 1;
            // Each pass revisits every vertex, so offsets solved late in one pass inform earlier
            // vertices in the next pass.
            while (myPass <= myOptioner.nInjectionsAssignerPasses)
            {
                for (int i = 0; i < myVertices.Length; i++)
                {
                    Vertex vertex = myVertices[i];
                    // Sides 3 and 4 are solved along the vertex width, and sides 1 and 2 along its
                    // height.
                    injectionsAssigner.assignWidthSideInjections(vertex, 3);
                    injectionsAssigner.assignWidthSideInjections(vertex, 4);
                    injectionsAssigner.assignHeightSideInjections(vertex, 1);
                    injectionsAssigner.assignHeightSideInjections(vertex, 2);
                }

                myPass++;
            }

        }

        private void assignWidthSideInjections(Vertex vertex, int side)
        {
            InjectionsAssigner injectionsAssigner = this;
            mySolver.setSize(vertex.getWidth());
            // Example: width 80, height 40 and 25 percent give 10; the integer division truncates.
            int j = System.Math.Min(vertex.getWidth(), vertex.getHeight()) * myOptioner.nOutermostSpacePercents / 100;
            mySolver.setMaxOutermostSpace(j);
            // The solver is shared, so it is reset and the attractor index restarted for every
            // vertex side.
            mySolver.resetInjections();
            myAttractorIndex = 0;

            Link[] links = vertex.myLinks;
            for (int k = 0; k < links.Length; k++)
            {
                Edge edge = links[k].myEdge;
                if (edge.vertex1 == vertex && edge.srcInject == side)
                {
                    injectionsAssigner.addWidthSideInjection(edge, true);
                }

                if (edge.vertex2 == vertex && edge.dstInject == side)
                {
                    // A grouped destination end yields one injection for the whole group. The scan
                    // adds it only at the first link whose edge belongs to that group, so three
                    // grouped edges here produce a single entry.
                    EdgesGroup edgesGroup = edge.myGroup;
                    if (edgesGroup == null)
                    {
                        injectionsAssigner.addWidthSideInjection(edge, false);
                    }
                    else
                    {
                        int l = 0;
                        do
                        {
                            if (l >= k)
                            {
                                break;
                            }

                            if (links[l].myEdge.myGroup == edgesGroup)
                            {
                                break;
                            }

                            l++;
                        } while (true);
                        if (l == k)
                        {
                            injectionsAssigner.addGroupInjection(edgesGroup);
                        }
                    }
                }
            }
            // solve runs only after every injection is added; storeOffsets then reads the results
            // back.
            mySolver.solve();
            injectionsAssigner.storeOffsets();
        }

        private void assignHeightSideInjections(Vertex vertex, int side)
        {
            InjectionsAssigner injectionsAssigner = this;
            // Dummy vertices get no height-side injections, although their width sides are still
            // solved.
            if (vertex.isDummy)
            {
                return;
            }

            mySolver.setSize(vertex.getHeight());
            int j = System.Math.Min(vertex.getWidth(), vertex.getHeight()) * myOptioner.nOutermostSpacePercents / 100;
            mySolver.setMaxOutermostSpace(j);
            mySolver.resetInjections();
            myAttractorIndex = 0;

            Link[] links = vertex.myLinks;
            for (int k = 0; k < links.Length; k++)
            {
                Link link = links[k];
                Edge edge = link.myEdge;
                if (edge.vertex1 == vertex && edge.srcInject == side)
                {
                    injectionsAssigner.addHeightSideInjection(edge, true);
                }

                if (edge.vertex2 == vertex && edge.dstInject == side)
                {
                    injectionsAssigner.addHeightSideInjection(edge, false);
                }
            }
            mySolver.solve();
            injectionsAssigner.storeOffsets();
        }

        private void addWidthSideInjection(Edge edge, bool srcFlag)
        {
            // vertex is the end being placed, and vertex1 is the opposite end.
            Vertex vertex = !srcFlag ? edge.vertex2 : edge.vertex1;
            Vertex vertex1 = !srcFlag ? edge.vertex1 : edge.vertex2;
            InjectionsAssigner.MyInjection myInjection = new InjectionsAssigner.MyInjection(edge, srcFlag);
            if (vertex1 != vertex)
            {
                int i = vertex.getLeft();
                int j = vertex.getRight();
                int k = vertex1.getLeft();
                int l = vertex1.getRight();
                // On pass 1 an ungrouped edge is confined to where the opposite vertex overlaps
                // this one, measured from this vertex's left. Example: this vertex spans 100..200
                // and the other 150..300, giving bounds 50..100. When there is no overlap, the
                // bounds are left open.
                if (myPass == 1 && edge.myGroup == null)
                {
                    myInjection.minBound = System.Math.Max(k - i, 0);
                    myInjection.maxBound = System.Math.Min(l - i, j - i);
                    if (myInjection.maxBound < myInjection.minBound)
                    {
                        myInjection.minBound = int.MinValue;
                        myInjection.maxBound = int.MaxValue;
                    }
                }
                // The barycentre is the opposite vertex's left relative to this one, shifted by
                // the opposite end's offset once it is known. An ungrouped edge then also prefers
                // exactly that offset, which lines both ends up.
                myInjection.bary1 = k - i;
                if (srcFlag)
                {
                    if (edge.dstOffset != -1)
                    {
                        myInjection.bary1 = myInjection.bary1 + edge.dstOffset;
                        if (edge.myGroup == null)
                        {
                            myInjection.bestOffset = myInjection.bary1;
                        }
                    }
                }
                else
                {
                    if (edge.srcOffset != -1)
                    {
                        myInjection.bary1 = myInjection.bary1 + edge.srcOffset;
                        if (edge.myGroup == null)
                        {
                            myInjection.bestOffset = myInjection.bary1;
                        }
                    }
                }
            }
            else
            {
                // A self-loop has no opposite position, so it is attracted to an extreme: near
                // int.MinValue for way 3 or 5, otherwise near int.MaxValue. It steps by
                // myAttractorIndex so that several loops stay distinct.
                myInjection.attractorFlag = true;
                if (edge.way == 3 || edge.way == 5)
                {
                    myInjection.bary1 = myInjection.attractorOffset = int.MinValue + myAttractorIndex;
                }
                else
                {
                    myInjection.bary1 = myInjection.attractorOffset = int.MaxValue - myAttractorIndex;
                }
                myAttractorIndex++;
            }
            myInjection.leftIconSpace = IconSpacing.calculateInjectionIconsSpace(edge, srcFlag, 3);
            myInjection.rightIconSpace  = IconSpacing.calculateInjectionIconsSpace(edge, srcFlag, 4);
            mySolver.addInjection(myInjection);
        }

        private void addGroupInjection(EdgesGroup edgesGroup)
        {
            Vertex vertex = edgesGroup.vertex2;
            InjectionsAssigner.MyInjection myInjection = new InjectionsAssigner.MyInjection(edgesGroup);
            int i = vertex.getLeft();
            int j = vertex.getRight();
            Edge[] groupEdges = edgesGroup.myEdges;
            int k = 0;
            int l = int.MaxValue;
            int max = int.MinValue;

            // Gathers each member's opposite X, its source vertex's left plus its source offset
            // when known, as a sum, a minimum and a maximum.
            for (int i1 = 0; i1 < groupEdges.Length; i1++)
            {
                Edge edge = groupEdges[i1];
                Vertex vertex1 = edge.vertex1;
                int j1 = vertex1.getLeft();
                if (edge.srcOffset != -1)
                {
                    j1 += edge.srcOffset;
                }
                k += j1;
                l = System.Math.Min(l, j1);
                max = System.Math.Max(max, j1);
            }

            // Integer average. Example: opposite X values 100 and 150 with this vertex spanning
            // 120..220 give bary1 5 and bounds 0..30, because 100 - 120 is clamped to 0.
            k /= groupEdges.Length;
            myInjection.bary1 = k - i;
            myInjection.minBound = System.Math.Max(l - i, 0);
            myInjection.maxBound = System.Math.Min(max - i, j - i);
            if (myInjection.maxBound < myInjection.minBound)
            {
                myInjection.minBound = int.MinValue;
                myInjection.maxBound = int.MaxValue;
            }
            myInjection.leftIconSpace  = IconSpacing.calculateInjectionIconsSpace(edgesGroup, 3);
            myInjection.rightIconSpace = IconSpacing.calculateInjectionIconsSpace(edgesGroup, 4);
            mySolver.addInjection(myInjection);
        }

        private void addHeightSideInjection(Edge edge, bool srcFlag)
        {
            InjectionsAssigner injectionsAssigner = this;
            Vertex vertex = !srcFlag ? edge.vertex2 : edge.vertex1;
            Vertex vertex1 = !srcFlag ? edge.vertex1 : edge.vertex2;
            InjectionsAssigner.MyInjection myInjection = new InjectionsAssigner.MyInjection(edge, srcFlag);
            // The edge's way selects the obstacle search direction; getObstacleBound throws for
            // any way other than 1 or 2.
            int i = edge.way;
            int j = vertex.getTop();
            if (vertex1 != vertex)
            {
                // The distance along the level is negated for way 1. bary2 is the opposite
                // vertex's top relative to this top, plus the opposite offset when known.
                myInjection.bary1 = System.Math.Abs(vertex1.absPos - vertex.absPos);
                if (i == 1)
                {
                    myInjection.bary1 = -myInjection.bary1;
                }
                myInjection.bary2 = vertex1.getTop() - j;
                bool flag = false;
                if (srcFlag)
                {
                    if (edge.dstOffset != -1)
                    {
                        myInjection.bary2 = myInjection.bary2 + edge.dstOffset;
                        flag = true;
                    }
                }
                else
                {
                    if (edge.srcOffset != -1)
                    {
                        myInjection.bary2 = myInjection.bary2 + edge.srcOffset;
                        flag = true;
                    }
                }
                int k = injectionsAssigner.getObstacleBound(vertex, vertex1, i);
                // If obstacles between the vertices already cover the whole side (a bound at or
                // past the height for way 2, or at or below 0 for way 1), the injection is only
                // attracted to the bound. Otherwise way 2 allows bound..height and way 1 allows
                // 0..bound.
                if (i == 2 && k >= vertex.getHeight() || i == 1 && k <= 0)
                {
                    myInjection.attractorFlag = true;
                    myInjection.attractorOffset = k;
                }
                else
                {
                    if (i == 2)
                    {
                        myInjection.minBound = k;
                        myInjection.maxBound = vertex.getHeight();
                    }
                    else
                    {
                        myInjection.minBound = 0;
                        myInjection.maxBound = k;
                    }
                    // With the opposite offset known, the injection is attracted to it and also
                    // prefers it when it lies within the bounds.
                    if (flag)
                    {
                        myInjection.attractorFlag = true;
                        myInjection.attractorOffset = myInjection.bary2;
                        if (myInjection.minBound <= myInjection.bary2 && myInjection.bary2 <= myInjection.maxBound)
                        {
                            myInjection.bestOffset = myInjection.bary2;
                        }
                    }
                    else if (myPass == 1)
                    {
                        // Without it, pass 1 narrows the bounds to the opposite vertex's vertical
                        // extent, but only when the intersection is not empty.
                        int l = System.Math.Max(myInjection.minBound, vertex1.getTop() - j);
                        int i1 = System.Math.Min(myInjection.maxBound, vertex1.getBottom() - j);
                        if (l <= i1)
                        {
                            myInjection.minBound = l;
                            myInjection.maxBound = i1;
                        }
                    }
                }
            }
            else
            {
                myInjection.attractorFlag = true;
                // Self-loops on height sides go near int.MinValue for way 3 or 4, and near
                // int.MaxValue otherwise.
                if (i == 3 || i == 4)
                {
                    myInjection.bary1 = myInjection.attractorOffset = int.MinValue + myAttractorIndex;
                }
                else
                {
                    myInjection.bary1 = myInjection.attractorOffset = int.MaxValue - myAttractorIndex;
                }
                myAttractorIndex++;
            }
            myInjection.leftIconSpace   = IconSpacing.calculateInjectionIconsSpace(edge, srcFlag, 1);
            myInjection.rightIconSpace  = IconSpacing.calculateInjectionIconsSpace(edge, srcFlag, 2);
            mySolver.addInjection(myInjection);
        }

        /// <summary>
        /// Writes each solved offset back: an edge end according to srcFlag, or a group to its own
        /// dstOffset and to every member's dstOffset so that later barycentres see it. The cast
        /// holds because only this class adds injections after each reset.
        /// </summary>
        private void storeOffsets()
        {
            for (int i = 0; i < mySolver.getInjectionCount(); i++)
            {
                InjectionsAssigner.MyInjection myInjection = (InjectionsAssigner.MyInjection)mySolver.getInjection(i);
                if (myInjection.edgeBase is Edge)
                {
                    Edge edge = (Edge)myInjection.edgeBase;
                    if (myInjection.srcFlag)
                    {
                        edge.srcOffset = myInjection.offset;
                    }
                    else
                    {
                        edge.dstOffset = myInjection.offset;
                    }

                }
                else if (myInjection.edgeBase is EdgesGroup)
                {
                    EdgesGroup edgesGroup = (EdgesGroup)myInjection.edgeBase;
                    edgesGroup.dstOffset = myInjection.offset;
                    Edge[] groupEdges = edgesGroup.myEdges;
                    for (int j = 0; j < groupEdges.Length; j++)
                    { 
                        Edge edge3 = groupEdges[j];
                        edge3.dstOffset = myInjection.offset;
                    }
                }
                else
                { 
                    throw new java.lang.RuntimeException("IJA001(unknown edge instance)");
                }
            }

        }

        /// <summary>
        /// Scans the non-dummy vertices strictly between the two ends and returns an offset from
        /// this vertex's top. For way 2 it takes the largest bottom plus bottomExt plus
        /// nRectanglesSpace; for way 1, the smallest top minus topExt minus that spacing. Example:
        /// top 100, an obstacle bottom of 130, bottomExt 5 and spacing 10 give 45. With no obstacle
        /// it returns int.MinValue for way 2 and int.MaxValue for way 1.
        /// </summary>
        private int getObstacleBound(Vertex vertex, Vertex vertex1, int i)
        {
            if (i != 1 && i != 2)
            {
                throw new java.lang.RuntimeException("IJA002(bad way)");
            }

            int j = vertex.level;
            int k = vertex.absPos;
            int l = vertex1.absPos;
            int i1 = System.Math.Min(k, l);
            int j1 = System.Math.Max(k, l);
            int k1 = vertex.getTop();
            int l1 = vertex.getHeight();
            int i2 = i != 2 ? int.MaxValue : int.MinValue;
            Vertex[] vertex2 = myLevels[j];
            for (int j2 = i1 + 1; j2 < j1; j2++)
            {
                Vertex vertex3 = vertex2[j2];
                if (vertex3.isDummy)
                {
                    continue;
                }

                if (i == 2)
                {
                    i2 = System.Math.Max(i2, vertex3.getBottom() + vertex3.bottomExt + myOptioner.nRectanglesSpace - k1);
                    if (i2 >= l1)
                    {
                        return i2;
                    }

                }
                else
                {
                    i2 = System.Math.Min(i2, vertex3.getTop() - vertex3.topExt - myOptioner.nRectanglesSpace - k1);
                    if (i2 <= 0)
                    {
                        return i2;
                    }
                }
            }


            return i2;
        }

        /// <summary>
        /// Returns -1 between levels and 6 for self-loops. Otherwise it counts links of the
        /// vertices strictly between the ends: links to a smaller level and way-1 same-level edges
        /// reaching outside the span add to j1, while larger-level links and way-2 edges add to k1.
        /// Way 1 wins only when j1 is strictly smaller, so ties give 2.
        /// </summary>
        private int chooseWay(Edge edge)
        {
            Vertex vertex = edge.vertex1;
            Vertex vertex1 = edge.vertex2;
            if (vertex.level != vertex1.level)
            {
                return -1;
            }
            if (vertex == vertex1)
            {
                return 6;
            }
            int i = vertex.level;
            Vertex[] vertex2 = myLevels[i];
            int j = vertex.absPos;
            int k = vertex1.absPos;
            int l = System.Math.Min(j, k);
            int i1 = System.Math.Max(j, k);
            int j1 = 0;
            int k1 = 0;
            for (int l1 = l + 1; l1 < i1; l1++)
            {
                Vertex vertex3 = vertex2[l1];
                Link[] links = vertex3.myLinks;
                for (int i2 = 0; i2 < links.Length; i2++)
                {
                    Link link = links[i2];
                    Vertex vertex4 = link.myVertex;
                    if (vertex4.level == i)
                    {
                        int j2 = vertex4.absPos;
                        if (j2 < l || j2 > i1)
                        {
                            int k2 = link.myEdge.way;
                            if (k2 == 1)
                            { 
                                j1++;
                            }
                            else if (k2 == 2)
                            { 
                                k1++;
                            }
                        }
                        continue;
                    }
                    if (vertex4.level > i)
                    {
                        k1++;
                    }
                    else
                    {
                        j1++;
                    }
                }
            }

            if (j1 < k1)
            {
                return 1;
            }
            if (k1 < j1)
            {
                return 2;
            }
            return 2;
        }

        /// <summary>
        /// Between levels, the end with the smaller level uses side 4 and the other end side 3. On
        /// one level, the end with the smaller absPos uses side 2 and the other side 1. A self-loop
        /// takes its pair from way, e.g. way 6 gives 4 and 2; any unlisted way throws.
        /// </summary>
        private void assignInjectSides(Edge edge)
        {
            Vertex vertex = edge.vertex1;
            Vertex vertex1 = edge.vertex2;
            int i = vertex.level;
            int j = vertex1.level;
            if (i < j)
            {
                edge.srcInject = 4;
                edge.dstInject = 3;
                return;
            }
            if (j < i)
            {
                edge.srcInject = 3;
                edge.dstInject = 4;
                return;
            }
            int k = vertex.absPos;
            int l = vertex1.absPos;
            if (k < l)
            {
                edge.srcInject = 2;
                edge.dstInject = 1;
                return;
            }
            if (l < k)
            {
                edge.srcInject = 1;
                edge.dstInject = 2;
                return;
            }
            int i1 = edge.way;
            switch (i1)
            {
                case 3:
                    edge.srcInject = 3;
                    edge.dstInject = 1;
                    break;
                case 5:
                    edge.srcInject = 4;
                    edge.dstInject = 1;
                    break;
                default:
                    switch (i1)
                    {
                        case 4:
                            edge.srcInject = 3;
                            edge.dstInject = 2;
                            break;
                        case 6:
                            edge.srcInject = 4;
                            edge.dstInject = 2;
                            break;
                        default:
                            throw new java.lang.RuntimeException("IJA003(undefined way)");
                    }
                    break;
            }
        }
    }
}
