namespace Elrevia.Together.DrawingSurface.Shapes {
	using System;
  	using System.Drawing;
  	using System.Collections;
	using System.Runtime.CompilerServices;
	using Elrevia.Together.DrawingSurface.Util;
  
	/// <summary> The base class for all graphical shape representations. This class provides a number of
	/// functions inherited by its subclasses, including the ability to maintain a list of DecorationProviders.
	/// 
	/// Though provided as a concrete class, Shape is not to be insantiated directly, but its subclasses should
	/// provide the actual shape functionality.
	/// 
	/// </summary>
  	public abstract class Shape : IShape, IVisibleObject, IComparable {
		/// <summary> The initialization level for an abstraction</summary>
		public const int INIT_LEVEL = 0;
		
		/// <summary> The event handler for change events.</summary>
		private ShapeChangeHandler shapeChangeHandler = null;
		
		/// <summary> The event handler for dispose events.</summary>
		private ShapeDisposeHandler shapeDisposeHandler = null;
		
		/// <summary> The event handler for request events.</summary>
		private ShapeRequestHandler shapeRequestHandler = null;
		
		/// <summary> The pen used when highlighting the shape.</summary>
		private Pen userHighlightPen = null;
		
		/// <summary> Width of the default highlighting pen</summary>
		private static int defaultHighlightPenWidth = 2;
		
		/// <summary> Pen used for default highlighting (color of rubber band)</summary>
		private static Pen defaultHighlightPen = new Pen(Color.FromArgb(0, 61, 170), defaultHighlightPenWidth);

		/// <summary> The shape style.</summary>
		private ShapeStyle shapeStyle = null;

		/// <summary>
		/// Events start locked, so a newly built shape fires no change events until unlocked.
		/// </summary>
		private bool myEventsLocked = true;
		
		/// <summary> Flag indicating whether the shape is movable.</summary>
		private bool myMovable = false;
		
		/// <summary> Flag indicating whether the shape is resizable.</summary>
		private bool myResizable = false;
		
		// Flag indicating whether this shape can be connected to by a link.
		private bool myConnectable = false;
		
		///
		/// This flag allows the shape to detect when the size has been manually
		/// changed.
		/// 
		private bool myUserSize = false;
		
		///
		/// This flag allows the shape to detect when the location has been manually
		/// changed.
		/// 
		private bool myUserLocation = false;
		
		/// <summary> The events pending increment for the shape, accumulating events
		/// until they are fired. After firing, these values are reset.
		/// </summary>
		private int shapeEventCategory = 0;

		private bool myVisible = true;
		
		/// <summary> The subshape events pending for increment for the shape, accumulating events
		/// until the subshapes are updated with these events.  After the update, these values are reset.
		/// </summary>
		private int subShapeEventCategory = 0;
		
		/// <summary> A collection holding the subshapes of the shape.</summary>
		private Hashtable myDecorators = null;
		
		///
		/// the constraint map for this shape.
		private System.Object myConstraints = null;

		/// <summary>
		/// Added to the parent layer in getPaintLayer to choose the layer this shape paints on.
		/// </summary>
		private int myPaintLayerShift = 0;

		private bool myHighlighted = false;

		/// <summary>
		/// Stored here but not read by traverse in this class.
		/// </summary>
		private bool isTraversable = true;

		/// <returns> the bounds in screen coordinates of the visible area of the shape
		/// </returns>
		protected abstract System.Drawing.Rectangle getVisibleRectSelf(int visibleRequest);
		
		/// <returns> the visible region of the shape, in screen coordinates
		/// </returns>
		protected abstract System.Drawing.Region getVisibleRegionSelf(int visibleRequest);
		
		/// <param name="x">X position of point
		/// </param>
		/// <param name="y">Y position of point
		/// </param>
		/// <returns> true if the <em>Point</em> is inside of the <em>visible</em> bounds of
		/// this IShape.
		/// </returns>
		protected abstract bool containsPointSelf(int x, int y, int visibleRequest);
		
		/// <param name="visibleRequest">which visible spaces are requested.
		/// </param>
		/// <returns> an java.util.Collection that aggregates all child visible objects.
		/// </returns>
		protected abstract System.Collections.ICollection getChildVisibleObjects(int visibleRequest, bool scanChildShapes);
		
		/// <returns> the <code>Size</code> of the shape's <code>DisplayBox</code>
		/// </returns>
		/// <seealso cref="DisplayBox">
		/// </seealso>
		public abstract System.Drawing.Size Size { get; set;	}
		
