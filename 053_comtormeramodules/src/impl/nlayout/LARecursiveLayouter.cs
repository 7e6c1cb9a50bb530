/*
 * Lays out a graph, or part of one, by building a separate copy graph, simplifying it, laying out
 * each vertex's children and copying the result back onto the original graph. On the copy,
 * side-affixed vertices and labels are taken out, edges that end on other edges are split with
 * zero-sized separator vertices, and edges whose ends lie deeper than the edge's parent are
 * reattached to direct children. Children are then arranged through the layout manager's algorithm
 * wrapper, or by box packing when there are no edges, deepest levels first if the recursive option
 * is on. The restore steps then undo those changes in reverse order, and relocateElements
 * transfers positions, sizes and edge bodies to the original graph. One shared instance serves
 * every run: init stores the inputs, doAction runs the pipeline, and its finally block calls
 * releaseData; pooled maps, lists and rectangles are recorded in trashCan so they can be handed
 * back to the object manager.
 */
namespace com.tormera.modules.impl.nlayout
{
	using System;
	using java.util;
	using java.awt;
	using System.Text;
	using com.ms.vjsharp.util;
	using com.tormera.modules.nlayout;
	using com.tormera.modules.nlayout.util;
	using com.tormera.modules.nlayout.graph;
	using com.tormera.modules.nlayout.@event;
	using com.tormera.modules.impl.nlayout.util;
	using com.tormera.modules.impl.nlayout.graph;
	using com.tormera.modules.impl.nlayout.graph.edge;
	using com.tormera.modules.impl.nlayout.algorithm;
	using com.tormera.modules.nlayout.graph.edge;
	using com.tormera.modules.nlayout.algorithm;
	using com.tormera.modules.nlayout.geometry;
	using com.tormera.modules.nlayout.identification;
	using com.tormera.modules.nlayout.adjustment;

	/// <summary>
	/// This class checks the structure of the graph,
	/// replaces semi-edges with separators,
	/// simplifyes simple edges, and launches layouter
	/// of global graph and layouters of subgraphs.
	/// In the end layouter restores the whole graph.
	/// </summary>
	public partial class LARecursiveLayouter : LayoutActionCenter.Action
	{
		/// <summary> This method cleares internal temporal data (must be
		/// called after using the layouter)
		/// </summary>
		private void  releaseData()
		{
			// objectManager and trashCan are set only by init when a graph was supplied, so
			// without a graph there is nothing pooled to return. Every pooled object recorded in
			// trashCan is handed back first, then the list itself.
			if (objectManager != null)
			{
				objectManager.addAllObjects(trashCan.iterator());
				objectManager.addObject(trashCan);
				this.trashCan = null;
				this.objectManager = null;
			}
			// All per-run state is dropped so the shared instance starts clean on its next init.
			// subgraphRatio goes back to 1.0, the same default init uses for a null ratio.
			// process_is_recursive, adjustInnerSizes and gap are left alone because b() reads them
			// again on every init.
			this.nodeToNodeMap = null;
			this.copyToNodeMap = null;
			this.separatorsOfEdge = null;
			this.substitutesOfSeparators = null;
			this.simplifiedEdges = null;
			this.originalsOfLastParts = null;
			this.incidentEdgesOfSeparators = null;
			this.removedStars = null;
			this.substitutedEdges = null;
			this.rigidSetEdges = null;
			this.rigidSetVertex = null;
			this.rigidSetPosition = null;
			this.partialSetBounds = null;
			this.detachedEdges = null;
			this.insets = null;
			this.loopEdges = null;
			this.printOptions = null;
			this.subgraphRatio = 1.0d;
			this.layouterName = null;
			this.deepLayoutingGraph = null;
			this.graph = null;
			this.layoutManager = null;
			this.CKP = null;
			this.elementsToSave = null;
			this.elementsToLayout = null;
			this.logBuffer = null;
		}
		
        /// <summary>
        /// Creates the instance on the first call and returns that same object every time after.
        /// Its fields therefore carry over between runs, so init must be called before each
        /// doAction.
        /// </summary>
        public static LARecursiveLayouter getRecursiveLayouter()
        {
            if (instance == null)
            {
                instance = new LARecursiveLayouter();
            }
            return instance;
        }

        /// <summary> This class stores bounds (left, top, right and bottom) of a node
        /// content. Inset of C object inside B object is a difference
        /// between bounds of B and inner bounds of C.
        /// </summary>
        private class Inset
        {
            /// <summary>
            /// Amounts by which a parent vertex is grown on each side to make room for its
            /// side-affixed content. Both include methods only ever raise these values with Max, so
            /// they start at zero and keep the largest overhang found among all children of one
            /// parent.
            /// </summary>
            public int left;
            public int top;
            public int right;
            public int bottom;
			
			/// <summary>
			/// True for a fresh or cleared inset, where no side needs any extra space.
			/// </summary>
			public virtual bool isInane()
			{
				return left == 0 && top == 0 && right == 0 && bottom == 0;
			}
			
			/// <summary>
			/// Measures how far the child, or the content inside it (inner), sticks out past each
			/// edge of the parent, and keeps only positive overhangs. Example: parent x=100 w=50,
			/// child x=90 w=20, inner x=95 w=10 gives left = 100 - min(90,95) = 10, and right =
			/// max(105,110) - 150 = -40, which is ignored.
			/// </summary>
			public virtual void  includeDirectly(Vertex.Descriptor child, Vertex.Descriptor parent, Rectangle inner)
			{
				int childsLeftInset = parent.getX() - System.Math.Min(child.getX(), inner.x);
				int childsTopInset = parent.getY() - System.Math.Min(child.getY(), inner.y);
				int childsRightInset = System.Math.Max(inner.x + inner.width, child.getX() + child.getWidth()) - (parent.getX() + parent.getWidth());
				int childsBottomInset = System.Math.Max(inner.y + inner.height, child.getY() + child.getHeight()) - (parent.getY() + parent.getHeight());
				if (childsLeftInset > 0)
				{
					left = System.Math.Max(left, childsLeftInset);
				}
				if (childsTopInset > 0)
				{
					top = System.Math.Max(top, childsTopInset);
				}
				if (childsRightInset > 0)
				{
					right = System.Math.Max(right, childsRightInset);
				}
				if (childsBottomInset > 0)
				{
					bottom = System.Math.Max(bottom, childsBottomInset);
				}
			}
			
			/// <summary> Gets desired gap around each child vertex, considering visibleAreaProportion
			/// constraint and bounds of inner vertices (bounds of vertices inside child)
			/// </summary>
			public virtual void  bound(Vertex.Descriptor child, Vertex.Descriptor parent, Rectangle inner)
			{
				// The margins are the child's size scaled by its visibleAreaProportion constraint,
				// plus however far the inner content extends beyond the child on that side. The
				// parent's position does not enter the result. Example: child x=100 w=40 with
				// proportion 0.5 and inner x=90 gives left = max(left, 20 + 10) = 30.
				double visibleAreaProportion = child.getConstraints().getFloatConstraint(1);
				int horizontalMargin = Utilities.doubleToInt(child.getWidth() * visibleAreaProportion);
				int verticalMargin = Utilities.doubleToInt(child.getHeight() * visibleAreaProportion);
				left = System.Math.Max(left, horizontalMargin + System.Math.Max(0, child.getX() - inner.x));
				right = System.Math.Max(right, horizontalMargin + System.Math.Max(0, inner.x + inner.width - (child.getX() + child.getWidth())));
				top = System.Math.Max(top, verticalMargin + System.Math.Max(0, child.getY() - inner.y));
				bottom = System.Math.Max(bottom, verticalMargin + System.Math.Max(0, inner.y + inner.height - (child.getY() + child.getHeight())));
			}
			
			/// <summary>
			/// Used for log output, producing text such as "[l, t, r, b] = [10, 0, 5, 0]".
			/// </summary>
			public override System.String ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb = sb.Append("[l, t, r, b] = [").Append(left);
				sb = sb.Append(", ").Append(top);
				sb = sb.Append(", ").Append(right);
				sb = sb.Append(", ").Append(bottom).Append("]");
				return sb.ToString();
			}
		}
		
		/// <summary> Creates and clears the inset objects kept by the object manager.</summary>
        public class InsetGuardian : ObjectManager.Guardian
        {
            /// <summary>
            /// Zeroes every side so that a reused Inset starts from nothing; the Max accumulation
            /// in includeDirectly and bound depends on this.
            /// </summary>
            public virtual void clear(System.Object o)
            {
                Inset inset = (Inset)o;
                inset.left = 0;
                inset.top = 0;
                inset.right = 0;
                inset.bottom = 0;
            }

            /// <summary>
            /// Supplies a new zero Inset whenever the object manager needs one for this class.
            /// </summary>
            public virtual System.Object create()
            {
                return new Inset();
            }
        }

