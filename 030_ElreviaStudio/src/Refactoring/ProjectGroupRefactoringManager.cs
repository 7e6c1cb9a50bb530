/*
 * Registers itself as a service of a project group and, for one identifier, gathers candidate
 * files from each project's ProjectRefactoringManager. Only the source project and projects whose
 * manager reports a dependency on it are asked. Results come back per project as
 * ProjectCandidates, and projects with no match are left out. The service and the Closed handler
 * are removed when the group closes.
 */
using System;
using System.Collections;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// Summary description for ProjectGroupRefactoringManager.
	/// </summary>
	public class ProjectGroupRefactoringManager
	{
		private IOTAProjectGroup group;

		public ProjectGroupRefactoringManager(IOTAProjectGroup group)
		{
			this.group = group;
			((IOTAModule)this.group).Closed += new EventHandler(ProjectClosed);
			((IOTAServiceProvider)this.group).AddService(typeof(ProjectGroupRefactoringManager), this);
		}

		private void ProjectClosed(object sender, EventArgs args)
		{
			((IOTAModule)group).Closed -= new EventHandler(ProjectClosed);
			((IOTAServiceProvider)group).RemoveService(typeof(ProjectGroupRefactoringManager));
			// After the group closes, FindCandidateFiles must not be called, since it reads group.
			group = null;
		}

		public IList FindCandidateFiles(IOTAProject sourceProject, string identifer)
		{
			// The lock lets only one lookup on this manager run at a time.
			lock(this)
			{
				ArrayList proInfo = new ArrayList();
				IList list;
				for (int i=0; i < group.ProjectCount; ++i)
				{
					IOTAProject project = group[i];
					ProjectRefactoringManager manager = (ProjectRefactoringManager)((IOTAServiceProvider)project).GetService(typeof(ProjectRefactoringManager));
					// Projects with no registered manager are skipped.
					if ((manager != null)
						&& ((project == sourceProject) || (manager.DependsOnProject(sourceProject)))
						)
					{
						list = manager.GetCandidateList(identifer);
						if (list.Count > 0)
							proInfo.Add(new ProjectCandidates(list, project));
					}
				}
				return proInfo;
			}
		}
	}
}
