/*
 * Layout helpers built on a shared object pool and shared layout actions. LayoutUtilImpl turns a
 * label position into a weight along its edge, clamped to about 0.05–0.95. It also finds a free
 * spot for a rectangle by briefly inserting a dummy vertex, lays out a whole graph and shifts it
 * to a start point, and routes a single edge. Scratch lists, points and Result holders are taken
 * from the ObjectManager pool and handed back when done. LMAssistant owns a working graph and
 * fills it from an InfoStore. LoggingCenter hands out lazily cached named loggers and pooled log
 * buffers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.impl.nlayout.graph.edge;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.geometry;
namespace com.tormera.modules.impl.nlayout {
	
	/// <summary>
	/// Each instance keeps one LayoutManagerImpl for diagram type "ANY" and one
	/// ClosestSegmentFinder, and reuses them on every call; the finder's per-call state is reset
	/// through init each time.
	/// </summary>
	[JavaInterfaces("1;com/tormera/modules/nlayout/LayoutUtil;")]
	public class LayoutUtilImpl : com.tormera.modules.nlayout.LayoutUtil {
		
		/// <summary>
		/// Passed to the recursive layouter in layoutGraph; built once in the constructor.
		/// </summary>
		private com.tormera.modules.nlayout.LayoutManager myLayoutManager;
		/// <summary>
		/// Single ClosestSegmentFinder shared by all computeWeight calls on this instance;
		/// computeWeight re-initializes it before each pass.
		/// </summary>
		private com.tormera.modules.nlayout.graph.edge.EdgeSegmentActor mySegmentActor;
		/// <summary>
		/// Registered with the object manager for the Result class on the first weight calculation,
		/// unless that class is already guarded; it tells the pool how to build and reset Result
		/// holders.
		/// </summary>
		private static com.tormera.modules.nlayout.util.ObjectManager.Guardian ourResultGuardian;
		/// <summary>
		/// Returns the label's relative position along the edge body, from about 0.05 (start) to
		/// about 0.95 (end); 0.5 is the neutral answer for anything it cannot measure.
		/// </summary>
		public virtual double calculateWeightCoefficient(com.tormera.modules.nlayout.graph.Edge.Info edgeInfo, com.tormera.modules.nlayout.graph.edge.Label.Descriptor labelInfo) {
			LayoutUtilImpl util = this;
			// A missing edge info, an empty body or a missing label descriptor all yield the
			// neutral 0.5 without touching the pool.
			if (edgeInfo == null || com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(edgeInfo.getBody()) || labelInfo == null) {
				return 0.5;
			}
			// Wraps the raw body list so its core segments can be iterated; a body that has points
			// but no core segments still falls back to 0.5 below.
			com.tormera.modules.impl.nlayout.graph.edge.SimpleEdgeBodyImpl body = new com.tormera.modules.impl.nlayout.graph.edge.SimpleEdgeBodyImpl(null, edgeInfo.getBody());
			java.util.Iterator segments = body.coreSegments(true);
			if (!segments.hasNext()) {
				return 0.5;
			}
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			// The guardian must be registered before computeWeight asks the pool for a Result,
			// because the finder's init requests one.
			if (!objectManager.classIsGuarded(java.lang.Class.FromType(typeof(LayoutUtilImpl.Result)))) {
				objectManager.registerGuardian(ourResultGuardian, java.lang.Class.FromType(typeof(LayoutUtilImpl.Result)));
			}
			// Pooled LinkedList holding the segments; computeWeight indexes into it, so the
			// iterator is copied into a list first.
			java.util.List coreSegments = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
			com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(coreSegments, segments);
			double weight = util.computeWeight(coreSegments, labelInfo);
			// Returned to the pool only after the weight is computed; computeWeight must not keep
			// a reference to the list.
			objectManager.addObject(coreSegments);
			return weight;
		}
		/// <summary>
		/// Runs the shared finder over the segments to locate the label's closest point, then
		/// measures the path length up to that point against the total length. All pooled helpers
		/// obtained during the call are returned in the finally block, on both normal and
		/// exceptional exit.
		/// </summary>
		private double computeWeight(java.util.List coreSegments, com.tormera.modules.nlayout.graph.edge.Label.Descriptor labelInfo) {
			// createBuffer returns null unless the util logger sits exactly at level 0, so every
			// later logging step receives a null buffer in the common case.
			java.lang.StringBuffer log = LoggingCenter.createBuffer(LoggingCenter.getUtilLogger(), 0);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "LayoutUtil::caluclate weight coefficient for label", log);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), log);
			LoggingCenter.appendToBuffer("--> [in]labelInfo = ", labelInfo, log);
			// The segment list is printed only when a buffer exists, which avoids building that
			// string when logging is off.
			LoggingCenter.appendToBuffer("--> [in]core segments:\n", (log != null) ? com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(coreSegments, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter()) : "", log);
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			// Every pooled object requested with this list as the second argument is gathered
			// here, including the finder's points, plane segment and Result, so the finally block
			// can return them together.
			java.util.List temporaryObjects = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			// This starting value is what the finally block logs if an exception escapes before a
			// weight is chosen.
			double weight = 0.5;
			try {
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentActor actor = mySegmentActor;
				LayoutUtilImpl.Result result;
				java.awt.Point labelPoint;
				int distanceToStart, distanceToEnd;
				double length;
				int index;
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment, closestSegment;
				// The finder's init reads these by position: [0] label descriptor, [1] object
				// manager, [2] temporary-object list; the order must stay in step with
				// ClosestSegmentFinder.init.
				object[] initObjects = {
					labelInfo,
					objectManager,
					temporaryObjects
				}
				;
				actor.init(initObjects);
				// The processor feeds each segment from the list to the finder, which accumulates
				// the total length and the closest segment.
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentActor.getProcessor().process(mySegmentActor, coreSegments.iterator());
				// The Result is read before the finally block returns it to the pool, so its
				// fields are still valid here.
				result = (LayoutUtilImpl.Result) mySegmentActor.getResult();
				// A zero total length or an index of -1 means no usable closest point was found;
				// the label is then snapped to whichever end of the edge lies nearer.
				if (result.totalLength == 0 || result.closestSegmentIndex == -1) {
					labelPoint = (java.awt.Point) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), temporaryObjects);
					labelPoint.setLocation(labelInfo.getX(), labelInfo.getY());
					// Distance from the label to the first segment's out point, the start of the
					// edge.
					distanceToStart = Utilities.doubleToInt(com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) coreSegments.get(0)).getOutPoint(), labelPoint));
					// Distance from the label to the last segment's in point, the end of the edge.
					distanceToEnd = Utilities.doubleToInt(com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) coreSegments.get(coreSegments.size() - 1)).getInPoint(), labelPoint));
					// A strict comparison, so a label at equal distance from both ends gets the
					// end weight of about 0.95.
					if (distanceToStart < distanceToEnd) {
						weight = 0.05000000074505806;
						return weight;
					}
					weight = 0.949999988079071;
					return weight;
				}
				// Example: core segments of length 100 and 50, with the closest point on index 1
				// lying 20 from its out point. The sum is 100 + 20 = 120, and with totalLength 150
				// the weight is 0.8.
				length = 0;
				for (index = 0; index < result.closestSegmentIndex; index++) {
					segment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) coreSegments.get(index);
					length += com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(segment.getOutPoint(), segment.getInPoint());
				}
				closestSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) coreSegments.get(result.closestSegmentIndex);
				// Adds the partial run along the closest segment, from its out point to the
				// projected closest point.
				length += com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(closestSegment.getOutPoint(), result.closestPoint);
				// totalLength is an int summed step by step in the finder, while the numerator
				// here is a double, so the ratio can drift slightly past the ends; the clamp below
				// bounds it.
				weight = length / result.totalLength;
				// Clamps into about [0.05, 0.95] so a label never sits exactly on an edge end.
				weight = java.lang.Math.max(weight, 0.05000000074505806);
				weight = java.lang.Math.min(weight, 0.949999988079071);
				return weight;
			}
			finally {
				LoggingCenter.appendToBuffer(new java.lang.StringBuffer().append("<-- [out] weight = ").append(weight).ToString(), log);
				LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), log);
				LoggingCenter.getUtilLogger().log(0, LoggingCenter.clearBuffer(log));
				// Hands every pooled helper back first, then the holder list itself, so nothing
				// from this call remains borrowed.
				objectManager.addAllObjects(temporaryObjects.iterator());
				objectManager.addObject(temporaryObjects);
			}
		}
		/// <summary>
		/// Returns a top-left position near rectToBePlaced where a rectangle of that size fits
		/// among the context's existing shapes; null when either argument is null.
		/// </summary>
		public virtual java.awt.Point findFreePlace(com.tormera.modules.nlayout.LayoutManager context, java.awt.Rectangle rectToBePlaced) {
			if (context == null || rectToBePlaced == null) {
				return null;
			}
			// The context must be a LayoutManagerImpl; any other implementation fails this cast.
			com.tormera.modules.nlayout.graph.Graph graph = ((LayoutManagerImpl) context).getInternalGraph();
			com.tormera.modules.nlayout.graph.Vertex vertex = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createVertex((com.tormera.modules.nlayout.identification.GraphElementId) null, rectToBePlaced.getLocation(), rectToBePlaced.getSize());
			// A temporary vertex with the rectangle's location and size stands in for the shape so
			// ShapeCorrector can treat it like a real graph element.
			graph.addDummyVertex(vertex);
			java.awt.Rectangle shape = com.tormera.modules.impl.nlayout.graph.ShapeCorrector.getCorrectShape(graph, vertex, true, null);
			// Removes the dummy vertex again, so the context's graph is left as it was before the
			// call.
			graph.deleteStar(vertex.getId(), null);
			return shape.getLocation();
		}
		/// <summary>
		/// Runs the recursive layouter on the graph and moves the result so its overall bounding
		/// box starts at (startX, stratY); returns null for a null or empty graph.
		/// </summary>
		public virtual com.tormera.modules.nlayout.graph.InfoStore layoutGraph(com.tormera.modules.nlayout.graph.Graph graph, int startX, int stratY) {
			java.lang.StringBuffer log = LoggingCenter.createBuffer(LoggingCenter.getUtilLogger(), 0);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), log);
			LoggingCenter.appendToBuffer("LayoutUtil: layoutGraph", LoggingCenter.getStartSimbol(), log);
			LoggingCenter.appendToBuffer("-->[in] graph", graph, log);
			LayoutActionCenter.Action layouter;
			com.tormera.modules.nlayout.graph.InfoStore layouted;
			com.tormera.modules.nlayout.UtilManager utilManager;
			com.tormera.modules.nlayout.graph.GraphUtil graphUtil;
			java.awt.Rectangle bounds;
			try {
				// The early null return still passes through the finally block, so the closing log
				// entry is written.
				if (graph == null || graph.isEmpty()) {
					return null;
				}
				layouter = LayoutActionCenter.getRecursiveLayouter();
				LayoutActionCenter.Action action = layouter;
				// The recursive layouter reads the graph and this instance's layout manager; the
				// three remaining slots are passed as null.
				object[] initObjects = {
					graph,
					myLayoutManager,
					null,
					null,
					null
				}
				;
				action.init(initObjects);
				layouter.doAction();
				layouted = (com.tormera.modules.nlayout.graph.InfoStore) layouter.getResult();
				utilManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager();
				graphUtil = utilManager.getGraphUtil();
				// Pooled rectangle that receives the union of every vertex and edge info's bounds.
				bounds = (java.awt.Rectangle) utilManager.getObjectManager().getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
				graphUtil.calculateCumulativeBoundsFromInfos(new com.tormera.modules.impl.nlayout.util.Iterators(layouted.vertexInfos(), layouted.edgeInfos()), bounds);
				// Shifts every info by the offset from the current bounds corner to the requested
				// start. Example: bounds at (30, 40) with start (0, 0) gives a shift of (-30,
				// -40).
				graphUtil.applyParallelTranslationForInfos(new com.tormera.modules.impl.nlayout.util.Iterators(layouted.vertexInfos(), layouted.edgeInfos()), startX - bounds.x, stratY - bounds.y);
				// The rectangle goes back to the pool, and the local is cleared so it is not used
				// after release.
				utilManager.getObjectManager().addObject(bounds);
				bounds = null;
				LoggingCenter.appendToBuffer("<-- [out] layouted elements = ", layouted, log);
				return layouted;
			}
			finally {
				LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), log);
				LoggingCenter.getUtilLogger().log(0, LoggingCenter.clearBuffer(log));
			}
		}
		/// <summary>
		/// Delegates to the shared edge router, passing edge info, start element, end element and
		/// prediction request by position, and returns the routed Edge.Info it produces.
		/// </summary>
		public virtual com.tormera.modules.nlayout.graph.Edge.Info layoutEdge(com.tormera.modules.nlayout.graph.Edge.Info info, com.tormera.modules.nlayout.graph.GraphElement.Info start, com.tormera.modules.nlayout.graph.GraphElement.Info end, com.tormera.modules.nlayout.@event.BodyPredictionRequest request) {
			LayoutActionCenter.Action router = LayoutActionCenter.getEdgeRouter();
			LayoutActionCenter.Action action = router;
			object[] initObjects = {
				info,
				start,
				end,
				request
			}
			;
			action.init(initObjects);
			router.doAction();
			return (com.tormera.modules.nlayout.graph.Edge.Info) router.getResult();
		}
		/// <summary>
		/// Builds a private layout manager from the factory's "ANY" diagram type and the default
		/// property manager; the finder gets this instance as its outer reference.
		/// </summary>
		public LayoutUtilImpl() {
			myLayoutManager = new LayoutManagerImpl(com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getLayoutFactory().getDiagramType("ANY"), com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getDefaultPropertyManager());
			mySegmentActor = new LayoutUtilImpl.ClosestSegmentFinder(this);
		}
		
		/// <summary>
		/// Calls ObjectImpl.clone on this before the shallow field copy made by
		/// base.MemberwiseClone.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString() {
			return ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Pooled output holder of ClosestSegmentFinder, read by computeWeight before the holder is
		/// returned to the pool.
		/// </summary>
		[JavaFlags(42)]
		private class Result {

			public java.awt.Point closestPoint;
			/// <summary>
			/// Index within the sequence of segments the finder processed; -1 is the value
			/// ResultGuardian.clear leaves behind.
			/// </summary>
			public int closestSegmentIndex;
			/// <summary>
			/// Sum of the processed segment lengths, each addition converted to int through
			/// Utilities.doubleToInt.
			/// </summary>
			public int totalLength;

			[JavaFlags(2)]
			[JavaFlags(2)]
			public Result() {
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Pool guardian for Result. create supplies new holders, and clear blanks a holder so
		/// stale points or indices do not carry into the next use.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/tormera/modules/nlayout/util/ObjectManager+Guardian;")]
		[InnerAttribute]
		public class ResultGuardian : com.tormera.modules.nlayout.util.ObjectManager.Guardian {
		
			/// <summary>
			/// Resets a holder to its empty state: no point, index -1 and length 0, the combination
			/// computeWeight treats as "nothing found".
			/// </summary>
			public virtual void clear(object o) {
				LayoutUtilImpl.Result result = (LayoutUtilImpl.Result) o;
				result.closestPoint = null;
				result.closestSegmentIndex = -1;
				result.totalLength = 0;
			}

			public virtual object create() {
				return new LayoutUtilImpl.Result();
			}
			public ResultGuardian() {
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Segment actor that, over one processor pass, finds the segment point nearest the label
		/// and sums segment lengths into a pooled Result. It must be initialized with init before
		/// each pass.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute]
		public class ClosestSegmentFinder : com.tormera.modules.nlayout.graph.edge.EdgeSegmentActor {
		
			private LayoutUtilImpl.Result myResult;
			private java.awt.Point myLabelPoint;
			/// <summary>
			/// Smallest label-to-segment distance so far, kept as an int; it starts at int.MaxValue
			/// so the first measured segment always wins.
			/// </summary>
			private int myMinDistance;
			/// <summary>
			/// Position of the current segment among those handed to doAction, incremented once per
			/// call.
			/// </summary>
			private int mySegmentIndex;
			private java.awt.Point myClosestPoint;
			private com.tormera.modules.nlayout.geometry.PlaneSegment myPlaneSegment;
			private com.tormera.modules.nlayout.util.ObjectManager myObjectManager;
			private java.util.List myTemporaryObjects;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private LayoutUtilImpl myOuter;
			/// <summary>
			/// Takes the label, pool and temporary list from the positions fixed in computeWeight,
			/// then borrows its points, plane segment and Result through that list so all of them
			/// return to the pool together.
			/// </summary>
			public override void init(object[] initObjects) {
				com.tormera.modules.nlayout.graph.edge.Label.Descriptor labelInfo = (com.tormera.modules.nlayout.graph.edge.Label.Descriptor) initObjects[0];
				myObjectManager = (com.tormera.modules.nlayout.util.ObjectManager) initObjects[1];
				myTemporaryObjects = (java.util.List) initObjects[2];
				myLabelPoint = (java.awt.Point) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myTemporaryObjects);
				// Copies the label coordinates into a pooled point so distances can be measured
				// against it.
				myLabelPoint.move(labelInfo.getX(), labelInfo.getY());
				myResult = (LayoutUtilImpl.Result) myObjectManager.getObject(java.lang.Class.FromType(typeof(LayoutUtilImpl.Result)), myTemporaryObjects);
				myResult.closestPoint = (java.awt.Point) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myTemporaryObjects);
				// Resets the per-pass search state, since the same finder serves every call.
				myMinDistance = int.MaxValue;
				mySegmentIndex = 0;
				myClosestPoint = (java.awt.Point) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myTemporaryObjects);
				myPlaneSegment = (com.tormera.modules.nlayout.geometry.PlaneSegment) myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.PlaneSegment)), myTemporaryObjects);
			}
			/// <summary>
			/// Accepts a segment only when it is non-null and reports itself valid.
			/// </summary>
			public override bool checkCondition(com.tormera.modules.nlayout.graph.edge.EdgeSegment segment) {
				int valid;
				if (segment == null || !segment.isValid()) {
					valid = 0;
				}
				else {
					valid = 1;
				}
				return valid != 0;
			}
			/// <summary>
			/// For one segment, adds its length to the running total and projects the label onto
			/// it; the segment becomes the new closest one when its distance beats the current
			/// minimum.
			/// </summary>
			public override void doAction(java.util.Iterator segmentsIterator, com.tormera.modules.nlayout.graph.edge.EdgeSegment curSegment) {
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine line = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) curSegment;
				double length = com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(line.getOutPoint(), line.getInPoint());
				myResult.totalLength = Utilities.doubleToInt(myResult.totalLength + length);
				// One pooled PlaneSegment is reused for every segment by resetting its end points.
				myPlaneSegment.setBoundPoints(line.getOutPoint(), line.getInPoint());
				double distance = myPlaneSegment.calculateClosestPointOnSegment(myLabelPoint, myClosestPoint);
				// Strict less-than keeps the earlier segment when two are equally close.
				if (distance < myMinDistance) {
					// Copies the coordinates, because myClosestPoint is overwritten on the next
					// segment.
					myResult.closestPoint.move(myClosestPoint.x, myClosestPoint.y);
					myResult.closestSegmentIndex = mySegmentIndex;
					myMinDistance = Utilities.doubleToInt(distance);
				}
				mySegmentIndex++;
			}
			public override object getResult() {
				return myResult;
			}
			public ClosestSegmentFinder(LayoutUtilImpl outer) {
				myOuter = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
			}
		}
	}
	/// <summary>
	/// Holder used by a layout manager for its working graph, diagram type, property manager,
	/// algorithm wrapper and debug panel, with helpers that rebuild the graph from infos.
	/// </summary>
	public class LMAssistant {
	
		[JavaFlags(4)]
		public com.tormera.modules.impl.nlayout.graph.GraphImpl myGraph;
		[JavaFlags(4)]
		public com.tormera.modules.nlayout.uml.DiagramType myDiagramType;
		[JavaFlags(4)]
		public com.tormera.modules.nlayout.adjustment.PropertyManager myPropertyManager;
		[JavaFlags(4)]
		public AlgorithmWrapper myLayoutingAlgorithm;
		[JavaFlags(4)]
		public Test myDebugPanel;
		/// <summary>
		/// A null diagram type leaves the type and algorithm wrapper unset, because setDiagramType
		/// ignores null.
		/// </summary>
		public LMAssistant(com.tormera.modules.nlayout.uml.DiagramType diagramType, com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager) {
			setDiagramType(diagramType);
			// The working graph starts empty with no id; setIdGenerator later assigns its
			// descriptor id.
			myGraph = new com.tormera.modules.impl.nlayout.graph.GraphImpl((com.tormera.modules.nlayout.identification.GraphElementId) null);
			myPropertyManager = propertyManager;
			myDebugPanel = ((Test.Creator) com.tormera.modules.nlayout.LayoutAccess.getServiceManager().getImplementation(java.lang.Class.FromType(typeof(Test.Creator)))).createTest();
			myDebugPanel.setGraph(myGraph);
			myDebugPanel.setDiagramType(myDiagramType);
			myDebugPanel.setPropertyManager(myPropertyManager);
			// The edge attacher is set up at most once per process; later instances keep the
			// compound-shapes choice made by the first.
			if (!com.tormera.modules.impl.nlayout.graph.edge.EdgesUtil.isEdgeAttacherInited()) {
				bool compoundShapes = true;
				if (myPropertyManager != null) {
					string value = myPropertyManager.getValue("option.layout.compoundshapes", "true");
					// Only a case-insensitive match with "true" enables compound shapes; any other
					// stored value disables them, and a missing property defaults to enabled.
					compoundShapes = StringImpl.equalsIgnoreCase(java.lang.Boolean.TRUE.ToString(), value);
				}
				com.tormera.modules.impl.nlayout.graph.edge.EdgesUtil.initEdgeAttcher(compoundShapes);
			}
		}
		/// <summary>
		/// The generator must be set before its white id is written to the graph descriptor.
		/// </summary>
		public virtual void setIdGenerator(com.tormera.modules.nlayout.identification.IdGenerator idGenerator) {
			myGraph.setIdGenerator(idGenerator);
			myGraph.getDescriptor().setId(idGenerator.getWhiteId());
		}
		public virtual com.tormera.modules.nlayout.uml.DiagramType getDiagramType() {
			return myDiagramType;
		}
		/// <summary>
		/// Null is ignored, while any other type replaces the algorithm wrapper with a new one
		/// built for that type.
		/// </summary>
		public virtual void setDiagramType(com.tormera.modules.nlayout.uml.DiagramType diagramType) {
			if (diagramType != null) {
				myDiagramType = diagramType;
				myLayoutingAlgorithm = new AlgorithmWrapper(myDiagramType);
			}
		}
		/// <summary>
		/// Returns the factory's algorithm handler list for the current diagram type as it is.
		/// </summary>
		public virtual java.util.List getAlgorithmsNames() {
			java.util.List handlers = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getLayoutFactory().getAlgorithmsKeeper().getAllAlgorithmHandlers(myDiagramType);
			return handlers;
		}
		[JavaFlags(0)]
		public virtual com.tormera.modules.nlayout.adjustment.PropertyManager getPropertyManager() {
			return myPropertyManager;
		}
		/// <summary>
		/// Writes constraint 64 on each edge currently in the graph; edges added later are not
		/// changed.
		/// </summary>
		public virtual void setEdgeRepresentationIsLinear(bool edgeRepresentationIsLinear) {
			if (myGraph != null) {
				java.util.Iterator edges = myGraph.edges();
				while (edges.hasNext()) {
					((com.tormera.modules.nlayout.util.ConstraintSet) ((com.tormera.modules.nlayout.graph.Edge) edges.next()).getDescriptor().getConstraints()).setConstraint(64, edgeRepresentationIsLinear);
				}
			}
		}
		/// <summary>
		/// Reads constraint 64 from the first edge only, and reports true when the graph has no
		/// edges.
		/// </summary>
		public virtual bool isEdgeRepresentationIsLinear() {
			if (myGraph == null || myGraph.isEmpty()) {
				return true;
			}
			java.util.Iterator edges = myGraph.edges();
			if (!edges.hasNext()) {
				return true;
			}
			return ((com.tormera.modules.nlayout.graph.Edge) edges.next()).getDescriptor().getConstraints().getBoolConstraint(64);
		}
		/// <summary>
		/// Adds vertices and then edges from the store to the working graph in the order given by
		/// GraphUtil. Vertices are validated and edges checked unless initial is set. Created or
		/// updated elements are recorded in updatedElements with tag 1 for vertices and 2 for
		/// edges.
		/// </summary>
		[JavaFlags(4)]
		public virtual void fillGraphWithInfos(com.tormera.modules.nlayout.graph.InfoStore infoStore, bool avoidOverlapping, bool placeNullPositionedVertexWithoutOverlapping, com.tormera.modules.nlayout.graph.GraphSubset updatedElements, bool initial) {
			if (infoStore == null) {
				return;
			}
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			// Pooled lists are taken only when the store has infos of that kind; otherwise the
			// shared empty list stands in, and it is never returned to the pool below.
			java.util.List vertexInfos = !infoStore.thereIsNoVertexInfo() ? (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList))) : com.tormera.modules.impl.nlayout.util.CollectionUtil.EMPTY_LIST;
			java.util.List edgeInfos = !infoStore.thereIsNoEdgeInfo() ? (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList))) : com.tormera.modules.impl.nlayout.util.CollectionUtil.EMPTY_LIST;
			com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(vertexInfos, infoStore.vertexInfos());
			com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(edgeInfos, infoStore.edgeInfos());
			com.tormera.modules.nlayout.graph.GraphUtil graphUtil = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil();
			graphUtil.orderVertices(vertexInfos, true);
			graphUtil.orderEdges(edgeInfos, true);
			com.tormera.modules.nlayout.VertexHelper vertexHelper = HelperService.getVertexHelper();
			int vertexIndex;
			com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo;
			bool isFixed, avoid;
			com.tormera.modules.nlayout.graph.Vertex vertex;
			for (vertexIndex = 0; vertexIndex < vertexInfos.size(); vertexIndex++) {
				vertexInfo = (com.tormera.modules.nlayout.graph.Vertex.Info) vertexInfos.get(vertexIndex);
				// Constraint 32 marks a vertex that overlap avoidance must not move.
				isFixed = vertexInfo.getConstraints().getBoolConstraint(32);
				int avoidFlag;
				if (avoidOverlapping && !isFixed) {
					avoidFlag = 1;
				}
				else {
					avoidFlag = 0;
				}
				avoid = avoidFlag != 0;
				// An initial fill creates vertices straight from their infos; later fills validate
				// them, avoiding overlap only for non-fixed vertices when requested.
				vertex = !initial ? vertexHelper.createVertexFromInfoAndValidtae(myGraph, vertexInfo, avoid, placeNullPositionedVertexWithoutOverlapping) : vertexHelper.createVertexFromInfo(myGraph, vertexInfo);
				if (vertex == null) {
					continue;
				}
				// A vertex is recorded only when the helper reports that the element actually
				// changed.
				if (vertexHelper.hasElementBeenUpdated() && updatedElements != null) {
					updatedElements.addTo(vertex, 1);
				}
			}
			// Edges are created only after all vertices of the store have been added, and kept in
			// a list so validation can run once all of them exist.
			java.util.List createdEdges = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
			com.tormera.modules.nlayout.EdgeHelper edgeHelper = HelperService.getEdgeHelper();
			for (int edgeIndex = 0; edgeIndex < edgeInfos.size(); edgeIndex++) {
				com.tormera.modules.nlayout.graph.Edge.Info edgeInfo = (com.tormera.modules.nlayout.graph.Edge.Info) edgeInfos.get(edgeIndex);
				com.tormera.modules.nlayout.graph.Edge edge = edgeHelper.createEdgeFromInfo(myGraph, edgeInfo);
				if (edge == null) {
					continue;
				}
				createdEdges.add(edge);
				if (updatedElements != null) {
					// Every created edge is recorded, unlike vertices, which need a reported
					// update.
					updatedElements.addTo(edge, 2);
				}
				com.tormera.modules.impl.nlayout.graph.edge.EdgesUtil.equalizeLabels(edge);
			}
			// Edge validation is skipped on an initial fill and runs only after the whole edge set
			// is in place.
			if (!initial) {
				for (int createdIndex = 0; createdIndex < createdEdges.size(); createdIndex++) {
					edgeHelper.validateEdge((com.tormera.modules.nlayout.graph.Edge) createdEdges.get(createdIndex), null);
				}
			}
			objectManager.addObject(createdEdges);
			// Returns the pooled lists under the same conditions that borrowed them, so the shared
			// empty list is never handed to the pool.
			if (!infoStore.thereIsNoVertexInfo()) {
				objectManager.addObject(vertexInfos);
			}
			if (!infoStore.thereIsNoEdgeInfo()) {
				objectManager.addObject(edgeInfos);
			}
		}
		/// <summary>
		/// Copies each vertex's and then each edge's info into the store; both iterators are
		/// consumed fully.
		/// </summary>
		[JavaFlags(8)]
		public static void scanGraphElementsToInfos(java.util.Iterator vertices, java.util.Iterator edges, com.tormera.modules.nlayout.graph.InfoStore infoStore) {
			while (vertices.hasNext()) {
				infoStore.addVertexInfo((com.tormera.modules.nlayout.graph.Vertex.Info) ((com.tormera.modules.nlayout.graph.Vertex) vertices.next()).getInfo());
			}
			while (edges.hasNext()) {
				infoStore.addEdgeInfo((com.tormera.modules.nlayout.graph.Edge.Info) ((com.tormera.modules.nlayout.graph.Edge) edges.next()).getInfo());
			}
		}
		public virtual AlgorithmWrapper getAlgorithmWrapper() {
			return myLayoutingAlgorithm;
		}
		/// <summary>
		/// Returns whatever viewer the debug panel exposes.
		/// </summary>
		public virtual object getTestPanel() {
			return myDebugPanel.getViewer();
		}
		public virtual com.tormera.modules.nlayout.graph.Graph getInternalGraph() {
			return myGraph;
		}
		public override string ToString() {
			return myGraph.ToString();
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
	/// <summary>
	/// Static registry of named loggers, each fetched lazily from the service manager's
	/// Logger.Creator and cached, plus helpers for building framed log text in pooled buffers.
	/// </summary>
	public abstract class LoggingCenter {
		
		private readonly static string INTERACTIVE_LOGGER_NAME;
		private readonly static string LABEL_HELPER_LOGGER_NAME;
		private readonly static string VERTEX_HELPER_LOGGER_NAME;
		private readonly static string LAYOUT_ACTION_LOGGER_NAME;
		private readonly static string BODY_PREDICTION_LOGGER_NAME;
		private readonly static string SIDE_AFFIXED_PREDICTION_LOGGER_NAME;
		private readonly static string ALGORITHM_KEEPER_LOGGER_NAME;
		private readonly static string EDGE_BODY_CALCULATION_LOGGER_NAME;
		private readonly static string ORTHOGONAL_ATTACH_LOGGER_NAME;
		private readonly static string CASCADE_UPDATE_LOGGER_NAME;
		private readonly static string RECURSIVE_LAYOUT_LOGGER_NAME;
		private readonly static string UTIL_LOGGER_NAME;
		/// <summary>
		/// Each logger field below starts null and is filled on first request by its getter.
		/// </summary>
		private static Logger ourDefaultLogger;
		private static Logger ourInteractiveLogger;
		private static Logger ourLayoutActionLogger;
		private static Logger ourBodyPredictionUtilLogger;
		private static Logger ourAlgorithmKeeperLogger;
		private static Logger ourSideAffixedPredictionUtilLogger;
		private static Logger ourConstraintedVertexPositioningLogger;
		private static Logger ourLabelHelperLogger;
		private static Logger ourVertexHelperLogger;
		private static Logger ourEdgeBodyCalculationLogger;
		private static Logger ourOrthogonalAttachLogger;
		private static Logger ourLoopBodyLogger;
		private static Logger ourCascadeUpdateLogger;
		private static Logger ourRecursiveLayoutLogger;
		private static Logger ourUtilLogger;
		/// <summary>
		/// Sets the root logger, named by the empty string, to level 1.
		/// </summary>
		public static void switchOff() {
			Logger.Creator creator = ((Logger.Creator) com.tormera.modules.nlayout.LayoutAccess.getServiceManager().getImplementation(java.lang.Class.FromType(typeof(Logger.Creator))));
			Logger rootLogger = creator.createLogger("");
			rootLogger.setLevel(1);
		}
		public static Logger getDefaultLogger() {
			if (ourDefaultLogger == null) {
				// Uses the literal package name, as getLoopBodyLogger does, so both getters can
				// return loggers under the same name.
				ourDefaultLogger = getLogger("com.tormera.modules.impl.nlayout");
			}
			return ourDefaultLogger;
		}
		public static Logger getInteractiveLogger() {
			if (ourInteractiveLogger == null) {
				ourInteractiveLogger = getLogger(LoggingCenter.INTERACTIVE_LOGGER_NAME);
			}
			return ourInteractiveLogger;
		}
		public static Logger getLayoutActionLogger() {
			if (ourLayoutActionLogger == null) {
				ourLayoutActionLogger = getLogger(LoggingCenter.LAYOUT_ACTION_LOGGER_NAME);
			}
			return ourLayoutActionLogger;
		}
		public static Logger getBodyPredictionUtilLogger() {
			if (ourBodyPredictionUtilLogger == null) {
				ourBodyPredictionUtilLogger = getLogger(LoggingCenter.BODY_PREDICTION_LOGGER_NAME);
			}
			return ourBodyPredictionUtilLogger;
		}
		public static Logger getSideAffixedPredictionUtilLogger() {
			if (ourSideAffixedPredictionUtilLogger == null) {
				ourSideAffixedPredictionUtilLogger = getLogger(LoggingCenter.SIDE_AFFIXED_PREDICTION_LOGGER_NAME);
			}
			return ourSideAffixedPredictionUtilLogger;
		}
		public static Logger getAlgorithmKeerperLogger() {
			if (ourAlgorithmKeeperLogger == null) {
				ourAlgorithmKeeperLogger = getLogger(LoggingCenter.ALGORITHM_KEEPER_LOGGER_NAME);
			}
			return ourAlgorithmKeeperLogger;
		}
		public static Logger getLabelHelperLogger() {
			if (ourLabelHelperLogger == null) {
				ourLabelHelperLogger = getLogger(LoggingCenter.LABEL_HELPER_LOGGER_NAME);
			}
			return ourLabelHelperLogger;
		}
		public static Logger getVertexHelperLogger() {
			if (ourVertexHelperLogger == null) {
				ourVertexHelperLogger = getLogger(LoggingCenter.VERTEX_HELPER_LOGGER_NAME);
			}
			return ourVertexHelperLogger;
		}
		public static Logger getEdgeBodyCalculationLogger() {
			if (ourEdgeBodyCalculationLogger == null) {
				ourEdgeBodyCalculationLogger = getLogger(LoggingCenter.EDGE_BODY_CALCULATION_LOGGER_NAME);
			}
			return ourEdgeBodyCalculationLogger;
		}
		public static Logger getOrthogonalAttachLogger() {
			if (ourOrthogonalAttachLogger == null) {
				ourOrthogonalAttachLogger = getLogger(LoggingCenter.ORTHOGONAL_ATTACH_LOGGER_NAME);
			}
			return ourOrthogonalAttachLogger;
		}
		public static Logger getLoopBodyLogger() {
			if (ourLoopBodyLogger == null) {
				ourLoopBodyLogger = getLogger("com.tormera.modules.impl.nlayout");
			}
			return ourLoopBodyLogger;
		}
		public static Logger getCascadeUpdateLogger() {
			if (ourCascadeUpdateLogger == null) {
				ourCascadeUpdateLogger = getLogger(LoggingCenter.CASCADE_UPDATE_LOGGER_NAME);
			}
			return ourCascadeUpdateLogger;
		}
		public static Logger getRecursiveLayoutLogger() {
			if (ourRecursiveLayoutLogger == null) {
				ourRecursiveLayoutLogger = getLogger(LoggingCenter.RECURSIVE_LAYOUT_LOGGER_NAME);
			}
			return ourRecursiveLayoutLogger;
		}
		public static Logger getConstraintedVertexPositioningLogger() {
			if (ourConstraintedVertexPositioningLogger == null) {
				// Looks up the same name as getAlgorithmKeerperLogger, but caches the logger in
				// its own field.
				ourConstraintedVertexPositioningLogger = getLogger(LoggingCenter.ALGORITHM_KEEPER_LOGGER_NAME);
			}
			return ourConstraintedVertexPositioningLogger;
		}
		public static Logger getUtilLogger() {
			if (ourUtilLogger == null) {
				ourUtilLogger = getLogger(LoggingCenter.UTIL_LOGGER_NAME);
			}
			return ourUtilLogger;
		}
		/// <summary>
		/// Hands out a pooled buffer only when the logger's level equals the requested level and is
		/// not 4; otherwise null, which callers check before building costly text.
		/// </summary>
		public static java.lang.StringBuffer createBuffer(Logger logger, int level) {
			int currentLevel = logger.getLevel();
			if (currentLevel == 4 || currentLevel != level) {
				return null;
			}
			return (java.lang.StringBuffer) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
		}
		public static void appendToBuffer(object @object, java.lang.StringBuffer buffer) {
		}
		public static void appendToBuffer(object object1, object object2, java.lang.StringBuffer buffer) {
		}
		public static string clearBuffer(java.lang.StringBuffer buffer) {
			return "";
		}
		public static string getStartSimbol() {
			return "\n---------------------------->\n";
		}
		public static string getEndSymbol() {
			return "\n<----------------------------\n";
		}
		public static string getPoints() {
			return ".........................................\n";
		}
		public static string getSeparator() {
			return "*****************************";
		}
		public static void printTopOfStackTrace(string pre, int depth, java.lang.StringBuffer log) {
		}
		/// <summary>
		/// Forwards with start index 0.
		/// </summary>
		public static void printTopOfStackTrace(string pre, object[] trace, int depth, java.lang.StringBuffer log) {
			printTopOfStackTrace(pre, trace, 0, depth, log);
		}
		private static void printTopOfStackTrace(string pre, object[] trace, int start, int depth, java.lang.StringBuffer log) {
		}
		/// <summary>
		/// A new creator lookup is made on every call; the getters above cache the resulting
		/// loggers.
		/// </summary>
		private static Logger getLogger(string name) {
			Logger.Creator creator = ((Logger.Creator) com.tormera.modules.nlayout.LayoutAccess.getServiceManager().getImplementation(java.lang.Class.FromType(typeof(Logger.Creator))));
			return creator.createLogger(name);
		}
		public LoggingCenter() {
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
