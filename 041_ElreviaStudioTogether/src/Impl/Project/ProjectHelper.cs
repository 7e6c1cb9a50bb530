using System;
using System.Collections.Generic;
using Elrevia.Together.Core;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Impl.Project
{
	/// <summary>
	/// Hold a list of all projects for the current project group.
	/// The list can be synchronized with the currently opened projects. 
	/// </summary>
	public class ProjectHelper
	{
		#region Singleton
		/// <summary>
		/// Returns the single instance.
		/// </summary>
		public static ProjectHelper Instance
		{
			get
			{
				if(instance == null)
				{
					instance = new ProjectHelper();
				}
				return instance;
			}
		}
		private static ProjectHelper instance = null;
		#endregion

		/// <summary>
		/// File names as last reported through AddProject, RemoveProject and RenameProject; the
		/// list is not read from the IDE.
		/// </summary>
		private Elrevia.Together.InternalAPI.Util.Hashset projectNames = new Elrevia.Together.InternalAPI.Util.Hashset();
		private ProjectHelper()
		{
		}

		/// <summary>
		/// Is to be called after a ElreviaIDE project is opend.
		/// </summary>
		/// <param name="project"></param>
		public void AddProject(IOTAProject project)
		{
			projectNames.Add(project.FileName);
		}
		/// <summary>
		/// Is to be called when a ElreviaIDE project is closed.
		/// </summary>
		/// <param name="project"></param>
		public void RemoveProject(IOTAProject project)
		{
			projectNames.Remove(project.FileName);
		}
		/// <summary>
		/// Removes all projects.
		/// </summary>
		public void ClearProjects()
		{
			projectNames.Clear();
		}
		/// <summary>
		/// Renames a project in the project name list.
		/// </summary>
		public void RenameProject(string oldName, string newName)
		{
			// Removing before adding keeps the name listed when oldName equals newName; the
			// reverse order would drop it.
			projectNames.Remove(oldName);
			projectNames.Add(newName);
		}

		/// <summary>
		/// Returns the first name of a new project in the project group.
		/// The name is not any longer in the project list.
		/// </summary>
		public string GetRenamedProjectName()
		{
			// Returns a name this list still holds but the current project group does not, or an
			// empty string when every listed name is in the group.
			IIdeProjectGroup group = ((IIdeProjectManager)TogetherCore.GetServiceProvider().GetService(typeof(IIdeProjectManager))).IdeGroup;
			IOTAModuleServices ms =ElreviaIDE.ModuleServices;
			object mainProjectGroup = ms.MainProjectGroup;
			
			// Group names go into a set so each listed name needs only one lookup.
			Elrevia.Together.InternalAPI.Util.Hashset namesClone = new Elrevia.Together.InternalAPI.Util.Hashset();
			Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProjectEnumerator iter = group.ProjectEnumerator;
			while(iter.MoveNext())
			{
				String name = iter.CurrentProject.FileName;

				namesClone.Add(name);
			}
			System.Collections.IEnumerator iter2 = projectNames.GetEnumerator();
			while(iter2.MoveNext())
			{
				String projName = (String)iter2.Current;
				if(!namesClone.Contains(projName))
				{
					return projName;
				}
			}
			return string.Empty;
		}

	}
}
