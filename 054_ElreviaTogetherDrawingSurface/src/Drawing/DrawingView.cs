/*
 * A WinForms control that shows an IDrawing with zoom and scrolling and passes input to the
 * current ITool. It caches the drawing's bounds and scales them by the zoom factor into
 * drawingZoomBounds, which set the ranges of the two scroll bars. The scroll bar values are the
 * drawing offset. Its negation is the graphics origin, used both for painting and for mapping
 * mouse and drag points back to drawing coordinates. Content changes arrive through
 * ContentChanged: they invalidate the damaged area and refresh the scroll ranges when the bounds
 * moved. Subclasses can replace the corner control and the size it reserves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface.Drawing {
	/// <summary>
	/// Summary description for DrawingView.
	/// </summary>
	public class DrawingView:Control, IDrawingView, Elrevia.Together.DrawingSurface.IDrawingView {
		private IDrawing drawing;
		private ITool tool;
		private ContentChangedHandler contentChangedHandler;
		private HScrollBar hScrollBar;
		private VScrollBar vScrollBar;
		private ILayerUpdater layerUpdater;
		private PaintOptions paintOptions;
		private bool isMouseDown;
		/// <summary>
		/// Unscaled bounds last read from the drawing. updateDrawingBounds compares against this
		/// value to tell whether the scroll ranges must be recomputed.
		/// </summary>
		private Rectangle drawingBounds = Rectangle.Empty;
		/// <summary>
		/// The cached bounds scaled by zoomFactor. Only updateScaleDrawingBounds writes it, and
		/// DrawingBounds, DrawingSize and DrawingLocation all return it.
		/// </summary>
		private Rectangle drawingZoomBounds = Rectangle.Empty;
		private float zoomFactor = 1f;
		private Point lastClick = Point.Empty;
		/// <summary>
		/// A tool that does nothing, so the input handlers, which call tool without null checks,
		/// have a target before a real tool is set.
		/// </summary>
		internal class DummyTool : Elrevia.Together.DrawingSurface.Tools.BaseTool {
			
			internal DummyTool() {}

		}

		/// <summary>
		/// Calls the virtual BottomRightAreaSize and createRightBottomControl, so subclass
		/// overrides run before any derived constructor body.
		/// </summary>
		internal DrawingView() {
			this.LayerUpdater = new DrawingViewLayerUpdater(this);
			this.contentChangedHandler = new ContentChangedHandler(this.OnContentDamageChanged);
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, true);
			this.AllowDrop = true;
			
			this.Tool = new DrawingView.DummyTool();			
		
			// The scroll bars must exist before createRightBottomControl, which reads their sizes.
			// The bounds set here are recomputed from ClientRectangle in OnSizeChanged.
			this.vScrollBar = new VScrollBar();
			this.hScrollBar = new HScrollBar();	
			
			vScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			vScrollBar.Bounds = new Rectangle(this.Bounds.Right - this.vScrollBar.Width, 0, this.vScrollBar.Width, this.Bounds.Height - this.BottomRightAreaSize.Height);
			// LargeChange also limits scrolling, because the highest reachable Value is Maximum -
			// LargeChange + 1.
			vScrollBar.LargeChange = 200;
			vScrollBar.SmallChange = 20;
			vScrollBar.Minimum = 0;
			this.vScrollBar.ValueChanged += new EventHandler(this.OnScrollValueChanged);
			this.vScrollBar.VisibleChanged += new EventHandler(this.OnScrollVisibleChanged);	
			this.vScrollBar.Scroll += new ScrollEventHandler(this.OnScroll);

			hScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			hScrollBar.Bounds = new Rectangle(0, this.Bounds.Bottom - this.hScrollBar.Height, this.Bounds.Width - this.BottomRightAreaSize.Width, this.hScrollBar.Height);
			hScrollBar.LargeChange = 200;
			hScrollBar.SmallChange = 20;
			hScrollBar.Minimum = 0;								
			this.hScrollBar.ValueChanged += new EventHandler(this.OnScrollValueChanged);			
			this.hScrollBar.VisibleChanged += new EventHandler(this.OnScrollVisibleChanged);
			this.hScrollBar.Scroll += new ScrollEventHandler(this.OnScroll);

			// Added first, so it sits in front of the scroll bars in the z-order.
			Control rightBottomControl = createRightBottomControl();
			
			Controls.AddRange(new System.Windows.Forms.Control[] { rightBottomControl, hScrollBar, vScrollBar});		
		}
		public IDrawing CurrentDrawing{
			get { 
				return drawing;
			}
			// The order matters: cache the bounds, then build the scroll ranges from them, then
			// repaint. The value must not be null, because updateDrawingBounds calls getBounds on
			// it.
			set {
				drawing = value;
				this.updateDrawingBounds();				
				updateScrollable();
				this.repaintAll();
			}
		}
		public ILayerUpdater LayerUpdater {
			get { return layerUpdater; }
			set { layerUpdater = value; }
		}
		protected PaintOptions PaintOptions{
			get{
				if(paintOptions == null){
					paintOptions = new PaintOptions();
				}
				return paintOptions;
			}
			set{
				paintOptions = value;
			}
		}
		public new Cursor Cursor {
			get { 
				return base.Cursor;
			}
			set {
				base.Cursor = value;
			}
		}
		public bool requestFocus()
		{
			return Focus();
		}
		public ITool Tool {
			get { 
				return tool;
			}
			// The value must not be null. The setter binds the tool back to this view.
			set {
				tool = value;
				tool.DrawingView = this;
			}
		}
		public Point DrawingLocation {
			get { 
				return this.DrawingBounds.Location;
			}
		}
		public Size DrawingSize{
			get { 
				return this.DrawingBounds.Size;
			}
		}
		public Rectangle DrawingBounds{
			get { 
				return drawingZoomBounds;
			}
		}
		
		/// <summary>
		/// Scales the damage up, shifts it by the graphics origin into control pixels, and pads it
		/// by one pixel on each side. For example, a scaled rectangle (20,20,10,10) with offset
		/// (100,0) invalidates (-81,19,12,12).
		/// </summary>
		private void updateContentArea(Rectangle contentDamage) {
			Rectangle contentArea = ZoomHelper.ceilScale(contentDamage, this.zoomFactor);
			Point graphicsOrigin = this.getGraphicsOrigin();
			contentArea.Offset(graphicsOrigin.X - 1 , graphicsOrigin.Y - 1);
			contentArea.Size = new Size(contentArea.Width + 2, contentArea.Height + 2);
			this.Invalidate(contentArea);
		}
		public void repaintAll()
		{
			this.Invalidate();
		}
		public void repaintImmediately()
		{
			this.Update();
		}
		/// <summary>
		/// Refreshes the paint options first, so the returned graphics use the current zoom and
		/// origin. Each call creates a new Graphics.
		/// </summary>
		public IDrawingGraphics getViewGraphics() {
			this.updatePaintOptions();
			return drawing.getDrawingGraphics(this.CreateGraphics(), this.PaintOptions);
		}
		public float ZoomFactor{
			get { 
				return this.zoomFactor;
			}
			set {
            // An unchanged value returns before any clamping or repaint.
            if(zoomFactor == value){
					return;
				}
				float oldZoomFactor = zoomFactor;
				zoomFactor = value;
				// Clamps the zoom to the range 0.04 to 20.
				if(zoomFactor > 20f){
					zoomFactor = 20f;
				}
				if(zoomFactor < 0.04f){
					zoomFactor = 0.04f;
				}
				
				repaintAll();
				
				// The ratio uses the clamped factor. The offset is then shifted by the distance
				// the view centre moves when scaled by this ratio, so the same drawing point stays
				// in the middle.
				float zoomRatio = zoomFactor/oldZoomFactor;

				PointF oldCenter, newCenter;
				oldCenter = new PointF(this.DrawingOffset.X + ControlVisibleBounds.Width/2f, this.DrawingOffset.Y + ControlVisibleBounds.Height/2f);
                newCenter = ZoomHelper.scale(oldCenter, zoomRatio);
				
				// Must run before DrawingOffset is set, because the setter clamps against the
				// scroll ranges for the new zoom.
				this.updateScrollable();
				
				
				this.DrawingOffset = new Point(this.DrawingOffset.X + (int) Math.Round(newCenter.X - oldCenter.X), 
					                           this.DrawingOffset.Y + (int) Math.Round(newCenter.Y - oldCenter.Y));
				
			}
		}
		public Size ControlSize {
			get { 
				return this.Size;
			}
		}
		public Rectangle ControlBounds {
			get {
				return this.Bounds;
			}
		}
		/// <summary>
		/// Bounds minus the width or height of each visible scroll bar. Like Bounds, its location
		/// is relative to the parent.
		/// </summary>
		public Rectangle ControlVisibleBounds {
			get {
				Rectangle controlVisibleBounds = this.ControlBounds;
				if(vScrollBar.Visible) {
					controlVisibleBounds.Width -= vScrollBar.Width;
				}
				if(hScrollBar.Visible) {				
					controlVisibleBounds.Height -= hScrollBar.Height;
				}
				return controlVisibleBounds; 
			}
		}
		public Point MinimumOffset {
			get { 
				Point minimumOffset = Point.Empty;
				if(hScrollBar.Visible){
					minimumOffset.X = hScrollBar.Minimum;
				}
				if(vScrollBar.Visible){
					minimumOffset.Y = vScrollBar.Minimum;
				}
        return minimumOffset;
			}
		}
		/// <summary>
		/// The highest reachable scroll Value. updateHorScroll sets Maximum to diff + LargeChange -
		/// 1 + Left, so this yields diff + Left. A hidden bar gives 0.
		/// </summary>
		public Point MaximumOffset {
			get { 
				Point maximumOffset = Point.Empty;
				if(hScrollBar.Visible){
					maximumOffset.X = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
				}
				if(vScrollBar.Visible){
					maximumOffset.Y = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
				}
        return maximumOffset;
			}
		}
		/// <summary>
		/// When a bar is hidden, that axis falls back to the scaled drawing bounds.
		/// </summary>
		public virtual Point DrawingOffset {
			get {
				// Caution: 0,0 position of hScrollBar and vScrollBar isn't equal to position of DrawingBounds.X and DrawingBounds.Y
				int x, y;
				if(this.hScrollBar.Visible) {
					x = this.hScrollBar.Value;
				} else {
					x = this.DrawingBounds.X;
				}
				y = this.vScrollBar.Visible ?
					this.vScrollBar.Value : 
					this.DrawingBounds.Y;
				return new Point(x, y);
			}
			// Clamps each axis to the range from MinimumOffset to MaximumOffset. A hidden axis has
			// both limits at 0 and is not applied. Setting Value raises ValueChanged, which
			// repaints, and Update then paints at once.
			set {
        Point minimumOffset = this.MinimumOffset;
				Point maximumOffset = this.MaximumOffset;
				int x = value.X, y = value.Y;
				if(x < minimumOffset.X){
					x = minimumOffset.X;
				}
				if(x > maximumOffset.X){
					x = maximumOffset.X;
				}
				if(y < minimumOffset.Y){
					y = minimumOffset.Y;
				}
				if(y > maximumOffset.Y){
					y = maximumOffset.Y;
				}
				if(hScrollBar.Visible){
					hScrollBar.Value = x;
				}
				if(vScrollBar.Visible){
					vScrollBar.Value = y;
				}
				this.Update();
			}
		}
		/// <summary>
		/// Aims the shape's centre, scaled by the zoom, at the centre of the full control size. The
		/// offset setter clamps any result that falls outside the scroll range.
		/// </summary>
		public void showShapeInCenter(IShape shape) {
			if(shape == null) {
				return;
			}
			shape.ensureShown();
			Rectangle displayBox = shape.DisplayBox;
			int x = ZoomHelper.roundScale(displayBox.X + displayBox.Width/2, this.ZoomFactor) - this.ControlSize.Width/2;
			int y = ZoomHelper.roundScale(displayBox.Y + displayBox.Height/2, this.ZoomFactor) - this.ControlSize.Height/2;
			this.DrawingOffset = new Point(x, y);
		}
		public void showShape(IShape shape) {
			if(shape == null) {
				return;
			}
			shape.ensureShown();
			Point dOffset = this.DrawingOffset;
			// Scrolls only as far as needed. A shape cut off on the left or top is aligned to that
			// edge, otherwise one cut off on the right or bottom is aligned to the far edge. For
			// example, with offset 0, visible width 400 and scaled X from 350 to 450, x becomes
			// 50.
			Rectangle shapeVisibleBounds = shape.getVisibleRect(4);
			Rectangle zoomedShapeVisibleBounds = ZoomHelper.roundScale(shapeVisibleBounds, this.ZoomFactor);
			int x = this.DrawingOffset.X;
			int y = this.DrawingOffset.Y;
			if(zoomedShapeVisibleBounds.X - dOffset.X < 0) {
				x = zoomedShapeVisibleBounds.X;
			} else if(zoomedShapeVisibleBounds.Right - dOffset.X > this.ControlVisibleBounds.Width) {
				x = zoomedShapeVisibleBounds.Right - this.ControlVisibleBounds.Width;
			}
			if(zoomedShapeVisibleBounds.Y - dOffset.Y < 0) {
				y = zoomedShapeVisibleBounds.Y;
			} else if(zoomedShapeVisibleBounds.Bottom - dOffset.Y > this.ControlVisibleBounds.Height) {
				y = zoomedShapeVisibleBounds.Bottom - this.ControlVisibleBounds.Height;
			}
			
			this.DrawingOffset = new Point(x, y);
		}
		public void zoomIn() {
			this.ZoomFactor *= ViewConstants.ZoomStep;
		}
		public void zoomOut() {
			this.ZoomFactor /= ViewConstants.ZoomStep;
		}
		public void setActualSize() {
			this.ZoomFactor = 1.0f;
		}
		/// <summary>
		/// The +3 margin keeps the divisor above zero for an empty drawing. For example, a 997 x
		/// 497 drawing in a 500 x 250 control gives min(0.5, 0.5) = 0.5. The ZoomFactor setter
		/// still clamps the result.
		/// </summary>
		public void fitInWindow() {
			Size drawingSize = this.CurrentDrawing.getBounds().Size;
			Size controlSize = this.ControlSize;
			float zoomToFitInWindow = Math.Min((float)controlSize.Width/(drawingSize.Width + 3), 
											   (float)controlSize.Height/(drawingSize.Height + 3));
			this.ZoomFactor = zoomToFitInWindow;
		}
		public Point LastClick{
			get{
				return this.lastClick;
			}
		}
		public ContentChangedHandler ContentChanged{
			get{
				return this.contentChangedHandler;
			}
		}
		/// <summary>
		/// Damage with a negative left or top repaints everything. The scroll ranges are rebuilt
		/// only when the cached bounds changed and the control has a size.
		/// </summary>
		protected virtual void OnContentDamageChanged(Rectangle contentDamage, bool damagedAll) {
			if(damagedAll || contentDamage.Left < 0 || contentDamage.Top < 0) {
				this.repaintAll();
			} else {
				this.updateContentArea(contentDamage);
			}
			if(this.updateDrawingBounds() && this.Size != Size.Empty) { 
				this.updateScrollable();
			}
		}
		public Control Control{
			get{
				return this;
			}
		}
		protected void updatePaintOptions(){
			this.PaintOptions.Zoom = this.ZoomFactor;
			this.PaintOptions.GraphicsOrigin = this.getGraphicsOrigin();
			this.updatePaintMode();
		}
		
		/// <summary>
		/// Sets or clears bit 128 according to CompartmentAsLine and leaves the other mode bits
		/// alone.
		/// </summary>
		protected virtual void updatePaintMode() {
			if(this.CurrentDrawing.CompartmentAsLine) {
				this.PaintOptions.PaintMode |= 128;
			} else {
				this.PaintOptions.PaintMode &= (~128);
			}
		}
		/// <summary>
		/// The negated scroll offset. For example, offset (100,40) gives origin (-100,-40).
		/// </summary>
		public Point getGraphicsOrigin() {
			Point drawingOffset = DrawingOffset;
			return new Point(-drawingOffset.X, -drawingOffset.Y);
		}
		protected virtual Size BottomRightAreaSize {
			get {
				return new Size(vScrollBar.Width, hScrollBar.Height);
			}
		}
		/// <summary>
		/// The default corner is an empty panel that fills the square between the two scroll bars.
		/// </summary>
		protected virtual Control createRightBottomControl() {
			Panel control = new Panel();
			control.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			control.Bounds = new Rectangle(this.Bounds.Right - this.vScrollBar.Width, this.Bounds.Bottom - this.hScrollBar.Height, vScrollBar.Width, hScrollBar.Height);
			return control;
		}
		/// <summary>
		/// Failures while reading the drawing's colours are ignored, so the base background
		/// painting still runs.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent) {
			try{
				if(CurrentDrawing != null){
					this.BackColor = CurrentDrawing.UseDefaultBackgroundColor
						? SystemColors.Control
						: CurrentDrawing.CustomBackgroundColor;
				}
			}catch{}
			base.OnPaintBackground(pevent);
		}
		
		/// <summary>
		/// Any exception while painting ends the paint quietly, and the frame is left as already
		/// drawn.
		/// </summary>
		protected override void OnPaint(PaintEventArgs evt) {
			try {
				if ( CurrentDrawing == null ) return;
				Graphics graphics = evt.Graphics;
				this.updatePaintOptions();
				CurrentDrawing.paint(graphics, this.PaintOptions, layerUpdater);
			} catch (Exception) {
				return;
			}
		}

		/// <summary>
		/// A second press before release is not forwarded. lastClick is stored in drawing
		/// coordinates.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs evt) {
			if( !isMouseDown) {
				isMouseDown = true;
				lastClick = transformPoint(new Point(evt.X, evt.Y));
				tool.MouseDown(transformMouseEventArgs(evt));
			}
		}
		/// <summary>
		/// Movement with the left button held counts as a drag, whether or not the press reached
		/// the tool.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs evt) {
			if(evt.Button == MouseButtons.Left ) {
				tool.MouseDrag(transformMouseEventArgs(evt));
			} else {
				tool.MouseMove(transformMouseEventArgs(evt));
			}
		}
		/// <summary>
		/// Always forwarded, and it clears the press guard for the next MouseDown.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs evt) {
			lastClick = transformPoint(new Point(evt.X, evt.Y));
			tool.MouseUp(transformMouseEventArgs(evt));
			isMouseDown = false;
		}
		protected override void OnMouseEnter(EventArgs evt) {
			tool.MouseEnter(evt);
		}
		protected override void OnMouseLeave(EventArgs evt) {
			tool.MouseLeave(evt);
		}
		/// <summary>
		/// Scrolls horizontally when only the horizontal bar shows or when the pointer is below its
		/// top edge. One notch (Delta 120) moves a fifteenth of the scroll range. For example, a
		/// range of 3000 gives a step of 200, and a positive Delta moves the offset back.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs evt) {
			Point drawingOffset = this.DrawingOffset;
			int step;
			if( this.HScroll.Visible && ( !this.VScroll.Visible || evt.Y > this.HScroll.Location.Y) ) {
				step = (int) (evt.Delta*(HScroll.Maximum - HScroll.Minimum - HScroll.LargeChange + 1) / 120.0 / 15.0);
				this.DrawingOffset = new Point(drawingOffset.X - step, drawingOffset.Y);
				return;
			}
			if( this.VScroll.Visible) {
				step = (int) (evt.Delta*(VScroll.Maximum - VScroll.Minimum - VScroll.LargeChange + 1) / 120.0 / 15.0);
				this.DrawingOffset = new Point(drawingOffset.X, drawingOffset.Y - step);
				return;
			}
		}
		protected override void OnMouseHover(EventArgs evt) {
			tool.MouseHover(evt);
			base.OnMouseHover(evt);
		}
		/// <summary>
		/// Starts with every effect allowed and lets the tool narrow it on the transformed copy.
		/// The result is then copied back to the real event.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs evt) {		
			evt.Effect = DragDropEffects.All;
			DragEventArgs dragEventArgs = this.transformDragEventArgs(evt);
			tool.DragEnter(dragEventArgs);
			evt.Effect = dragEventArgs.Effect;
		}
		protected override void OnDragDrop(DragEventArgs evt) {
			tool.DragDrop(transformDragEventArgs(evt));
		}
		protected override void OnDragLeave(EventArgs evt) {
			tool.DragLeave(evt);
		}
		protected override void OnDragOver(DragEventArgs evt) {
			DragEventArgs dragEventArgs = this.transformDragEventArgs(evt);
			this.tool.DragOver(dragEventArgs);
			evt.Effect = dragEventArgs.Effect; // Copy result from transformed event
		}
		protected override void OnKeyDown(KeyEventArgs evt) {
			tool.KeyDown(evt);
		}

		/// <summary>
		/// Offers key-down messages to the tool first. The tool returning true stops the normal key
		/// processing.
		/// </summary>
		public override bool PreProcessMessage(ref Message msg) {
			if(msg.Msg == ((int) DrawingConstants.WM_KEYDOWN) && tool.ProcessKeyMessage(msg)) {
				return true;
			}
			return base.PreProcessMessage(ref msg);
		}

		/// <summary>
		/// Uses the same tool-first rule for key event messages, falling back to the base handling.
		/// </summary>
		protected bool xProcessKeyEventArgs(ref Message m) {
			if(tool.ProcessKeyMessage(m)) {
				return true;
			}
			return base.ProcessKeyEventArgs(ref m);
		}
		protected override void OnLostFocus(EventArgs evt) {
			base.OnLostFocus(evt);
			tool.LostFocus(evt);
		}		
		/// <summary>
		/// Lays the bars out along the client edges, leaving the BottomRightAreaSize corner free,
		/// then rebuilds their ranges.
		/// </summary>
		protected override void OnSizeChanged(EventArgs evt) {
			this.vScrollBar.Bounds = new Rectangle(this.ClientRectangle.Right - this.vScrollBar.Width, 0, vScrollBar.Width, this.ClientRectangle.Height - this.BottomRightAreaSize.Height);
			this.hScrollBar.Bounds = new Rectangle(0, this.ClientRectangle.Bottom - this.hScrollBar.Height, this.ClientRectangle.Width - this.BottomRightAreaSize.Width, this.hScrollBar.Height);
	
			this.updateScrollable();
		}
		protected override void OnVisibleChanged(EventArgs evt){
			this.updateScrollable();
		}
		protected override void OnCursorChanged(EventArgs evt) {
		}
		protected override void OnLayout(LayoutEventArgs evt) {
			base.OnLayout(evt);
			this.updateScrollable();
		}
		
		
		/// <summary>
		/// Any change of scroll value repaints the whole control and lets the tool react.
		/// </summary>
		protected virtual void OnScrollValueChanged(object sender, EventArgs args) {
			this.repaintOnScroll();			
			if(tool != null) {
				tool.ScrollValueChanged();
			}
		}
		
		/// <summary>
		/// Showing or hiding one bar changes the space on the other axis, so that axis is
		/// recomputed. The bar that changed is reset to its minimum.
		/// </summary>
		protected virtual void OnScrollVisibleChanged(object sender, EventArgs args) {
			if(sender == vScrollBar) {
				updateHorScroll();
				vScrollBar.Value = vScrollBar.Minimum;
			} else if(sender == hScrollBar) {
				updateVertScroll();
				hScrollBar.Value = hScrollBar.Minimum;
			}
		}

		protected virtual void OnScroll(object sender, ScrollEventArgs args) {
			this.Focus();
		}
		public void OnContextMenuPopup(object sender, EventArgs args) {
			tool.MenuPopup(args);
			this.repaintAll();
		}
		private void repaintOnScroll() {
			this.repaintAll();
		}

		/// <summary>
		/// The scaled bounds are needed first. The horizontal pass sees the old vertical
		/// visibility, and any visibility change triggers OnScrollVisibleChanged to redo the other
		/// axis.
		/// </summary>
		public void updateScrollable() {
			updateScaleDrawingBounds();
			this.updateHorScroll();			
			this.updateVertScroll(); 
		}
		/// <summary>
		/// diff is how far the scaled drawing is wider than the control, counting a visible
		/// vertical bar. For example, width 1500 at Left 0 in a 1000-wide control with a 17-pixel
		/// bar gives diff 517 and Maximum 716. Value is kept between Left and diff + Left. An
		/// explicit repaint is needed only when Minimum moved but Value was not reassigned, because
		/// reassigning raises ValueChanged.
		/// </summary>
		private void updateHorScroll() {
			int diff = this.DrawingSize.Width - this.Size.Width;
			if(this.vScrollBar.Visible) {
				diff += this.vScrollBar.Width;
			}
			bool oldValuesChanged = false;
			if(diff > 0) {				
				this.hScrollBar.Visible = true;													
				if(this.hScrollBar.Minimum != this.DrawingBounds.Left) {
					this.hScrollBar.Minimum = this.DrawingBounds.Left;
					oldValuesChanged = true;
				}
				this.hScrollBar.Maximum = diff + this.hScrollBar.LargeChange - 1 + this.DrawingBounds.Left;
				if(this.hScrollBar.Value > diff + this.DrawingBounds.Left) {
					this.hScrollBar.Value = diff + this.DrawingBounds.Left;
					oldValuesChanged = false;
				} else if(this.hScrollBar.Value < this.DrawingBounds.Left){
					this.hScrollBar.Value = this.DrawingBounds.Left;
					oldValuesChanged = false;
				}
			} else {				
				this.hScrollBar.Visible = false;					
			}
			if(oldValuesChanged) {
				this.repaintOnScroll();
			}
		}

		/// <summary>
		/// The vertical counterpart of updateHorScroll, using heights, Top and the horizontal bar's
		/// height.
		/// </summary>
		private void updateVertScroll() {
      int diff = this.DrawingSize.Height - this.Size.Height;
			if(hScrollBar.Visible) {
				diff += hScrollBar.Height;
			}
			bool oldValuesChanged = false;
			if(diff > 0) {
				this.vScrollBar.Visible = true;
				if(this.vScrollBar.Minimum != this.DrawingBounds.Top) {
					this.vScrollBar.Minimum = this.DrawingBounds.Top;
					oldValuesChanged = true;
				}
				this.vScrollBar.Maximum = diff + this.vScrollBar.LargeChange - 1 + this.DrawingBounds.Top;
				if(this.vScrollBar.Value > diff + this.DrawingBounds.Top) {
					this.vScrollBar.Value = diff + this.DrawingBounds.Top;
					oldValuesChanged = false;
				} else if(this.vScrollBar.Value < this.DrawingBounds.Top){
					this.vScrollBar.Value = this.DrawingBounds.Top;
					oldValuesChanged = false;
				}
			} else {
				this.vScrollBar.Visible = false;		
			}
			if(oldValuesChanged) {
				this.repaintOnScroll();
			}
		}
		
		/// <summary>
		/// Drag coordinates arrive in screen space, so they are made client-relative before being
		/// mapped into the drawing.
		/// </summary>
		protected DragEventArgs transformDragEventArgs(DragEventArgs evt) {
			Point clientPoint  = this.transformPoint(this.PointToClient(new Point(evt.X, evt.Y)));
			return new DragEventArgs(evt.Data, evt.KeyState, clientPoint.X, clientPoint.Y, evt.AllowedEffect, evt.Effect);
		}
		protected MouseEventArgs transformMouseEventArgs(MouseEventArgs evt) {
			Point clientPoint  = this.transformPoint(new Point(evt.X, evt.Y));
			return new MouseEventArgs(evt.Button, evt.Clicks, clientPoint.X, clientPoint.Y, evt.Delta);
		}
		/// <summary>
		/// Maps a client point to drawing coordinates: it adds the scroll offset, then removes the
		/// zoom. For example, (50,20) with offset (100,40) becomes (150,60) before unscaling.
		/// </summary>
		protected Point transformPoint(Point p) {
			Point graphicsOrigin = (getGraphicsOrigin());
			p.Offset(-graphicsOrigin.X, -graphicsOrigin.Y);
			Point clientPoint = ZoomHelper.unscale(p, zoomFactor);
			return clientPoint;
		}
		/// <summary>
		/// Returns true only when the drawing's bounds differ from the cached ones. CurrentDrawing
		/// must not be null.
		/// </summary>
		protected bool updateDrawingBounds() {
			Rectangle drawingBounds = this.CurrentDrawing.getBounds();
			if (!drawingBounds.Equals(this.drawingBounds)) {
				this.drawingBounds = drawingBounds;
				return true;
			}
			return false;
		}
		protected void updateScaleDrawingBounds() {
			this.drawingZoomBounds = ZoomHelper.roundScale(this.drawingBounds, this.zoomFactor);
		}
		protected HScrollBar HScroll {
			get {
				return this.hScrollBar;
			}
		}
		protected VScrollBar VScroll {
			get {
				return this.vScrollBar;
			}
		}

		/// <summary>
		/// A control already present is neither added again nor refocused.
		/// </summary>
		public void showExternalControl(Control exControl){
		//  Add the new control
			if (!Controls.Contains(exControl)) {
				Controls.Add(exControl);
				exControl.Focus();
			}
		}


		public void disposeExternalControl(Control exControl){
		//  Remove the control
			if (Controls.Contains(exControl)) {
				Controls.Remove(exControl);
			} 
		}


	  	/// <summary>
	  	/// Returns the first focused child, which may be a scroll bar or the corner control, or
	  	/// null when none has focus.
	  	/// </summary>
	  	public Control FocusedExternalControl{
			get{
				Control control = null;
				foreach(Control con in Controls){
					if (con.Focused){
						control = con;
						break;
					}
				}// foreach
				return control;
			}
		}
		
	}
}
