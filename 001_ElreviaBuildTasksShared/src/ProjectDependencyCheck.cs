/*
 * Orders projects so that each one comes after the projects named in its Dependencies metadata.
 * Dependency names are looked up in AllProjects and followed depth-first. Names not found there
 * are ignored.
 */
using System;
using System.Collections.Generic;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Shared
{
	 public class ProjectDependencyCheck : Task
	 {
		  private ITaskItem[] projects;
		  private ITaskItem[] allProjects;
		  private List<ITaskItem> projectsToBuild = new List<ITaskItem>();

		  [Required]
		  public ITaskItem[] Projects
		  {
				get { return projects; }
				set { projects = value; }
		  }

		  [Required]
		  public ITaskItem[] AllProjects
		  {
				get { return allProjects; }
				set { allProjects = value; }
		  }

		  [Output]
		  public ITaskItem[] ProjectsToBuild
		  {
				get { return projectsToBuild.ToArray(); }
		  }

		  public override bool Execute()
		  {
				foreach (ITaskItem p in this.Projects)
				{
					 GetDependenciesFor(p);
					 AddProjectToBuildList(p);
				}

				return true;
		  }

		  private ITaskItem FindProjectInGroup(string projectName)
		  {
				foreach (ITaskItem p in this.AllProjects)
				{
					 // The names are compared ordinally and ignore case.
					 if (projectName.Equals(p.ItemSpec, StringComparison.OrdinalIgnoreCase))
					 {
						  return p;
					 }
				}
				return null;
		  }

		  private void AddProjectToBuildList(ITaskItem newProject)
		  {
				foreach (ITaskItem p in this.projectsToBuild)
				{
					 // The check is by reference, so an item is treated as listed only when the
					 // same object was added before.
					 if (newProject == p)
					 {
						  return;
					 }
				}
				this.projectsToBuild.Add(newProject);
		  }

		  private void GetDependenciesFor(ITaskItem project)
		  {
				// Suppose A has "B;C", B has "C" and C has none. Then A yields C, then B, and the
				// second C is skipped, giving C, B, A.
				string[] depends = project.GetMetadata("Dependencies").Split(';');
				foreach (string d in depends)
				{
					 ITaskItem found = FindProjectInGroup(d);
					 if (found != null)
					 {
						  GetDependenciesFor(found);
						  AddProjectToBuildList(found);
					 }
				}

		  }
	 }
}
