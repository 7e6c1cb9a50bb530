/*
 * Draws a diagram link as a polyline of points running from a source shape to a destination shape,
 * with optional end decorations and text labels, and supplies its bounds, hit-test region and
 * paint entries to the drawing surface. Point edits (setPoints, moveBy, splitSegment,
 * joinSegments) all go through setPoints, which brackets the replacement with willChange and
 * changed(SELF_GEOMETRY). ShapeChanged events from both participants arrive through one shared
 * delegate and are turned into event categories on the link. Labels live in a two-level SortedList
 * keyed first by position and then by property name. LinkShapeStyle holds the decorations and
 * raises StyleChanged, which the link turns into a geometry change and a style change.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface.Shapes.Link
{
	/// <summary>
	/// The point list is replaced rather than edited in place by every mutator here, so code
	/// holding an older list or array does not see later edits.
	/// </summary>
	public class LinkShape : Shape, ILinkShape {

		// Defines the width in pixels for the 'hit' test for distance from the link to the
		// mouse that will cause a hit.
		public const double HitDistance = 3.0;

		// The points collection describe the topology of the link, following the
		// TogetherJ native link paths (See LinkPointList in the native API). 
		// A link is described by a linear graph. For the points coords definitions see the
		// getPointAt(int index) method
		protected ArrayList myPoints = new ArrayList();

		/* delegate used to handle shape changes (incl. child shapes) */
		protected ShapeChangeHandler myParticipantChanged;

		/* delegate used to handle label changes */
		protected ShapeChangeHandler myLabelChanged;
		
		/* label records */
		protected SortedList labels;

		// Constructors

		public LinkShape() {

			// Setup link delegate.
			myParticipantChanged = new ShapeChangeHandler(processParticipantChanged);
			// Both handlers are kept in fields so the same delegate instance that was subscribed
			// to a participant can be unsubscribed in the SourceShape and DestinationShape setters
			// and in dispose.
			myLabelChanged = new ShapeChangeHandler(OnLabelChanged);

			// Create default (inner node) style - may be overriden by implementor.
			Style = createStyle();
			
			// DefaultLinkStyle returns a new instance on each read, so each link gets its own
			// style object and its own StyleChanged subscription.
			LinkStyle = DrawingSurface.Shapes.Link.LinkShapeStyle.DefaultLinkStyle;

			// Two placeholder points keep PointCount at 2 until setPoints runs, so the index 1 and
			// PointCount-2 lookups used for decorations stay in range.
			myPoints.Add (Point.Empty);
			myPoints.Add (Point.Empty);
			
			EventsLocked = false;

			Movable   = true;
			Resizable = true;
		}

		/// <summary>
		/// Creates the default style for this type of clasifier. By default it will create a inner node style.
		/// </summary>
		/// <returns></returns>
		protected virtual ShapeStyle createStyle() {
			return StyleFactory.Instance.createInnerNodeStyle();
		}


		/// <summary>
		/// Constructor. 
		/// Note that initial points must also be specified when the link is inserted using setPoints().
		/// </summary>
		/// <param name="srcShape">The participant where the link starts.</param>
		/// <param name="destShape">The participant where the link ends</param>
		public LinkShape(IShape srcShape, IShape destShape) : this() {
			// The setters subscribe to the new value without a null check, so passing a null
			// participant throws here.
			SourceShape = srcShape;
			DestinationShape = destShape;
		}

		// End of constructors

		/// <summary>
		/// Fires the ShapeWillChange ShapeChange of the DrawingSurface associated with this shape, if any. 
		/// </summary>
		public override void willChange() {
			fireShapeWillChange(this, ShapeEventCategory);
		}

		/// <summary>
		/// Chages the line style.
		/// </summary>
		public virtual LinkShapeStyle LinkStyle {
			get {
				return linkStyle;
			} 
			set {
				linkStyle = value;
				// Attaching to the new style makes later decoration changes on it call
				// fireLinkStyleChange; the direct call after it reports the new style at once with
				// boundsChanged true.
				linkStyle.StyleChanged += new LinkShapeStyle.LinkStyleChangedHandler(fireLinkStyleChange);
				fireLinkStyleChange(true);
			} 
		}


		private void fireLinkStyleChange(bool boundsChanged) {
			// Only bounds-affecting style changes add SELF_GEOMETRY to the pending category;
			// styleChanged runs in either case.
			if (boundsChanged) {
				updateEventCategory(EventCategory.SELF_GEOMETRY);
			}
			styleChanged();
		}

		public override void dispose() {
			base.dispose ();
			// If either participant is null, the unsubscription throws, the rest of this block is
			// skipped and the exception is swallowed, so linkStyle is still cleared below.
			try {
				sourceShape.ShapeChanged -= myParticipantChanged;
				destinationShape.ShapeChanged -= myParticipantChanged;
				sourceShape = null;
				destinationShape = null;
			} catch {}
			linkStyle = null;
		}

		private IShape sourceShape;
		private IShape destinationShape;
		private LinkShapeStyle linkStyle;

		protected override Rectangle getVisibleRectSelf(int visibleRequest) {
			switch (visibleRequest) {
				// Pointer queries get no rectangle here; hit testing goes through the widened
				// region built in getVisibleRegionSelf instead.
				case VisibleRequest.MousePointer:
					return Rectangle.Empty; /* only the nodes are selected for selection */
			}
			// Get the bounding box of the link path
			Rectangle rect = DrawingSurface.Util.Geom.Bounds(myPoints);
			// A purely horizontal or vertical link has a zero-sized box; for example a 30x0 box
			// becomes 30x1, then Inflate by the pen width of 1 (2 when highlighted) turns it into
			// 32x3.
			rect.Width  = Math.Max (rect.Width, 1);
			rect.Height = Math.Max (rect.Height, 1);
			// The linestyle properties may affect the bounding box. Especially, we must calculate
			// the inflate equals with its pen width.
			int inflate = (int) linkStyleToPen().Width;
			rect.Inflate (inflate,inflate);
			return rect;
		}

		private GraphicsPath getLinksPath() {
			// The first point opens the figure and every later point adds a straight line, giving
			// one open polyline; the type array must be exactly as long as the point array.
			byte[] pointTypes = new byte[PointCount];
			for (int i=0; i<PointCount; i++) {
				pointTypes[i] = (i==0) ? (byte)PathPointType.Start : (byte)PathPointType.Line;
			}
			return new GraphicsPath (getPointArray(), pointTypes);
		}

		protected override Region getVisibleRegionSelf(int visibleRequest) {
			// Three cases: no points give an empty region, a single point gives a small ellipse,
			// and two or more points give the widened polyline.
			if (DrawingSurface.Util.Geom.pathIsEmpty(myPoints)) {
				Region fullRegion = new Region ();
				fullRegion.MakeEmpty ();
				return fullRegion;
			} else if (DrawingSurface.Util.Geom.pathIsPoint(myPoints)) {
				// special case to draw dots: this is tested here, and not earlier,
				// because we don't want to reduce the speed of the normal case where
				// the paths contain at least 2 elements
				float diameter = 0;
				switch (visibleRequest) {
					case VisibleRequest.MousePointer:
						// The ellipse's bounding box starts at the point itself, with a 6 pixel
						// diameter for pointer tests and twice the pen width for painting.
						diameter = 6;
						break;
						
					default:
						diameter = (float)linkStyleToPen().Width * 2;
						break;
				}
				GraphicsPath fullPath = new GraphicsPath ();
				fullPath.AddEllipse ( ((Point) myPoints[0]).X, ((Point) myPoints[0]).Y, diameter, diameter );
				return new Region( fullPath );
			} else {
				Pen pen = null;
				switch (visibleRequest) {
					case VisibleRequest.MousePointer:
						// A 6 pixel pen widens the path by 3 pixels on each side, the same reach
						// as HitDistance used by findSegment and joinSegments.
						pen = new Pen (Color.Black, 6.0f);
						break;
						
					default:
						pen = linkStyleToPen();
						break;
				}
				
				GraphicsPath fullPath = getLinksPath();
				// Widen turns the thin polyline into the filled area the pen would cover, which is
				// what the Region can test points against.
				fullPath.Widen (pen);
				return new Region( fullPath );
			}
		}

		protected override bool containsPointSelf(int x, int y, int visibleRequest) {
			// The visibleRequest argument is not used; hits are always tested against the
			// pointer-sized region.
			return getVisibleRegion(VisibleRequest.MousePointer).IsVisible (new Point (x, y));
		}

		protected override ICollection getChildVisibleObjects(int visibleRequest, bool scanChildShapes) {
			// Being a link, we don't want to add the link decorations to the
			// visible region, so we create some dummy visible objects to get
			// their bounding boxes in paint order
			ArrayList list = new ArrayList();
			// Decorations count toward painted bounds but not toward pointer queries; labels are
			// added for every request.
			if (visibleRequest != VisibleRequest.MousePointer) {
				if (LinkStyle.StartDecoration != null) {
					// A decoration is sized from its end point and the neighbouring point, which
					// gives the direction; the end decoration uses the last point and the one
					// before it.
					list.Add ( new DecorationVisibleObject (LinkStyle.StartDecoration, getPointAt(0), getPointAt(1)) );
				}
				if (LinkStyle.EndDecoration != null) {
					list.Add ( new DecorationVisibleObject (LinkStyle.EndDecoration, getPointAt(PointCount-1), getPointAt(PointCount-2)) );
				}
				if (LinkStyle.AutomaticStartDecoration != null) {
					list.Add ( new AutomaticDecorationVisibleObject (LinkStyle.AutomaticStartDecoration) );
				}
				if (LinkStyle.AutomaticEndDecoration   != null) {
					list.Add ( new AutomaticDecorationVisibleObject (LinkStyle.AutomaticEndDecoration) );
				}
			}
			
			foreach (ITextShape label in LabelShapes) {
				list.Add (label);
			}
						
			return list;
		}

		// Begin	ILinkShape interface

		private class DecorationVisibleObject : Shape.DummyVisibleObject {
			private ILinkDecoration decoration;
			private Point lastPoint;
			private Point penultimatePoint;
			
			public DecorationVisibleObject(ILinkDecoration decor, Point lastPoint, Point penultimatePoint) {
				this.decoration = decor;
				this.lastPoint = lastPoint;
				this.penultimatePoint = penultimatePoint;
			}
			
			public override Rectangle getVisibleRect(int visibleRequest, bool scanChildShapes) {
				return decoration.getBounds(lastPoint, penultimatePoint);
			}
		}

		/// <summary>
		/// Wraps an automatic decoration, which computes its bounds without being given link
		/// points.
		/// </summary>
		private class AutomaticDecorationVisibleObject : Shape.DummyVisibleObject {
			private IAutomaticLinkDecoration decoration;
			
			public AutomaticDecorationVisibleObject(IAutomaticLinkDecoration decor) {
				this.decoration = decor;
			}
			
			public override Rectangle getVisibleRect(int visibleRequest, bool scanChildShapes) {
				return decoration.getBounds();
			}
		}

		public override Size Size {
			get {
				// Size, Location and DisplayBox all come from the Paint visible rect of the
				// points; their setters do nothing, so a link can only be moved or reshaped
				// through its points.
				return DisplayBox.Size;
			}
			set {
				/* no actual size as a link is defined just by path points */
			} 
		}

		public override Point Location {
			get {
				return DisplayBox.Location;
			}
			set {
				/* no actual location as a link is defined just by path points */
			} 
		}

		public override Rectangle DisplayBox {
			get {
				return getVisibleRect(VisibleRequest.Paint);
			} 
			set {
				/* no actual display box as a link is defined just by path points */
			} 
		}

		public int PointCount {
			get {
				return myPoints.Count;
			}
		}

		public Point getPointAt(int index) {
			// Out-of-range indexes return Point.Empty instead of throwing, so with fewer than two
			// points the decoration lookups receive (0,0).
			if (index < 0 || index >= PointCount) {
				return Point.Empty;
			}
			return (Point) myPoints[index];
		}

		public bool setPoints(ICollection newPoints) {
			// Equal lists return false and fire no events. Otherwise the order is willChange, the
			// beforeRemovePoints hook, the replacement (a copy of newPoints, or an empty list for
			// null), then changed(SELF_GEOMETRY).
			if (DrawingSurface.Util.Geom.pointListsEqual(myPoints, newPoints)) {
				return false;
			}
			willChange();
			beforeRemovePoints();
			if (newPoints == null) {
				myPoints.Clear();
			} else {
				myPoints = new ArrayList(newPoints);
			}
			changed(EventCategory.SELF_GEOMETRY);
			return true;
		}

		public Point[] getPointArray() {
			Point[] a = new Point[PointCount];
			// The returned array is separate from myPoints, so callers may change it without
			// touching the link.
			myPoints.CopyTo(a, 0);
			return a;
		}

		// End	ILinkShape interface

		public Point SourcePoint {
			get {
				return getPointAt(0);
			}
		}

		public Point DestinationPoint {
			get {
				return getPointAt(PointCount-1);
			}
		}

		/// <summary>
		/// Hook for subclasses, called after willChange and before the old points are replaced.
		/// </summary>
		protected virtual void beforeRemovePoints() {
		}

		public virtual int splitSegment(int x, int y) {
			// The new point goes right after the start of the first segment within HitDistance of
			// (x, y). With points A, B, C and a click near B-C, i is 1, the point goes in at index
			// 2 and 2 is returned; with no hit i is -1 and 0 is returned.
			int i = findSegment(x, y);

			if (i != -1) {
				ArrayList a = new ArrayList ((ICollection)myPoints);
				a.Insert (i + 1, new Point (x, y));
				this.setPoints (a);
			}

			return (i + 1);
		}

		public virtual bool joinSegments(int x, int y) {
			// Only interior bend points are examined, so the two end points can never be removed
			// here; the first bend point closer than 3 is dropped.
			for (int i = 1; i < PointCount - 1; ++i) {
				Point p = getPointAt (i);

				if (DrawingSurface.Util.Geom.Length (x, y, p.X, p.Y) < (long)HitDistance) {
					ArrayList a = new ArrayList ((ICollection)myPoints);
					a.RemoveAt(i);
					this.setPoints (a);
					return true;
				}
			}
			return false;
		}

		protected int findSegment(int x, int y) {
			// Segments are tested in path order and the first within HitDistance wins, so where
			// segments overlap the earlier one is chosen.
			for (int i = 0; i < PointCount - 1; ++i) {
				Point p1 = getPointAt (i);
				Point p2 = getPointAt (i + 1);
				if (DrawingSurface.Util.Geom.DistanceFromSegmentToPoint(p1, p2, new Point (x, y)) < HitDistance) {
					return i;
				}
			}

			return -1;
		}

		public override void putPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer) {
			// The link's own paint is put on its paint layer and its labels on the same layer,
			// then subclasses can add extra entries through putArtifacts.
			ls.put (new Paint (this.paint), getPaintLayer(parentLayer));
			//says that the labels are painted by the link, not by the manager
			putLabelsPaint(ls, g, parentLayer);
			putArtifacts(ls, g, parentLayer);
		}
		

		protected virtual void putArtifacts(ILayerSet ls, IDrawingGraphics g, int parentLayer) {
		}
		
		private Pen linkStyleToPen() {
			// A new pen is built on each call at the default width of 1; Custom dash uses the
			// explicit pattern, and highlighting adds 1 pixel.
			Pen pen = new Pen (Style.ForegroundColor);
			if (Style.LineStyle == DashStyle.Custom) {
				pen.DashPattern = Style.LinePattern;
			} else {
				pen.DashStyle = Style.LineStyle;
			}
			if (Highlighted) {
				pen.Width += 1;
			}
			return pen;
		}

		protected static int HIGHLIGHT_PEN_WIDTH = 3;
		protected virtual void paint(IDrawingGraphics g) {
			// End points are replaced in order: fixed decorations first, then automatic ones, so
			// an automatic decoration's attach point wins when both are set on the same end.
			PointF[] pointCoordinates = new PointF[PointCount];
			
			for (int i=0; i<pointCoordinates.Length; i++) {
				pointCoordinates[i] = Geom.convert (getPointAt (i));
			}
			
			if (LinkStyle.StartDecoration != null) {
				// The point returned by advanceLinkEndPoint replaces the drawn first point, so the
				// line ends where the decoration reports rather than at the stored point.
				pointCoordinates[0] = Geom.convert (LinkStyle.StartDecoration.advanceLinkEndPoint (getPointAt (0), getPointAt (1)) );
			}
			if (LinkStyle.EndDecoration != null) {
				pointCoordinates[pointCoordinates.Length-1] = Geom.convert(LinkStyle.EndDecoration.advanceLinkEndPoint (getPointAt (PointCount-1), getPointAt (PointCount-2)) );
			}
			if (LinkStyle.AutomaticStartDecoration != null) {
				pointCoordinates[0] = LinkStyle.AutomaticStartDecoration.getLinkAttachPoint ();
			}
			if (LinkStyle.AutomaticEndDecoration != null) {
				pointCoordinates[pointCoordinates.Length-1] = LinkStyle.AutomaticEndDecoration.getLinkAttachPoint ();
			}
			// Decorations are painted after the line so they draw over it.
			g.DrawLines (linkStyleToPen(), pointCoordinates);
			paintDecor (g);
		}


		private void putLabelsPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer) {
			
			foreach (ITextShape ls2 in this.LabelShapes) {
				// Labels are placed at the link's paint layer, not at their own, so they stack
				// with the link.
				ls2.putPaint (ls, g, this.getPaintLayer (parentLayer));
			}
		}

		/// <summary>
		/// Paints the link decoration, if any.
		/// </summary>
		/// <param name="g"></param>
		protected virtual void paintDecor(IDrawingGraphics g) {
			// Both fixed decorations receive the end point first and its neighbour second; the end
			// decoration therefore gets the last point, then the one before it.
			if (LinkStyle.StartDecoration != null) {
				Point origin = getPointAt(0);
				Point lastPoint = getPointAt(1);
				LinkStyle.StartDecoration.paint (g, origin, lastPoint, Style.ForegroundColor);
			}

			if (LinkStyle.EndDecoration != null) {
				Point origin = getPointAt(PointCount-2);
				Point lastPoint = getPointAt(PointCount-1);
				LinkStyle.EndDecoration.paint (g, lastPoint, origin, Style.ForegroundColor);
			}
			if (LinkStyle.AutomaticStartDecoration != null) {
				LinkStyle.AutomaticStartDecoration.paint (g, Style.ForegroundColor);
			}
			if (LinkStyle.AutomaticEndDecoration != null) {
				LinkStyle.AutomaticEndDecoration.paint (g, Style.ForegroundColor);
			}
		}

		public override void moveBy(Point offset) {
			// An empty offset returns at once and fires no events. Otherwise every point is
			// shifted, for example (10,10) by (5,-2) becomes (15,8), and the new list goes through
			// setPoints.
			if (offset.IsEmpty) {
				return;
			}
			ArrayList list = new ArrayList();
			for (int i = 0; i < PointCount; i++) {
				Point point = getPointAt(i);
				point.Offset(offset.X, offset.Y);
				list.Add(point);
			}
			this.setPoints(list);
		}

		private void processParticipantChanged(ShapeEventType eventType, IShape shape, int category) {
			// Only CHANGED events are handled; willChange, the subclass hook and changed run in
			// that order so listeners see a bracketed update.
			if (eventType == ShapeEventType.CHANGED) {
				willChange();
				processParticipantChanged(shape, category);
				changed(256);
			}
		}

		protected virtual void processParticipantChanged(IShape shape, int category) {
			updateEventCategoryOnParticipantCahnged(shape, category);
		}

		protected virtual void updateEventCategoryOnParticipantCahnged(IShape shape, int category){
			// bubble up position relation for changes
			if (checkCategory(category, EventCategory.SELF_GEOMETRY) && Visible) {
				updateEventCategory(EventCategory.SELF_GEOMETRY | 512);
			}
			// bubble up structure for structural changes
			if (checkCategory(category, EventCategory.STRUCTURE)) {
				updateEventCategory(EventCategory.STRUCTURE);
			} else if (checkCategory(category, EventCategory.SELF)) {		// check for model participation
				if (Visible) {
					updateEventCategory(EventCategory.SELF);
				}
			}
		}

		public IShape SourceShape {
			get {
				return sourceShape;
			} 
			set {
				// Unsubscribing the old participant before subscribing the new one keeps the link
				// from receiving the same participant's events twice after reassignment.
				if (sourceShape != null) {
					sourceShape.ShapeChanged -= myParticipantChanged;
				}
				sourceShape = value;
				sourceShape.ShapeChanged += myParticipantChanged;
			}
		}

		public IShape DestinationShape {
			get {
				return destinationShape;
			} 
			set {
				if (destinationShape != null) {
					destinationShape.ShapeChanged -= myParticipantChanged;
				}
				destinationShape = value;
				destinationShape.ShapeChanged += myParticipantChanged;
			}
		}

		public override bool Visible {
			get {
				// A link shows only when it and both participants are visible; this reads both
				// participants, so they must be set.
				return base.Visible && SourceShape.Visible && DestinationShape.Visible;
			} 
			set {
				base.Visible = value;
			}
		}

		public ICollection LabelShapes {
			get {
				// The list is rebuilt on each read, ordered by position key and then by property
				// name, as SortedList keeps keys sorted.
				ArrayList list = new ArrayList();
				if (labels != null) {
					for (int i = 0; i < labels.Count; i++) {
						SortedList table = (SortedList) labels.GetByIndex(i);
						for (int j = 0; j < table.Count; j++) {
							INodeShape labelShape = (INodeShape) table.GetByIndex(j);
							list.Add(labelShape);
						}
					}
				}
				return list;
			}
		}

		protected virtual void OnLabelChanged(ShapeEventType type, IShape shape, int category) {
			if (type == ShapeEventType.CHANGED) {
				willChange();
				int newCategory = category;
				// When checkCategory(category, 4) holds and the label's preferred size changed,
				// the event is reported as SELF_GEOMETRY so the link's bounds are recomputed;
				// otherwise the label's category is passed through.
				if (checkCategory(category, 4) && updateLabelSize((INodeShape) shape)) {
					newCategory = EventCategory.SELF_GEOMETRY;
				}
				changed(newCategory);
			}
		}

		/// <summary>
		/// Calculates the actual label's size. 
		/// </summary>
		/// <param name="labelShape"></param>
		/// <returns></returns>
		protected bool updateLabelSize(INodeShape labelShape) {
			// Any exception from resizing is swallowed and treated as no size change.
			try {
				return labelShape.setToPreferredSize();
			} catch {
			}
			return false;
		}

		protected virtual ITextShape attachLabel(string propertyName, string propertyValue) {
			return attachLabel(propertyName, propertyValue, null);
		}

		private IShape getLabel(string propName, int position) {
			// The SortedList indexer gives null for a missing key, so both an absent position
			// table and an empty label store return null.
			if ((this.labels == null) || (this.labels[position] == null)) {
				return null;
			}
			return (this.labels[position] as SortedList)[propName] as ITextShape;
		}

		private void setLabelFields(string propName, int position, IShape shape) {
			// Only the link's style is copied onto the label as its default; propName and position
			// are not used.
			shape.Style.setDefaultStyle(Style, true);
		}

		private void putLabel(string propName, int position, IShape shape) {
			// Tables are created on first use, and a label stored under an existing property name
			// replaces the earlier entry.
			if (this.labels == null) {
				this.labels = new SortedList();
			}
			SortedList table = (this.labels[position] as SortedList);
			if (table == null) {
				table = new SortedList();
				this.labels[position] = table;
			}
			table[propName] = shape;
		}

		protected virtual ITextShape attachLabel(string propertyName, string propertyValue, ITextShape newLabelShape) {
			// A null, empty or whitespace value removes the label and returns null. An existing
			// label has its text and size updated in place; otherwise the given shape, or a new
			// TextShape, is set up and subscribed. changed(SELF_GEOMETRY) fires in every case,
			// removal included.
			int position = getLabelPosition(propertyName);
			ITextShape label = null;
			willChange();
			if ((propertyValue == null) || (propertyValue.Trim().Length == 0)) {
				removeLabel(propertyName);
			} else {
				label = getLabel(propertyName, position) as ITextShape;
				if (label != null) {
					label.Text = propertyValue;
					updateLabelSize(label);
				} else {
					if (newLabelShape == null) {
						label = new TextShape();
						setLabelFields(propertyName, position, label);
					} else {
						label = newLabelShape;
					}
					label.Text = propertyValue;
					updateLabelSize(label);
					// Only a newly attached label is subscribed, so updating an existing label
					// never adds a second handler.
					label.ShapeChanged += myLabelChanged;
					label.EventsLocked = false;
				}
				putLabel(propertyName, position, label);
			}
			changed(EventCategory.SELF_GEOMETRY);
			return label;
		}

		private void removeLabel(string propName) {
			// Empty position tables are removed and the whole store is set back to null once it is
			// empty, which is the state the null checks elsewhere look for.
			int position = getLabelPosition(propName);
			if (this.labels == null) {
				return;
			}
			SortedList list = (this.labels[position] as SortedList);
			if (list == null) {
				return;
			}
			list.Remove(propName);
			if (list.Count == 0) {
				this.labels.Remove(position);
			}
			if (this.labels.Count == 0) {
				this.labels = null;
			}
		}

		public virtual void updateLabelPositions() {
		}

		/// <summary>
		/// Pairs a label with the position key it is stored under, as returned by GetLabelsInfos.
		/// </summary>
		public class LinkLabelInfo : ILinkLabelInfo {
			private INodeShape labelShape;
			private int position;
			
			public LinkLabelInfo(INodeShape label, int position) {
				this.labelShape = label;
				this.position = position;
			}
			
			public INodeShape getLabel() {
				return labelShape;
			}

			public int getPosition()
			{
				return position;
			}
		}

		protected ITextShape findLabelByPropName(string propName) {
			if (this.labels != null) {
				// Positions are searched in key order and the first label with that property name
				// is returned.
				for (int i = 0; i < this.labels.Count; i++) {
					SortedList list = (SortedList) this.labels.GetByIndex(i);
					ITextShape shape = list[propName] as ITextShape;
					if (shape != null) {
						return shape;
					}
				}
			}
			return null;
		}

		public virtual ICollection GetLabelsInfos() {
			ArrayList list = new ArrayList();
			if (this.labels != null) {
				for (int i = 0; i < this.labels.Count; i++) {
					SortedList list2 = (SortedList) this.labels.GetByIndex(i);
					for (int j = 0; j < list2.Count; j++) {
						// The position reported is the outer key the label's table is stored
						// under.
						list.Add(new LinkLabelInfo((INodeShape)list2.GetByIndex(j), (int) this.labels.GetKey(i)));
					}
				}
			}
			return list;
		}

		protected virtual int getLabelPosition(string propertyName) {
			// Every property maps to position -1 by default, so all labels share one table unless
			// a subclass overrides this.
			return -1;
		}
		
	}

	/// <summary>
	/// Holds two kinds of decoration per end: fixed ones placed from the link's points and
	/// automatic ones that compute their own attach point and bounds. Each property setter raises
	/// StyleChanged(true) only when the reference changes.
	/// </summary>
	public class LinkShapeStyle {
		
		public delegate void LinkStyleChangedHandler(bool boundsChanged);
		
		public event LinkStyleChangedHandler StyleChanged;

		/// <summary>
		/// No pointer.
		/// </summary>
		public const string POINTER_NONE = "pointer_none"; 
		/// <summary>
		/// The classical arrow pointer used in drawing applications.
		/// </summary>
		public const string POINTER_ARROW = "pointer_arrow"; 
		/// <summary>
		/// Filled empty rhomb.
		/// </summary>
		public const string POINTER_RHOMB = "pointer_rhomb"; 
		/// <summary>
		///  Empty filled rhomb.
		/// </summary>
		public const string POINTER_FILLEDRHOMB = "pointer_filledrhomb"; 
		/// <summary>
		/// The classical UML generalization empty triangle pointer.
		/// </summary>
		public const string POINTER_TRIANGLE = "pointer_triangle"; 
		/// <summary>
		/// Filled triangle.
		/// </summary>
		public const string POINTER_FILLEDTRIANGLE = "pointer_filledtriangle"; // Filled filled triangle
		/// <summary>
		/// Used for event path ends.
		/// </summary>
		public const string POINTER_ARC = "pointer_arc";      // Nothing, no filled triangle, plus enters into a node as an arc 


		public LinkShapeStyle() {
		}

		private ILinkDecoration startDecoration;
		private ILinkDecoration endDecoration;
		private IAutomaticLinkDecoration automaticStartDecoration;
		private IAutomaticLinkDecoration automaticEndDecoration;

		private static string linkDecorationId(IAutomaticLinkDecoration c)
		{
			if (c == null) {
				return POINTER_NONE;
			}
			return c.Id;
		}
		
		public ILinkDecoration StartDecoration {
			set {
				if (startDecoration != value) {
					startDecoration = value;
					fireStyleChanged (true);
				}
			}
			get {
				return startDecoration;
			}
		}

		public void setOldStyleStartDecoration(string id) {
			// The setter raises StyleChanged when the reference changes, and this line raises it
			// once more regardless.
			StartDecoration = createPointer (id);
			fireStyleChanged (true);
		}
		
		public void setOldStyleEndDecoration(string id) {
			EndDecoration = createPointer (id);
			fireStyleChanged (true);
		}
		
		public void setStartDecoration(string id) {
			// Nothing happens when the current automatic decoration already has this id; otherwise
			// both the setter and this line raise StyleChanged. setAutomaticStartDecoration sets
			// the same slot but raises it only through the setter.
			if (linkDecorationId(AutomaticStartDecoration) != id) {
				AutomaticStartDecoration = createAutomaticPointer (false, id);
				fireStyleChanged (true);
			}
		}

		public void setEndDecoration(string id) {
			if (linkDecorationId(AutomaticEndDecoration) != id) {
				AutomaticEndDecoration = createAutomaticPointer (true, id);
				fireStyleChanged (true);
			}
		}
		
		public ILinkDecoration EndDecoration {
			set {
				if (endDecoration != value) {
					endDecoration = value;
					fireStyleChanged (true);
				}
			}
			get {
				return endDecoration;
			}
		}

		public IAutomaticLinkDecoration AutomaticStartDecoration {
			set {
				if (automaticStartDecoration != value) {
					automaticStartDecoration = value;
					fireStyleChanged (true);
				}
			}
			get {
				return automaticStartDecoration;
			}
		}

		public void setAutomaticStartDecoration(string id) {
			if (linkDecorationId(AutomaticStartDecoration) != id) {
				AutomaticStartDecoration = createAutomaticPointer (false, id);
			}
		}
		
		public void setAutomaticEndDecoration(string id) {
			if (linkDecorationId(AutomaticEndDecoration) != id) {
				AutomaticEndDecoration = createAutomaticPointer (true, id);
			}
		}

		public IAutomaticLinkDecoration AutomaticEndDecoration {
			set {
				if (automaticEndDecoration != value) {
					automaticEndDecoration = value;
					fireStyleChanged (true);
				}
			}
			get {
				return automaticEndDecoration;
			}
		}
		
		protected void fireStyleChanged(bool boundsChanged){
			// With no subscribers the event is skipped.
			if (StyleChanged != null){
				StyleChanged (boundsChanged);
			}
		}
	
		/// <summary>
		/// the default style for lndk. Not to be changed lightheartedly 
		/// by the user
		/// </summary>
		public static LinkShapeStyle DefaultLinkStyle {
			get {
				// A new style is returned on each read, so changing one never affects another
				// link.
				return new LinkShapeStyle ();
			}
		}
		
		public IAutomaticLinkDecoration createAutomaticPointer(bool reverse, string id) {
			IAutomaticLinkDecoration decor = null;
			// Unknown ids fall through like POINTER_NONE and yield null. The filled variants reuse
			// the shapes of their plain counterparts and only add setFilled(true); reverse is
			// false for the start end and true for the end.
			switch (id) {
				case POINTER_NONE:
					break;    // The default is null Pointer !!!
				case POINTER_ARROW:
					decor = new AutomaticArrowDecor (id, reverse, 22.0f, 12.0f, 2.0f);
				break;
				case POINTER_RHOMB:
					decor = new AutomaticArrowDecor (id, reverse, 22.0f, 10.0f, 18.0f);
				break;
				case POINTER_TRIANGLE:
					decor = new AutomaticArrowDecor(id, reverse, 22.0f, 12.0f, 9.0f);
				break;
				case POINTER_FILLEDRHOMB:
					decor = new AutomaticArrowDecor (id, reverse, 22.0f, 10.0f, 18.0f);
					decor.setFilled (true);
				break;
				case POINTER_FILLEDTRIANGLE:
					decor = new AutomaticArrowDecor (id, reverse, 22.0f, 12.0f, 9.0f);
					decor.setFilled (true);
				break;
				case POINTER_ARC:
					decor = new AutomaticArcDecor (id, 16.0f);
				break;
			}
			return decor;
		}
	
		public ILinkDecoration createPointer(string id) {
			ILinkDecoration decor = null;
			// Only POINTER_ARROW builds a fixed decoration; every other id, including the rhomb
			// and triangle ids, yields null.
			switch (id) {
				case POINTER_NONE:
					break;    		// The default is null Pointer !!!
				case POINTER_ARROW:
					decor = new ArrowDecor (0.4, 12, 2);
					break;
			}
			return decor;
		}

	}
}
