using System;
using System.Collections;
using System.Windows.Forms;

using Elrevia.Together.Core;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Studio.Together.Impl.Project
{
	/// <summary>
	/// Keeps which projects need model support added, and asks the user to add it.
	/// </summary>
	internal class ModelSupportHelper
	{
		/// <summary>
		/// What a project's file stores under the "ModelSupport" section.
		/// </summary>
		internal class SUPPORT_VALUES
		{
			internal const string REQUIRED = "Required";
			internal const string SUPPORTED = "Supported";
			internal const string NOT_SUPPORTED = "NotSupported";
		}

		private static ModelSupportHelper instance;

		/// <summary>
		/// Full names of the projects whose support is added when they are next added or saved.
		/// </summary>
		private Hashtable required = new Hashtable();

		/// <summary>
		/// Names of the projects for which the user refused support when asked.
		/// </summary>
		private Hashtable refused = new Hashtable();

		internal static ModelSupportHelper Instance
		{
			get
			{
				if (instance == null)
					instance = new ModelSupportHelper();
				return instance;
			}
		}

		internal static ModelSupportHelper Get()
		{
			return Instance;
		}

		internal bool IsSupportRequired(IIdeProject project)
		{
			return required.ContainsKey(project.FullName);
		}

		internal void SetSupport(IIdeProject project)
		{
			required[project.FullName] = null;
		}

		internal void RemoveSupportRequire(IIdeProject project)
		{
			required.Remove(project.FullName);
		}

		/// <summary>
		/// True when the project has model support, after asking the user to add it where it has
		/// none. A project whose support the user refused is not asked about again unless
		/// askAgain is set: a command that can't run without support asks each time.
		/// </summary>
		internal bool TryAddModelSupport(IIdeProject project, string message, string caption, bool askAgain)
		{
			string name = project.Name;
			if (ProjectManagerAccess.Instance.IsSupported(name))
				return true;
			if (!askAgain && refused.ContainsKey(name))
				return false;
			if (System.Windows.Forms.MessageBox.Show(IdeService.Instance.MainIDEWindow, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				refused[name] = null;
				return false;
			}
			refused.Remove(name);
			ProjectManagerAccess.Instance.AddProjectSupport(project);
			return ProjectManagerAccess.Instance.IsSupported(name);
		}
	}
}