        /// <summary>
        /// The single shared instance handed out by getRecursiveLayouter.
        /// </summary>
        private static LARecursiveLayouter instance;
        /// <summary>
        /// Maps original element ids to the ids of their copies in deepLayoutingGraph;
        /// separateSubgraph fills it during initGraph.
        /// </summary>
        private HashMap nodeToNodeMap;
        /// <summary>
        /// Reverse of nodeToNodeMap, from copy ids back to original ids.
        /// </summary>
        private HashMap copyToNodeMap;
        private Graph deepLayoutingGraph;
        /// <summary>
        /// Maps an edge that had other edges ending on it to its separator vertices, listed in the
        /// order they were chained along it.
        /// </summary>
        private HashMap separatorsOfEdge;
        /// <summary>
        /// Maps the final piece of a split edge (last separator to original end) back to the edge
        /// it replaced.
        /// </summary>
        private HashMap originalsOfLastParts;
        /// <summary>
        /// Maps each separator vertex to the edge that originally ended on the split edge at that
        /// point.
        /// </summary>
        private HashMap incidentEdgesOfSeparators;
        /// <summary>
        /// Maps each separator vertex to the dummy edge that now runs to or from it in place of
        /// that incident edge.
        /// </summary>
        private HashMap substitutesOfSeparators;
        /// <summary>
        /// Maps each separator vertex to the piece of the split edge that leads into it.
        /// </summary>
        private HashMap edgePartsOfSeparators;
        /// <summary>
        /// Maps each substitute edge made by simplifyEdges back to the edge it replaced.
        /// </summary>
        private HashMap simplifiedEdges;
        /// <summary>
        /// Maps a parent vertex to the list of elements that processSideVertices removed from it,
        /// for restoreStars to put back.
        /// </summary>
        private HashMap removedStars;
        /// <summary>
        /// Maps each substitute edge whose side-affixed ends were moved to their parents back to
        /// the original edge.
        /// </summary>
        private HashMap substitutedEdges;
        /// <summary>
        /// Edges that simplifyEdges took out of the copy graph entirely; they return later with
        /// default bodies.
        /// </summary>
        private java.util.List detachedEdges;
        /// <summary>
        /// Maps a parent's descriptor to the Inset by which it was enlarged; the map is keyed by
        /// descriptor, not by vertex.
        /// </summary>
        private HashMap insets;
        /// <summary>
        /// Loop edges of the original graph that have a copy; their bodies are recalculated once
        /// positions are final.
        /// </summary>
        private java.util.List loopEdges;
        /// <summary>
        /// Its key set is the ids of original edges incident to the saved elements that were
        /// replaced by dummy edges to rigidSetVertex.
        /// </summary>
        private HashMap rigidSetEdges;
        /// <summary>
        /// Artificial vertex that stands in for the saved (rigid) elements during layout.
        /// </summary>
        private Vertex rigidSetVertex;
        /// <summary>
        /// Where rigidSetVertex was before layout; the saved elements later move by the difference
        /// from its final position.
        /// </summary>
        private Point rigidSetPosition;
        /// <summary>
        /// Bounds of the partial set before layout; afterwards the laid-out copy is recentred on
        /// them.
        /// </summary>
        private Rectangle partialSetBounds;
        private bool adjustInnerSizes;
        private int gap;
        private PrintOptions printOptions;
        private double subgraphRatio;
        private System.String layouterName;
        private Graph graph;
        private LayoutManagerImpl layoutManager;
        private bool process_is_recursive;
        private Vertex CKP;
        private java.util.List elementsToSave;
        private java.util.List elementsToLayout;
        /// <summary>
        /// Scratch rectangle reused by calculateInset; a width of -111 marks that no child bounds
        /// have been taken yet.
        /// </summary>
        private Rectangle innerBounds;
        private ObjectManager objectManager;
        private java.util.List trashCan;
        private InfoStore response;
        private java.lang.StringBuffer logBuffer;
        /// <summary>
        /// Shared by all instances and registered with the object manager once, in the constructor.
        /// </summary>
        private static readonly ObjectManager.Guardian insetGuardian = new InsetGuardian();

        /// <summary> A constructor of this implementation of the Action.</summary>
        private LARecursiveLayouter()
        {
            // standard initialisation of algorithm
            this.nodeToNodeMap = null;
            this.copyToNodeMap = null;
            this.deepLayoutingGraph = null;
            this.separatorsOfEdge = null;
            this.originalsOfLastParts = null;
            this.incidentEdgesOfSeparators = null;
            this.substitutesOfSeparators = null;
            this.edgePartsOfSeparators = null;
            this.simplifiedEdges = null;
            this.removedStars = null;
            this.substitutedEdges = null;
            this.detachedEdges = null;
            this.insets = null;
            this.rigidSetEdges = null;
            this.rigidSetVertex = null;
            this.rigidSetPosition = null;
            this.partialSetBounds = null;
            this.adjustInnerSizes = false;
            // Same value as the "10" fallback that b() uses when the size-offset option is
            // missing.
            this.gap = 10;
            this.innerBounds = new Rectangle(0, 0, 0, 0);
            this.logBuffer = null;
            // Inset objects are requested from the object manager in processSideVertices, so their
            // guardian must be registered first; the check prevents registering it a second time.
            ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
            if (!objectManager.classIsGuarded(java.lang.Class.FromType(typeof(LARecursiveLayouter.Inset))))
            {
                objectManager.registerGuardian(LARecursiveLayouter.insetGuardian, java.lang.Class.FromType(typeof(LARecursiveLayouter.Inset)));
            }
        }

        /// <summary> Initialises the algorithm.
        /// Expects 6 or 8 incoming objects:
        /// <OL start=0>
        /// <LI>com.tormera.modules.nlayout.graph.Graph </LI>
        /// <LI>LayoutManagerImpl (maybe null) </LI>
        /// <LI>com.tormera.modules.nlayout.event.PrintOptions (maybe null) </LI>
        /// <LI>java.lang.Double (maybe null, then 1.0) </LI>
        /// <LI>String (maybe null - default layouter will be used) </LI>
        /// <LI>com.tormera.modules.nlayout.graph.Vertex (CKP) or null (then ALL other conditions MUST BE set) </LI>
        /// <LI>List (elements to save) or null (then 4th condition MUST BE set) </LI>
        /// <LI>List (elements to adjustByGraphLocation) or null (then 5th condition MUST BE set)</LI>
        /// </OL>
        /// </summary>
        public override void  init(System.Object[] initObjects)
        {
            // Cleared first so getResult returns null whenever doAction stops before finishing.
            this.response = null;
            // Entries 0 to 4 are read without any length check, so the array must hold at least
            // five; entries 5 to 7 are optional.
            this.graph = (com.tormera.modules.nlayout.graph.Graph)initObjects[0];
            this.layoutManager = (LayoutManagerImpl)initObjects[1];
            this.printOptions = (com.tormera.modules.nlayout.@event.PrintOptions)initObjects[2];
            // A null ratio means 1.0; layoutChildren uses this ratio only when it lays out the
            // children of the root.
            this.subgraphRatio = initObjects[3] != null ? ((java.lang.Double)initObjects[3]).doubleValue() : 1.0d;
            this.layouterName = (System.String)initObjects[4];
            this.CKP = initObjects.Length >= 6 ? (com.tormera.modules.nlayout.graph.Vertex)initObjects[5] : null;
            // A CKP that is the graph itself is treated as no inner parent, so the whole graph is
            // laid out.
            if (hasInnerParent() && this.CKP.getId().Equals(this.graph.getId()))
            {
                this.CKP = null;
            }
            this.elementsToSave = initObjects.Length >= 7 ? (java.util.List)initObjects[6] : null;
            this.elementsToLayout = initObjects.Length >= 8 ? (java.util.List)initObjects[7] : null;
            // b() reads options through layoutManager, so this call has to come after the manager
            // is stored.
            b();
            // The pool and trashCan are obtained only when a graph exists; doAction then stops at
            // isInputWorkable for a null graph before anything pooled is used.
            if (this.graph != null)
            {
                this.objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
                this.trashCan = (java.util.List)objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
            }
        }

        /// <summary> Reads the recursive, optimize-size and size-offset options from the layout
        /// manager's property manager; without one the defaults of the constructor stay.
        /// </summary>
        private void b()
        {
            // With no property manager, recursion and size optimisation are off and gap takes
            // CommonLayoutOptions.SIZE_OFFSET_OV_DF. With one, missing values fall back to "false"
            // and "10", and a non-numeric offset makes parseInt throw.
            PropertyManager pm = getPropertyManager();
            this.process_is_recursive = pm != null && java.lang.Boolean.valueOf(pm.getValue(CommonLayoutOptions.RECURSIVE_ON, "false")).booleanValue();
            this.adjustInnerSizes = pm != null && java.lang.Boolean.valueOf(pm.getValue(CommonLayoutOptions.OPTIMIZE_SIZE_ON, "false")).booleanValue();
            this.gap = pm == null ? CommonLayoutOptions.SIZE_OFFSET_OV_DF : java.lang.Integer.parseInt(pm.getValue(CommonLayoutOptions.SIZE_OFFSET_ON, "10"));
        }

        /// <summary> If succesful executed, this method returns
        /// all information gained about layouted elements
        /// during the layouting process as an implementation
        /// of <code>com.tormera.modules.nlayout.graph.InfoStore</code>
        /// interface or <code>null</code> otherwise.
        /// </summary>
        /// <returns> an object that contains all information gained during the layouting process
        /// </returns>
        public override System.Object getResult()
        {
            // Filled only at the end of a complete doAction.
            return response;
        }

