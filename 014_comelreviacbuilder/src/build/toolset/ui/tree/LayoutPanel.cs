/*
 * Builds a panel for one layout group. Each of the group's options, then each of its params, gets
 * a control from createControl on its own row of a single column.
 */
namespace com.elrevia.cbuilder.build.toolset.ui.tree
{
	using com.elrevia.cbuilder.ui;
	using com.elrevia.cbuilder.build.explorer;

	/// <summary>
	/// A layout group's options and params, one check box a row.
	/// </summary>
	public class LayoutPanel : GridBagLayoutPanel
	{
		protected ToolOptionsPageHost host;
		protected BuildToolLayoutGroup layoutGroup;

		public LayoutPanel(ToolOptionsPageHost host, BuildToolLayoutGroup layoutGroup)
		{
			this.host = host;
			this.layoutGroup = layoutGroup;
			int row = 0;
			// Every row stretches across the panel (weightx 1.0, HORIZONTAL) and is anchored west.
			// Weighty 0 keeps rows at their preferred height, because GridBagLayout gives extra
			// height only to weighted rows.
			foreach (OptionInfo info in layoutGroup.getOptionInfos())
				addToLayout(createControl(info), new GridBagConstraints(0, row++, 1, 1, 1.0, 0.0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, Insets.NONE, 0, 0));
			foreach (ParamInfo info in layoutGroup.getParamInfos())
				addToLayout(createControl(info), new GridBagConstraints(0, row++, 1, 1, 1.0, 0.0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, Insets.NONE, 0, 0));
		}

		protected virtual System.Windows.Forms.Control createControl(object info)
		{
			return new BuildToolLayoutCheckBox(info, this);
		}

		public virtual ToolOptionsPageHost getHost()
		{
			return host;
		}
	}
}
