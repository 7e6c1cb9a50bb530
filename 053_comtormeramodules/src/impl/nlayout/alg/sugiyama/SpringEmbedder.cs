using System;
using System.Collections;
using Algorithm = com.tormera.modules.nlayout.algorithm.Algorithm;
using ManagerRequest = com.tormera.modules.nlayout.algorithm.ManagerRequest;
using ManagerResponse = com.tormera.modules.nlayout.algorithm.ManagerResponse;
using Edge = com.tormera.modules.nlayout.graph.Edge;
using Graph = com.tormera.modules.nlayout.graph.Graph;
using GraphElement = com.tormera.modules.nlayout.graph.GraphElement;
using GraphElementFactory = com.tormera.modules.nlayout.graph.GraphElementFactory;
using GraphSubset = com.tormera.modules.nlayout.graph.GraphSubset;
using GraphUtil = com.tormera.modules.nlayout.graph.GraphUtil;
using Vertex = com.tormera.modules.nlayout.graph.Vertex;
using GraphElementId = com.tormera.modules.nlayout.identification.GraphElementId;
using IdGenerator = com.tormera.modules.nlayout.identification.IdGenerator;
using ObjectManager = com.tormera.modules.nlayout.util.ObjectManager;
using GraphicalUtil = com.tormera.modules.nlayout.geometry.GraphicalUtil;
using ListUtil = com.tormera.modules.nlayout.geometry.ListUtil;
using LineSegment = com.tormera.modules.nlayout.geometry.LineSegment;
using LayoutAccess = com.tormera.modules.nlayout.LayoutAccess;
using Point = java.awt.Point;
using Dimension = java.awt.Dimension;
using Rectangle = java.awt.Rectangle;
namespace com.tormera.modules.impl.nlayout.alg.sugiyama
{
	using Utilities = com.ms.vjsharp.util.Utilities;
	
	using PropertyManager = com.tormera.modules.nlayout.adjustment.PropertyManager;

	/// <summary> A layout algorithm that scatters the vertexes of each connected
	/// component, then moves them by repelling forces between all vertexes
	/// and attracting forces along the edges. Finally the components are
	/// packed into the visible area.
	/// </summary>
	public class SpringEmbedder:Algorithm
	{
		/// <summary>
		/// Stays SIMPLE unless the spring.kind property names another known kind.
		/// </summary>
		private sbyte myKind = SIMPLE;
		public const sbyte SIMPLE = (sbyte) (0);
		public const sbyte FRUCHTERMAN_RIENGOLD = (sbyte) (1);
		
		/// <summary>
		/// Added to every link's length when computing the ideal edge length, and used as that
		/// length when a component has no links.
		/// </summary>
		private int mySafetyDistance = 100;
		
		/// <summary> indicate the repulsion force between two vertexes</summary>
		private double K = 3;
		/// <summary> indicate the movement</summary>
		private double C = 10.5;
		
		/// <summary> the collection of subGraphs(CCs)</summary>
		private java.util.List myConnectedComponents;
		//vertexes collection of connected components
		private java.util.List[] myVertexCollection;
		//edges collection of connected components
		private java.util.List[] myLinkCollection;
		//average edge length of CCs
		public int[] myMidCCEdgeLength;
		
		//occupation proportion of visible area.
		private double myProportion = 1;
		/// <summary> Used as a temporary object provider.</summary>
		private ObjectManager myOutUtilMng;
		/// <summary> Used as the collector in the whole layout process.</summary>
		private java.util.List myInputBuffer;

		private const sbyte VERTEXES = 1;
		private const sbyte EDGES = 2;
		
