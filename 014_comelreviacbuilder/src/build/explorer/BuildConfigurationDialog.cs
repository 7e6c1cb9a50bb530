/*
 * Lists each configuration's display name in the order BuildConfigurationManager returns them and
 * preselects the active one. ShowBuildConfigDialog then uses the chosen list index straight as an
 * index into the same configurations array. This works because the constructor adds exactly one
 * list item per configuration.
 */
namespace com.elrevia.cbuilder.build.explorer
{
	using System.Windows.Forms;
	using com.elrevia.cbuilder.build.config;
	using com.elrevia.cbuilder.node;

	/// <summary>
	/// Shows a project's build configurations and makes the one the user picks the active one.
	/// </summary>
	public class BuildConfigurationDialog : Form
	{
		private ListBox list = new ListBox();
		private IBuildConfiguration[] configurations;

		public BuildConfigurationDialog(IProjectNode project)
		{
			Text = GlobalResources.GetString("strBuildConfigurations");
			configurations = BuildConfigurationManager.getBuildConfigurations(project);
			IBuildConfiguration active = BuildConfigurationManager.getActiveBuildConfiguration(project);
			foreach (IBuildConfiguration configuration in configurations)
			{
				list.Items.Add(configuration.getDisplayName());
				// The active configuration is matched by ID, not by reference; when there is none,
				// nothing is preselected.
				if (active != null && configuration.getID() == active.getID())
					list.SelectedIndex = list.Items.Count - 1;
			}
			list.Dock = DockStyle.Fill;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			Controls.Add(list);
			Controls.Add(ok);
			AcceptButton = ok;
		}

		/// <summary>
		/// True when the user confirmed a configuration, which is then active.
		/// </summary>
		public static bool ShowBuildConfigDialog(IProjectNode project)
		{
			using (BuildConfigurationDialog dialog = new BuildConfigurationDialog(project))
			{
				// Closing without OK, or having no selection (as with an empty list), leaves the
				// active configuration unchanged.
				if (dialog.ShowDialog() != DialogResult.OK || dialog.list.SelectedIndex < 0)
					return false;
				// The selected index is a valid index into configurations, since items were added
				// one per configuration in the same order.
				BuildConfigurationManager.setActiveBuildConfiguration(project, dialog.configurations[dialog.list.SelectedIndex]);
				return true;
			}
		}
	}
}
