/*
 * Holds one edge's body as an ordered list of EdgeSegment objects, and answers queries on it such
 * as bounds, validity, attachment of its ends and intersections. Many queries follow the same
 * sequence: fill an init array, pass it to one of the shared static EdgeSegmentActor instances,
 * run EdgeSegmentActor.getProcessor().process over a segment iterator, then read getResult. Those
 * actors keep their working state in fields, so init, process and getResult must run in that order
 * for one query before another query reuses the same actor. The layout updates (validate,
 * updateStart, updateEnd, refreshEnds) choose between recalculating a default body, repositioning
 * one detached end, or reducing the body, and hand the geometry work to EdgesUtil and
 * EdgeRepresentation helpers.
 */
using System;
using java.util;
using Elrevia.Together.DrawingSurface;

using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;

using com.tormera.modules.nlayout.util;
using com.tormera.modules.impl.nlayout.util;
using com.ms.vjsharp.util;

using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;


namespace com.tormera.modules.impl.nlayout.graph.edge
{
	public class SimpleEdgeBodyImpl : SimpleEdgeBody {
		/// <summary>
		/// May be null. reset, replenish and insertSegment create an ArrayList on demand, and the
		/// index-based accessors guard through isValidIndex.
		/// </summary>
		public List myBodySegments;
		/// <summary>
		/// Supplies the start and end elements, the descriptor constraints and the representation
		/// helpers used when placing boxes and recomputing the body.
		/// </summary>
		public Edge myParentEdge;

		/// <summary>
		/// Collects getCopy() of each visited segment into a new ArrayList created by init, so
		/// every getStructureCopy call returns a fresh list.
		/// </summary>
		private class Copier : EdgeSegmentActor.Traverser {
			private ArrayList copies;

			public override void  init(Object[] initObjects) {
				this.copies = new ArrayList();
			}
	
			public override void  doAction(Iterator segments, EdgeSegment segment) {
				this.copies.add(segment.getCopy());
			}
	
			public override Object getResult() {
				return this.copies;
			}
		}

		/// <summary>
		/// Yields only the segments whose getType() is 5 from body.segments(direction). current
		/// holds the next segment to hand out and is null when nothing is fetched or the walk is
		/// done. Example forward over [a(3), b(5), c(17), d(5)]: hasNext skips a and stops at b;
		/// next returns b and pre-fetches d; next returns d and finds nothing, so hasNext then
		/// returns false. Because current starts null, callers must call hasNext before the first
		/// next.
		/// </summary>
		private class CoreSegmentIterator : Iterator {
			private void  advanceToCoreSegment() {
				if (this.bodyIterator == null)
					return ;
				this.step();
				while (this.current != null) {
					if (this.current.getType() == 5)
						return ;
					this.step();
				}
			}
	
			/// <summary>
			/// Setting current to null when the underlying iterator is exhausted is what ends the
			/// loop in advanceToCoreSegment.
			/// </summary>
			private void  step() {
				if (this.bodyIterator.hasNext()) {
					this.current = (EdgeSegment) this.bodyIterator.next();
				}
				else {
					this.current = null;
				}
			}
	
			public virtual bool hasNext() {
				if (this.current == null) {
					this.advanceToCoreSegment();
				}
				return this.current != null;
			}
	
			public virtual Object next() {
				Object result;

				result = this.current;
				this.advanceToCoreSegment();
				return result;
			}
	
			public virtual void remove() {
			}

			private EdgeSegment current;

			private Iterator bodyIterator;

			private SimpleEdgeBodyImpl body;
			public readonly bool direction;
	
			public CoreSegmentIterator(SimpleEdgeBodyImpl body, bool direction) {
				this.body = body;
				this.direction = direction;
				this.current = null;
				this.bodyIterator = this.body.segments(this.direction);
			}
		}

		/// <summary>
		/// Appends getTemplate() of each visited segment to the list given as initObjects[0], or to
		/// a new ArrayList when none is given. This lets getTemplateTo fill the caller's storage
		/// and return that same list.
		/// </summary>
		private class TemplateCollector : EdgeSegmentActor.Traverser {
			private List templates;

			public override void  init(Object[] initObjects) {
				if (initObjects == null || initObjects[0] == null) {
					this.templates = new ArrayList();
				}
				else {
					this.templates = (List) initObjects[0];
				}
			}
	
			public override void  doAction(Iterator segments, EdgeSegment segment) {
				this.templates.add(segment.getTemplate());
			}
	
			public override Object getResult() {
				return this.templates;
			}
		}

		/// <summary>
		/// Keeps the first segment of type 5 it is handed. checkCondition returns false once one is
		/// stored. getFirstCoreSegment runs it over a forward iterator, and getLastCoreSegment over
		/// a backward one.
		/// </summary>
		private class BoundingSegmentSearcher : EdgeSegmentActor {
			private EdgeSegment found;

			public override void  init(Object[] initObjects) {
				this.found = null;
			}
	
			public override bool checkCondition(EdgeSegment segment) {
				return this.found == null && segment != null;
			}

			public override void doAction(Iterator segments, EdgeSegment segment) {
				if (segment.getType() == 5) {
					this.found = segment;
				}
			}

			public override Object getResult() {
				return this.found;
			}
		}

		/// <summary>
		/// init reads five objects in a fixed order: graphics, x proportion as Float, y proportion
		/// as Float, withText as Boolean, then offset Point. paint builds its array in that order.
		/// Each segment is cast to EdgeSegmentImpl to reach its paint method.
		/// </summary>
		private class Painter : EdgeSegmentActor.Reviewer {
			private GraphicsUtil.Graphics graphics;
	
			private float xProportion;
	
			private float yProportion;
	
			private Point offset;
	
			private bool withText;

			public override void  init(Object[] initObjects) {
				this.graphics = (GraphicsUtil.Graphics) initObjects[0];
				this.xProportion = ((java.lang.Float) initObjects[1]).floatValue();
				this.yProportion = ((java.lang.Float) initObjects[2]).floatValue();
				this.withText = ((java.lang.Boolean) initObjects[3]).booleanValue();
				this.offset = (Point) initObjects[4];
			}

