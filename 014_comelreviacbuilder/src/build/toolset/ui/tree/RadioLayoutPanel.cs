namespace com.elrevia.cbuilder.build.toolset.ui.tree
{
	using com.elrevia.cbuilder.build.explorer;

	/// <summary>
	/// A layout group whose options exclude each other: one radio button an option.
	/// </summary>
	public class RadioLayoutPanel : LayoutPanel
	{
		public RadioLayoutPanel(ToolOptionsPageHost host, BuildToolLayoutGroup layoutGroup) : base(host, layoutGroup)
		{
		}

		protected override System.Windows.Forms.Control createControl(object info)
		{
			return new BuildToolLayoutRadioButton(info, this);
		}

		/// <summary>
		/// Drops this node's own values of all the group's options, so they are inherited again.
		/// </summary>
		public virtual void removeOverrides()
		{
			foreach (OptionInfo info in layoutGroup.getOptionInfos())
				host.getSettingsManager().removeOverride(host, info);
		}
	}
}
