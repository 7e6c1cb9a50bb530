/*
 * Gives both containers the insets GridBagLayout reads around their grid.
 */
namespace com.elrevia.cbuilder.ui
{
	public partial class GridBagLayoutPanel
	{
		protected Insets insets;
	}

	public partial class GridBagLayoutGroupBox
	{
		protected Insets insets;
	}
}