		/// <summary> Applies the layout graphically to a limited area to request.
		/// 
		/// </summary>
		/// <param name="request">the request containing the graph and area
		/// specification that will be used in the layout
		/// 
		/// </param>
		/// <param name="response">the response indicating the results of
		/// processing the request
		/// </param>
		/// <returns> true if the layout occurred and was error free,
		/// false otherwise
		/// </returns>
		public virtual bool doLayout(ManagerRequest request, ManagerResponse response)
		{
			if (request == null || response == null)
			{
				return false;
			}
			// The pool is taken here so that the nested doLayout(Graph) sees myOutUtilMng set and
			// leaves releasing it to this method.
			assignAlgDataSource();
			
			try
			{
				Graph graph = request.getGraph();
				// get the properties
				setSpringKind(request.getPropertyManager());
				// change the bounds
				myProportion = request.getVisibleAreaProportion();
				// The proportion must be set before layout because packing uses it as the share of
				// the visible area.
				bool result = doLayout(graph);
				response.setGraph(graph);
				
				return result;
			}
			finally
			{
				releaseAlgDataSource();
			}
		}

        // ------------------------------------------------------------------------
        /// <summary> Used in the graph layout.
        /// 
        /// </summary>
        /// <param name="graph">the graph whose layout is to be calculated
        /// 
        /// </param>
        /// <returns> a boolean label the state whether the layout process executed properly.
        /// </returns>
        /// <seealso cref="Algorithm.doLayout(Graph) Algorithm.doLayout(Graph)">
        /// </seealso>
        public virtual bool doLayout(Graph graph)
        {
            if (graph == null)
            {
                return false;
            }

            // Only the outermost call that took the pool gives it back, so a call made from
            // doLayout(request, response) never releases it early.
            bool ownsDataSource = myOutUtilMng == null;
            if (ownsDataSource) assignAlgDataSource();
            try
            {
                // Order matters: setup fills the per-component lists, the main loop moves vertexes
                // inside each component, and packing then places whole components.
                setup(graph);
                doLayout();
                expandConnectedComponents();
            }
            finally
            {
                if (ownsDataSource) releaseAlgDataSource();
            }
            return true;
        }

        // ------------------------------------------------------------------------

        public virtual bool doLayout(GraphSubset graphSubset)
        {
            if (graphSubset == null)
            {
                return false;
            }
            bool ownsDataSource = myOutUtilMng == null;
            if (ownsDataSource) assignAlgDataSource();
            try
            {
                setup(graphSubset);
                doLayout();
                expandConnectedComponents();
            }
            finally
            {
                if (ownsDataSource) releaseAlgDataSource();
            }

            return true;
        }

        // ------------------------------------------------------------------------
        /// <summary> Calculate the overall layout bounds of each subgraph
        /// and pack them into the visible area.
        /// 
        /// </summary>
        private void expandConnectedComponents()
        {
            int subGraphCount = myConnectedComponents.size();
            Dimension[] subGraphSizes = new Dimension[subGraphCount];
            Rectangle[] subGraphBounds = new Rectangle[subGraphCount];
            GraphUtil graphUtil = LayoutAccess.getUtilManager().getGraphUtil();

            // calculate for overall CCs layout bounds and eventually their sizes
            for (int i = 0; i < subGraphCount; i++)
            {
                GraphSubset subGraph = (GraphSubset)myConnectedComponents.get(i);
                // The rectangle comes from the pool and is tracked in myInputBuffer, so it is
                // handed back on release rather than kept.
                Rectangle cbnds = graphUtil.calculateCumulativeBounds(subGraph.get(VERTEXES), (Rectangle)myOutUtilMng.getObject(java.lang.Class.FromType(typeof(Rectangle)), myInputBuffer));
                subGraphBounds[i] = cbnds;
                subGraphSizes[i] = cbnds.getSize();
            }

            // Now the subgraph sizes are established, and might be packed into one bounding box.
            int margin = 30;
            // Components are packed with a 30-unit gap in both directions.
            Point[] locations = LayoutAccess.getUtilManager().getGraphUtil().packBoxes(subGraphSizes, margin, margin, myProportion);
            for (int i = 0; i < subGraphCount; i++)
            {
                GraphSubset mapObj = (GraphSubset)myConnectedComponents.get(i);

                // Components that are already in place are left alone, which avoids recomputing
                // their edge bodies.
                if (locations[i].Equals(subGraphBounds[i].getLocation()) == false)
                {
                    graphUtil.applyParallelTranslation(
                        mapObj.get(VERTEXES),
                        locations[i].x - subGraphBounds[i].x,
                        locations[i].y - subGraphBounds[i].y);

                    // Edge bodies follow their end vertexes only after this recalculation, so it
                    // has to come after the translation.
                    java.util.Iterator iter = mapObj.get(EDGES);
                    while (iter.hasNext())
                    {
                        ((Edge)iter.next()).getBody().calculateDefaultBody();
                    }
                }
            }
        }