        public override void  doAction()
        {
            // The buffer is created before the try so that the finally block can always append to
            // it and flush it.
            this.logBuffer = LoggingCenter.createBuffer(LoggingCenter.getRecursiveLayoutLogger(), 0);

            try
            {
                LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "la recursive layout", logBuffer);
                LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), logBuffer);
                LoggingCenter.appendToBuffer("--> [in] process is recursive  = " + (this.process_is_recursive ? "true" : "false") + "\n", logBuffer);
                if (!isInputWorkable())
                { // -- is out-data workable check
                    LoggingCenter.appendToBuffer("--> in-data is unworkable with", logBuffer);
                    return;
                }

                // Both maps must exist before initGraph, because separateSubgraph fills them while
                // building the copy graph.
                this.nodeToNodeMap = obtainMap(); // graph elements -> copy graph elements
                this.copyToNodeMap = obtainMap(); // copy graph elements -> graph elements
                LoggingCenter.appendToBuffer("\n\nnative graph :\n", this.graph, logBuffer);
                // Taken from the original edges before any copying; completeEdges applies this map
                // to the original graph after relocation.
                HashMap edgeTemplates = com.tormera.modules.impl.nlayout.graph.edge.EdgesUtil.getEdgeTemplatesAndSeparateSceleton(this.graph.edges());
                initGraph(); // -- p. 1 algorithm body - init copygraph (separate subgraph)
                LoggingCenter.appendToBuffer("\n\ncopy graph :\n", this.deepLayoutingGraph, logBuffer);
                // Leaving here still runs the finally block, so data is released and response
                // stays null.
                if (this.deepLayoutingGraph == null)
                    return;
                CollectionUtil.setMapEntryPrintingAttributes("(", " -> ", ")\n");
                LoggingCenter.appendToBuffer("\n native -> copy\n", CollectionUtil.printMap(this.nodeToNodeMap, null, null), logBuffer);
                LoggingCenter.appendToBuffer("\n copy -> native\n", CollectionUtil.printMap(this.copyToNodeMap, null, null), logBuffer);
                // The following steps have to run in this order. Each restore step undoes one
                // earlier step in reverse order: restoreSimplifiedEdges undoes simplifyEdges,
                // restoreSemiEdges undoes exterminateSemiEdges, and restoreStars undoes
                // processSideVertices, so each finds the copy graph in the state its counterpart
                // left behind.
                processSideVertices(); // -- p. 2 algorithm body - process sa-vertices
                LoggingCenter.appendToBuffer("[1]\n core graph [sa-vertices are processed] ", this.deepLayoutingGraph, logBuffer);
                exterminateSemiEdges(); // -- p. 3 algorithm body - exterminate 'semi-edges'
                LoggingCenter.appendToBuffer("[2]\n core graph [semi edges are exterminated] ", this.deepLayoutingGraph, logBuffer);
                simplifyEdges(); // -- p. 4 algorithm body - attaches simple edges to end vertices directly
                LoggingCenter.appendToBuffer("[3]\n core graph [simple edges are simplified] ", this.deepLayoutingGraph, logBuffer);
                layoutChildren(this.deepLayoutingGraph); // -- p. 5 algorithm body - doLayout subgraphs
                LoggingCenter.appendToBuffer("[4]\ncopy graph [layouted] :\n", this.deepLayoutingGraph, logBuffer);
                restoreSimplifiedEdges(); // -- p. 6 algorithm body - restores simplified edges
                LoggingCenter.appendToBuffer("[5]\nsimplified edges are restored :\n", this.deepLayoutingGraph, logBuffer);
                restoreSemiEdges(); // -- p. 7 algorithm body - exterminate 'semi-edge separators' and restore semi-edges
                restoreStars(); // -- p. 8 algorithm body - return nodes to parents and repositiones side-vertices
                LoggingCenter.appendToBuffer("[6]\ncopy graph [layouted and restored] :\n", this.deepLayoutingGraph, logBuffer);
                // Only after the copy is fully restored are its positions, sizes and bodies
                // transferred to the original graph.
                relocateElements(); // -- p. 9 algorithm body - align graph to global bounds
                com.tormera.modules.impl.nlayout.graph.edge.EdgesUtil.completeEdges(this.graph, edgeTemplates);
                // Created only on a complete run and filled from the original graph's vertices and
                // edges.
                this.response = new InfoStoreImpl();
                calculateInvalidBodies(this.graph.edges()); // calculate bodies for isolated edges that were not calculated in recursive calls
                LMAssistant.scanGraphElementsToInfos(this.graph.vertices(), this.graph.edges(), this.response);
                LoggingCenter.appendToBuffer("--->\nresponse :\n", this.response, logBuffer);
                return;
            }
            finally
            {
                // Runs on early returns and on exceptions too, so the log is always written and
                // the shared instance never keeps stale per-run state.
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), logBuffer);
                LoggingCenter.getRecursiveLayoutLogger().log(0, LoggingCenter.clearBuffer(logBuffer), LoggingCenter.getEndSymbol());
                releaseData();
            }
        }

        /// <summary> This method checks the out-data.</summary>
        private bool isInputWorkable()
        {
            {
                // A null graph is rejected here, and every later step depends on this.
                if (this.graph == null)
                    return false;
                // hasElementsToSave needs more than one id, so a single saved element skips these
                // checks entirely. Ids that are not in the graph are skipped, and count includes
                // only the ids that were found.
                if (hasElementsToSave())
                {
                    // check condition: has each element the requested vertex as parent
                    Vertex parent = null;
                    int count = 0;
                    for (int index = 0; index < this.elementsToSave.size(); index++)
                    {
                        GraphElementId id = (GraphElementId)this.elementsToSave.get(index);
                        Vertex vertex = this.graph.getVertex(id);
                        if (vertex == null) continue;
                        if (parent == null)
                        {
                            // The first element found fixes the parent, and every later one must
                            // match it.
                            parent = vertex.getParent();
                        }
                        else if (!parent.getId().Equals(vertex.getParent().getId()))
                        {
                            LoggingCenter.appendToBuffer("in-data is unworkable with: elements to save have different parents", logBuffer);
                            return false;
                        }
                        count++;
                    }
                    // check condition: has parent items in the response graph
                    if (parent == null)
                    {
                        LoggingCenter.appendToBuffer("in-data is unworkable with: elements to save have NULL parent", logBuffer);
                        return false;
                    }
                    // check condition: has parent the extra child elements (what is also a warranty that the parent graph contains some children)
                    if (count >= this.graph.getChildren(parent.getId()).size())
                    {
                        LoggingCenter.appendToBuffer("in-data is unworkable with: parent have no extra children ecept elementsToSave", logBuffer);
                        return false;
                    }
                    return true;
                }
                else if (hasElementsToLayout() && ((this.elementsToLayout.size() <= 1) && (!this.process_is_recursive)))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary> The method initialises the algorithm. (p.1 algorithm body)</summary>
        private void  initGraph()
        {
            LoggingCenter.appendToBuffer("init graph", LoggingCenter.getPoints(), logBuffer);
            //build the set of elements to layout
            GraphUtil graphUtil = LayoutAccess.getUtilManager().getGraphUtil();
            if (hasElementsToSave())
            {
                // When the saved elements have different parents, or none of them is in the graph,
                // they are dropped and the run continues as a normal layout. When they share a
                // parent that is not the root, that parent becomes CKP, so only its children are
                // laid out.
                Vertex commonParent = null;
                // Ids missing from the graph are ignored. The first element found sets
                // commonParent.
                for (int index = 0; index < this.elementsToSave.size(); index++)
                {
                    GraphElement graphElement = this.graph.getElement((GraphElementId)this.elementsToSave.get(index));
                    if (graphElement == null) continue;
                    Vertex parent = graphElement.getParent();
                    if (commonParent == null)
                    {
                        commonParent = parent;
                    }
                    else if (!parent.getId().Equals(commonParent.getId()))
                    {
                        this.elementsToSave = null;
                        break;
                    }
                }
                if (commonParent == null)
                {
                    this.elementsToSave = null;
                }
                else if (!commonParent.getId().Equals(this.graph.getId()))
                {
                    this.CKP = commonParent;
                }
            }
            // Stays null when there is neither an inner parent nor an element list.
            java.util.List layoutSet = null;
            // An inner parent takes precedence over elementsToLayout, and only the direct children
            // of CKP are put in the set.
            if (hasInnerParent())
            {
                LoggingCenter.appendToBuffer("--> inner layout will be performed for parent ", this.CKP.getId(), logBuffer);
                layoutSet = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
                CollectionUtil.appendToList(layoutSet, graphUtil.elementsIds(this.graph.getChildren(this.CKP.getId()).iterator()));
            }
            else if (hasElementsToLayout())
            {
                LoggingCenter.appendToBuffer("--> partial layout will be performed for set ", this.elementsToLayout, logBuffer);
                layoutSet = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
                CollectionUtil.appendToList(layoutSet, this.elementsToLayout.iterator());
            }
            java.util.List rigidSet = null;
            java.util.List incidentEdges = null;
            GraphElementId rigidSetParentId = null;
            Rectangle rigidSetBounds = null; // bounds of rigid set
            if (hasElementsToSave())
            {
                LoggingCenter.appendToBuffer("--> restriced layout will be performed for set ", this.elementsToSave, logBuffer);
                // Every pooled object is requested with trashCan so that releaseData can hand it
                // back.
                rigidSet = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
                incidentEdges = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
                rigidSetBounds = (Rectangle)this.objectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), this.trashCan);
                Rectangle elementBounds = (Rectangle)this.objectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), this.trashCan);
                // A width of -1 marks the bounds as empty: the first element found sets them, and
                // each later element is united into them.
                rigidSetBounds.width = -1;
                // remember rigid set and conected edges
                for (int index = 0; index < this.elementsToSave.size(); index++)
                {
                    GraphElementId graphElementId = (GraphElementId)this.elementsToSave.get(index);
                    rigidSet.add(graphElementId);
                    GraphElement graphElement = this.graph.getElement(graphElementId);
                    if (graphElement == null) continue;
                    // This is overwritten for each element found, but all of them share one
                    // parent, so the last value is that parent.
                    rigidSetParentId = graphElement.getParent().getId();
                    if (rigidSetBounds.width == -1)
                    {
                        graphElement.getBoundsTo(rigidSetBounds);
                    }
                    else
                    {
                        graphElement.getBoundsTo(elementBounds);
                        rigidSetBounds.add(elementBounds);
                    }
                    // Collects edge ids incident to the element and to all of its descendants, so
                    // edges into nested content are replaced as well.
                    collectIncidentEdges(graphElementId, incidentEdges);
                }
            }
            // build copy graph
            this.deepLayoutingGraph = graphUtil.separateSubgraph(this.graph, layoutSet, rigidSet, this.nodeToNodeMap, this.copyToNodeMap);
            if (hasElementsToSave())
            {
                this.rigidSetEdges = obtainMap();
                // create artificial vertex
                this.rigidSetVertex = new VertexImpl(null);
                this.rigidSetVertex.getDescriptor().setPosition(rigidSetBounds.x, rigidSetBounds.y);
                this.rigidSetVertex.getDescriptor().setSize(rigidSetBounds.width, rigidSetBounds.height);
                this.rigidSetVertex.setParent(this.deepLayoutingGraph.getVertex((GraphElementId)this.nodeToNodeMap.get(rigidSetParentId)));
                // Saved so that relocateElements can move the real saved elements by however far
                // this vertex moved.
                this.rigidSetPosition = this.rigidSetVertex.getPositionTo(null);
                this.deepLayoutingGraph.addDummyVertex(this.rigidSetVertex);
                // substitute incident edges
                for (int index = 0; index < incidentEdges.size(); index++)
                {
                    GraphElementId edgeId = (GraphElementId)incidentEdges.get(index);
                    Edge edge = this.graph.getEdge(edgeId);
                    GraphElement start = this.deepLayoutingGraph.getElement((GraphElementId)this.nodeToNodeMap.get(edge.getStart().getId()));
                    GraphElement end = this.deepLayoutingGraph.getElement((GraphElementId)this.nodeToNodeMap.get(edge.getEnd().getId()));
                    // Neither end was copied, so the edge is dropped from the list. The index is
                    // decremented so the element that shifts into this slot is still checked.
                    if (start == null && end == null)
                    {
                        // to skip edges which are lost due to incomplete connections
                        incidentEdges.remove(index--);
                        continue;
                    }
                    // An incident edge with both ends present in the copy does not fit how the
                    // rigid set was separated, and processing stops with a RuntimeException.
                    if (start != null && end != null)
                    {
                        throw new java.lang.RuntimeException();
                    }
                    // The end that was not copied belongs to the rigid set, so the artificial
                    // vertex takes its place in the dummy edge.
                    if (start == null)
                    {
                        start = this.rigidSetVertex;
                    }
                    else
                    {
                        end = this.rigidSetVertex;
                    }
                    Edge edge2 = new EdgeImpl(null, start, end, new EdgeImpl.ConstraintsImpl(), null);
                    this.deepLayoutingGraph.addDummyEdge(edge2);
                    this.rigidSetEdges.put(edgeId, end.getId());
                }
            }
            else if (hasElementsToLayout())
            {
                // The bounds of the copied partial set before layout, used later to recentre the
                // result.
                this.partialSetBounds = (Rectangle)this.objectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)));
                graphUtil.calculateGraphBounds(this.deepLayoutingGraph, this.partialSetBounds);
            }
            // search for edges to process after the subgraph is recursively laid out
            Iterator edgeEnum = this.graph.edges();
            while (edgeEnum.hasNext())
            {
                Edge loopEdge = (Edge)edgeEnum.next();
                if (!loopEdge.isLoop()) continue;
                if (!this.nodeToNodeMap.containsKey(loopEdge.getId())) continue;
                if (this.loopEdges == null)
                {
                    this.loopEdges = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
                }
                this.loopEdges.add(loopEdge);
            }
        }

        /// <summary>
        /// Appends the ids of edges incident to the vertex, then recurses into every child.
        /// Recursion depth follows how deeply the vertices are nested.
        /// </summary>
        private void  collectIncidentEdges(GraphElementId aVertexId, java.util.List theResult)
        {
            // get edges:
            java.util.List incEdges = this.graph.getIncidentEdges(aVertexId);
            for (int k = 0; k < incEdges.size(); k++)
            {
                theResult.add(((Edge)incEdges.get(k)).getId());
            }
            // opearate subtree:
            java.util.List allOtherChildren = this.graph.getChildren(aVertexId);
            for (int j = 0; j < allOtherChildren.size(); j++)
            {
                collectIncidentEdges(((GraphElement)allOtherChildren.get(j)).getId(), theResult);
            }
        }

        private bool hasInnerParent()
        {
            return this.CKP != null;
        }

        private bool hasElementsToSave()
        {
            // Needs more than one element; a single saved element is treated as if none were
            // given.
            return (this.elementsToSave != null && this.elementsToSave.size() > 1);
        }

        private bool hasElementsToLayout()
        {
            return this.elementsToLayout != null;
        }

        /// <summary> The method relocates vertices that are translated inside inner graph.</summary>
        private void  relocateElements()
        {
            GraphUtil graphUtil = LayoutAccess.getUtilManager().getGraphUtil();
            // For a partial or inner layout, the whole copy is shifted back to where it belongs.
            // Partial sets are centred on their old bounds. Example: old (0,0,100,100) and new
            // (200,200,40,60) give deltaX = 0+50-200-20 = -170 and deltaY = 0+50-200-30 = -180. An
            // inner layout instead aligns its top-left corner with CKP.
            if (hasElementsToLayout() || hasInnerParent())
            {
                Rectangle rectangle = (Rectangle)this.objectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), this.trashCan);
                graphUtil.calculateGraphBounds(this.deepLayoutingGraph, rectangle);
                int deltaX;
                int deltaY;
                if (hasElementsToLayout())
                {
                    deltaX = this.partialSetBounds.x + this.partialSetBounds.width / 2 - rectangle.x - rectangle.width / 2;
                    deltaY = this.partialSetBounds.y + this.partialSetBounds.height / 2 - rectangle.y - rectangle.height / 2;
                }
                else
                {
                    deltaX = this.CKP.getDescriptor().getX() - rectangle.x;
                    deltaY = this.CKP.getDescriptor().getY() - rectangle.y;
                }
                graphUtil.applyParallelTranslation(graphUtil.elements(this.deepLayoutingGraph), deltaX, deltaY);
            }
            // Visits every copied element except the root, transferring the copy's geometry onto
            // the original.
            Iterator elements = this.nodeToNodeMap.keySet().iterator();
            bool moveContent = (hasInnerParent() || hasElementsToLayout());
            java.util.List movedElements = (!(moveContent)?null:(java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan));
            java.util.List wrongEdges = (!(moveContent)?null:(java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan));
            java.util.List deltas = (!(moveContent)?null:(java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan));
            while (elements.hasNext())
            {
                GraphElementId id = (GraphElementId)elements.next();
                if (id.Equals(this.graph.getId()))
                    continue;
                GraphElementId graphElementId = (GraphElementId)this.nodeToNodeMap.get(id);
                GraphElement element = this.graph.getElement(id);
                GraphElement graphElement = this.deepLayoutingGraph.getElement(graphElementId);
                if (element is Vertex)
                {
                    Vertex vertex = (Vertex)element;
                    Vertex vertex2 = (Vertex)graphElement;
                    // newX and newY hold differences, not positions: the original vertex is
                    // translated by them, then resized to the copy's size.
                    int newX = vertex2.getDescriptor().getX() - vertex.getDescriptor().getX();
                    int newY = vertex2.getDescriptor().getY() - vertex.getDescriptor().getY();
                    vertex.applyParallelTranslation(newX, newY);
                    vertex.resize(vertex2.getDescriptor().getWidth(), vertex2.getDescriptor().getHeight());
                    // rigidly attached neighbours are moved together with the vertex
                    if (deltas != null)
                    {
                        deltas.clear();
                        collectRigidNeighbours(id, deltas, wrongEdges);
                        graphUtil.applyParallelTranslation(deltas.iterator(), newX, newY);
                        movedElements.addAll(deltas);
                    }
                }
                else
                {
                    Edge graphEdge = (Edge)graphElement;
                    Edge edge = (Edge)element;
                    // The original edge gets a copy of the laid-out body. Constraint 128 is set
                    // for non-loop edges that have more than one core segment.
                    edge.getBody().reset(graphEdge.getBody().getStructureCopy());
                    if (!edge.isLoop() && (edge.getBody().getCoreSegmentsAmount() > 1))
                    {
                        ((ConstraintSet)edge.getDescriptor().getConstraints()).setConstraint(128, true);
                    }
                    // In inner or partial layouts every edge is listed as wrong so that the
                    // cascade update recalculates it.
                    if (wrongEdges != null)
                    {
                        wrongEdges.add(id);
                    }
                }
                if (movedElements != null)
                {
                    movedElements.add(element);
                }
            }
            // validate all graph edges given by layouters:
            elements = this.nodeToNodeMap.keySet().iterator();
            while (elements.hasNext())
            {
                GraphElementId elementId = (GraphElementId)elements.next();
                Edge graphEdge = this.graph.getEdge(elementId);
                if (graphEdge == null)
                    continue; // it was not an edge
                graphEdge.validate();
            }
            // move the rigid set to the place of its artificial vertex
            if (hasElementsToSave())
            {
                // The saved elements and their contents move by the artificial vertex's
                // displacement. Example: it started at (40,60) and ended at (140,50), so
                // everything moves by (100,-10). The replaced incident edges then get default
                // bodies.
                graphUtil.applyParallelTranslationRecursively(graphUtil.elements(this.graph, this.elementsToSave.iterator(), 3), this.rigidSetVertex.getDescriptor().getX() - this.rigidSetPosition.x, this.rigidSetVertex.getDescriptor().getY() - this.rigidSetPosition.y, this.graph, null);
                Iterator edgeIds = this.rigidSetEdges.keySet().iterator();
                while (edgeIds.hasNext())
                {
                    Edge rigidEdge = this.graph.getEdge((GraphElementId)edgeIds.next());
                    rigidEdge.calculateDefaultBody();
                }
            }
            else if (moveContent)
            {
                // In this branch moveContent is true, so movedElements and wrongEdges exist.
                CascadeUpdater.update(movedElements.iterator(), wrongEdges, null);
            }
            // loop edges
            if (this.loopEdges != null)
            {
                // wrongEdges is null when neither an inner parent nor a partial set was used.
                for (int k = 0; k < this.loopEdges.size(); k++)
                {
                    Edge loopEdge = (Edge)this.loopEdges.get(k);
                    loopEdge.calculateDefaultBody();
                    CascadeUpdater.update(loopEdge, wrongEdges, null);
                }
            }
        }

        /// <summary> Gets the rigidly connected neighbours of a vertex together with their
        /// side-affixed children, vertex labels and connecting edges.
        /// This method also adds to <code>wrongEdges</code> all edges that have wrong ends
        /// (these edges will be set as default) and that should be recalculated
        /// according to other wrong edges.
        /// </summary>
        /// <param name="aVertexId">vertex that is given as param to algorithm
        /// </param>
        /// <param name="theResult">list of vertices (and edges) to gather
        /// </param>
        /// <param name="wrongEdges">list of edges with wrong ends
        /// </param>
        private void  collectRigidNeighbours(GraphElementId aVertexId, java.util.List theResult, java.util.List wrongEdges)
        {
            // Only edges that EdgesUtil considers rigid from this vertex's side are followed.
            java.util.List connections = this.graph.getIncidentEdges(aVertexId);
            VertexUtil vertexUtil = VertexUtil.getVertexUtil();
            for (int index = 0; index < connections.size(); index++)
            {
                Edge edge = (Edge)connections.get(index);
                bool startsHere = edge.startsWith(aVertexId);
                if (!EdgesUtil.edgeIsAccordinglyRigid(edge, startsHere)) continue;
                GraphElement neighbour = edge.getAnotherEndPoint(aVertexId);
                GraphElementId key = neighbour.getId();
                // A neighbour whose id is found in copyToNodeMap is skipped; only the other
                // neighbours are gathered.
                GraphElementId graphElementId = (GraphElementId)this.copyToNodeMap.get(key);
                if (graphElementId != null)
                    continue;
                theResult.add(neighbour);
                // Side-affixed children and labels of the neighbour are moved along with it.
                java.util.List allOtherChildren = this.graph.getChildren(key);
                for (int j = 0; j < allOtherChildren.size(); j++)
                {
                    Vertex vertex = (Vertex)allOtherChildren.get(j);
                    if (vertexUtil.isSideAffixed(vertex.getDescriptor()) || vertexUtil.isVertexLabel(vertex.getDescriptor()))
                    {
                        theResult.add(vertex);
                    }
                }
                // Every edge between the vertex and this neighbour, and each loop edge of the
                // neighbour, is both moved and marked wrong so that it gets recalculated.
                for (int k = 0; k < connections.size(); k++)
                {
                    Edge graphEdge = (Edge)connections.get(k);
                    if (graphEdge.getAnotherEndPoint(aVertexId).getId().Equals(key))
                    {
                        theResult.add(graphEdge);
                        wrongEdges.add(graphEdge.getId());
                    }
                }
                java.util.List incidentLoopEdges = this.graph.getIncidentLoopEdges(key);
                for (int l = 0; l < incidentLoopEdges.size(); l++)
                {
                    Edge edge2 = (Edge)incidentLoopEdges.get(l);
                    theResult.add(edge2);
                    wrongEdges.add(edge2.getId());
                }
            }
        }

        private HashMap obtainMap()
        {
            // Requires objectManager and trashCan from init; the map is returned to the pool by
            // releaseData.
            return (HashMap)this.objectManager.getObject(java.lang.Class.FromType(typeof(HashMap)), this.trashCan);
        }

        /// <summary> Removes side-affixed vertices and vertex labels from the copy graph,
        /// remembers them with their parents and enlarges the parents by the insets
        /// needed for their content.
        /// </summary>
        private void  processSideVertices()
        {
            // Side-affixed vertices are inserted at the front and labels appended at the back, so
            // all side vertices are handled before any label.
            Iterator vertices = this.deepLayoutingGraph.vertices();
            VertexUtil vertexUtil = VertexUtil.getVertexUtil();
            java.util.List vertexVector = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this.trashCan);
            while (vertices.hasNext())
            {
                Vertex vertex = (Vertex)vertices.next();
                if (vertexUtil.isSideAffixed(vertex.getDescriptor()))
                {
                    // to keep ordering of coincident sideaffixed vertices
                    vertexVector.add(0, vertex);
                }
                else if (vertexUtil.isVertexLabel(vertex.getDescriptor()))
                {
                    // to provide setting the attached vertex before
                    vertexVector.add(vertex);
                }
            }
            for (int j = 0; j < vertexVector.size(); j++)
            {
                Vertex vertex2 = (Vertex)vertexVector.get(j);
                GraphElementId id = vertex2.getId();
                java.util.List incEdges = this.deepLayoutingGraph.getIncidentEdges(id);
                Vertex parent = vertex2.getParent();
                // Side vertices whose parent is the graph itself are left where they are.
                if (parent is Graph)
                {
                    continue;
                }
                Vertex.Descriptor desc = parent.getDescriptor();
                if (this.insets == null)
                {
                    this.insets = obtainMap();
                }
                // One Inset is shared by all side vertices of the same parent descriptor, so the
                // parent grows by the largest need on each side.
                LARecursiveLayouter.Inset inset = (LARecursiveLayouter.Inset)this.insets.get(desc);
                if (inset == null)
                {
                    inset = (LARecursiveLayouter.Inset)this.objectManager.getObject(java.lang.Class.FromType(typeof(LARecursiveLayouter.Inset)), this.trashCan);
                    this.insets.put(desc, inset);
                }
                Vertex.Descriptor des2 = vertex2.getDescriptor();
                // A vertex with no non-loop edges keeps its fixed offset and counts fully toward
                // the inset. A vertex with non-loop edges gets only a margin, because restoreStars
                // will reposition it according to those edges.
                if (!hasNonLoopEdge(incEdges))
                {
                    if (vertexUtil.isVertexLabel(des2))
                    {
                        vertexUtil.positionVertexLabel(vertex2);
                    }
                    saveRelativePosition(vertex2, desc);
                    calculateInset(inset, desc, des2, vertexVector, false);
                }
                else
                {
                    calculateInset(inset, desc, des2, vertexVector, true);
                }
                GraphElementId id2 = parent.getId();
                if (this.removedStars == null)
                {
                    this.removedStars = obtainMap();
                }
                // Collects everything removed from this parent so that restoreStars can add it
                // back.
                java.util.List list = (java.util.List)this.removedStars.get(parent);
                if (list == null)
                {
                    list = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this.trashCan);
                    this.removedStars.put(parent, list);
                }
                for (int k = 0; k < incEdges.size(); k++)
                {
                    Edge edge = (Edge)incEdges.get(k);
                    // Edges of the parent that no other edge ends on are removed along with the
                    // star. Any other edge is replaced by a copy whose side-affixed ends are moved
                    // to their parents, so it stays in the layout.
                    if (edge.getParent().getId().Equals(id2) && this.deepLayoutingGraph.getIncomingEdges(edge.getId()).size() == 0)
                    {
                        this.deepLayoutingGraph.deleteStar(edge.getId(), list);
                    }
                    else
                    {
                        if (this.substitutedEdges == null)
                        {
                            this.substitutedEdges = obtainMap();
                        }
                        bool startAffixed = edge.startIsVertex() && vertexUtil.isSideAffixed(((Vertex)edge.getStart()).getDescriptor());
                        bool endAffixed = edge.endIsVertex() && vertexUtil.isSideAffixed(((Vertex)edge.getEnd()).getDescriptor());
                        Edge edge2 = new EdgeImpl(edge.getId().copy(), (!(startAffixed)?edge.getStart():edge.getStart().getParent()), (!(endAffixed)?edge.getEnd():edge.getEnd().getParent()), (Edge.Constraints) edge.getDescriptor().getConstraints().getCopy(), null);
                        edge2.scan(edge);
                        this.substitutedEdges.put(edge2, edge);
                        this.deepLayoutingGraph.substituteEdge(edge, edge2);
                    }
                }
                // Removes the side vertex itself together with whatever still hangs on it into the
                // parent's list.
                this.deepLayoutingGraph.deleteStar(id, list);
            }
            // constrainted vertices processing
            if (this.insets != null)
            {
                Iterator descriptors = this.insets.keySet().iterator();
                LoggingCenter.appendToBuffer("constrainted vertices processing", LoggingCenter.getPoints(), logBuffer);
                while (descriptors.hasNext())
                {
                    Vertex.Descriptor val = (Vertex.Descriptor)descriptors.next();
                    LARecursiveLayouter.Inset parentInset = (LARecursiveLayouter.Inset)this.insets.get(val);
                    LoggingCenter.appendToBuffer("inset for vertex ", val, logBuffer);
                    // Enlarges each parent by its inset. Example: (100,100,50,40) with l=10, t=0,
                    // r=5, b=8 becomes (90,100,65,48). restoreStars takes the same amounts off
                    // again.
                    val.setX(val.getX() - parentInset.left);
                    val.setY(val.getY() - parentInset.top);
                    val.setWidth(val.getWidth() + parentInset.left + parentInset.right);
                    val.setHeight(val.getHeight() + parentInset.top + parentInset.bottom);
                    LoggingCenter.appendToBuffer("is ", parentInset, logBuffer);
                    LoggingCenter.appendToBuffer("applyed inset -> ", val, logBuffer);
                }
            }
        }

        /// <summary> This methods saves the relative position of vertex inside another vertex</summary>
        private void  saveRelativePosition(Vertex theVertex, Vertex.Descriptor parentDescriptor)
        {
            // Stores the vertex's offset from its parent as the vertex's data, and restoreStars
            // reads it back. Example: vertex (120,130) in parent (100,100) is stored as (20,30).
            Vertex.Descriptor vdes = theVertex.getDescriptor();
            Point offset = (Point)this.objectManager.getObject(java.lang.Class.FromType(typeof(Point)), this.trashCan);
            offset.move(vdes.getX() - parentDescriptor.getX(), vdes.getY() - parentDescriptor.getY());
            theVertex.setData(offset);
        }

        private void  calculateInset(LARecursiveLayouter.Inset theInset, Vertex.Descriptor aParentDescriptor, Vertex.Descriptor childDesc, java.util.List vertexVector, bool doCorrectBoundsInside)
        {
            VertexUtil vertexUtil = VertexUtil.getVertexUtil();
            // Labels among the child's own children are positioned and taken off the end of
            // vertexVector so the outer loop does not handle them a second time.
            java.util.List children = this.deepLayoutingGraph.getChildren(childDesc.getId());
            this.innerBounds.width = -111;
            for (int k = 0; k < children.size(); k++)
            {
                Vertex vertex = (Vertex)children.get(k);
                if (vertexUtil.isVertexLabel(vertex.getDescriptor()))
                {
                    vertexUtil.positionVertexLabel(vertex);
                    CollectionUtil.removeFromEnd(vertexVector, vertex);
                }
                // The first child sets innerBounds and each later child's corners widen it. Every
                // child's offset to the side vertex is saved.
                if (this.innerBounds.width == -111)
                {
                    vertex.getBoundsTo(this.innerBounds);
                }
                else
                {
                    Vertex.Descriptor vdn = vertex.getDescriptor();
                    this.innerBounds.add(vdn.getX(), vdn.getY());
                    this.innerBounds.add(vdn.getX() + vdn.getWidth(), vdn.getY() + vdn.getHeight());
                }
                saveRelativePosition(vertex, childDesc);
            }
            // A side vertex with no children uses its own bounds as the inner bounds.
            if (this.innerBounds.width == -111)
            {
                this.innerBounds.setBounds(childDesc.getX(), childDesc.getY(), childDesc.getWidth(), childDesc.getHeight());
            }
            if (doCorrectBoundsInside)
            {
                theInset.bound(childDesc, aParentDescriptor, this.innerBounds);
            }
            else
            {
                theInset.includeDirectly(childDesc, aParentDescriptor, this.innerBounds);
            }
        }

        /// <summary>
        /// True as soon as one incident edge is not a loop; an empty list gives false.
        /// </summary>
        private bool hasNonLoopEdge(java.util.List incEdges)
        {
            for (int k = 0; k < incEdges.size(); k++)
            {
                Edge edge = (Edge)incEdges.get(k);
                if (!edge.isLoop())
                    return true;
            }
            return false;
        }

        /// <summary> Returns the removed side-affixed vertices, vertex labels and edges
        /// to their parents, takes the insets off the parents and repositions
        /// side-affixed vertices.
        /// </summary>
        private void  restoreStars()
        {
            // Nothing was removed, so there is nothing to restore.
            if (this.removedStars == null)
            {
                return;
            }
            java.util.List parents = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this.trashCan);
            CollectionUtil.appendToList(parents, this.removedStars.keySet().iterator());
            GraphUtil graphUtil = LayoutAccess.getUtilManager().getGraphUtil();
            // Parents are ordered by graphUtil.orderVertices before their contents are put back.
            graphUtil.orderVertices(parents, false);
            VertexUtil vertexUtil = VertexUtil.getVertexUtil();
            java.util.List sideVertices = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
            java.util.List removedEdges = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
            for (int k = 0; k < parents.size(); k++)
            {
                Vertex parent = (Vertex)parents.get(k);
                Vertex.Descriptor descriptor = parent.getDescriptor();
                if (this.insets != null)
                {
                    LARecursiveLayouter.Inset inset = (LARecursiveLayouter.Inset)this.insets.get(descriptor);
                    if (inset != null)
                    {
                        // Undoes the enlargement from processSideVertices, so the parent returns
                        // to its laid-out content area.
                        descriptor.setX(descriptor.getX() + inset.left);
                        descriptor.setY(descriptor.getY() + inset.top);
                        descriptor.setWidth(descriptor.getWidth() - inset.left - inset.right);
                        descriptor.setHeight(descriptor.getHeight() - inset.top - inset.bottom);
                        this.insets.remove(parent.getId());
                    }
                    // Runs for every parent while the insets map exists, whether or not that
                    // parent had an inset.
                    CascadeUpdater.update(parent, null, null);
                }
                java.util.List removed = (java.util.List)this.removedStars.get(parent);
                graphUtil.orderVertices(removed, false);
                for (int l = 0; l < removed.size(); l++)
                {
                    GraphElement element = (GraphElement)removed.get(l);
                    if (element is Vertex)
                    {
                        Vertex vertex = (Vertex)element;
                        // The vertex is placed at its saved offset from the parent's new position.
                        // Side-affixed ones are queued for repositioning after all edges are back.
                        this.deepLayoutingGraph.addVertex(vertex);
                        Point offset = (Point)vertex.getData();
                        if (offset != null)
                        {
                            Vertex.Descriptor vertexDescriptor = vertex.getDescriptor();
                            Vertex.Descriptor parentDescriptor = element.getParent().getDescriptor();
                            vertexDescriptor.setPosition(parentDescriptor.getX() + offset.x, parentDescriptor.getY() + offset.y);
                            if (vertexUtil.isSideAffixed(vertexDescriptor))
                            {
                                sideVertices.add(vertex);
                            }
                        }
                    }
                    else
                    {
                        // Edges are put back only after every vertex has returned, so both of
                        // their ends exist.
                        removedEdges.add(element);
                    }
                }
                removed.clear();
            }
            if (this.substitutedEdges != null)
            {
                Iterator substitutes = this.substitutedEdges.keySet().iterator();
                while (substitutes.hasNext())
                {
                    Edge substitute = (Edge)substitutes.next();
                    Edge original = (Edge)this.substitutedEdges.get(substitute);
                    // Each original edge gets the substitute's body, then takes its place again in
                    // the copy graph.
                    original.getBody().reset(substitute.getBody().getStructureCopy());
                    this.deepLayoutingGraph.substituteEdge(substitute, original);
                }
            }
            Iterator parentEnum = this.removedStars.keySet().iterator();
            while (parentEnum.hasNext())
            {
                Vertex parent = (Vertex)parentEnum.next();
                // Side-affixed vertices are repositioned from their incident edges, and then each
                // one queued above is positioned again.
                VertexUtil.getVertexUtil().repositionSideAffixedVerticesAccordingToIncEdges(parent, this.deepLayoutingGraph, null);
            }
            for (int k = 0; k < sideVertices.size(); k++)
            {
                Vertex sideVertex = (Vertex)sideVertices.get(k);
                vertexUtil.positionSideAffixedVertex(sideVertex, this.deepLayoutingGraph, true, null);
            }
            for (int k = 0; k < removedEdges.size(); k++)
            {
                Edge removedEdge = (Edge)removedEdges.get(k);
                // A default body is calculated only for edges that addEdge accepts.
                if (this.deepLayoutingGraph.addEdge(removedEdge))
                {
                    removedEdge.calculateDefaultBody();
                }
            }
        }

        /// <summary> This method replaces semi-edges (edges ending on other edges) with
        /// separator vertices and edge parts connected to them.
        /// </summary>
        private void  exterminateSemiEdges()
        {
            this.separatorsOfEdge = obtainMap();
            this.originalsOfLastParts = obtainMap();
            this.substitutesOfSeparators = obtainMap();
            this.incidentEdgesOfSeparators = obtainMap();
            this.edgePartsOfSeparators = obtainMap();
            java.util.List vector = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this.trashCan);
            // A snapshot of the edges is used because replaceSemiEdge adds and deletes edges in
            // the graph.
            CollectionUtil.appendToList(vector, this.deepLayoutingGraph.edges());

            // replaceSemiEdge removes the edge it handles and, through recursion, every edge it
            // visits, so the loop ends once every edge has been seen.
            while (vector.size() != 0)
            {
                // further projections will be removed from this vector at the very bottom of this loop
                replaceSemiEdge((Edge)vector.get(0), vector);
            }
        }

        /// <summary> A recursive node relationship transformation method.
        /// Transforms the given connections depending on the end nodes of it
        /// and their father-child relationship - synthezises semi-edges.
        /// </summary>
        /// <param name="edge">transformed edge to process
        /// </param>
        /// <param name="topDownOnEdges">graph processing vector that contains what is to process
        /// </param>
        private void  replaceSemiEdge(Edge edge, java.util.List topDownOnEdges)
        {
            //remove current edge from the given vector
            com.tormera.modules.nlayout.geometry.ListUtil.remove(topDownOnEdges, edge);
            // the edges ending on this edge
            java.util.List incidentEdges = this.deepLayoutingGraph.getIncidentEdges(edge.getId());
            // processing edges try to process a chain of connections
            if (incidentEdges.size() == 0)
                return;
            // Edges that end on this edge are split first, depth first, so a chain of edges ending
            // on edges is resolved from its far end inward.
            for (int k = 0; k < incidentEdges.size(); k++)
            {
                replaceSemiEdge((Edge)incidentEdges.get(k), topDownOnEdges);
            }
            // Fetched again because the recursion replaced those incident edges with new pieces
            // that now end on this edge.
            incidentEdges = this.deepLayoutingGraph.getIncidentEdges(edge.getId());
            GraphElement start = edge.getStart();
            java.util.List separators = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this.trashCan);
            this.separatorsOfEdge.put(edge, separators);
            // Separators of a loop edge are placed inside the loop's vertex; for other edges they
            // go in the edge's parent.
            Vertex separatorParent = (!(edge.isLoop()) ? edge.getParent() : (Vertex)edge.getStart());
            // Separators get positions unless the run is recursive and the edge is not a loop.
            bool placeSeparators = !(this.process_is_recursive && !edge.isLoop());
            // replaces connection by the varius 'semi-edges'
            // carefull: the connections are copies, the replacements are NOT
            for (int l = 0; l < incidentEdges.size(); l++)
            {
                Edge graphEdge = (Edge)incidentEdges.get(l);
                Vertex vertex = new VertexImpl(null);
                vertex.setParent(separatorParent);
                if (placeSeparators)
                {
                    // Spreads the separators evenly: with 2 incident edges the ratios are 1/3 and
                    // 2/3.
                    placeSeparator(vertex, edge, (l + 1) / (double)(incidentEdges.size() + 1));
                }
                vertex.getDescriptor().setSize(0, 0);
                this.deepLayoutingGraph.addDummyVertex(vertex);
                this.incidentEdgesOfSeparators.put(vertex, graphEdge);
                separators.add(vertex);
                // The incident edge is rebuilt with the separator in place of its end on this
                // edge.
                bool startsOnEdge = graphEdge.startsWith(edge.getId());
                Edge edge2 = new EdgeImpl(null, (!(startsOnEdge)?graphEdge.getStart():vertex), (!(startsOnEdge)?vertex:graphEdge.getEnd()), (Edge.Constraints) graphEdge.getDescriptor().getConstraints().getCopy(), null);
                edge2.getDescriptor().readFrom(graphEdge.getDescriptor());
                this.deepLayoutingGraph.addDummyEdge(edge2);
                this.substitutesOfSeparators.put(vertex, edge2);
                // Each piece runs from the previous start to the new separator, and start then
                // advances. For A to B with two incident edges this gives A to s1, s1 to s2, and
                // finally s2 to B.
                Edge edge3 = new EdgeImpl(null, start, vertex, (Edge.Constraints) edge.getDescriptor().getConstraints().getCopy(), null);
                edge3.getDescriptor().readFrom(edge.getDescriptor());
                this.deepLayoutingGraph.addDummyEdge(edge3);
                this.edgePartsOfSeparators.put(vertex, edge3);
                start = vertex;
            }
            Edge edge4 = new EdgeImpl(null, start, edge.getEnd(), (Edge.Constraints) edge.getDescriptor().getConstraints().getCopy(), null);
            edge4.getDescriptor().readFrom(edge.getDescriptor());
            this.deepLayoutingGraph.addDummyEdge(edge4);
            // The last piece is the key restoreSemiEdges uses to find the original edge.
            this.originalsOfLastParts.put(edge4, edge);
            //substitute the old connection
            this.deepLayoutingGraph.deleteStar(edge.getId(), null);
        }

        /// <summary> This method places a semi-edge separator on the given edge
        /// according to the given ratio.
        /// </summary>
        /// <param name="insertedVertex">separator vertex to be placed</param>
        /// <param name="edge">edge the separator is inserted into</param>
        /// <param name="aRatio">relative position of the separator</param>
        private void  placeSeparator(Vertex insertedVertex, Edge edge, double aRatio)
        {
            Iterator segments = edge.getBody().coreSegments(true);
            // MinValue marks that no valid core segment was found; otherwise the last valid
            // segment's values are kept.
            int x = System.Int32.MinValue;
            int y = System.Int32.MinValue;
            while (segments.hasNext())
            {
                EdgeSegmentLine elt = (EdgeSegmentLine)segments.next();
                if (!(elt.isValid()))
                    continue;
                // Each coordinate is (out + in) multiplied by aRatio and converted to int.
                // Example: out x=0, in x=100, ratio 1/3 gives 33.
                x = Utilities.doubleToInt((elt.getOutPoint().x + elt.getInPoint().x) * aRatio);
                y = Utilities.doubleToInt((elt.getOutPoint().y + elt.getInPoint().y) * aRatio);
            }
            // Without a valid segment, the same formula is applied to the positions of the two end
            // vertices, which are cast to Vertex.
            if (x == System.Int32.MinValue || y == System.Int32.MinValue)
            {
                Vertex start = (Vertex)edge.getStart();
                Vertex end = (Vertex)edge.getEnd();
                x = Utilities.doubleToInt((start.getDescriptor().getX() + end.getDescriptor().getX()) * aRatio);
                y = Utilities.doubleToInt((start.getDescriptor().getY() + end.getDescriptor().getY()) * aRatio);
            }
            Vertex.Descriptor descriptor = insertedVertex.getDescriptor();
            descriptor.setPosition(x, y);
        }

        private void  restoreSemiEdges()
        {
            java.util.List lastParts = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this.trashCan);
            CollectionUtil.appendToList(lastParts, this.originalsOfLastParts.keySet().iterator());

            while (lastParts.size() != 0)
            {
                Edge edge = (Edge)lastParts.get(0);
                lastParts.remove(0);
                Edge key = (Edge)this.originalsOfLastParts.get(edge);
                // The original's body starts empty and is rebuilt from its pieces below.
                key.getBody().reset(null);
                // A last part that is no longer in the graph is moved to the back of the queue and
                // tried again later.
                if (!(this.deepLayoutingGraph.containsEdge(edge.getId())))
                {
                    // exterminating not complete -> process next time
                    lastParts.add(edge);
                    continue;
                }
                // Puts the original edge back. For each separator in order, the incident edge gets
                // its substitute's body and returns to the graph, and the original's body is
                // extended by the piece leading to that separator.
                this.deepLayoutingGraph.addEdge(key);
                java.util.List separators = (java.util.List)this.separatorsOfEdge.get(key);
                for (int k = 0; k < separators.size(); k++)
                {
                    Vertex vertex = (Vertex)separators.get(k);
                    Edge graphEdge = (Edge)this.substitutesOfSeparators.get(vertex);
                    Edge edge2 = (Edge)this.incidentEdgesOfSeparators.get(vertex);
                    edge2.getBody().reset(graphEdge.getBody().getStructureCopy());
                    this.deepLayoutingGraph.addEdge(edge2);
                    Edge edge3 = (Edge)this.edgePartsOfSeparators.get(vertex);
                    key.getBody().replenish(edge3.getBody());
                }
                // The final piece, from the last separator to the original end, completes the
                // body.
                key.getBody().replenish(edge.getBody());
                for (int l = 0; l < separators.size(); l++)
                {
                    Vertex vertex2 = (Vertex)separators.get(l);
                    this.incidentEdgesOfSeparators.remove(vertex2);
                    this.incidentEdgesOfSeparators.remove(vertex2);
                    this.edgePartsOfSeparators.remove(vertex2);
                    // Removing each separator with its star also removes the dummy pieces attached
                    // to it.
                    this.deepLayoutingGraph.deleteStar(vertex2.getId(), null);
                }
            }
        }

        /// <summary> This method detects edges with ends that have different from edge parent.
        /// This method also changes edges with correct such ends.
        /// </summary>
        private void  simplifyEdges()
        {
            java.util.List edges = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
            CollectionUtil.appendToList(edges, this.deepLayoutingGraph.edges());
            this.simplifiedEdges = obtainMap();
            this.detachedEdges = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), this.trashCan);
            for (int index = 0; index < edges.size(); index++)
            {
                Edge edge = (Edge)edges.get(index);
                GraphElementId parentId = edge.getParent().getId();
                bool replaced = false;
                Vertex start = (Vertex)edge.getStart();
                Vertex end = (Vertex)edge.getEnd();
                // An edge attached to its own parent vertex cannot be laid out among that parent's
                // children, so it is taken out and later returns with a default body.
                if (start.getId().Equals(parentId) || end.getId().Equals(parentId))
                {
                    this.detachedEdges.add(edge);
                    this.deepLayoutingGraph.deleteStar(edge.getId(), null);
                    continue;
                }
                // first, try to replace ends
                if (!start.getParent().getId().Equals(parentId))
                {
                    replaced = true;
                    start = findChildOf(start, parentId);
                }
                if (!end.getParent().getId().Equals(parentId))
                {
                    replaced = true;
                    end = findChildOf(end, parentId);
                }
                if (!(replaced))
                    continue;
                // second, if end replacement fails, remove edge (note that end replasemnet for loops is always successful)
                if (!edge.isLoop() && start.getId().Equals(end.getId()))
                {
                    this.detachedEdges.add(edge);
                    this.deepLayoutingGraph.deleteStar(edge.getId(), null);
                    continue;
                }
                // finally, produce substitution edge
                Edge edge2 = new EdgeImpl(edge.getId(), start, end, (Edge.Constraints) edge.getDescriptor().getConstraints().getCopy(), null);
                edge2.scan(edge);
                this.deepLayoutingGraph.substituteEdge(edge, edge2);
                this.simplifiedEdges.put(edge2, edge);
            }
        }

        /// <summary> Tries to replace a given end of a connection to a grandchild of a given
        /// connection's original parent returns null if the end is incornect anyway
        /// </summary>
        private Vertex findChildOf(Vertex aChild, GraphElementId aParentId)
        {
            // Walks up the ancestors until one whose parent has aParentId is found. Example: A in
            // B in P with aParentId P returns B. Reaching the top without a match returns null.
            Vertex prevChild = aChild;
            {
                GraphElementId pcParId = prevChild.getParent().getId();
                GraphElementId nextParId;
                for (; pcParId != null; pcParId = nextParId)
                {
                    if (pcParId.Equals(aParentId))
                    {
                        return prevChild;
                    }
                    prevChild = prevChild.getParent();
                    nextParId = (prevChild.getParent() == null ? null : prevChild.getParent().getId());
                }
            }
            // here's the case edge is illegal at all
            return null;
        }

        private void  restoreSimplifiedEdges()
        {
            // Detached edges get default bodies, since the layouters never saw them.
            if (this.detachedEdges != null)
            {
                for (int k = 0; k < this.detachedEdges.size(); k++)
                {
                    Edge edge = (Edge)this.detachedEdges.get(k);
                    edge.calculateDefaultBody();
                    this.deepLayoutingGraph.addEdge(edge);
                }
            }
            // Each original takes the substitute's coordinates, updates its ends and replaces it
            // again. simplifiedEdges must exist, so simplifyEdges has to have run first.
            Iterator edges = this.simplifiedEdges.keySet().iterator();
            while (edges.hasNext())
            {
                Edge edge2 = (Edge)edges.next();
                Edge edge3 = (Edge)this.simplifiedEdges.get(edge2);
                edge3.scanCoordinates(edge2);
                edge3.updateEnds();
                this.deepLayoutingGraph.substituteEdge(edge2, edge3);
            }
        }

        /// <summary> Makes this container a workable graph. For this purpose the following steps are performed:
        /// <OL start=1>
        /// <LI> vertices redistribution </LI>
        /// <LI> edge redistribution </LI>
        /// <LI> adjustment of vertex sizes if the resize option was set </LI>
        /// <LI> adjustment of vertex locations if the reposition option was set </LI>
        /// <LI> repositioning of side-affixed vertices (retained after reposition option processing) </LI>
        /// </OL>
        /// </summary>
        private void  layoutChildren(Vertex aVertex)
        {
            // 2. get all children of this parent
            java.util.List children = this.deepLayoutingGraph.getChildren(aVertex.getId());
            // A vertex with no children has nothing to lay out.
            if (com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(children)) return;

            // When recursive, children are laid out first so that their final sizes are known
            // before this level is arranged.
            if (this.process_is_recursive)
            {
                // 3.1. do the layouting on lower level
                for (int k = 0; k < children.size(); k++)
                {
                    Vertex child = (Vertex)children.get(k);
                    layoutChildren(child);
                }
            }
            // 3. check the parent if the internal layouting is requested
            if (!aVertex.getDescriptor().getConstraints().getBoolConstraint(4))
            {
                return;
            }
            // 4. build the independent graph
            HashMap nativeToCopy = obtainMap();
            HashMap copyToNative = obtainMap();
            bool isUnifiedRootParent = aVertex.getId().Equals(this.deepLayoutingGraph.getId());
            GraphUtil graphUtil = LayoutAccess.getUtilManager().getGraphUtil();
            // tmpGraph holds only the direct children; copyToNative maps its elements back to
            // deepLayoutingGraph.
            Graph tmpGraph = graphUtil.separateDirectSubgraph(this.deepLayoutingGraph, children, nativeToCopy, copyToNative);

            // perform layouting, in differnet way for externally invoked and all others cases.
            // the layouting is performed in such way that the vertices may be placed one upon
            // antoher (vertex visibleAreaProportion - if zero or ignored - defaults to 1)
            double vap = !(isUnifiedRootParent)?aVertex.getDescriptor().getHeight() != 0 ? (double)aVertex.getDescriptor().getWidth() / (double)aVertex.getDescriptor().getHeight() : 1:this.subgraphRatio;
            Rectangle tmpBounds = (Rectangle)this.objectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), this.trashCan);
            // Without edges the children are simply packed as boxes; print options affect the
            // packing only at the root.
            if (tmpGraph.getEdgesAmount() == 0)
            {
                java.util.List vertices = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this.trashCan);
                CollectionUtil.appendToList(vertices, tmpGraph.vertices());
                int cnt = vertices.size();
                Dimension[] sizes = new Dimension[cnt];
                for (int k = 0; k < vertices.size(); k++)
                {
                    sizes[k] = ((Vertex)vertices.get(k)).getSizeTo(null);
                }
                Point[] points = (!(isUnifiedRootParent) || (this.printOptions == null))?graphUtil.packBoxes(sizes, 0, this.gap, vap):graphUtil.packBoxesOnPages(sizes, this.gap, this.printOptions);
                java.util.List placed = (java.util.List)this.objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this.trashCan);
                for (int k = 0; k < vertices.size(); k++)
                {
                    Vertex underlying = (Vertex)vertices.get(k);
                    Vertex father = deepLayoutingGraph.getVertex((GraphElementId)copyToNative.get(underlying.getId()));
                    placed.add(father);
                    // The packed points are relative, so the parent's position is added.
                    // moveWithSuccessors then moves each child together with its descendants.
                    points[k].x = points[k].x + aVertex.getDescriptor().getX();
                    points[k].y = points[k].y + aVertex.getDescriptor().getY();
                    graphUtil.moveWithSuccessors(this.deepLayoutingGraph, father.getId(), points[k], null);
                }
                // These bounds of the placed children are what adjustBounds enlarges the parent to
                // fit.
                tmpBounds = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil().calculateCumulativeBounds(placed.iterator(), tmpBounds);
            }
            else
            {
                // With edges, the configured layouter does the work; layoutManager is dereferenced
                // here, so it must not be null on this path.
                ManagerRequest request = new ManagerRequestImpl(tmpGraph);
                ManagerResponse managerResponse = new ManagerResponseImpl();
                request.setVisibleAreaProportion(vap);
                request.setPrintOptions(isUnifiedRootParent?this.printOptions:null);
                request.setPropertyManager(getPropertyManager());
                request.setDiagramType(this.layoutManager.getDiagramType());

                this.layoutManager.getAlgorithmWrapper().doLayout(request, managerResponse, layouterName);
                tmpGraph = managerResponse.getGraph();

                // join two graphs (external and intrenal)
                tmpBounds = graphUtil.calculateGraphBounds(tmpGraph, tmpBounds);
                joinGraph(tmpGraph, copyToNative, 0);
            }

            // adjust the bounds of the parent
            adjustBounds(aVertex, tmpBounds);
        }

        private PropertyManager getPropertyManager()
        {
            return this.layoutManager == null?null:this.layoutManager.getPropertyManager();
        }

        /// <summary> This method moves the elements of the laid out graph to their places
        /// in the copy graph, so that the left-top corner of the laid out graph
        /// is placed at the position of the parent plus the given gap.
        /// @param grt the laid out graph
        /// @param copyToNative mapping from the laid out graph elements to the copy graph elements
        /// @param gap the gap to be applied
        /// </summary>
        private void  joinGraph(Graph grt, java.util.Map copyToNative, int gap)
        {
            // get the offset (negative) that needs to be applied
            // for all vertices of child vertices of current vertex to appear on their places.
            Point grtLeftTop = getLeftTop(grt);
            Iterator vertexEnum = grt.vertices();
            GraphUtil graphUtil = LayoutAccess.getUtilManager().getGraphUtil();
            // The parent is found through the copy-graph vertex that copyToNative maps from
            // grt.getVertex().
            Point fatherOffset = this.deepLayoutingGraph.getVertex((GraphElementId)copyToNative.get(grt.getVertex().getId())).getParent().getPositionTo(null);
            fatherOffset.x = fatherOffset.x + (gap - grtLeftTop.x);
            fatherOffset.y = fatherOffset.y + (gap - grtLeftTop.y);
            Point position = new Point();
            // define ontogeny position of each child vertex
            while (vertexEnum.hasNext())
            {
                Vertex vertex = (Vertex)vertexEnum.next();
                Vertex original = this.deepLayoutingGraph.getVertex((GraphElementId)copyToNative.get(vertex.getId()));
                // position is a reused Point passed to getPositionTo for each vertex.
                Point location = vertex.getPositionTo(position);
                location.x = location.x + fatherOffset.x;
                location.y = location.y + fatherOffset.y;
                graphUtil.moveWithSuccessors(this.deepLayoutingGraph, original.getId(), location, null);
            }

            // Move pathes too.
            // They are already adjusted relative to vertices in deepLayoutingGraph,
            // and they are layouted relative to vertices in grt, therefore we use translation:
            Iterator edges = grt.edges();
            while (edges.hasNext())
            {
                Edge graphEdge = (Edge)edges.next();
                Edge edge2 = this.deepLayoutingGraph.getEdge((GraphElementId)copyToNative.get(graphEdge.getId()));
                // Edges without a body get a default one. Other bodies are copied and shifted by
                // the same offset as the vertices.
                if (graphEdge.getBody() == null)
                {
                    edge2.calculateDefaultBody();
                }
                else
                {
                    edge2.getBody().reset(graphEdge.getBody().getStructureCopy());
                    edge2.applyParallelTranslation(fatherOffset.x, fatherOffset.y);
                }
            }
        }

        /// <summary> Performs the upward bounds ajdustment.</summary>
        private void  adjustBounds(Vertex aVertex, Rectangle aChildrenBounds)
        {
            Vertex fat = aVertex;
            int width = aChildrenBounds.width;
            int heig = aChildrenBounds.height;
            // With size optimisation, and when neither the root nor an inner parent is involved,
            // the vertex takes exactly the children's size and may shrink. With an inner parent,
            // CKP and its ancestors in the original graph are grown as well.
            if (this.adjustInnerSizes && !aVertex.getId().Equals(this.deepLayoutingGraph.getId()) && !hasInnerParent())
            {
                fat.getDescriptor().setSize(width, heig);
            }
            else if (hasInnerParent())
            {
                adjustSizeUpwards(this.CKP, width, heig, this.graph);
            }
            // The vertex and its ancestors in the copy graph are always grown to fit, never
            // shrunk.
            adjustSizeUpwards(fat, width, heig, this.deepLayoutingGraph);
        }

        /// <summary> Calculates size of a given vertex that should be constrained by accumulated
        /// bounds of its child vertices <code>(optR, optB)</code> and enlarges
        /// its ancestors accordingly.
        /// @param aVertex - vertex that gets calculated size
        /// @param optR - minimal width of root bounds
        /// @param optB - minimal height of root bounds
        /// @param root - root of deep layouting graph
        /// </summary>
        private void  adjustSizeUpwards(Vertex aVertex, int optR, int optB, Graph root)
        {
            // Offsets stay at 0, or at their previous values, whenever the parent is the root.
            int topOffset = 0;
            int leftOffset = 0;
            int rightInset = 0;
            int bottomInset = 0;
            Vertex.Descriptor pard;
            Vertex fat;
            // Climbs until the root. At each level the vertex grows to at least optR by optB, and
            // the parent's required size is its offset plus that size plus its inset. Example:
            // child at (110,120) sized 50x40 in parent (100,100,200,150) with opt 80x60 becomes
            // 80x60, and the parent then needs 10+80+140 = 230 by 20+60+90 = 170.
            for (; !aVertex.getId().Equals(root.getId()); aVertex = fat)
            {
                pard = aVertex.getDescriptor();
                fat = aVertex.getParent();
                Vertex.Descriptor fatDesc = (fat == null || fat.getId().Equals(root.getId()))?null:fat.getDescriptor();
                if (fatDesc != null)
                {
                    // The offsets and insets are measured before the child is resized.
                    topOffset = pard.getY() - fatDesc.getY();
                    leftOffset = pard.getX() - fatDesc.getX();
                    rightInset = fatDesc.getX() + fatDesc.getWidth() - (pard.getX() + pard.getWidth());
                    bottomInset = fatDesc.getY() + fatDesc.getHeight() - (pard.getY() + pard.getHeight());
                }
                int wide = java.lang.Math.max(pard.getWidth(), optR);
                int high = java.lang.Math.max(pard.getHeight(), optB);
                pard.setSize(wide, high);
                optR = leftOffset + wide + rightInset;
                optB = topOffset + high + bottomInset;
            }
        }

        /// <summary> Gets the left top corner of the graph that contains all child
        /// vertices and all edges.
        /// </summary>
        /// <param name="grt">the graph to be processed
        /// </param>
        /// <returns> a point laying upper and to the left of all coorinates inside the graph
        /// </returns>
        private Point getLeftTop(Graph grt)
        {
            Point grtLeftTop = new Point();
            // MaxValue start: with no vertices and no valid segments, both coordinates stay
            // Int32.MaxValue.
            grtLeftTop.move(System.Int32.MaxValue, System.Int32.MaxValue);
            Iterator eltEnum = grt.vertices();
            Vertex.Descriptor desta;
            while (eltEnum.hasNext())
            {
                desta = ((Vertex)eltEnum.next()).getDescriptor();
                grtLeftTop.x = java.lang.Math.min(grtLeftTop.x, desta.getX());
                grtLeftTop.y = java.lang.Math.min(grtLeftTop.y, desta.getY());
            }
            eltEnum = grt.edges();
            while (eltEnum.hasNext())
            {
                SimpleEdgeBody body = ((Edge)eltEnum.next()).getBody();
                Iterator segEnum = body.coreSegments(true);
                while (segEnum.hasNext())
                {
                    EdgeSegmentLine seg = (EdgeSegmentLine)segEnum.next();
                    // Only valid segments count, and only their out points are checked.
                    if (seg == null || !seg.isValid())
                        continue;
                    Point point = seg.getOutPoint();
                    grtLeftTop.x = java.lang.Math.min(grtLeftTop.x, point.x);
                    grtLeftTop.y = java.lang.Math.min(grtLeftTop.y, point.y);
                }
            }
            return grtLeftTop;
        }

        /// <summary> This method calls calculateDefaultBody for each edge in the list,
        /// so each edge that did not pass validation in using algorithm
        /// will be cutomized.
        /// </summary>
        private void  calculateInvalidBodies(Iterator edges)
        {
            // Only edges whose body is not valid get a default body; valid ones are left as they
            // are.
            while (edges.hasNext())
            {
                Edge edge = (Edge)edges.next();
                if (!(edge.getBody().isValid()))
                {
                    edge.calculateDefaultBody();
                }
            }
        }
    }
}