		/// <returns> the <code>Point</code> of the shape's <code>DisplayBox</code> 
		/// </returns>
		/// <seealso cref="DisplayBox">
		/// </seealso>
		public abstract System.Drawing.Point Location { get; set; }
		
		/// <returns> the <code>Rectangle</code> that Represents the physical size
		/// of the object, and its position in the containing view
		/// </returns>
		public abstract System.Drawing.Rectangle DisplayBox { get; set; }


		/// <summary> Set the isTraversable state of the shape.</summary>
		public virtual bool IsTraversable {
			get {
				return isTraversable;
			}
			set {
				isTraversable = value;
			}
		}
		
		/// <summary> Allows update caching to prepare a background offscreen image which
		/// will be overlayed on the screen when the Layers are put (all shapes paint themselves
		/// on the Layers' mediums, which may include a cache which can represent a piece of shape.)
		/// </summary>
		public abstract void putPaint(ILayerSet layerSet, IDrawingGraphics g, int parentLayer);
		
		/// <summary> Called to fire a shape changed event.</summary>
		public event ShapeChangeHandler ShapeChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				// Synchronized accessors lock the instance while the handler list is combined or
				// removed.
				shapeChangeHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				shapeChangeHandler -= value;
			}
		}
		
		/// <summary> Called to fire a shape disposed event.</summary>
		public event ShapeDisposeHandler ShapeDisposed {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				shapeDisposeHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				shapeDisposeHandler -= value;
			}
		}
		
		/// <summary> Called to fire a shape requested event.</summary>
		public event ShapeRequestHandler ShapeRequested {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				shapeRequestHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				shapeRequestHandler -= value;
			}
		}

		/// <returns> a bounding rectangle that fits the area to be updated to contain the shape.
		/// </returns>
		public System.Drawing.Rectangle getVisibleRect(int visibleRequest) {
			return getVisibleRect(visibleRequest, true);
		}

		/// <returns> a bounding rectangle that fits the area to be updated to contain the shape,
		/// if scanChildShapes = true all child shapes are also considered.
		/// </returns>
		public System.Drawing.Rectangle getVisibleRect(int visibleRequest, bool scanChildShapes) {
			System.Drawing.Rectangle visibleRect = getVisibleRectSelf(visibleRequest);
			System.Collections.ICollection visibleObjects = getChildVisibleObjects(visibleRequest, scanChildShapes);
			
			if (visibleObjects != null) {
				System.Collections.IEnumerator objects = visibleObjects.GetEnumerator();
				System.Collections.Stack stack = new System.Collections.Stack();

				// Children are pushed and then popped, so they are merged in reverse order of the
				// collection.
				while (objects.MoveNext()) {
					stack.Push(objects.Current);
				}

				while (stack.Count != 0) {
					IVisibleObject vo = (IVisibleObject)stack.Pop();
					// The child rectangles are unioned into the shape's own one; a null child
					// collection leaves only the shape's rectangle.
					visibleRect = Geom.UnionRects(visibleRect, vo.getVisibleRect(visibleRequest, scanChildShapes));
				}
			}
			return visibleRect;
		}

		/// <returns> a Region that constrains the area to be updated if the shape
		/// </returns>
		public System.Drawing.Region getVisibleRegion(int visibleRequest) {
			return getVisibleRegion(visibleRequest, true);
		}

		/// <returns> a Region that constrains the area to be updated if the shape
		/// </returns>
		public System.Drawing.Region getVisibleRegion(int visibleRequest, bool scanChildShapes) {
			System.Drawing.Region visibleRegion = getVisibleRegionSelf(visibleRequest);
			System.Collections.ICollection visibleObjects = getChildVisibleObjects(visibleRequest, scanChildShapes);
			
			if (visibleObjects != null) {
				System.Collections.IEnumerator objects = visibleObjects.GetEnumerator();
				System.Collections.Stack stack = new System.Collections.Stack();

				while (objects.MoveNext()) {
					stack.Push(objects.Current);
				}
				
				while (stack.Count != 0) {
					IVisibleObject vo = (IVisibleObject)stack.Pop();
					// Union changes the region returned by getVisibleRegionSelf in place rather
					// than a copy.
					visibleRegion.Union(vo.getVisibleRegion(visibleRequest, scanChildShapes));
				}
			}
			return visibleRegion;
		}

		/// <returns> a boolean wether the given <b>Point</b> is within the shape's active Area.</returns>
		public bool containsPoint(int x, int y, int visibleRequest) {
			return containsPoint(x, y, visibleRequest, true);
		}
		
		/// <returns> a boolean wether the given <b>Point</b> is within the shape's active Area.</returns>
		public bool containsPoint(int x, int y, int visibleRequest, bool scanChildShapes) {
			// The shape itself is tested first; children are checked only when it misses, and the
			// first hit ends the search.
			if (containsPointSelf(x, y, visibleRequest)) {
				return true;
			}
			System.Collections.ICollection visibleObjects = getChildVisibleObjects(visibleRequest, scanChildShapes);
			if (visibleObjects != null) {
				System.Collections.IEnumerator objects = visibleObjects.GetEnumerator();
				while (objects.MoveNext()) {
					IVisibleObject vo = (IVisibleObject)objects.Current;
					if (vo.containsPoint(x, y, visibleRequest, scanChildShapes)) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary> Sets and retrieves the current X Position of the displaybox's location.                        
		/// 
		/// </summary>
		/// <returns> the current X Position of the displayBox's location
		/// </returns>
		public int X {
			get {
				return Location.X;
			}
			
			set {
				Point loc = Location;
				
				// Location is assigned only when the value differs, so an unchanged value causes
				// no setter side effects.
				if (loc.X != value) {
					loc.X = value;
					Location = loc;
				}
			}
		}
		/// <summary> Sets and retrieves the current Y Position of the displaybox's location</summary>
		/// <returns> the current Y Position of the displayBox's location
		/// </returns>
		public int Y {
			get {
				return Location.Y;
			}
			
			set {
				Point loc = Location;
				
				if (loc.Y != value) {
					loc.Y = value;
					Location = loc;
				}
			}
		}
		/// <summary> Sets and retrieves the width of the displaybox</summary>
		/// <returns> the width of the displaybox
		/// </returns>
		public int Width {
			get {
				return Size.Width;
			}
			
			set {
				Size s = Size;
				
				if (s.Width != value) {
					s.Width = value;
					Size = s;
				}
			}
		}
		/// <summary> Sets and retrieves the height of the displaybox</summary>
		/// <returns> the height of the displaybox
		/// </returns>
		public int Height {
			get {
				return Size.Height;
			}
			
			set {
				Size s = Size;
				
				if (s.Height != value) {
					s.Height = value;
					Size = s;
				}
			}
		}
		
		/// <summary>
		/// Moves this shape by the Offset.
		/// </summary>
		/// <param name="offset">
		/// An object of type Point on this offset.
		/// </param>
		public virtual void  moveBy(Point offset) {
			// An empty offset skips the Location setter entirely.
			if (!offset.IsEmpty) {
				Point loc = Location;
				loc.Offset(offset.X, offset.Y);
				Location = loc;
			}
		}
		

		/// <summary> Compares this Shape to another. Default provided is that they are the same.  For sorted containers that
		/// may be unique. Sorting is based on this, then.
		/// </summary>
		/// <param name="obj">the Object to compare to this
		/// </param>
		/// <returns> Less than 0 if this < obj, 0 if this = obj, Greater than 0 if this > obj
		/// </returns>
		public int CompareTo(System.Object obj) {
			// Every shape compares equal, so sorting by this gives no defined order.
			return 0;
		}
		
		/// <summary> Returns the sorting level.</summary>
		/// <returns> the sorting level
		/// </returns>
		public virtual int Level {
			get {
				// should not occur in actual usage
				return INIT_LEVEL;
			}
		}
		
		/// <summary> Returns true if a rectangle has been set by the user. This rectangle is used
		/// when computing the shape layout.
		/// </summary>
		/// <returns>boolean.
		/// </returns>
		public virtual bool UserSize {
			get {
				return myUserSize;
			}
			
			set {
				// Ignored unless the shape is resizable; changes fire category 1024.
				if (Resizable) {
					if (myUserSize != value) {
						myUserSize = value;
						changed(1024);
					}
				}
			}
		}

		public virtual bool UserLocation {
			get {
				return myUserLocation;
			}
			set {
				// Ignored unless the shape is movable; uses the same category 1024 as UserSize.
				if (Movable) {
					if (myUserLocation != value) {
						myUserLocation = value;
						changed(1024);
					}
				}
			}
		}
		/// <summary> Sends a request to the view to make this shape visible in the current viewport</summary>
		public  void  ensureShown() {
			System.Object dummy = null;
			// The result is discarded; only the request listeners act on it.
			sendRequest("ShowShape", ref dummy);
		}

		public virtual int getPaintLayer(int parentLayer) {
			return parentLayer + this.PaintLayerShift;
		}

		/// <summary> Returns the level shift between parent layer and my layer.</summary>
		public virtual int PaintLayerShift {
			get {
				return myPaintLayerShift;
			}
			
			set {
				this.myPaintLayerShift = value;
			}
			
		}
		/// <summary> Enables or disabled decoration of this IShape by a given decorator.</summary>
		/// <param name="decorator">the IShapeDecorator to enable/disable.
		/// </param>
		/// <param name="enable">boolean wether this IShape should be decorated.
		/// </param>
		public virtual void  enableDecorator(IShapeDecorator decorator, bool enable) {
			// The table is created on first use with capacity 2 and load factor 1.
			if (Decorators == null)
				Decorators = new Hashtable(2, 1);
			
			// A decorator that is disabled stays as a key with the value false.
			Decorators[decorator] = enable;
		}
		
		/// <summary> Masks <code>getDecorators(DecoratorProvider)</code> for a call to all the
		/// providers.</summary>
		/// <returns> Collection all the decorators
		/// </returns>
		public  System.Collections.ICollection getDecorators() {
			// Returns null, not an empty collection, when no decorator was ever enabled.
			if (Decorators == null)
				return null;
			
			// Return a values list.
			return new ArrayList(Decorators.Keys);
		}
		

		/// <summary> Returns the constraints of this shape.</summary>
		/// <returns> SortedMap this shape constraints.
		/// </returns>
		public System.Object Constraints {
			internal set {
				myConstraints = value;
			}
			get {
				return myConstraints;
			}
			
		}
		
		
		/// <summary> Return the event lock status.
		/// </summary>
		/// <returns> True if events are suspended, false otherwise
		/// </returns>
		public bool EventsLocked {
			get {
				return myEventsLocked;
			}
			set {
				myEventsLocked = value;
			}
		}

		public virtual void  changed() {
			// Fires only when there is a handler, events are unlocked and a category is pending;
			// otherwise the pending category waits.
			fireShapeChanged();
		}
		
		/// <summary> Called to fire a shape changed event of the given category.</summary>
		public virtual void  changed(int eventCategory) {
			// The category is combined first, so the fire below sees it.
			updateEventCategory(eventCategory);
			changed();
		}

		/// <summary>
		/// Called by a model for proper cache/notification management.
		/// </summary>
		public virtual void willChange() {
		}
		
		/// <summary> Checks, dereferences, and does general cleanup for garbage collection.</summary>
		public virtual void  dispose() {
			if (shapeStyle != null)
				shapeStyle.StyleChanged -= new StyleChangedHandler(styleChanged);
			shapeStyle = null;
			
			// Handlers run after the style reference is cleared.
			fireShapeDisposed();
		}
		
		/// <summary>
		/// Returns the handles for this shape.
		/// </summary>
		/// <returns>The handles for this shape.</returns>
		public virtual System.Collections.ICollection getHandles() {
			// Typically, we supply an unmodifiable empty collection
			return EMPTY_COLLECTION;
		}
		
		/// <summary>
		/// Adds the handles to the layer set <code>ls</code>.
		/// </summary>
		/// <param name="handles">The handles.</param>
		/// <param name="ls">The layer set.</param>
		/// <param name="g">The IDrawingGraphics object on which we paint.</param>
		/// <param name="layer">The layer.</param>
		protected virtual void putHandles(System.Collections.ICollection handles, ILayerSet ls, IDrawingGraphics g, int layer) {
			// Bit 2 of the graphics mode suppresses all handles; only visible handles go onto the
			// layer.
			if ((g.Mode & 2) == 0) {
				if (handles != null) {
					System.Collections.IEnumerator i = handles.GetEnumerator();

					while (i.MoveNext()) {
						IHandle h = (IHandle) i.Current;
						if (h.Visible) {
							ls.put(new Paint(h.paint), layer);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the highlight state of the shape
		/// </summary>
		public bool Highlighted {
			get {
				return myHighlighted;
			}
			set {
				if (myHighlighted != value) {
					// willChange runs before the field changes so a model can act on the old
					// state; changes fire category 256.
					willChange();
					myHighlighted = value;
					changed(256);
				}
			}
		}

		/// <summary>
		/// Sets the pen used for highlighting. if null, the default is used.
		/// </summary>
		public virtual Pen HighlightPen {
			get {
				return userHighlightPen == null? defaultHighlightPen : userHighlightPen;
			}
			set {
				userHighlightPen = value;
			}
		}

		/// <summary> Sets the ShapeStyle.</summary>
		public virtual ShapeStyle Style {
			set {
				// The handler is removed from the old style before the new one is hooked, so a
				// style never notifies a shape twice.
				if (shapeStyle != null)
					shapeStyle.StyleChanged -= new StyleChangedHandler(styleChanged);
				
				shapeStyle = value;
				// A null value clears the style without hooking a handler.
				if (shapeStyle != null)
					shapeStyle.StyleChanged += new StyleChangedHandler(styleChanged);

				styleChanged();
			}
			get {
				return shapeStyle;
			}
			
		}
		
		/// <summary> Sets and retrieves the visibility of this shape.</summary>
		public virtual bool Visible {
			get {
				return myVisible;
			}
			
			set {
				if (value != myVisible) {
					myVisible = value;
					// Becoming visible queues category 64, becoming hidden 128.
					if (myVisible)
						updateEventCategory(64);
					else
						updateEventCategory(128);
					
					changed();
				}
			}
		}
		
		/// <summary> Returns the movability of this shape.</summary>
		public bool Movable {
			get {
				return myMovable;
			}
			
			set {
				myMovable = value;
			}
		}
		
		/// <summary> Returns the resizability of this shape.</summary>
		public bool Resizable {
			get {
				return myResizable;
			}
			
			set {
				myResizable = value;
			}
		}
				
		/// <summary> Returns true if shape is connectable to links.</summary>
		public bool Connectable {
			get {
				return myConnectable;
			}
			
			set {
				myConnectable = value;
			}
		}

		protected void  fireShapeChanged()  {
			if (shapeChangeHandler != null && !myEventsLocked && shapeEventCategory != 0) {
				// make final copies of the event category
				// to avoid unsafe programming problems

				int category = shapeEventCategory;
				shapeEventCategory = 0;
				subShapeEventCategory = 0;
				
				shapeChangeHandler(ShapeEventType.CHANGED, this, category);
			}
		}

		public void resetEventCategory() {
			ShapeEventCategory = 0;
		}

		protected void resetSubshapeEventCategory() {
			SubShapeEventCategory = 0;
		}

		///
		/// used to support hitTesting
		/// @return Point The connection point.
		public virtual Point getConnectionPoint(Point fromPoint) {
			return fromPoint;
		}
		
		protected void  fireShapeWillChange(IShape source, int category)  {
			// Fires even when no category is pending, unlike fireShapeChanged.
			if (shapeChangeHandler != null && !myEventsLocked) {
				shapeChangeHandler(ShapeEventType.WILL_CHANGE, source, category);
			}
		}
		
		protected void  fireSubShapeChanged(IShape source, int category)  {
			// Passes the caller's category, not the pending sub-shape one, and clears the pending
			// value first.
			if (shapeChangeHandler != null && !myEventsLocked && subShapeEventCategory != 0) {
				subShapeEventCategory = 0;
				
				shapeChangeHandler(ShapeEventType.SUB_CHANGED, source, category);
			}
		}
		
		/// <summary> Checks, dereferences, and does general cleanup for garbage collection.</summary>
		protected void  fireShapeDisposed()  {
			// Dispose events ignore the events lock.
			if (shapeDisposeHandler != null) {
				shapeDisposeHandler(this);
			}
		}
		
		public virtual void traverse(IShapeOperator oper, IShape parent, bool checkTraversable) {
			oper.execute(this, parent);
		}

		protected int ShapeEventCategory {
			get {
				return shapeEventCategory;
			}
			set {
				shapeEventCategory = value;
			}
		}
		
		protected int SubShapeEventCategory {
			get {
				return subShapeEventCategory;
			}
			set {
				subShapeEventCategory = value;
			}
		}

		protected virtual void  updateEventCategory(int category)  {
			// Categories are bit flags ORed together until the next fire clears them.
			ShapeEventCategory |= category;
		}

		protected void  updateSubShapeEventCategory(int category)  {
			SubShapeEventCategory |= category;
		}

		protected bool checkCategory(int category, int categories) {
			// Greater than zero means a category using bit 31 is never seen as matching.
			return ((category & categories) > 0);
		}

		/// <summary> Called when the shape style has changed.</summary>
		protected virtual void styleChanged() {
			// Style changes fire category 4.
			changed(4);
		}

		/// <summary> Sends a request originating from this shape.</summary>
		protected void sendRequest(System.String request, ref System.Object result) {
			resendRequest(request, this, this, ref result);
		}

		/// <summary> Passes a request on to the listeners of this shape.</summary>
		protected void resendRequest(System.String request, IShape reqSource, IShape reqDispatcher, ref System.Object result) {
			if (shapeRequestHandler != null) {
				shapeRequestHandler(request, reqSource, reqDispatcher, ref result);
			}
		}

		/// <summary> The decorators of this shape with their enabled state.</summary>
		protected Hashtable Decorators {
			get {
				return myDecorators;
			}
			set {
				myDecorators = value;
			}
		}

		/// <summary>
		/// Shared by all shapes, so callers must not add to the collection returned by getHandles.
		/// </summary>
		protected static readonly System.Collections.ICollection EMPTY_COLLECTION = new System.Collections.ArrayList(0);

		/// <summary> A private class used to handle dummy communication if a child
		/// is contained by no parent.
		/// </summary>
		protected class DummyVisibleObject : IVisibleObject {
			// IVisibleObject implementation

			/// <returns> a bounding rectangle that fits the area to be updated to contain the shape.
			/// </returns>
			public virtual System.Drawing.Rectangle getVisibleRect(int visibleRequest) {
				return getVisibleRect(visibleRequest, true);
			}

			public virtual System.Drawing.Rectangle getVisibleRect(int visibleRequest, bool scanChildShapes) {
				// An empty rectangle means the object has no visible area and contains no point.
				return System.Drawing.Rectangle.Empty;
			}

			/// <returns> a Region that constrains the area to be updated if the shape
			/// </returns>
			public virtual System.Drawing.Region getVisibleRegion(int visibleRequest) {
				return getVisibleRegion(visibleRequest, true);
			}

			/// <returns> a Region that constrains the area to be updated if the shape
			/// </returns>
			public virtual System.Drawing.Region getVisibleRegion(int visibleRequest, bool scanChildShapes) {
				return new System.Drawing.Region(getVisibleRect(visibleRequest, scanChildShapes));
			}

			/// <param name="x">X coordinate of point tested
			/// </param>
			/// <param name="y">Y coordinate of point tested
			/// </param>
			/// <returns> true if the point is contained within the object, false if not.
			/// </returns>
			public virtual bool containsPoint(int x, int y, int visibleRequest) {
				return containsPoint(x, y, visibleRequest, true);
			}
			
			/// <param name="x">X coordinate of point tested
			/// </param>
			/// <param name="y">Y coordinate of point tested
			/// </param>
			/// <returns> true if the point is contained within the object, false if not.
			/// </returns>
			public virtual bool containsPoint(int x, int y, int visibleRequest, bool scanChildShapes) {
				return getVisibleRect(visibleRequest, scanChildShapes).Contains(x, y);
			}
			
			
			/// <returns> the rectangle that represents the display box of the shape </returns>
			public virtual System.Drawing.Rectangle DisplayBox {
				get {
					return System.Drawing.Rectangle.Empty;
				}
				
				set {
				}
				
			}

			/// <summary> Returns the <code>Size</code> of the shape's <code>DisplayBox</code></summary>
			public virtual System.Drawing.Size Size {
				get {
					return System.Drawing.Size.Empty;
				}
				
				set {
				}
				
			}
			
			/// <summary> Returns the Location of the shape's <code>DisplayBox</code></summary>
			public virtual System.Drawing.Point Location {
				get {
					return System.Drawing.Point.Empty;
				}
				
				set {
				}
				
			}
			
			/// <summary> Sets and retrieves the current X Position of the displaybox's location. Does not notify it's Container</summary>
			public virtual int X {
				get {
					return 0;
				}
				
				set {
				}
				
			}
			/// <summary> Sets and retrieves the current Y Position of the displaybox's location. Does not notify it's Container</summary>
			public virtual int Y {
				get {
					return 0;
				}
				
				set {
				}
				
			}
			/// <summary> Sets and retrieves the width of the displaybox. Does not notify it's Container</summary>
			public virtual int Width {
				get {
					return 0;
				}
				
				set {
				}
				
			}
			/// <summary> Sets and retrieves the height of the displaybox. Does not notify it's Container</summary>
			public virtual int Height {
				get {
					return 0;
				}
				set {
				}
			}
			
			/// <summary>
			/// Moves this shape with the Offset.
			/// </summary>
			/// <param name="offset">
			/// An object of type Point containing the offset.
			/// </param>
			public virtual void moveBy(Point offset) {
			}
		}
	}
}
