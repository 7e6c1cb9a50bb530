using System;
using System.Collections;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// The identifier cache of a Pascal project, over the files its symbol manager knows. Pascal
	/// names are not case sensitive.
	/// </summary>
	internal class DelphiProjectRefactoringManager : ProjectRefactoringManager, IDisposable
	{
		private DelphiProjectSymbolManager manager;

		public DelphiProjectRefactoringManager(DelphiProjectSymbolManager manager, IOTAProject project) : base(project, false)
		{
			this.manager = manager;
		}

		public override bool DependsOnProject(IOTAProject requiredProject)
		{
			return requiredProject == null || Project.Personality == requiredProject.Personality;
		}

		public override IEnumerable GetFileList()
		{
			return manager.FileList;
		}

		/// <summary>The symbol manager goes away before its project: the project stops offering this cache.</summary>
		public void Dispose()
		{
			if (Project != null)
				((IOTAServiceProvider)Project).RemoveService(typeof(ProjectRefactoringManager));
			manager = null;
		}
	}
}
