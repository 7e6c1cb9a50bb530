/*
 * A WinForms group box that positions its child controls with a GridBagLayout instead of docking
 * or anchoring. Controls added with addToLayout join both Controls and the layout with their
 * constraints. OnControlRemoved removes controls from the layout however they leave Controls.
 * Layout events, setInsets and caption changes each rerun layoutContainer. The top inset follows
 * the caption's text height so children stay below the title.
 */
namespace com.elrevia.cbuilder.ui {
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/ui/ILayoutClient;")]
	public partial class GridBagLayoutGroupBox : System.Windows.Forms.GroupBox, ILayoutClient {
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public GridBagLayout gridBagLayout;

		const int L_INSET = 12;
		const int R_INSET = 8;
		const int H_INSET = 8;

		public GridBagLayoutGroupBox() {
			gridBagLayout = new GridBagLayout();
			// The top inset of 8 holds only until OnTextChanged replaces it with one based on the
			// caption height.
			insets = new Insets(8, L_INSET, 8, 8);
			Text = "";
		}

		public virtual Dimension getPreferredSize() {
			Dimension c = gridBagLayout.preferredLayoutSize(this);
			return c;
		}

		public virtual Dimension getMinimumSize() {
			Dimension c = gridBagLayout.minimumLayoutSize(this);
			return c;
		}

		public virtual Insets getInsets() {
			return insets;
		}

		public virtual void setInsets(Insets insets) {
			this.insets = insets;
			gridBagLayout.layoutContainer(this);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs args) {
			base.OnLayout(args);
			gridBagLayout.layoutContainer(this);
		}

		public virtual void addToLayout(System.Windows.Forms.Control control, GridBagConstraints constraints) {
			Controls.Add(control);
			gridBagLayout.addLayoutComponent(control, constraints);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected override void OnControlRemoved(System.Windows.Forms.ControlEventArgs args) {
			// Runs for every removal from Controls, so the layout keeps no constraints for a
			// control that is gone.
			gridBagLayout.removeLayoutComponent(args.Control);
			base.OnControlRemoved(args);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected override void OnTextChanged(System.EventArgs args) {
			base.OnTextChanged(args);
			Dimension c = GridBagLayout.getTextSize(this);
			// For example, a caption 13 pixels high gives a top inset of 16, while left stays
			// L_INSET and bottom and right stay 8.
			insets = new Insets(c.height + 3, L_INSET, 8, 8);
			gridBagLayout.layoutContainer(this);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public new virtual object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