        // ------------------------------------------------------------------------

        private void setup(Graph graph)
        {

            // Each connected component is laid out on its own, and the per-component arrays below
            // are indexed the same way.
            myConnectedComponents = LayoutAccess.getUtilManager().getTopolotyManager().getConnectedComponents(graph);
            int cc_count = myConnectedComponents.size();
            myVertexCollection = new java.util.ArrayList[cc_count];
            myLinkCollection = new java.util.ArrayList[cc_count];
            myMidCCEdgeLength = new int[cc_count];
			
			for (int i = 0; i < myConnectedComponents.size(); i++)
			{
				configureCCData(i);
			}
		}

        // ------------------------------------------------------------------------

        private void setup(GraphSubset graphSubset)
        {
            // A subset is treated as one component, so every array has length 1.
            myConnectedComponents = (java.util.List)myOutUtilMng.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myInputBuffer);
            myConnectedComponents.add(graphSubset);

            myVertexCollection = new java.util.ArrayList[1];
            myLinkCollection = new java.util.ArrayList[1];
            myMidCCEdgeLength = new int[1];
            configureCCData(0);
        }

        // ------------------------------------------------------------------------

        private void configureCCData(int cc)
        {
            GraphSubset gbs = (GraphSubset)myConnectedComponents.get(cc);
            myLinkCollection[cc] = cloneToList(gbs.get(EDGES));
            Rectangle edgesBnds = (Rectangle)myOutUtilMng.getObject(java.lang.Class.FromType(typeof(Rectangle)), myInputBuffer);

            // Compute the average link length.

            for (int i = 0; i < myLinkCollection[cc].size(); i++)
            {
                Edge link = (Edge)myLinkCollection[cc].get(i);

                // Diagonal of the end vertex bounds, for example 30x40 gives 50.
                int st_edge = calcedge(link.getStart().getBoundsTo(edgesBnds));
                int en_edge = calcedge(link.getEnd().getBoundsTo(edgesBnds));

                // Each link adds half of each end's diagonal plus the safety distance, for example
                // 50 and 70 give 25+35+100=160. Integer halves truncate.
                myMidCCEdgeLength[cc] += st_edge / 2 + en_edge / 2 + mySafetyDistance;
            }

            // Average over the links, or the safety distance alone when there are no links, which
            // also avoids dividing by zero.
            myMidCCEdgeLength[cc] =
                myLinkCollection[cc].size() != 0 ?
                myMidCCEdgeLength[cc] / myLinkCollection[cc].size() :
                mySafetyDistance;


            myVertexCollection[cc] = cloneToList(gbs.get(VERTEXES));

            // Vertexes are scattered over a square whose side is 1000 per vertex, for example 3
            // vertexes give 0 to 3000 on each axis.
            int scatterarea = (int)(myVertexCollection[cc].size() * 1000);

            for (int i = 0; i < myVertexCollection[cc].size(); i++)
            {
                Vertex vert = (Vertex)myVertexCollection[cc].get(i);

                vert.getDescriptor().setPosition(
                    Utilities.doubleToInt(java.lang.Math.random() * scatterarea),
                    Utilities.doubleToInt(java.lang.Math.random() * scatterarea));
            }
        }

        //-------------------------------------------------------------------------

        private int calcedge(Rectangle e)
        {
            if (e == null) return 0;
            return Utilities.doubleToInt(Math.Sqrt((e.width * e.width + e.height * e.height)));
        }

        // ------------------------------------------------------------------------

