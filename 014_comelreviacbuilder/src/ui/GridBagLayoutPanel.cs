/*
 * A user control that positions its children with a GridBagLayout, starting from Insets.NONE.
 * addToLayout puts each control in both Controls and the layout. OnControlRemoved keeps the layout
 * in step when controls leave. Layout events and setInsets rerun layoutContainer.
 */
namespace com.elrevia.cbuilder.ui {
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/ui/ILayoutClient;")]
	public partial class GridBagLayoutPanel : System.Windows.Forms.UserControl, ILayoutClient {
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public GridBagLayout gridBagLayout;

		public GridBagLayoutPanel() {
			gridBagLayout = new GridBagLayout();
			insets = Insets.NONE;
		}

		public virtual Dimension getPreferredSize() {
			return gridBagLayout.preferredLayoutSize(this);
		}

		public virtual Dimension getMinimumSize() {
			return gridBagLayout.minimumLayoutSize(this);
		}

		public virtual Insets getInsets() {
			return insets;
		}

		/// <summary>
		/// Lays out again at once, so the new insets show without waiting for a layout event.
		/// </summary>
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
			// Called for every removal, including direct Controls.Remove calls that bypass this
			// class.
			gridBagLayout.removeLayoutComponent(args.Control);
			base.OnControlRemoved(args);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public new virtual object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
