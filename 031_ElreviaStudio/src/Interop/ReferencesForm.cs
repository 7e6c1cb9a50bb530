/*
 * Collects assembly files in a list. When the dialog closes with OK, it adds each file to the
 * project's references unless the references already contain it.
 */
using System;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// Adds assembly references to a .NET project: the user picks assembly files, and on OK each
	/// one the project does not yet refer to is added to its references.
	/// </summary>
	internal class ReferencesForm : Form
	{
		private IOTAReferences references;
		private ListBox fileList = new ListBox();

		public ReferencesForm(IOTAProject project)
		{
			// The cast expects the project to supply IOTADotNetProject. The references are fetched
			// once, at construction.
			references = ((IOTADotNetProject)project.GetService(typeof(IOTADotNetProject))).References;
			Text = GlobalResources.GetString("strAddReference");
			fileList.Dock = DockStyle.Fill;
			Controls.Add(fileList);
			// Browse has DialogResult.None, so clicking it opens the file dialog without closing
			// this form.
			AddButton(GlobalResources.GetString("strBrowse"), DialogResult.None).Click += new EventHandler(OnBrowse);
			AcceptButton = AddButton(GlobalResources.GetString("strOK"), DialogResult.OK);
			CancelButton = AddButton(GlobalResources.GetString("strCancel"), DialogResult.Cancel);
		}

		private Button AddButton(string text, DialogResult result)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			button.Dock = DockStyle.Bottom;
			Controls.Add(button);
			return button;
		}

		private void OnBrowse(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// Multiselect lets several .dll or .exe files be added in one pick. The list may
				// hold the same file twice, and each entry is checked with Contains before
				// AddReference.
				dialog.Filter = "*.dll;*.exe|*.dll;*.exe";
				dialog.Multiselect = true;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					fileList.Items.AddRange(dialog.FileNames);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			// Cancel or closing the window leaves the references untouched; only OK applies the
			// list.
			if (DialogResult == DialogResult.OK)
				foreach (string fileName in fileList.Items)
					if (!references.Contains(fileName))
						references.AddReference(fileName);
			base.OnClosed(e);
		}
	}
}