        /// <summary> The main loop of the spring embedder approach to minimizing 
        /// the number of edge crossings.
        /// </summary>
        private void doLayout()
        {
            for (int currentCC = 0; currentCC < myConnectedComponents.size(); currentCC++)
            {
                int currCCSize = myVertexCollection[currentCC].size();
                Point[] Fcsd = new Point[currCCSize];

                for (int i = 0; i < currCCSize; i++)
                    Fcsd[i] = new Point(0, 0);

                // The number of iterations grows with the square of the component size, for
                // example 3 vertexes give 9*22.2, which truncates to 199.
                int times = Utilities.doubleToInt(currCCSize * currCCSize * 22.2);

                for (int phase = 0; phase < times; phase++)
                {
                    // Forces for every vertex are computed before any vertex moves, so all forces
                    // in a phase use the same positions.
                    for (int j = 0; j < currCCSize; j++)
                    {
                        Vertex v = (Vertex) myVertexCollection[currentCC].get(j);
						addNegCForce(v, currentCC, Fcsd[j]);
                    }

                    for (int k = 0; k < currCCSize; k++)
                    {
                        Vertex v = (Vertex)myVertexCollection[currentCC].get(k);
                        // Each force is scaled by C and truncated to an integer, so very small
                        // forces move nothing.
                        v.getDescriptor().setX(v.getDescriptor().getX() + Utilities.doubleToInt(C * Fcsd[k].x));
                        v.getDescriptor().setY(v.getDescriptor().getY() + Utilities.doubleToInt(C * Fcsd[k].y));
                    }
                }
            }
        }

        // ------------------------------------------------------------------------

        /// <summary> The function to be used as the force where two vertexes repel.</summary>
        /// <param name="v">The parameter of the repelling vertex
        /// </param>
        /// <param name="fv">The indicate force.
        /// 
        /// </param>
        private void addNegCForce(Vertex v, int cc, Point fv)
        {
			if (myKind == SIMPLE)
			{
				addNegCForce0(v, cc, fv);
			}
			else if (myKind == FRUCHTERMAN_RIENGOLD)
			{
				addNegCForce1(v, cc, fv);
			}
		}

        // ------------------------------------------------------------------------
        /// <summary> Simple spring embedder approach: require repelling forces from all
        /// vertexes and attracting forces along edges.
        /// 
        /// </summary>
        /// <param name="v">The parameter of the repelling vertex
        /// </param>
        /// <param name="fv">The indicate force.
        /// 
        /// </param>
        private void addNegCForce0(Vertex v, int cc, Point fv)
        {
            // The force is reset here because the Point array is reused across phases.
            fv.x = 0;
            fv.y = 0;

            int xv = v.getDescriptor().getX();
            int yv = v.getDescriptor().getY();
            // Pooled copy of the component's vertexes without v; every vertex left in it after the
            // link loop is treated as repelling.
            java.util.List vertexRepelling = addCloneToList(myVertexCollection[cc], v);

            java.util.List vertexAttracting = null;

            {
                int mid = myMidCCEdgeLength[cc];
                GraphElementId vId = v.getId();

                for (int j = 0; j < myLinkCollection[cc].size(); j++)
                {
                    Edge link = (Edge)myLinkCollection[cc].get(j);
                    // Loops have v at both ends and add no attraction.
                    if (link.isLoop()) continue;

                    Vertex connected =
                        (Vertex) link.getAnotherEndPoint(vId);

                    // A null result means the link does not touch v.
                    if (connected == null) continue;

                    if (vertexAttracting == null)
                    {
                        vertexAttracting = (java.util.List)myOutUtilMng.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myInputBuffer);
                    }

                    // Called before the add, so the new neighbour is shifted off any neighbour
                    // already collected.
                    uniqueAttractedVertex(vertexAttracting, connected);
                    vertexAttracting.add(connected);
                    // A neighbour is attracted only, never also repelled.
                    ListUtil.remove(vertexRepelling, connected);
                    repelForce(connected, fv, xv, yv, true, mid);
                }//end for each link connected
            }

