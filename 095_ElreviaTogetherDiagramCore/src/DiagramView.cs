using System;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramBasics.Util;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.DiagramCore
{
	/// <summary>
	/// This class represents the view of the diagam. It's the control that
	/// can be embedded into any other window. It doesn't conatin the diagram still
	/// and can be refresehd. For this it requires a reference on the <code>IDiagramService</code>
	/// </summary>
	[ToolboxItemAttribute(false)]
	public class DiagramView : Control, IDiagramView
	{
		#region Private Attributes

		private bool HScrollUpdating = false;
		private bool VScrollUpdating = false;

		/// <summary>
		/// The active interactivity tool
		/// </summary>
		ITool tool = null;

		/// <summary>
		/// The reference to the diagram service which is associated with this diagram view
		/// </summary>
		private IDiagramService diagramService = null;

		/// <summary>
		/// Diagram container event handler
		/// </summary>
		private ContainerEventHandler diagramContentChanged;

		/// <summary>
		/// a rectangle defining the real diagram bounds
		/// </summary>
		private Rectangle diagramBoundsRect = Rectangle.Empty;

		/// <summary>
		/// Diagram rect scaled to zoom factor
		/// </summary>
		private Rectangle diagramScaledRect = Rectangle.Empty;

		ViewShapePainter shapePainter;

		/// <summary>
		/// Zoom factor of the diagram view
		/// </summary>
		private float zoomFactor = 1;

		private HScrollBar hScrollBar;
		private VScrollBar vScrollBar;

		private DiagramPaintOptions options;

		private IShapeInplace editedInplace;

		private InplaceEventHandler editFinishedCallback;
		private InplaceEventHandler focusLostCallback;
		private InplaceEventHandler editCanceledCallback;

		#endregion

		#region Public methods and members

		//Constructor
		internal DiagramView() {
			shapePainter = new ViewShapePainter(this);
			options = new DiagramPaintOptions();

			// Diagram content event handler
			diagramContentChanged = new ContainerEventHandler(OnContentDamageChanged);

			//Inplace finished callback
			editFinishedCallback = new InplaceEventHandler(onEditFinished);

			//Inplace focus lost callback
			focusLostCallback = new InplaceEventHandler(onFocusLost);

			//Inplace edit canceled callback
			editCanceledCallback = new InplaceEventHandler(onEditCanceled);

			// The control paints itself
			SetStyle(ControlStyles.UserPaint, true);
			// Control takes care of background painting
			SetStyle(ControlStyles.AllPaintingInWmPaint, true); 	
			// Enables double buffering.
			SetStyle(ControlStyles.DoubleBuffer, true);
			// The control can receive the focus
			SetStyle(ControlStyles.Selectable, true); 

			//We accept drag&drop
			AllowDrop = true;

			//We start with an empty tool
			Tool = new DummyTool();

			// Completes the scrollbar's and layout for the owner diagram window
			vScrollBar = new VScrollBar();
			hScrollBar = new HScrollBar();

			vScrollBar.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			// Bounds are still the default at this point. OnSizeChanged sets them again from the
			// client rectangle.
			vScrollBar.Bounds = new Rectangle(Bounds.Right - 16, 0, 16, Bounds.Height - BottomRightAreaSize.Height);
			vScrollBar.LargeChange = 200;
			vScrollBar.SmallChange = 20;
			vScrollBar.Minimum = 0;
			vScrollBar.ValueChanged  += new EventHandler(OnScrollValueChanged);
			vScrollBar.VisibleChanged += new EventHandler(OnScrollVisibleChanged);
			vScrollBar.Scroll += new ScrollEventHandler(OnScroll);


			hScrollBar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;			
			hScrollBar.Bounds = new Rectangle(0, Bounds.Bottom - 16, Bounds.Width - BottomRightAreaSize.Width ,16); 

			hScrollBar.LargeChange = 200;
			hScrollBar.SmallChange = 20;
			hScrollBar.Minimum = 0;
			hScrollBar.ValueChanged += new EventHandler(OnScrollValueChanged);
			hScrollBar.VisibleChanged += new EventHandler(OnScrollVisibleChanged);
			hScrollBar.Scroll += new ScrollEventHandler(OnScroll);

			// A derived class may override this. In ComplexDiagramView it builds the overview
			// panel, which uses BottomRightAreaSize as its space.
			Control cornerControl = createRightBottomControl();
			Controls.AddRange(new Control[]{ cornerControl, hScrollBar, vScrollBar });
			updateScrollable();
		}

		/// <summary>
		/// The <code>IDiagramService</code> which is attached to this view.
		/// </summary>
		public IDiagramService DiagramService {
			get {
				return diagramService;
			}
			set {					
				diagramService = value;
				updateDiagramBounds();
				updateScrollable();
				repaintAll();
			}
		}

		/// <summary>
		/// The overridden methods and members of <code>IDiagramView</code>.
		/// </summary>
		public IShapePainter ShapePainter {
			get {
				return shapePainter;
			}
		}

		public Cursor Cursor {
			get {
				return base.Cursor;
			}
			set {
				base.Cursor = value;
			}
		}

		public bool requestFocus() {
			return Focus();
		}
		public ITool Tool {
			get {
				return tool;
			}
			set {
				// The assigned tool must not be null, because it is told about this view at once.
				tool = value;
				tool.DiagramView = this;
			}
		}
		public System.Drawing.Point DiagramLocation {
			get {
				return DiagramBounds.Location;
			}
		}
		public System.Drawing.Size DiagramSize {
			get {
				return DiagramBounds.Size;
			}
		}
		public Rectangle DiagramBounds {
			get {
				return diagramScaledRect;
			}
		}

		private void invalidateScaled(Rectangle rect)
		{
			// ceilScale rounds outward, so the invalidated area still covers partial pixels at the
			// edges. The graphics origin then moves it from diagram space to client coordinates.
			Rectangle scaledRect = ZoomHelper.ceilScale(rect, zoomFactor);
			scaledRect.Offset(getGraphicsOrigin());
			Invalidate(scaledRect);
		}

		/// <summary>
		/// Invalidate the whole window to request a paint update
		/// </summary>
		public void repaintAll() {
			Invalidate(new Rectangle(Point.Empty, Size));
		}
		public IDiagramGraphics DiagramGraphics {
			get {
				updatePaintOptions();
				return ((DiagramPainter)DiagramService.DiagramPainter).createDiagramGraphics(CreateGraphics(), options);
			}
		}
		public float ZoomFactor {
			get {
				return zoomFactor;
			}
			set {
				zoomFactor = value;
				// The zoom is clamped to the range 0.04 to 20. Zooming in or out with a step past
				// either limit therefore stops at the limit.
				if (zoomFactor > 20f)
					zoomFactor = 20f;
				if (zoomFactor < 0.04f)
					zoomFactor = 0.04f;
				// The scaled bounds and scroll ranges depend on the zoom, so updateScrollable must
				// follow every change.
				repaintAll();
				updateScrollable();
			}
		}
		public Size ControlSize {
			get {
				return Size;
			}
		}
		public Rectangle ControlBounds {
			get {
				return Bounds;
			}
		}
		public Rectangle ControlVisibleBounds {
			get {
				Rectangle visRect = ControlBounds;
				if (vScrollBar.Visible) {
					visRect.Width -= vScrollBar.Width;
				}
				if (hScrollBar.Visible) {
					visRect.Height -= hScrollBar.Height;
				}
				return visRect;
			}
		}
		public Point MinimumOffset {
			get {
				Point offset = System.Drawing.Point.Empty;
				if (hScrollBar.Visible) {
					offset.X = hScrollBar.Minimum;
				}
				if (vScrollBar.Visible) {
					offset.Y = vScrollBar.Minimum;
				}
				return offset;
			}
		}
		public Point MaximumOffset {
			get {
				Point offset = System.Drawing.Point.Empty;
				if (hScrollBar.Visible) {
					// This mirrors the scroll bar range rule: the largest value a user can reach
					// is Maximum - LargeChange + 1. A hidden bar gives 0 on that axis.
					offset.X = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
				}
				if (vScrollBar.Visible) {
					offset.Y = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
				}
				return offset;
			}
		}
		public virtual Point DiagramOffset {
			get {
				// While a bar is hidden, the offset on that axis is the scaled diagram origin, so
				// the diagram is drawn in its own position without scrolling.
				int x = hScrollBar.Visible ? hScrollBar.Value : DiagramBounds.X;
				int y = vScrollBar.Visible ? vScrollBar.Value : DiagramBounds.Y;
				return new Point(x, y);
			}
			// The value is clamped to the scroll range before use. An axis whose bar is hidden is
			// left unchanged, because both its bounds are 0. Update() then paints the resulting
			// invalidation right away.
			set {
				Point min = MinimumOffset;
				Point max = MaximumOffset;
				int x = value.X;
				int y = value.Y;
				if (x < min.X) {
					x = min.X;
				}
				if (x > max.X) {
					x = max.X;
				}
				if (y < min.Y) {
					y = min.Y;
				}
				if (y > max.Y) {
					y = max.Y;
				}
				if (hScrollBar.Visible) {
					hScrollBar.Value = x;
				}
				if (vScrollBar.Visible) {
					vScrollBar.Value = y;
				}
				Update();
			}
		}

		/// <summary>
		/// Show inplace editor and receive events transferred to shape
		/// </summary>
		/// <param name="editor">Inplace editor to show.</param>
		/// <param name="inplace">Shape's inplace to put into inplace editor.</param>
		public void showInplaceEditor(IInplaceEditor editor, IShapeInplace inplace) {
			// The edited inplace is kept so the finish callbacks can send the result back to it.
			editedInplace = inplace;

			editor.setFont(ZoomHelper.scale(inplace.Font, ZoomFactor));

			Rectangle nativeEditBounds = inplace.Bounds;
			// The editor's font and bounds are scaled to the current zoom and moved by the
			// graphics origin, so it sits over the shape in the view.
			nativeEditBounds = ZoomHelper.roundScale(nativeEditBounds, ZoomFactor);
			Point origin = getGraphicsOrigin();
			nativeEditBounds.Offset(origin.X, origin.Y);

			editor.setBounds(nativeEditBounds);

			editor.Value = inplace.Text;

			editor.InplaceFinished += editFinishedCallback;
			editor.InplaceFocusLost += focusLostCallback;
			editor.InplaceCanceled += editCanceledCallback;

			// The flag is set before the control is added, because adding it gives it the focus.
			inplaceEditorShown = true;
			showExternalControl(editor.getControl());
		}

		/// <summary>
		/// Determines wether an inplace editor is currently displayed.
		/// </summary>
		public bool IsInplaceEditorShown {
			get {
				return inplaceEditorShown;
			}
		}

		public void addHighlight(IShape shape, Rectangle bounds) {
			shapePainter.Highlights[shape] = bounds;
			Rectangle bounds1 = bounds;
			// The area is grown by 2 units on each side so the highlight border drawn outside the
			// shape bounds is repainted too. removeHighlight uses the same margin.
			bounds1.Inflate(2, 2);
			invalidateScaled(bounds1);
			Update();
		}

		public void removeHighlight(IShape shape) {
			if (!shapePainter.Highlights.Contains(shape)) {
				return;
			}
			// The stored bounds are read before removal because they are needed to invalidate the
			// old highlight area.
			Rectangle bounds = (Rectangle)shapePainter.Highlights[shape];
			bounds.Inflate(2, 2);
			shapePainter.Highlights.Remove(shape);
			invalidateScaled(bounds);
			Update();
		}

		public void viewShapeInCenter(IElementShape shape) {
			if (shape == null) {
				return;
			}
			//due to expanding of parent's shape we should ensure shape shown
			shape.ensureShown();
			Rectangle shapeBounds = shape.DisplayBox;
			// The shape centre is scaled to view pixels and then moved back by half the control
			// size, so the centre lands in the middle of the view. For example, a centre at 400
			// with zoom 2 in an 600-pixel-wide control gives an offset of 500. The offset setter
			// clamps the result.
			int newX = ZoomHelper.roundScale(shapeBounds.X + shapeBounds.Width / 2, ZoomFactor) - ControlSize.Width / 2;
			int newY = ZoomHelper.roundScale(shapeBounds.Y + shapeBounds.Height / 2, ZoomFactor) - ControlSize.Height / 2;
			DiagramOffset = new Point(newX, newY);
		}

		public void zoomIn() {
			ZoomFactor *= DiagramConstants.ZoomStep;
		}
		public void zoomOut() {
			ZoomFactor /= DiagramConstants.ZoomStep;
		}
		public void setActualSize() {
			ZoomFactor = 1.0f;
		}
		public void fitInWindow() {
			Size diagramSize = DiagramService.getDiagramSize(0);
			// Adding 3 to each side leaves a small margin. The smaller ratio is used so that both
			// dimensions fit. For example, a 1000x500 diagram in a 500x400 control gives
			// min(0.497, 0.798), so about 0.497.
			float newZoom = Math.Min((float)ControlSize.Width / (diagramSize.Width + 3),
				(float)ControlSize.Height / (diagramSize.Height + 3));
			// Fitting only ever shrinks the view and never zooms in beyond actual size.
			if (newZoom > 1.0f) {
				newZoom = 1.0f;
			}
			ZoomFactor = newZoom;
		}

		private Point lastClickedPoint = Point.Empty;

		public Point LastClick {
			get {
				return lastClickedPoint;
			}
		}

		/// <summary>
		/// Returns the diagram content event handler
		/// </summary>
		public ContainerEventHandler DiagramContentChanged {
			get {
				return diagramContentChanged;
			}
		}

		/// <summary>
		/// Repaints the diagram region taken into account the passed damage.
		/// It doesn't block the paint events until all the damaged areas are
		/// repainted, it simply invalidates the damaged area.
		/// </summary>
		/// <param name="contentDamage">The container's damaged area not scaled yet.</param>
		protected virtual void OnContentDamageChanged(Rectangle contentDamage)
		{
			// A negative left or top edge means the damage is not limited to the diagram's
			// positive area, so the whole control is repainted.
			if (contentDamage.Left < 0 || contentDamage.Top < 0)
			{
				repaintAll();
			}
			else
			{
				invalidateScaled(contentDamage);
			}
			// Scroll ranges are only rebuilt when the unscaled bounds really changed and the
			// control has a size.
			if (updateDiagramBounds() && Size != System.Drawing.Size.Empty)
			{
				updateScrollable();
			}
		}

		public Control Control {
			get {
				return this;
			}
		}

		#endregion

		#region Protected methods and members

		/// <summary>
		/// Does a detailed synchronization of option and view: currently we just updatethe
		/// origin
		/// </summary>
		protected void updatePaintOptions() {
			options.Zoom = ZoomFactor;
			options.GraphicsOrigin = getGraphicsOrigin();
			updatePaintMode();
		}

		/// <summary>
		/// Update the paint mode
		/// </summary>
		protected virtual void updatePaintMode() {
			IDiagramOptions options = DiagramService.Options;
			bool compAsLine = false;
			object value = options.getOption("Diagram.CompartmentAsLine");
			if (value != null) {
				compAsLine = (bool)value;
			}
			if (compAsLine) {				
				// Bit 128 of PaintMode follows the "Diagram.CompartmentAsLine" option. It is false
				// when the option is absent.
				this.options.PaintMode |= 128;
			} else {
				this.options.PaintMode &= ~128;
			}
		}

		/// <summary>
		/// Returns the origin of graphics space (origin of diagram space) 
		/// </summary>
		/// <returns>The origin of diagram space.</returns>
		protected Point getGraphicsOrigin() {
			// The origin is the negated scroll offset. Diagram point (x, y) is drawn at (x -
			// offsetX, y - offsetY) before scaling.
			Point origin = DiagramOffset;
			return new Point(-origin.X, -origin.Y);
		}

		/// <summary>
		/// The size of bottom right area in which we draw a rectangle contanining the HScroll and
		/// Vscroll bars.
		/// </summary>
		protected virtual Size BottomRightAreaSize {
			get {
				return new Size(16, 16);
			}
		}

		/// <summary>
		/// This method is called whenever all scrollbards are visible in this view,
		/// and it creates the control that is displayed in the right bottom corner
		/// of the diagram connecting these 2 scrollbars.
		/// </summary>
		protected virtual Control createRightBottomControl() {
			Panel rb = new Panel();
			rb.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			rb.Bounds = new Rectangle(Bounds.Right - 16, Bounds.Bottom - 16, 16, 16);
			return rb;
		}

		/// <summary>
		/// The paint event function that updates all defamged regions
		/// </summary>
		/// <param name="evt">OnPaint event argument</param>
		protected override void OnPaint(PaintEventArgs evt) {
			// Painting errors are swallowed so that a failed paint does not raise from the paint
			// message.
			try {
				Graphics g = evt.Graphics;
				updatePaintOptions();
				// Following method paints the diagram
				DiagramService.DiagramPainter.paintDiagram(g, options, shapePainter);
			} catch (Exception) {
			}
		}
		
		/// <summary>
		/// Is called whenever a mouse button is pushed while the focus of this view is on
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs evt) {
			lastClickedPoint = transformPoint(new Point(evt.X, evt.Y));
			tool.MouseDown(transformMouseEventArgs(evt));
		}
		/// <summary>
		/// Is called whenever the mouse is moved while the focus of this view is on
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs evt) {
			// A move with the left button held is reported to the tool as a drag, not a move.
			if (evt.Button == MouseButtons.Left) {
				tool.MouseDrag(transformMouseEventArgs(evt));
			} else {
				tool.MouseMove(transformMouseEventArgs(evt));
			}
		}
		/// <summary>
		/// Is called whenever a mouse button is released while the focus of this view is on
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs evt) {
			tool.MouseUp(transformMouseEventArgs(evt));
		}
		/// <summary>
		/// Is called whenever a the mouse enteres this control
		/// </summary>
		protected override void OnMouseEnter(EventArgs evt) {
			tool.MouseEnter(evt);
		}
		/// <summary>
		/// Is called whenever a the mouse leaves this control
		/// </summary>
		protected override void OnMouseLeave(EventArgs evt) {
			tool.MouseLeave(evt);
		}
		/// <summary>
		/// Is called when a drag&drop operation enteres the control.
		/// We initialize the "effect" of the drop operation, and then  
		/// simply transfer the call to the tool to make it possible to
		/// change the effect.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs evt) {
			// The effect is set before the tool is called, so the tool can narrow it.
			evt.Effect = DragDropEffects.All | DragDropEffects.Scroll;
			DragEventArgs args = transformDragEventArgs(evt);
			tool.DragEnter(args);
			evt.Effect = args.Effect;
		}
		/// <summary>
		/// Is called whenever a drag&drop operation is triggered
		/// </summary>
		protected override void OnDragDrop(DragEventArgs evt) {
			tool.DragDrop(transformDragEventArgs(evt));
		}
		/// <summary>
		/// Is called when a drag&drop operation leaves the control
		/// </summary>
		protected override void OnDragLeave(EventArgs evt) {
			tool.DragLeave(evt);
		}
		/// <summary>
		/// Is called when a drag&drop operation is over the control
		/// </summary>
		protected override void OnDragOver(DragEventArgs evt) {
			DragEventArgs args = transformDragEventArgs(evt);
			tool.DragOver(args);
			evt.Effect = args.Effect;
		}
		/// <summary>
		/// Is called whenever a key is pushed down while the focus of this view is on
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs evt) {
			tool.KeyDown(evt);
		}

		/// <summary>
		/// Accelerator keys go through the same tool KeyDown path. The return value tells whether
		/// the tool handled the key.
		/// </summary>
		public bool OnTranslateAccelerator(Keys Key) {
			KeyEventArgs evt = new KeyEventArgs(Key);
			OnKeyDown(evt);
			return evt.Handled;
		}
		/// <summary>
		/// Is called whenever a key is typed while the focus of this view is on
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs evt) {
		}
		/// <summary>
		/// Is called whenever the this view loses the focus
		/// </summary>
		protected override void OnLostFocus(EventArgs evt) {
			tool.LostFocus(evt);
		}
		/// <summary>
		/// Is called whenever the the size of the control changes. We need to update
		/// the location of the 2 scrollbars
		/// </summary>
		protected override void OnSizeChanged(EventArgs evt) {
			vScrollBar.Bounds = new Rectangle(ClientRectangle.Right - 16, 0, 16, ClientRectangle.Height - BottomRightAreaSize.Height);
			hScrollBar.Bounds = new Rectangle(0, ClientRectangle.Bottom - 16, ClientRectangle.Width - BottomRightAreaSize.Width, 16);
			updateScrollable();
		}
		/// <summary>
		/// Is called whenever the visibility of this view changes
		/// </summary>
		protected override void OnVisibleChanged(EventArgs evt) {
			updateScrollable();
		}
		protected override void OnCursorChanged(EventArgs evt)
		{

		}
		protected override void OnLayout(LayoutEventArgs evt)
		{
			base.OnLayout(evt);
			updateScrollable();
		}
		/// <summary>
		/// Is called whenever the value od any scroll bar changes
		/// </summary>
		protected virtual void OnScrollValueChanged(object sender, EventArgs args) {
			onScrollValueChanged();
		}
		
		/// <summary>
		/// Is called whenever the visisbiltiy of any of scroll bars changes
		/// </summary>
		protected virtual void OnScrollVisibleChanged(object sender, EventArgs args) {	
			// When one bar appears or disappears, the space left for the other one changes, so its
			// range is recomputed. The bar that changed goes back to its minimum.
			if (sender == vScrollBar) {
				updateHScrollRange();
				vScrollBar.Value = vScrollBar.Minimum;
			} else if (sender == hScrollBar) {
				updateVScrollRange();
				hScrollBar.Value = hScrollBar.Minimum;
			}
		}

		/// <summary>
		/// Is called whenever any scroll bar is sctolled
		/// </summary>
		protected virtual void OnScroll(object sender, ScrollEventArgs args) {
			Focus();
		}

		/// <summary>
		/// Is called whenever the context menu gets poped up
		/// </summary>
		public void OnContextMenuPopup(object sender, EventArgs args) {
			tool.MenuPopup(args);
			repaintAll();
		}

		private void onScrollValueChanged() {
			repaintAll();
		}

		public void updateScrollable() {
			// The scaled bounds must be computed before either range, because both ranges read
			// DiagramBounds.
			updateScaleDiagramBounds();
			updateHScrollRange();
			updateVScrollRange();
		}

		private void updateVScrollRange() {
			// Guard against re-entry. Setting Visible fires OnScrollVisibleChanged, which
			// recomputes the other bar's range, and that can toggle this bar again.
			if (VScrollUpdating) {
				return;
			}
			VScrollUpdating = true;
			try {
				// The overflow grows by the other bar's thickness when that bar is shown, because
				// it covers part of the view. A zero or negative result means the whole diagram
				// fits, so the bar is hidden.
				int vh = DiagramSize.Height - Size.Height;
				if (hScrollBar.Visible) {
					vh += hScrollBar.Height;
				}
				bool needPaint = false;
				if (vh > 0) {
					vScrollBar.Visible = true;
					if (vScrollBar.Minimum != DiagramBounds.Top) {
						vScrollBar.Minimum = DiagramBounds.Top;
						needPaint = true;
					}
					// Maximum includes LargeChange - 1 because a WinForms scroll bar can only
					// reach Maximum - LargeChange + 1 by user action. For example, with vh = 300,
					// LargeChange = 200 and Top = 0, Maximum is 499 and the reachable value is
					// 300.
					vScrollBar.Maximum = vh + vScrollBar.LargeChange - 1 + DiagramBounds.Top;					
					// Clamping Value raises ValueChanged, which already repaints. That is why
					// needPaint is cleared here so the view is not repainted twice.
					if (vScrollBar.Value > vh + DiagramBounds.Top) {
						vScrollBar.Value = vh + DiagramBounds.Top;
						needPaint = false;
					} else if (vScrollBar.Value < DiagramBounds.Top) {
						vScrollBar.Value = DiagramBounds.Top;
						needPaint = false;
					}
				} else {
					vScrollBar.Visible = false;
				}
				if (needPaint) {
					onScrollValueChanged();
				}
			} finally {
				VScrollUpdating = false;
			}
		}

		private void updateHScrollRange() {
			if (HScrollUpdating) {
				return;
			}
			HScrollUpdating = true;
			try {
				int hw = DiagramSize.Width - Size.Width;
				if (vScrollBar.Visible) {
					hw += vScrollBar.Width;
				}
				bool needPaint = false;
				if (hw > 0) {
					hScrollBar.Visible = true;
					if (hScrollBar.Minimum != DiagramBounds.Left) {
						hScrollBar.Minimum = DiagramBounds.Left;
						needPaint = true;
					}
					// Same range rule as the vertical bar: reachable values run from Left to Left
					// + hw. For example, Left = 10, hw = 50 and LargeChange = 200 give Maximum
					// 259, and the largest Value is 60.
					hScrollBar.Maximum = hw + hScrollBar.LargeChange - 1 + DiagramBounds.Left;
					if (hScrollBar.Value > hw + DiagramBounds.Left) {
						hScrollBar.Value = hw + DiagramBounds.Left;
						needPaint = false;
					} else if (hScrollBar.Value < DiagramBounds.Left) {
						hScrollBar.Value = DiagramBounds.Left;
						needPaint = false;
					}
				} else {
					hScrollBar.Visible = false;
				}
				if (needPaint) {
					onScrollValueChanged();
				}
			} finally {
				HScrollUpdating = false;
			}
		}

		/// <summary>
		/// Transforms DragEventArgs into new, belonging to diagram space.
		/// </summary>
		/// <param name="evt">Old DragEventArgs.</param>
		/// <returns>Tranformed DragEventArgs.</returns>
		protected DragEventArgs transformDragEventArgs(DragEventArgs evt) {
			// Drag coordinates arrive in screen space, unlike mouse events, so they are converted
			// to client coordinates first.
			Point p = transformPoint(PointToClient(new Point(evt.X, evt.Y)));
			return new DragEventArgs(evt.Data, evt.KeyState, p.X, p.Y, evt.AllowedEffect, evt.Effect);
		}

		/// <summary>
		/// Transforms MouseEventArgs into new, belonging to diagram space.
		/// </summary>
		/// <param name="evt">Old MouseEventArgs.</param>
		/// <returns>Tranformed MouseEventArgs.</returns>
		protected MouseEventArgs transformMouseEventArgs(MouseEventArgs evt) {
			Point p = transformPoint(new Point(evt.X, evt.Y));
			return new MouseEventArgs(evt.Button, evt.Clicks, p.X, p.Y, evt.Delta);
		}

		/// <summary>
		/// Transforms points computing origin displacement and zooming.
		/// </summary>
		/// <param name="p">The point to transform.</param>
		/// <returns>The transformed point.</returns>
		protected Point transformPoint(Point p) {
			// This is the inverse of the paint mapping: add the scroll offset, then unscale by the
			// zoom. For example, client x 100 with offset 50 and zoom 2 gives diagram x 75.
			Point origin = getGraphicsOrigin();
			p.Offset(-origin.X, -origin.Y);
			return ZoomHelper.unscale(p, zoomFactor);
		}

		/// <summary>
		/// Updates the diagram bounds rectangle according to diagram's state.
		/// Note that it compute diagram's size and position, but not an zoomed version of it.
		/// </summary>
		protected bool updateDiagramBounds() {
			// Returns true only when the unscaled bounds changed. The scaled rectangle is updated
			// separately in updateScaleDiagramBounds.
			Rectangle diagramBounds = DiagramService.getDiagramBounds(0);
			if (!diagramBounds.Equals(diagramBoundsRect)) {
				diagramBoundsRect = diagramBounds;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Updates diagram bounds according to zooming.
		/// It must be called when diagram bounds or zoom factor changed.
		/// </summary>
		protected void updateScaleDiagramBounds() {
			diagramScaledRect = ZoomHelper.ceilScale(diagramBoundsRect, zoomFactor);
		}

		/// <summary>
		/// Getter property for the Horizontal scroll bar
		/// </summary>
		protected HScrollBar HScroll {
			get {
				return hScrollBar;
			}
		}

		/// <summary>
		/// Getter property for the Vertical scroll bar
		/// </summary>
		protected VScrollBar VScroll {
			get {
				return vScrollBar;
			}
		}
		#endregion

		#region Inplace

		/// <summary>
		/// Shows the external control in diagram's space so that it can be used for inplace editing.
		/// </summary>
		/// <param name="exControl"></param>
		protected void showExternalControl(Control exControl) {
			// The editor is added and focused only once. Calling this again with a control already
			// present does nothing.
			if (!Controls.Contains(exControl)) {
				Controls.Add(exControl);
				exControl.Focus();
			}
		}

		/// <summary>
		/// Remove the exControl from control list
		/// </summary>
		/// <param name="exControl">The control to be removed from diagram</param>
		protected void disposeExternalControl(Control exControl) {
			if (Controls.Contains(exControl)) {
				Controls.Remove(exControl);
			}
		}

		/// <summary>
		/// Inplace editor shown indicator
		/// </summary>
		private bool inplaceEditorShown = false;

		/// <summary>
		/// Set internal inplace editor shown indicator to false.
		/// </summary>
		/// <param name="editor">The inplace editor pointer</param>
		private void cancelInplaceStatus(IInplaceEditor editor) {
			inplaceEditorShown = false;
			// The editor is detached so that a reused editor does not report to this view twice.
			editor.InplaceFinished -= editFinishedCallback;
			editor.InplaceFocusLost -= focusLostCallback;
			editor.InplaceCanceled -= editCanceledCallback;
			disposeExternalControl(editor.getControl());
		}

		/// <summary>
		/// Handle inplace editor event - inplace editing finished.
		/// </summary>
		/// <param name="editor">Inplace editor.</param>
		void onEditFinished(IInplaceEditor editor) {
			// The status is cleared before the result is passed on, so the shape's handler sees no
			// editor shown.
			cancelInplaceStatus(editor);
			editedInplace.OnEditFinished(editor.Value);
		}

		/// <summary>
		/// Handle inplace editor event - lost inplace editor focus (for exampe by TAB).
		/// </summary>
		/// <param name="editor">Inplace editor.</param>
		void onFocusLost(IInplaceEditor editor) {
			cancelInplaceStatus(editor);
			editedInplace.OnEditFinished(editor.Value);
		}

		/// <summary>
		/// Handle inplace editor event - inplace editing canceled.
		/// </summary>
		/// <param name="editor">Inplace editor.</param>
		void onEditCanceled(IInplaceEditor editor) {
			cancelInplaceStatus(editor);
		}
		#endregion //Inplace

		/// <summary>
		/// Represents a dummy tool, that does nothing. Needed to avoid
		/// initial null pointers on the tool.
		/// </summary>
		internal class DummyTool : BaseTool {
			internal DummyTool() {
			}
		}
	}

	/// <summary>
	/// Provides a pre-installed pocket reference. This type provides diagram overview while working.
	/// </summary>
	public class ComplexDiagramView : DiagramView
	{
		private Overview overview;

		/// <summary>
		/// The constructor
		/// </summary>
		public ComplexDiagramView()
		{

		}

		protected override Control createRightBottomControl() {
			overview = new Overview(this);
			overview.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			// The panel is placed so that only the hidden-size corner shows. Its full 320x224 size
			// extends past the control's edge.
			overview.Bounds = new Rectangle(
				this.Control.Right - Overview.HIDDEN_WIDTH, 
				this.Control.Bottom - Overview.HIDDEN_HEIGHT,
				320,
				224);
			return overview;
		}

		protected override Size BottomRightAreaSize {
			get {
				return new Size(Overview.HIDDEN_WIDTH, Overview.HIDDEN_HEIGHT);
			}
		}

		protected override void OnSizeChanged(EventArgs evt)
		{
			//should be at first
			overview.setHidden();
			base.OnSizeChanged(evt);
		}
	}

	// The modes of DiagramView.
	internal struct DiagramEventMode
	{
		public static int PASS_THROUGH = 0;
		public static int ACCOMULATE = 1;
	}
}
