namespace com.elrevia.cbuilder.build.explorer
{
	using System.Windows.Forms;
	using com.elrevia.cbuilder.build.toolset;

	/// <summary>
	/// Lets the user find one of a tool's options or params by its name: the list shows those whose
	/// display name holds the text typed above it.
	/// </summary>
	public class FindOptionDialog : Form
	{
		private TextBox findText = new TextBox();
		private ListBox list = new ListBox();
		private OptParamInfo[] infos;

		public FindOptionDialog(BuildTool tool)
		{
			Text = GlobalResources.GetString("strFindOption");
			java.util.List all = new java.util.ArrayList();
			foreach (OptParamInfo info in tool.getOptionInfos())
				all.add(info);
			foreach (OptParamInfo info in tool.getParamInfos())
				all.add(info);
			infos = (OptParamInfo[]) all.toArray(new OptParamInfo[all.size()]);
			findText.Dock = DockStyle.Top;
			list.Dock = DockStyle.Fill;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			Controls.Add(list);
			Controls.Add(findText);
			Controls.Add(ok);
			AcceptButton = ok;
			findText.TextChanged += delegate { fill(); };
			list.DoubleClick += delegate { DialogResult = DialogResult.OK; };
			fill();
		}

		private void fill()
		{
			list.Items.Clear();
			foreach (OptParamInfo info in infos)
				if (info.getDisplayName() != null && info.getDisplayName().IndexOf(findText.Text, System.StringComparison.OrdinalIgnoreCase) >= 0)
					list.Items.Add(new Item(info));
		}

		private OptParamInfo getSelectedInfo()
		{
			return list.SelectedItem == null ? null : ((Item) list.SelectedItem).info;
		}

		/// <summary>
		/// The option or param the user picked, or null.
		/// </summary>
		public static OptParamInfo showFindOptionDialog(BuildTool tool)
		{
			using (FindOptionDialog dialog = new FindOptionDialog(tool))
				return dialog.ShowDialog() == DialogResult.OK ? dialog.getSelectedInfo() : null;
		}

		private class Item
		{
			public readonly OptParamInfo info;
			public Item(OptParamInfo info) { this.info = info; }
			public override string ToString() { return info.getDisplayName(); }
		}
	}
}
