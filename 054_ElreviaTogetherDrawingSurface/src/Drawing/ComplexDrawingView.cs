/*
 * Puts an Overview control in the bottom-right corner between the two scroll bars, in place of the
 * base view's plain panel. The base constructor calls createRightBottomControl, so the lazy
 * Overview getter builds the control during base construction. On resize, the overview is hidden
 * first, then the base lays out the scroll bars, and then its hidden size is refreshed. Key
 * presses go to the overview before the tool handling in the base.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace Elrevia.Together.DrawingSurface.Drawing {
	/// <summary>
	/// Summary description for ComplexDrawingView.
	/// </summary>
	public class ComplexDrawingView : DrawingView {
		private Overview overview;
		public ComplexDrawingView() {}

		public Overview OverviewControl {
			get { return this.Overview; }
		}

		protected override Control createRightBottomControl() {
			return this.Overview;
		}

		protected override Size BottomRightAreaSize {
			get {
				return new Size(Math.Max(Overview.HIDDEN_WIDTH, VScroll.Width), Math.Max(Overview.HIDDEN_HEIGHT, HScroll.Height));
			}
		}

		protected override void OnSizeChanged(EventArgs evt) {
			this.Overview.setHidden();
			base.OnSizeChanged(evt);
			this.Overview.HiddenSize = new Size(Math.Max(Overview.HIDDEN_WIDTH, VScroll.Width), Math.Max(Overview.HIDDEN_HEIGHT, HScroll.Height));
		}

		protected Overview Overview {
			get {
				if(this.overview == null) {
					this.overview = new Overview(this);
					this.overview.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
					// Starts with its top-left corner at the corner square, which is sized by the
					// same formula as BottomRightAreaSize. Its full 320 x 224 size reaches past
					// that square.
					this.overview.Bounds = new Rectangle(this.Control.Right - Math.Max(Overview.HIDDEN_WIDTH, VScroll.Width), this.Control.Bottom - Math.Max(Overview.HIDDEN_HEIGHT, HScroll.Height), 320, 224);
					this.overview.HiddenSize = new Size(Math.Max(Overview.HIDDEN_WIDTH, VScroll.Width), Math.Max(Overview.HIDDEN_HEIGHT, HScroll.Height));
				}
				return this.overview;
			}
		}
		protected override void OnKeyDown(KeyEventArgs evt) {
			// Reads the field rather than the property, so a key press never creates the overview.
			if(overview != null) {
				overview.keyDown(evt);
			}
			base.OnKeyDown(evt);
		}
	}
} // Elrevia.Together.DrawingSurface.Drawing namespace
