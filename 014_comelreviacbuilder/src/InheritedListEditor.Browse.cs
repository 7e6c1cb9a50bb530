namespace com.elrevia.cbuilder
{
	using com.elrevia.cbuilder.paths;

	public partial class InheritedListEditor
	{
		/// <summary>
		/// Puts a folder or file the user picks, relative to the project, into the value box.
		/// </summary>
		private void bBrowse_Click(object sender, System.EventArgs e)
		{
			string projectPath = project != null ? project.getProjectPath() : null;
			if (listIntf.isDirectoryList())
			{
				java.io.File dir = PathUtil.browseForDirectory(projectPath, tbValue.Text.Length > 0 ? tbValue.Text : projectPath, gbValues.Text, true);
				if (dir != null)
					tbValue.Text = dir.getPath();
			}
			else
			{
				string[] files = PathUtil.browseForFiles(projectPath, null, null, GlobalResources.GetString("strAllFilesFilter"), 0, true, true, false);
				if (files != null && files.Length > 0)
					tbValue.Text = files[0];
			}
		}
	}
}
