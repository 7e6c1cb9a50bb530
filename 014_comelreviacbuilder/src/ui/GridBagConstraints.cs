namespace com.elrevia.cbuilder.ui
{
	/// <summary>
	/// Where a control sits in a GridBagLayout: its cells, how it takes extra space (weights), how
	/// it fills or is anchored in its cells, and its margins and padding.
	/// </summary>
	public class GridBagConstraints
	{
		public const int NONE = 0;
		public const int BOTH = 1;
		public const int HORIZONTAL = 2;
		public const int VERTICAL = 3;

		public const int CENTER = 10;
		public const int NORTH = 11;
		public const int NORTHEAST = 12;
		public const int EAST = 13;
		public const int SOUTHEAST = 14;
		public const int SOUTH = 15;
		public const int SOUTHWEST = 16;
		public const int WEST = 17;
		public const int NORTHWEST = 18;

		public int gridx, gridy, gridwidth, gridheight;
		public double weightx, weighty;
		public int anchor, fill;
		public Insets insets;
		public int ipadx, ipady;

		public GridBagConstraints(int gridx, int gridy, int gridwidth, int gridheight, double weightx, double weighty, int anchor, int fill, Insets insets, int ipadx, int ipady)
		{
			this.gridx = gridx;
			this.gridy = gridy;
			this.gridwidth = gridwidth;
			this.gridheight = gridheight;
			this.weightx = weightx;
			this.weighty = weighty;
			this.anchor = anchor;
			this.fill = fill;
			this.insets = insets ?? Insets.NONE;
			this.ipadx = ipadx;
			this.ipady = ipady;
		}
	}
}