            {
                for (int _i_ = 0; _i_ < vertexRepelling.size(); _i_++)
                {
                    Vertex connected = (Vertex)vertexRepelling.get(_i_);
                    {
                        repelForce(connected, fv, xv, yv, false, -1);
                    }
                }
            }
        }

        // ------------------------------------------------------------------------

        /// <summary> Vertex "repelling" or "attracting" force.</summary>
        /// <param name="forced_vert">the first vertex
        /// </param>
        /// <param name="result_force">the result indicating force
        /// </param>
        /// <param name="x">the x position of the second vertex
        /// </param>
        /// <param name="y">the y position of the second vertex
        /// </param>
        private void repelForce(Vertex forced_vert, Point result_force, int x, int y, bool isAttracted, int coeff)
        {
            int fvx = forced_vert.getDescriptor().getX();
            int fvy = forced_vert.getDescriptor().getY();

            double dist = GraphicalUtil.distance(x, y, fvx, fvy);
            // The attraction is K*ln(dist/mid), which is zero when dist equals mid (for example
            // 160/160). The repulsion falls off as 1/dist squared.
            double force = isAttracted ? K * (Math.Log(dist / coeff)) : -K / (dist * dist);

            // The sum is the force on the vertex at (x,y): positive values move it along the line
            // toward forced_vert, negative ones away from it.
            result_force.x += Utilities.doubleToInt(force * ((fvx - x) / dist));
            result_force.y += Utilities.doubleToInt(force * ((fvy - y) / dist));
        }

        // ------------------------------------------------------------------------

        /// <summary>Checks on whether the list contains a vertex that intersects
        /// Makes forced vertex not instersect with existing vertexes
        /// </summary>
        /// <param name="vertexes">The list of vertexes for checking</param>
        /// <param name="vert">The vertex that we are trying to put into </param>
        private void uniqueAttractedVertex(java.util.List vertexes, Vertex vert)
        {
            if (vertexes.size() == 0) return;

            int x = vert.getDescriptor().getX();
            int y = vert.getDescriptor().getY();
            // Margins are placed to keep vertexes a bit spare.

            int width = vert.getDescriptor().getWidth();
            int height = vert.getDescriptor().getHeight();
            int margin = 20;

            for (int _i_ = 0; _i_ < vertexes.size(); _i_++)
            {
                Vertex connected = (Vertex)vertexes.get(_i_);

                int c_x = connected.getDescriptor().getX();
                int c_y = connected.getDescriptor().getY();
                int c_width = connected.getDescriptor().getWidth();
                int c_height = connected.getDescriptor().getHeight();

				int intersX = Utilities.floatToInt(LineSegment.getIntersectionAmount(x, x + width, c_x, c_x + c_width));
				int intersY = Utilities.floatToInt(LineSegment.getIntersectionAmount(y, y + height, c_y, c_y + c_height));
				  
				// Only an overlap on both axes counts as an intersection of the boxes.
				if (intersX != 0 && intersY != 0)
				{
					// Moves vert away from the other box by the overlap plus a 20-unit margin on
					// each axis.
					int sign_x = x <= c_x?- 1:1;
					vert.getDescriptor().setX(vert.getDescriptor().getX() + (intersX + margin) * sign_x);

					int sign_y = y <= c_y?- 1:1;
					vert.getDescriptor().setY(vert.getDescriptor().getY() + (intersY + margin) * sign_y);
				}
			}
		}

        /// <summary>
        /// return a list which is created from the specified collection with minus a vertex, it will
        /// get the memory from the reserved memory pool maintained by the myOutUtilMng
        /// </summary>
        /// <param name="li">the collection</param>
        /// <param name="vert">the vertex</param>
        private java.util.List addCloneToList(java.util.List li, Vertex vert)
        {
            // The list comes from the pool and is recorded in myInputBuffer, so it lives until
            // releaseAlgDataSource.
            java.util.List result = (java.util.List)myOutUtilMng.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myInputBuffer);
            ListUtil.addAll(result, li);
            ListUtil.remove(result, vert);
            return result;
        }

        /// <summary> FR_SPRING_EMBEDDER
        /// 
        /// </summary>
        /// <param name="v">The parameter of the repelling vertex
        /// </param>
        /// <param name="fv">The indicate force.
        /// 
        /// </param>
        private void addNegCForce1(Vertex v, int cc, Point fv)
        {
            //Dummy implementation
        }

        // ------------------------------------------------------------------------

		private java.util.List cloneToList(java.util.Iterator enumerator)
		{
			// Pooled ArrayList, so components can be read by index.
			java.util.List result = (java.util.List)myOutUtilMng.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myInputBuffer);
			while (enumerator.hasNext())
			{
				result.add(enumerator.next());
			}
			return result;
		}

        // ------------------------------------------------------------------------
        /// <summary>Releases the allocated space back to the object pool </summary>
        private void releaseAlgDataSource()
        {
            // Returns every pooled object gathered during the layout, then the buffer itself. The
            // null check lets this run more than once.
            if (myOutUtilMng != null)
            {
                myOutUtilMng.addAllObjects(myInputBuffer.iterator());
                myOutUtilMng.addObject(myInputBuffer);
                myOutUtilMng = null;
                myInputBuffer = null;
            }
        }

        // ------------------------------------------------------------------------

        /// <summary>
        ///  Reads the spring kind option. Its valid values are "Simple" and
        ///  "FR" (fruchterman &amp; riengold).
        /// </summary>
        internal void setSpringKind(PropertyManager properties)
        {
            // Values other than "Simple" and "FR" leave the current kind unchanged.
            if (properties.getValue(Constants.KIND_OF_SPRING_ON, Constants.KIND_OF_SPRING_DF).Equals("Simple"))
            {
				myKind = SIMPLE;
			}
			else if (properties.getValue(Constants.KIND_OF_SPRING_ON, Constants.KIND_OF_SPRING_DF).Equals("FR"))
			{
				myKind = FRUCHTERMAN_RIENGOLD;
			}
		}
		
        // ------------------------------------------------------------------------

        /// <summary>Gets the memory for the result collector from the pool </summary>
        private void assignAlgDataSource()
        {
            myOutUtilMng = LayoutAccess.getUtilManager().getObjectManager();
            // The buffer collects every object later taken from the pool, so all of them can be
            // returned together.
            myInputBuffer = (java.util.List)myOutUtilMng.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
        }

        // ------------------------------------------------------------------------

        // EXECUTED ONLY TO TEST THIS MODULE
        public static void main(System.String[] s)
        {
            GraphElementFactory gef = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
            IdGenerator idGen = LayoutAccess.getLayoutFactoryManager().getIdentificationFactory().createIdGenerator();

            Graph graph = gef.createGraph(idGen.getWhiteId());
            graph.setIdGenerator(idGen);

            Vertex v_1 = gef.createVertex(idGen.getWhiteId(), new Point(10, 10), new Dimension(50, 50));
            Vertex v_2 = gef.createVertex(idGen.getWhiteId(), new Point(10, 10), new Dimension(20, 50));
            Vertex v_3 = gef.createVertex(idGen.getWhiteId(), new Point(10, 10), new Dimension(50, 20));

            graph.addVertex(v_1);
            graph.addVertex(v_2);
            graph.addVertex(v_3);


            Edge link_1 = gef.createEdge(
                idGen.getWhiteId(), v_1, v_2,
                null,
                null);
            Edge link_3 = gef.createEdge(
                idGen.getWhiteId(), v_2, v_3,
                null,
                null);
            Edge link_2 = gef.createEdge(
                idGen.getWhiteId(), v_3, v_1,
                null,
                null);

            graph.addEdge(link_1);
            graph.addEdge(link_3);
            graph.addEdge(link_2);

            SpringEmbedder springEmbedder = new SpringEmbedder();
            springEmbedder.doLayout(graph);
            Utilities.cleanupAfterMainReturns();
        }
    }
}
