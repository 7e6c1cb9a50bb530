/*
 * A base for input tools that gives an empty virtual handler for each event the drawing view
 * forwards, so subclasses override only what they need. MouseDown records the press point in
 * Anchor and sets Activatable, while MouseUp and deactivate clear it. Overrides that skip the base
 * call lose that state. ProcessKeyMessage returns false, so the view falls back to its normal key
 * handling. The view sets DrawingView when the tool is assigned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Elrevia.Together.DrawingSurface.Drawing;
namespace Elrevia.Together.DrawingSurface.Tools {
	/// <summary>
	/// Summary description for BaseTool.
	/// </summary>
	public abstract class BaseTool : ITool {
		private Point anchor;
		private IDrawingView view;
		private bool activatable;
		protected BaseTool() {
		}
		public virtual void setData(params object[] data) {
		}
		public bool Activatable{
			get{
				return this.activatable;
			}
			set{
				this.activatable = value;
			}
		}
		public virtual void deactivate(){
			this.Activatable = false;
		}
		/// <summary>
		/// The view delivers drawing coordinates, so Anchor is in drawing space.
		/// </summary>
		public virtual void MouseDown(MouseEventArgs evt) {
			this.Anchor = new Point(evt.X, evt.Y);
			this.Activatable = true;
		}
		public virtual void MouseDrag(MouseEventArgs evt) {
		}
		public virtual void MouseUp(MouseEventArgs evt) {
			this.Activatable = false;
		}
		public virtual void MouseMove(MouseEventArgs evt) {
		}
		public virtual void MouseLeave(EventArgs evt) {
		}
		public virtual void MouseEnter(EventArgs evt) {
		}
		public virtual void MouseHover(EventArgs evt) {
		}
		public virtual void DragEnter(DragEventArgs evt) {
		}
		public virtual void DragDrop(DragEventArgs evt) {
		}
		public virtual void DragOver(DragEventArgs evt) {
		}
		public virtual void DragLeave(EventArgs evt) {
		}
		public virtual bool ProcessKeyMessage(Message m) {
			return false;
		}
		public virtual void KeyDown(KeyEventArgs evt) {
		}
		public virtual void LostFocus(EventArgs evt) {
		}
		public virtual void MenuPopup(EventArgs args) {
		}
		public virtual void ScrollValueChanged() {
		}

		protected Point Anchor {
			get { 
				return anchor;
			}
			set {
				anchor = value;
			}
		}
		public IDrawingView DrawingView{
			get{ 
				return view;
			}
			set{
				view = value;
			}
		}
		
		/// <summary>
		/// When snapping is on, returns a new event at the nearest grid point; otherwise it returns
		/// the same instance. DrawingView and its CurrentDrawing must be set.
		/// </summary>
		protected MouseEventArgs getGridSnappedMouseEvent(MouseEventArgs evt) {
			if( view.CurrentDrawing.SnapToGrid ) {
				Point snappedPt = view.CurrentDrawing.getNearestGridPoint(evt.X, evt.Y);
				return new MouseEventArgs(evt.Button, evt.Clicks, snappedPt.X, snappedPt.Y, evt.Delta);
			}
			return evt;
		}
	}
} // Elrevia.Together.DrawingSurface.Tools namespace
