using System;
using System.Collections.Specialized;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Studio.Together.Impl.Project
{
	/// <summary>
	/// The model support dialog's action ($model_support_dialog, IdeModule's): the IDE's main menu
	/// and the project manager's context menu run it. The dialog lists the projects of the IDE's
	/// group, a project with model support checked, and hands the checked ones to the project
	/// manager's UpdateProjectsSupport, which adds and removes support.
	/// </summary>
	internal class ModelSupportDialogAction : AbstractAction
	{
		public ModelSupportDialogAction(ActionInitializer initializer) : base(initializer)
		{
		}

		public override bool CanApply(IActionContext objContext)
		{
			return ProjectManagerAccess.Instance.IdeGroup.ProjectCount > 0;
		}

		public override bool Apply(IActionContext objContext)
		{
			using (ModelSupportDialog dialog = new ModelSupportDialog(ProjectManagerAccess.Instance))
			{
				if (dialog.ShowDialog(IdeService.Instance.MainIDEWindow) != DialogResult.OK)
					return false;
				ProjectManagerAccess.Instance.UpdateProjectsSupport(dialog.Supported);
			}
			return true;
		}
	}

	/// <summary>
	/// The model support dialog: a check box for each project of the IDE's group.
	/// </summary>
	internal class ModelSupportDialog : Form
	{
		private CheckedListBox projects = new CheckedListBox();

		public ModelSupportDialog(IIdeProjectManager manager)
		{
			Text = "Model Support";
			projects.Dock = DockStyle.Fill;
			projects.CheckOnClick = true;
			foreach (IIdeProject project in manager.IdeGroup.Projects)
			{
				string name = project.Name;
				projects.Items.Add(name, manager.IsSupported(name));
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			Controls.Add(projects);
			Controls.Add(ok);
			AcceptButton = ok;
		}

		/// <summary>The names of the checked projects.</summary>
		public StringCollection Supported
		{
			get
			{
				StringCollection names = new StringCollection();
				foreach (object name in projects.CheckedItems)
					names.Add((string)name);
				return names;
			}
		}
	}
}