			public override bool checkCondition(EdgeSegment segment) {
				return segment != null;
			}

			public override void doAction(Iterator segments, EdgeSegment segment) {
				((EdgeSegmentImpl) segment).paint(this.graphics, this.xProportion, this.yProportion, this.withText, this.offset);
			}

			public Painter() {
				this.graphics = null;
			}
		}

		/// <summary>
		/// Moves each visited segment by the Point given as initObjects[0]. checkCondition rejects
		/// every segment when that point is null.
		/// </summary>
		private class ParallelTranslator : EdgeSegmentActor.Reviewer {
			private Point shift;
			
			public override void  init(Object[] initObjects) {
				this.shift = (Point) initObjects[0];
			}

			public override bool checkCondition(EdgeSegment segment) {
				return this.shift != null && segment != null;
			}

			public override void doAction(Iterator segments, EdgeSegment segment) {
				segment.applyParallelTranslation(this.shift);
			}
		}

		/// <summary>
		/// The buffer Rectangle is taken from the object manager in init and handed back in
		/// getResult, so both must be called as a pair. bounds is either the caller's storage or a
		/// new Rectangle.
		/// </summary>
		private class BoundsCollector : EdgeSegmentActor.Traverser {
			private Rectangle buffer;

			private Rectangle bounds;
	
			public override void  init(Object[] initObjects) {
				this.buffer = (Rectangle) LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof (Rectangle)));

				Rectangle initial = (Rectangle) initObjects[0];
				this.bounds = (initial != null)?initial:new Rectangle();
				// A width of -11 marks that no segment bounds have been taken yet. The first
				// non-null segment bounds are copied in; later ones are joined through
				// BoxInfo.joinBoxes.
				this.bounds.width = - 11;
			}
	
			public override void  doAction(Iterator segments, EdgeSegment segment) {
				Rectangle segmentBounds = segment.getBoundsTo(this.buffer);
				if (segmentBounds == null) {
					return ;
				}
				if (this.bounds.width == - 11) {
					this.bounds.setBounds(segmentBounds);
				}
				else {
					BoxInfo.joinBoxes(this.bounds, segmentBounds, this.bounds);
				}
			}
	
