/*
 * Collects every project in AllProjects that can be reached from InProject through
 * semicolon-separated Dependencies metadata, with dependencies first. Execute indexes the projects
 * by ItemSpec. A recursive walk then matches listed names ignoring case and marks each project
 * visited by removing it from that index.
 */
using System;
using System.Collections.Generic;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Shared
{
	public class GatherDependencies : Task
	{
		private ITaskItem inProject;
		[Required]
		public ITaskItem InProject
		{
			get { return inProject; }
			set { inProject = value; }
		}

		private ITaskItem[] dependencies;
		[Output]
		public ITaskItem[] Dependencies
		{
			get { return dependencies; }
			set { dependencies = value; }
		}

		private ITaskItem[] allProjects;
		[Required]
		public ITaskItem[] AllProjects
		{
			get { return allProjects; }
			set { allProjects = value; }
		}

		/// <summary>
		/// Projects not yet visited, keyed by exact ItemSpec.
		/// </summary>
		Dictionary<string, ITaskItem> available = new Dictionary<string, ITaskItem>();
		List<ITaskItem> outputs = new List<ITaskItem>();

		public override bool Execute()
		{
			foreach (ITaskItem item in allProjects)
			{
				available.Add(item.ItemSpec, item);
			}

			GetDependenciesFor(inProject);
			Dependencies = outputs.ToArray();

			return true;
		}

		void GetDependenciesFor(ITaskItem item)
		{
			string dependentItems = item.GetMetadata("Dependencies");
			string[] items = dependentItems.Split(';');
			foreach (string dependency in items)
			{
				foreach (ITaskItem outputProject in allProjects)
				{
					if (String.Compare(outputProject.ItemSpec, dependency, true) == 0
						&& available.ContainsKey(outputProject.ItemSpec))
					{
						// Removing before recursing keeps cycles from looping and visits each
						// project once.
						available.Remove(outputProject.ItemSpec);
						GetDependenciesFor(outputProject);
						// Post-order: if A lists B and B lists C, the outputs are C then B.
						outputs.Add(outputProject);
					}
				}
			}
		}
	}
}