			public override Object getResult() {
				LayoutAccess.getUtilManager().getObjectManager().addObject(this.buffer);
				// Returns null when no segment produced bounds; otherwise it returns the storage
				// rectangle, now filled.
				return this.bounds.width != - 11?this.bounds:null;
			}
		}

		/// <summary>
		/// A null rectangle sets searching to false, so no segment is tested and the result is
		/// false. After the first intersecting segment, searching turns false and checkCondition
		/// rejects the rest.
		/// </summary>
		private class RectangleIntersectionChecker : EdgeSegmentActor {
			private bool intersects;

			private bool searching;

			private Rectangle rect;
	
			public override void  init(Object[] initObjects) {
				this.rect = (Rectangle) initObjects[0];
				this.intersects = false;
				this.searching = this.rect != null;
			}

			public override bool checkCondition(EdgeSegment segment) {
				return this.searching && segment != null;
			}

			public override void doAction(Iterator segments, EdgeSegment segment) {
				bool segmentIntersects = segment.intersectsWithRectangle(this.rect);
				this.intersects = this.intersects || segmentIntersects;
				this.searching = !this.intersects;
			}
	
			public override Object getResult() {
				return new java.lang.Boolean(this.intersects);
			}
		}

		/// <summary>
		/// Tests each valid type-5 segment of this body against every valid type-5 segment in
		/// otherSegments. Both sides are turned into PlaneSegment lines running from out point to
		/// in point. The two PlaneSegment objects are created once and refilled by assignLine for
		/// each comparison.
		/// </summary>
		private class IntersectionChecker : EdgeSegmentActor {
			private List otherSegments;

			private bool intersects;
	
			private bool finished;

			private PlaneSegment currentLine;

			private PlaneSegment otherLine;
	
			public override void  init(Object[] initObjects) {
				// With no init objects, or with an empty list, finished starts true and
				// checkCondition rejects every segment.
				if (initObjects == null || initObjects.Length < 1) {
					this.finished = true;
				}
				else {
					this.otherSegments = (List) initObjects[0];
					this.finished = CollectionUtil.listIsEmpty(this.otherSegments);
					this.intersects = false;
				}
			}

			public override bool checkCondition(EdgeSegment segment) {
				return !this.finished && segment != null && segment.getType() == 5 && segment.isValid();
			}

			public override void doAction(Iterator segments, EdgeSegment segment) {
				this.assignLine(this.currentLine, (EdgeSegmentLine) segment);

				for (int i = 0; i < this.otherSegments.size(); i ++) {
					EdgeSegment other = (EdgeSegment) this.otherSegments.get(i);
					if (other == null || other.getType() != 5 || !other.isValid()) {
						continue;
					}
					this.assignLine(this.otherLine, (EdgeSegmentLine) other);
					Point intersection = PlaneSegment.getIntersection(this.currentLine, this.otherLine);
					if (intersection != null) {
						this.intersects = true;
						this.finished = true;
					}
				}
			}
	
			/// <summary>
			/// Takes the segment's out point as the line's start and its in point as the line's
			/// end, which matches how getStartAttach and getEndAttach read a body.
			/// </summary>
			private void  assignLine(PlaneSegment line, EdgeSegmentLine segment) {
				line.setStartPoint(segment.getOutPoint());
				line.setEndPoint(segment.getInPoint());
			}

			public override Object getResult() {
				return new java.lang.Boolean(this.intersects);
			}

			public IntersectionChecker() {
				this.currentLine = new PlaneSegment((Point) null, (Point) null);
				this.otherLine = new PlaneSegment((Point) null, (Point) null);
			}
		}

		/// <summary>
		/// Counts the segments of type 5; getCoreSegmentsAmount reads the count as an Integer.
		/// </summary>
		private class CoreSegmentCounter : EdgeSegmentActor {
			private int count;

			public override void  init(Object[] initObjects) {
				this.count = 0;
			}

			public override bool checkCondition(EdgeSegment segment) {
				return segment != null && segment.getType() == 5;
			}

			public override void doAction(Iterator segments, EdgeSegment segment) {
				this.count ++;
			}

			public override Object getResult() {
				return new java.lang.Integer(this.count);
			}
		}

		/// <summary>
		/// Flags are carried forward and folded into valid when a later segment is visited.
		/// coreSegmentValid is folded in at the next type-5 segment, and previousValid at the next
		/// segment of another type. The first type-5 segment sets both flags from whether it has an
		/// in point; its out point is not examined. Each later type-5 segment recomputes
		/// outPointKnown, which getResult folds in. The result is false whenever no type-5 segment
		/// was seen, for example for an empty body.
		/// </summary>
		private class ValidityChecker : EdgeSegmentActor.Traverser {
			private bool valid;

			private bool coreSegmentMet;

			private bool outPointKnown;

			private bool coreSegmentValid;

			private bool previousValid;
	
			public override void  doAction(Iterator segments, EdgeSegment segment) {
				if (segment.getType() == 5) {
					this.valid = this.valid && this.coreSegmentValid;
	
					if (!this.coreSegmentMet) {
						this.coreSegmentValid = ((EdgeSegmentLine) segment).getInPoint() != null;
						this.previousValid = this.coreSegmentValid;
					}
					else {
						this.outPointKnown = ((EdgeSegmentLine) segment).getOutPoint() != null;
						this.coreSegmentValid = segment.isValid();
					}

					this.coreSegmentMet = true;
				}
				else {
					this.valid = this.valid && this.previousValid;
					this.previousValid = segment.isValid();
				}
			}
	
			public override Object getResult() {
				this.valid = this.valid && this.outPointKnown;
				return new java.lang.Boolean(this.valid && this.coreSegmentMet);
			}

			/// <summary>
			/// Resets every flag so that the shared instance can be reused; isValid calls this with
			/// null before each run.
			/// </summary>
			public override void  init(Object[] initObjects) {
				this.valid = true;
				this.coreSegmentMet = false;
				this.outPointKnown = true;
				this.coreSegmentValid = true;
				this.previousValid = true;
			}

			public ValidityChecker() {
				this.valid = true;
				this.coreSegmentMet = false;
				this.outPointKnown = true;
				this.coreSegmentValid = true;
				this.previousValid = true;
			}
		}

		/// <summary>
		/// Single shared instances. Each one holds per-query state between init, process and
		/// getResult.
		/// </summary>
		public static EdgeSegmentActor ourValidityChecker = new SimpleEdgeBodyImpl.ValidityChecker();

		public static EdgeSegmentActor ourIntersectionChecker = new SimpleEdgeBodyImpl.IntersectionChecker();

		public static EdgeSegmentActor ourCoreSegmentCounter = new SimpleEdgeBodyImpl.CoreSegmentCounter();

		public static EdgeSegmentActor ourTemplateCollector = new SimpleEdgeBodyImpl.TemplateCollector();

		public static EdgeSegmentActor ourIntersectionWithRectChecker = new SimpleEdgeBodyImpl.RectangleIntersectionChecker();

		public static EdgeSegmentActor ourBoundsCollector = new SimpleEdgeBodyImpl.BoundsCollector();

		public static EdgeSegmentActor ourParallelTranslator = new SimpleEdgeBodyImpl.ParallelTranslator();

		public static EdgeSegmentActor ourCopier = new SimpleEdgeBodyImpl.Copier();

		public static EdgeSegmentActor ourBoundingSegmentSercher = new SimpleEdgeBodyImpl.BoundingSegmentSearcher();

		public static EdgeSegmentActor ourPainter = new SimpleEdgeBodyImpl.Painter();
	
		/// <summary>
		/// Keeps the given list reference itself rather than a copy, so changes made through this
		/// body are visible in the caller's list.
		/// </summary>
		public SimpleEdgeBodyImpl(Edge parentEdge, List bodyStructure) {
			this.myParentEdge = parentEdge;
			this.myBodySegments = bodyStructure;
		}
	
		/// <summary>
		/// Going forward uses CollectionUtil.getNonNullIterator. Going backward uses
		/// getBackIterator and falls back to EMPTY_ITERATOR when that returns null, so callers
		/// always get an iterator.
		/// </summary>
		public virtual Iterator segments(bool direction) {
			if (direction == true) {
				return CollectionUtil.getNonNullIterator(this.myBodySegments);
			}
			Iterator backIterator = CollectionUtil.getBackIterator(this.myBodySegments);
			return backIterator == null?CollectionUtil.EMPTY_ITERATOR:backIterator;
		}
	
		/// <summary>
		/// Same choice as segments, but for any list. The static getBoundsTo and
		/// applyParallelTranslation use it on lists that do not belong to a body.
		/// </summary>
		private static Iterator iterate(List list, bool direction) {
			if (direction == true) {
				return CollectionUtil.getNonNullIterator(list);
			}
			Iterator backIterator = CollectionUtil.getBackIterator(list);
			return backIterator == null?CollectionUtil.EMPTY_ITERATOR:backIterator;
		}
	
		public virtual Iterator coreSegments(bool direction) {
			return new SimpleEdgeBodyImpl.CoreSegmentIterator(this, direction);
		}
	
		public virtual bool isEmpty() {
			bool empty;
			if (this.myBodySegments != null && this.myBodySegments.size() != 0) {
				empty = false;
			}
			else {
				empty = true;
			}
			return empty;
		}
	
		/// <summary>
		/// Copies the elements of newBodyStructure into this body's own list instead of adopting
		/// the list. A null argument leaves the body empty.
		/// </summary>
		public virtual void reset(List newBodyStructure) {
			if (this.myBodySegments == null) {
				this.myBodySegments = new ArrayList();
			}
			else {
				this.myBodySegments.clear();
			}
			if (newBodyStructure != null) {
				this.myBodySegments.addAll(newBodyStructure);
			}
		}
	
		public virtual void addSegment(int index, EdgeSegment segment) {
			this.insertSegment(index, segment);
		}
	
		public virtual void addSegment(EdgeSegment segment) {
			// Index -2 is outside 0..size-1, so insertSegment appends the segment at the end.
			this.insertSegment(- 2, segment);
		}
	
		public virtual void replenish(SimpleEdgeBody addition) {
			// Passing the current size as the index inserts the addition's segments after all
			// existing ones.
			this.replenish(this.getSegmentsAmount(), addition);
		}
	
		/// <summary>
		/// Inserts the addition's segments in forward order starting at index, moving index forward
		/// after each one so their order is kept. Example: index 2 with addition [x, y] puts x at 2
		/// and y at 3, and the old element at 2 moves to 4.
		/// </summary>
		public virtual void replenish(int index, SimpleEdgeBody addition) {
			if (addition == null) {
				return ;
			}
			if (this.myBodySegments == null) {
				this.myBodySegments = new ArrayList();
			}
			Iterator additionSegments = addition.segments(true);
			while (additionSegments.hasNext()) {
				this.myBodySegments.add(index++, additionSegments.next());
			}
		}
	
		/// <summary>
		/// A null segment is ignored. An index in 0..size-1 inserts before the element there; any
		/// other index, including size itself, appends.
		/// </summary>
		private void  insertSegment(int index, EdgeSegment segment) {
			if (segment == null) {
				return ;
			}
			if (this.myBodySegments == null) {
				this.myBodySegments = new ArrayList();
			}
			if (index > - 1 && index < this.myBodySegments.size()) {
				this.myBodySegments.add(index, segment);
			}
			else {
				this.myBodySegments.add(segment);
			}
		}
	
		/// <summary>
		/// Both range ends go through Utilities.floatToInt and must be valid indices, or nothing is
		/// removed. Only segments whose type equals segmentType are removed.
		/// </summary>
		public virtual void removeSegments(LineSegment removeNos, sbyte segmentType) {
			if (removeNos == null) {
				return ;
			}
			int first = Utilities.floatToInt(removeNos.getMin());
			int last = Utilities.floatToInt(removeNos.getMax());
			if (!this.isValidIndex(first) || !this.isValidIndex(last)) {
				return ;
			}
			// Runs from last down to first so that removing an element never shifts indices still
			// to be visited. Example: range 1..3 visits 3, 2, 1, and removing 3 leaves 1 and 2 in
			// place.
			for (int i = last; i >= first; i += - 1) {
				EdgeSegment segment = (EdgeSegment) this.myBodySegments.get(i);
				if (segment.getType() == segmentType) {
					this.myBodySegments.remove(i);
				}
			}
		}
	
		public virtual void removeSegment(int index) {
			if (!this.isValidIndex(index)) {
				return ;
			}
			this.myBodySegments.remove(index);
		}
	
		public virtual void removeSegment(EdgeSegment segment) {
			if (segment == null) {
				return ;
			}
			ListUtil.remove(this.myBodySegments, segment);
		}
	
		/// <summary>
		/// Resets the shared ValidityChecker, runs it forward over all non-null segments, and
		/// unboxes its result.
		/// </summary>
		public virtual bool isValid() {
			SimpleEdgeBodyImpl.ourValidityChecker.init(null);
			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourValidityChecker, this.segments(true));
			return ((java.lang.Boolean) SimpleEdgeBodyImpl.ourValidityChecker.getResult()).booleanValue();
		}
	
		public virtual int getCoreSegmentsAmount() {
			SimpleEdgeBodyImpl.ourCoreSegmentCounter.init(null);
			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourCoreSegmentCounter, this.segments(true));
			return ((java.lang.Integer) SimpleEdgeBodyImpl.ourCoreSegmentCounter.getResult()).intValue();
		}
	
		public virtual int getSegmentsAmount() {
			return this.myBodySegments != null?this.myBodySegments.size():0;
		}
	
		/// <summary>
		/// Keeps only the segments of type 5. Decrementing i after a removal re-checks the element
		/// that slid into slot i. Example: [a(3), b(3), c(5)] removes a, re-checks slot 0 and
		/// removes b, then keeps c.
		/// </summary>
		public virtual void separateSceleton() {
			if (this.myBodySegments == null) {
				return ;
			}
			for (int i = 0; i < this.myBodySegments.size(); i ++) {
				EdgeSegment segment = (EdgeSegment) this.myBodySegments.get(i);
				if (segment.getType() != 5) {
					this.myBodySegments.remove(i--);
				}
			}
		}
	
		/// <summary>
		/// With null storage a new list is returned. Otherwise templates are appended to
		/// templateStorage, and that same list is returned.
		/// </summary>
		public virtual List getTemplateTo(List templateStorage) {
			EdgeSegmentActor collector = SimpleEdgeBodyImpl.ourTemplateCollector;
			Object[] initObjects = new Object[1];
			initObjects[0] = templateStorage;
			collector.init(initObjects);

			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourTemplateCollector, this.segments(true));
			return (List) SimpleEdgeBodyImpl.ourTemplateCollector.getResult();
		}
	
		/// <summary>
		/// Does nothing when the template or the body is empty, or when the body has no type-5
		/// segment.
		/// </summary>
		public virtual void completeBody(List template) {
			if (CollectionUtil.listIsEmpty(template) || CollectionUtil.listIsEmpty(this.myBodySegments)) {
				return ;
			}
			EdgeSegmentLine firstCore = this.getFirstCoreSegment();
			if (firstCore == null) {
				return ;
			}
			EdgeSegmentLine lastCore = this.getLastCoreSegment();
			EdgeSegmentStableBox startStableBox = null;
			EdgeSegmentStableBox endStableBox = null;
			EdgeSegmentRotatedBox startRotatedBox = null;
			EdgeSegmentRotatedBox endRotatedBox = null;
			bool beforeCore = true;
			// Type-3 and type-17 segments seen before the template's first type-5 segment belong
			// to the start of the body; those seen after it belong to the end. If there are
			// several of one kind on one side, the last one wins. The template's own objects are
			// inserted later, not copies.
			for (int i = 0; i < template.size(); i ++) {
				EdgeSegment segment = (EdgeSegment) template.get(i);
				if (segment.getType() == 3) {
					if (beforeCore) {
						startStableBox = (EdgeSegmentStableBox) segment;
					}
					else {
						endStableBox = (EdgeSegmentStableBox) segment;
					}
				}
				else {
					if (segment.getType() == 17) {
						if (beforeCore) {
							startRotatedBox = (EdgeSegmentRotatedBox) segment;
						}
						else {
							endRotatedBox = (EdgeSegmentRotatedBox) segment;
						}
					}
					else {
						if (segment.getType() == 5) {
							beforeCore = false;
						}
					}
				}
			}
			// Stable boxes are placed and inserted first because attachRotatedBox clips against
			// their bounds and the rotated-box indices depend on them. Example with all four boxes
			// and body [c1, c2]: [S, c1, c2, E], then [S, R, c1, c2, E], then size 5 minus tail 1
			// gives index 4, so the result is [S, R, c1, c2, R2, E].
			if (startStableBox != null) {
				this.placeStableBox(startStableBox, firstCore.getOutPoint(), true);
				this.myBodySegments.add(0, startStableBox);
			}
			if (endStableBox != null) {
				this.placeStableBox(endStableBox, lastCore.getInPoint(), false);
				this.myBodySegments.add(endStableBox);
			}
			if (startRotatedBox != null) {
				this.attachRotatedBox(startRotatedBox, firstCore, startStableBox, true);
				this.myBodySegments.add(startStableBox == null?0:1, startRotatedBox);
			}
			if (endRotatedBox != null) {
				this.attachRotatedBox(endRotatedBox, lastCore, endStableBox, false);
				int size = this.myBodySegments.size();
				int tail;
				if (endStableBox == null) {
					tail = 0;
				}
				else {
					tail = 1;
				}
				int index = size - tail;
				this.myBodySegments.add(index, endRotatedBox);
			}
		}
	
		/// <summary>
		/// Positions a box against the element at one end of the parent edge. With no attach point,
		/// the box goes to (1, 1) and nothing is borrowed.
		/// </summary>
		private void  placeStableBox(EdgeSegmentStableBox box, Point attachPoint, bool start) {
			if (attachPoint == null) {
				box.setPosition(1, 1);
				return ;
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			Rectangle endBounds = (Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof (Rectangle)));
			// Uses the start element when start is true and the end element otherwise. A vertex
			// there supplies its bounds; for a non-vertex end, a zero-size rectangle at the attach
			// point stands in.
			if (!start?this.myParentEdge.endIsVertex():this.myParentEdge.startIsVertex()) {
				(!start?this.myParentEdge.getEnd():this.myParentEdge.getStart()).getBoundsTo(endBounds);
			}
			else {
				endBounds.setLocation(attachPoint);
				endBounds.setSize(0, 0);
			}
			sbyte side = BoxInfo.getSidePointBelongs(endBounds, attachPoint, 3);
			if (side == 77) {
				side = 18;
			}
			bool constantCoordinate = BoxInfo.getSideConstantCoordinate(side);
			int sideValue = BoxInfo.getSideConstantCoordinateValue(endBounds, side);
			int boxDepth = BoxInfo.getPointCoordinate(box.getWidth(), box.getHeight(), constantCoordinate);
			Point position = (Point) objectManager.getObject(java.lang.Class.FromType(typeof (Point)));
			// Across the side, the box sits on the side's constant coordinate, shifted back by its
			// own depth unless BoxInfo.sideIsFar reports the side as far.
			BoxInfo.setPointCoordinate(position, sideValue - (!BoxInfo.sideIsFar(side)?boxDepth:0), constantCoordinate);
			int boxLength = BoxInfo.getPointCoordinate(box.getWidth(), box.getHeight(), !constantCoordinate);
			int sideLength = BoxInfo.getPointCoordinate(endBounds.width, endBounds.height, !constantCoordinate);
			int sideStart = BoxInfo.getPointCoordinate(endBounds.x, endBounds.y, !constantCoordinate);
			// Along the side, the box is centred on the side when the side is no longer than the
			// box. Example: side start 100, length 40, box 60 gives 100 + 20 - 30 = 90. Otherwise
			// it is centred on the attach point and clamped inside the side. Example: attach 150,
			// box 20, side 100..180 gives 140, which the clamp to 100..160 leaves at 140.
			if (sideLength <= boxLength) {
				BoxInfo.setPointCoordinate(position, sideStart + sideLength / 2 - boxLength / 2, !constantCoordinate);
			}
			else {
				int coordinate = BoxInfo.getPointCoordinate(attachPoint.x, attachPoint.y, !constantCoordinate) - boxLength / 2;
				coordinate = Math.Max(coordinate, sideStart);
				coordinate = Math.Min(coordinate, sideStart + sideLength - boxLength);
				BoxInfo.setPointCoordinate(position, coordinate, !constantCoordinate);
			}
			box.setPosition(position.x, position.y);
			// Hands the borrowed rectangle and point back to the object manager only after their
			// values are copied into the box.
			objectManager.addObject(endBounds);
			objectManager.addObject(position);
		}
	
		/// <summary>
		/// nearPoint is the line's point at the end being treated (out point for start, in point
		/// for end), and farPoint is its other point. With a stable box, nearPoint moves to the
		/// intersection of the line's extension with the box bounds nearest to farPoint. If there
		/// is no intersection, nearPoint stays unchanged.
		/// </summary>
		private void  attachRotatedBox(EdgeSegmentRotatedBox box, EdgeSegmentLine line, EdgeSegmentStableBox stableBox, bool start) {
			Point nearPoint = !start?line.getInPoint():line.getOutPoint();
			Point farPoint = !start?line.getOutPoint():line.getInPoint();
			if (stableBox != null) {
				ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
				Rectangle boxBounds = stableBox.getBoundsTo((Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof (Rectangle))));
				PlaneLine planeLine = (PlaneLine) objectManager.getObject(java.lang.Class.FromType(typeof (PlaneLine)));
				planeLine.setGeneratrixPoints(line.getOutPoint(), line.getInPoint());
				List intersections = (List) objectManager.getObject(java.lang.Class.FromType(typeof (LinkedList)));
				planeLine.getIntersectionsWithRect(boxBounds, intersections);
				int minDistance = Int32.MaxValue;
				for (int i = 0; i < intersections.size(); i ++) {
					Point intersection = (Point) intersections.get(i);
					int distance = Utilities.doubleToInt(GraphicalUtil.distance(intersection, farPoint));
					if (distance < minDistance) {
						minDistance = distance;
						nearPoint = intersection;
					}
				}
				objectManager.addObject(intersections);
				objectManager.addObject(planeLine);
				objectManager.addObject(boxBounds);
			}

			// Arguments are always passed in start-to-end order of the body, so the end case swaps
			// them.
			if (start) {
				box.attachToLineSegment(nearPoint, farPoint);
			}
			else {
				box.attachToLineSegment(farPoint, nearPoint);
			}
		}
	
		public virtual bool intersectsWithRectangle(Rectangle rect) {
			if (rect == null) {
				return false;
			}
			EdgeSegmentActor checker = SimpleEdgeBodyImpl.ourIntersectionWithRectChecker;
			Object[] initObjects = new Object[1];
			initObjects[0] = rect;
			checker.init(initObjects);

			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourIntersectionWithRectChecker, this.segments(true));
			return ((java.lang.Boolean) SimpleEdgeBodyImpl.ourIntersectionWithRectChecker.getResult()).booleanValue();
		}
	
		/// <summary>
		/// Delegates to the static overload, so the result follows BoundsCollector: null when no
		/// segment has bounds, otherwise storage (or a new Rectangle) filled with the union.
		/// </summary>
		public virtual Rectangle getBoundsTo(Rectangle storage) {
			return SimpleEdgeBodyImpl.getBoundsTo(this.myBodySegments, storage);
		}
	
		public static Rectangle getBoundsTo(List segments, Rectangle storage) {
			EdgeSegmentActor collector = SimpleEdgeBodyImpl.ourBoundsCollector;
			Object[] initObjects = new Object[1];
			initObjects[0] = storage;
			collector.init(initObjects);

			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourBoundsCollector, SimpleEdgeBodyImpl.iterate(segments, true));
			return (Rectangle) SimpleEdgeBodyImpl.ourBoundsCollector.getResult();
		}
	
		public virtual void applyParallelTranslation(int shiftX, int shiftY) {
			SimpleEdgeBodyImpl.applyParallelTranslation(this.myBodySegments, shiftX, shiftY);
		}
	
		public static void applyParallelTranslation(List segments, int shiftX, int shiftY) {
			EdgeSegmentActor translator = SimpleEdgeBodyImpl.ourParallelTranslator;
			Object[] initObjects = new Object[1];
			initObjects[0] = new Point(shiftX, shiftY);
			translator.init(initObjects);

			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourParallelTranslator, SimpleEdgeBodyImpl.iterate(segments, true));
		}
	
		/// <summary>
		/// Each call builds a new list of segment copies, so changing it does not affect this body.
		/// </summary>
		public virtual List getStructureCopy() {
			SimpleEdgeBodyImpl.ourCopier.init(null);
			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourCopier, this.segments(true));
			return (List) SimpleEdgeBodyImpl.ourCopier.getResult();
		}
	
		public virtual EdgeSegment getSegmentWithNo(int edgeSegmentNo) {
			if (!this.isValidIndex(edgeSegmentNo)) {
				return null;
			}
			return (EdgeSegment) this.myBodySegments.get(edgeSegmentNo);
		}
	
		/// <summary>
		/// The start attach is the out point of the first type-5 segment, and the end attach is the
		/// in point of the last one. Both are null when the body has none; the setters then do
		/// nothing.
		/// </summary>
		public virtual Point getStartAttach() {
			EdgeSegmentLine segment = this.getFirstCoreSegment();
			return segment == null?null:segment.getOutPoint();
		}
	
		public virtual Point getEndAttach() {
			EdgeSegmentLine segment = this.getLastCoreSegment();
			return segment == null?null:segment.getInPoint();
		}
	
		public virtual void setStartAttach(Point attachPoint) {
			EdgeSegmentLine segment = this.getFirstCoreSegment();
			if (segment != null) {
				segment.setOutPoint(attachPoint);
			}
		}
	
		public virtual void setEndAttach(Point attachPoint) {
			EdgeSegmentLine segment = this.getLastCoreSegment();
			if (segment != null) {
				segment.setInPoint(attachPoint);
			}
		}
	
		public virtual EdgeSegmentLine getFirstCoreSegment() {
			SimpleEdgeBodyImpl.ourBoundingSegmentSercher.init(null);
			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourBoundingSegmentSercher, this.segments(true));
			return (EdgeSegmentLine) SimpleEdgeBodyImpl.ourBoundingSegmentSercher.getResult();
		}
	
		public virtual EdgeSegmentLine getLastCoreSegment() {
			SimpleEdgeBodyImpl.ourBoundingSegmentSercher.init(null);
			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourBoundingSegmentSercher, this.segments(false));
			return (EdgeSegmentLine) SimpleEdgeBodyImpl.ourBoundingSegmentSercher.getResult();
		}
	
		/// <summary>
		/// A null argument means this body is checked. The attach point comes from the given body,
		/// but the ends compared against always belong to this body's parent edge.
		/// </summary>
		public virtual bool startSegmentIsAttached(SimpleEdgeBody someBody) {
			if (someBody == null) {
				someBody = this;
			}
			bool attached = this.checkEndAttached(someBody, true);
			return attached;
		}
	
		public virtual bool endSegmentIsAttached(SimpleEdgeBody someBody) {
			if (someBody == null) {
				someBody = this;
			}
			bool attached = this.checkEndAttached(someBody, false);
			return attached;
		}
	
		/// <summary>
		/// An empty body counts as not attached. A vertex end is judged by the edge attacher. Any
		/// other end is cast to Edge, and the attach point must lie within tolerance 10 of one of
		/// that edge body's type-5 segments.
		/// </summary>
		private bool checkEndAttached(SimpleEdgeBody body, bool start) {
			if (body.isEmpty()) {
				return false;
			}
			GraphElement end = !start?this.myParentEdge.getEnd():this.myParentEdge.getStart();
			if (!start?this.myParentEdge.endIsVertex():this.myParentEdge.startIsVertex()) {
				return EdgesUtil.getEdgeAttacher(true).checkAttach(this.myParentEdge, start);
			}
			SimpleEdgeBody endBody = ((Edge) end).getBody();
			if (endBody == null || endBody.isEmpty()) {
				return false;
			}
			Point attachPoint = !start?body.getLastCoreSegment().getInPoint():body.getFirstCoreSegment().getOutPoint();
			bool onBody = this.bodyContainsPoint(endBody, attachPoint);
			return onBody;
		}
	
		/// <summary>
		/// Tests the point against each type-5 segment, taken from out point to in point, and stops
		/// at the first match. A null point is never contained.
		/// </summary>
		private bool bodyContainsPoint(SimpleEdgeBody body, Point point) {
			if (point == null) {
				return false;
			}
			Iterator iterator = body.coreSegments(true);
			while (iterator.hasNext()) {
				EdgeSegmentLine line = (EdgeSegmentLine) iterator.next();
				if (PlaneSegment.pointBelongsToSegment(line.getOutPoint(), line.getInPoint(), point, 10)) {
					return true;
				}
			}
			return false;
		}
	
		/// <summary>
		/// Runs EdgesUtil.clarifyEdgeTo and then restoreEdge on the parent edge using a borrowed
		/// ArrayList. calculateDefaultBody, updateOneEnd and refreshEnds wrap their work in the
		/// same clarify/restore pair, while the Quietly methods leave it out.
		/// </summary>
		public virtual void positionAdornments() {
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			List clarified = EdgesUtil.clarifyEdgeTo(this.myParentEdge, (List) objectManager.getObject(java.lang.Class.FromType(typeof (ArrayList))));
			EdgesUtil.restoreEdge(this.myParentEdge, clarified);
			objectManager.addObject(clarified);
		}
	
		/// <summary>
		/// Checks both ends itself, because refreshEnds(false) tests real attachment rather than
		/// forcing both ends.
		/// </summary>
		public virtual bool updateEnds() {
			return this.refreshEnds(false);
		}
	
		/// <summary>
		/// Returns true when a default body was calculated or the detached start was moved. It
		/// returns false only when the start was attached and the body kept its shape. The end's
		/// attachment is left to the helper because only the start is known here.
		/// </summary>
		public virtual bool updateStart() {
			bool attached = this.startSegmentIsAttached(null);
			if (!this.calculateDefaultBodyIfEdgeIsStraightOrHasNotBeenEditedByUser(true, attached, false, false)) {
				if (!attached) {
					this.updateOneEnd(true);
				}
				else {
					this.positionAdornments();
				}
				return !attached;
			}
			return true;
		}
	
		public virtual bool updateEnd() {
			bool attached = this.endSegmentIsAttached(null);
			if (!this.calculateDefaultBodyIfEdgeIsStraightOrHasNotBeenEditedByUser(false, false, true, attached)) {
				if (!attached) {
					this.updateOneEnd(false);
				}
				else {
					this.positionAdornments();
				}
				return !attached;
			}
			return true;
		}
	
		/// <summary>
		/// Applies only when the body has no more type-5 segments than the representation's default
		/// count, or when descriptor constraint 128 is unset. Unknown flags are computed lazily;
		/// the end is checked only if the start is attached, since a detached start already forces
		/// recalculation. If either end is detached, the default body is calculated and the
		/// descriptor is marked as holding it.
		/// </summary>
		public virtual bool calculateDefaultBodyIfEdgeIsStraightOrHasNotBeenEditedByUser(bool startIsKnown, bool startIsAttached, bool endIsKnown, bool endIsAttached) {
			if (this.getCoreSegmentsAmount() <= EdgesUtil.getEdgeRepresentationUtil(this.myParentEdge).getDefaultCoreSegmentsAmount() || this.hasNotBeenEditedByUser()) {
				if (!startIsKnown) {
					startIsAttached = this.startSegmentIsAttached(null);
				}
				if (!endIsKnown) {
					if (startIsAttached) {
						endIsAttached = this.endSegmentIsAttached(null);
					}
				}
				if (!startIsAttached || !endIsAttached) {
					this.calculateDefaultBody();
					this.myParentEdge.getDescriptor().setIsDefaultBody(true);
					return true;
				}
			}
			return false;
		}
	
		/// <summary>
		/// With forceBoth, both ends are treated as detached without checking. Otherwise each
		/// detached end is moved quietly inside one clarify/restore pair, followed by a single
		/// quiet reduction. Returns whether any end was detached or a default body replaced the old
		/// one.
		/// </summary>
		private bool refreshEnds(bool forceBoth) {
			bool startDetached = !forceBoth?!this.startSegmentIsAttached(this):true;
			bool endDetached = !forceBoth?!this.endSegmentIsAttached(this):true;
			if (this.calculateDefaultBodyIfEdgeIsStraightOrHasNotBeenEditedByUser(true, !startDetached, true, !endDetached)) {
				return true;
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			List clarified = EdgesUtil.clarifyEdgeTo(this.myParentEdge, (List) objectManager.getObject(java.lang.Class.FromType(typeof (ArrayList))));
			if (startDetached || endDetached) {
				if (startDetached) {
					this.updateOneEndQuietly(true);
				}
				if (endDetached) {
					this.updateOneEndQuietly(false);
				}
				EdgesUtil.getEdgeRepresentationUtil(this.myParentEdge).reduceBodyQuietly(this.myParentEdge, true);
			}
			EdgesUtil.restoreEdge(this.myParentEdge, clarified);
			objectManager.addObject(clarified);
			return startDetached || endDetached;
		}
	
		/// <summary>
		/// Same work as refreshEnds for one end: quiet update, quiet reduction, all inside the
		/// clarify/restore pair.
		/// </summary>
		public virtual void updateOneEnd(bool start) {
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			List clarified = EdgesUtil.clarifyEdgeTo(this.myParentEdge, (List) objectManager.getObject(java.lang.Class.FromType(typeof (ArrayList))));
			this.updateOneEndQuietly(start);
			EdgesUtil.getEdgeRepresentationUtil(this.myParentEdge).reduceBodyQuietly(this.myParentEdge, true);
			EdgesUtil.restoreEdge(this.myParentEdge, clarified);
			objectManager.addObject(clarified);
		}
	
		public virtual void updateOneEndQuietly(bool updateStart) {
			EdgeRepresentationAuxiliaryUtils.updateOneEndQuietly(this.myParentEdge, updateStart);
		}
	
		/// <summary>
		/// An empty body gets a default one and reports a change.
		/// </summary>
		public virtual bool validate() {
			if (CollectionUtil.listIsEmpty(this.myBodySegments)) {
				this.calculateDefaultBody();
				return true;
			}
			int coreAmount = this.getCoreSegmentsAmount();
			bool irregularShape;
			// With bool constraint 64 set, the shape is regular only with exactly one type-5
			// segment. Without it, one or two are regular. Example: two type-5 segments pass
			// without the constraint but fail with it.
			if (this.myParentEdge.getDescriptor().getConstraints().getBoolConstraint(64)) {
				irregularShape = coreAmount != 1;
			}
			else {
				irregularShape = !(coreAmount < 3 && coreAmount != 0);
			}
			// The && binds before the ||, so an invalid body is always recalculated, while an
			// irregular one is recalculated only when hasNotBeenEditedByUser holds.
			if (this.hasNotBeenEditedByUser() && irregularShape || !this.isValid()) {
				this.calculateDefaultBody();
				LoggingCenter.getEdgeBodyCalculationLogger().log(0, "body is not valid - default one is calculated -> {0}", (Object) this.myBodySegments);
				return true;
			}
			bool startAttached = this.startSegmentIsAttached(null);
			bool endAttached = this.endSegmentIsAttached(null);
			// Both ends detached go through refreshEnds(true). A single detached end is updated
			// alone. With both attached, the body is only reduced and its adornments repositioned,
			// and the method returns false.
			if (!startAttached && !endAttached) {
				return this.refreshEnds(true);
			}
			if (!startAttached) {
				this.updateOneEnd(true);
			}
			else {
				if (!endAttached) {
					this.updateOneEnd(false);
				}
				else {
					this.reduceBody();
					this.positionAdornments();
				}
			}
			return !(startAttached && endAttached);
		}

		/// <summary>
		/// True exactly when descriptor bool constraint 128 is unset.
		/// </summary>
		private bool hasNotBeenEditedByUser() {
			return !this.myParentEdge.getDescriptor().getConstraints().getBoolConstraint(128);
		}
	
		public virtual bool reduceBody() {
			return EdgesUtil.getEdgeRepresentationUtil(this.myParentEdge).reduceBodyQuietly(this.myParentEdge, false);
		}
	
		/// <summary>
		/// Runs the representation's default-body calculation inside the clarify/restore pair.
		/// calculateDefaultBodyQuietly does the same without it.
		/// </summary>
		public virtual void calculateDefaultBody() {
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			List clarified = EdgesUtil.clarifyEdgeTo(this.myParentEdge, (List) objectManager.getObject(java.lang.Class.FromType(typeof (ArrayList))));
			this.calculateDefaultBodyQuietly();
			EdgesUtil.restoreEdge(this.myParentEdge, clarified);
			objectManager.addObject(clarified);
		}
	
		public virtual void calculateDefaultBodyQuietly() {
			EdgeRepresentation representation = EdgesUtil.getEdgeRepresentationUtil(this.myParentEdge);
			representation.calculateDefaultBody(this.myParentEdge);
		}
	
		/// <summary>
		/// False for a null list; otherwise accepts 0 through size - 1.
		/// </summary>
		private bool isValidIndex(int index) {
			return !(this.myBodySegments == null || index <= - 1 || index >= this.myBodySegments.size());
		}
	
		public override string ToString() {
			return new System.Text.StringBuilder()
				.Append("segments = \n")
				.Append(CollectionUtil.printList(this.myBodySegments, ObjectPrinter.NewLinePrinter.getPrinter()))
				.ToString();
		}
	
		public virtual void paint(GraphicsUtil.Graphics g) {
			// Paints at scale 1 on both axes, with text and no offset.
			this.paint(g, 1f, 1f, true, (Point) null);
		}
	
		/// <summary>
		/// The arguments are boxed into the java.lang wrappers and placed in the order Painter.init
		/// unpacks them.
		/// </summary>
		public virtual void paint(GraphicsUtil.Graphics g, float xPropertion, float yPropertion, bool withText, Point offset) {
			EdgeSegmentActor painter = SimpleEdgeBodyImpl.ourPainter;
			Object[] initObjects = new Object[5];
			initObjects[0] = g;
			initObjects[1] = new java.lang.Float(xPropertion);
			initObjects[2] = new java.lang.Float(yPropertion);
			initObjects[3] = new java.lang.Boolean(withText);
			initObjects[4] = offset;
			painter.init(initObjects);

			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourPainter, this.segments(true));
		}
	
		/// <summary>
		/// Returns false when either body is empty or the other body is null. The other body's
		/// non-null segments are copied into a borrowed ArrayList, which goes back to the object
		/// manager once the checker has run. The result is a Boolean held by the checker, so it is
		/// read afterwards.
		/// </summary>
		public virtual bool intersectsWithAnotherBody(SimpleEdgeBody anotherBody) {
			if (this.isEmpty() || anotherBody == null || anotherBody.isEmpty()) {
				return false;
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			List otherSegments = (List) objectManager.getObject(java.lang.Class.FromType(typeof (ArrayList)));
			CollectionUtil.appendToList(otherSegments, anotherBody.segments(true));
			EdgeSegmentActor checker = SimpleEdgeBodyImpl.ourIntersectionChecker;
			Object[] initObjects = new Object[1];
			initObjects[0] = otherSegments;
			checker.init(initObjects);
			EdgeSegmentActor.getProcessor().process(SimpleEdgeBodyImpl.ourIntersectionChecker, this.segments(true));
			objectManager.addObject(otherSegments);
			return ((java.lang.Boolean) SimpleEdgeBodyImpl.ourIntersectionChecker.getResult()).booleanValue();
		}
	
		/// <summary>
		/// base.MemberwiseClone copies references, so the clone shares myBodySegments and
		/// myParentEdge with this body, and segment changes through either one affect both.
		/// </summary>
		public virtual Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
