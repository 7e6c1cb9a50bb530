/*
 * Abstract base that ties one project to an IdentifierCache stored beside the project file.
 * Subclasses supply the project's files through GetFileList. UpdateProject passes that list to the
 * cache only on first use or after the project raised Modified. File open, close and change
 * notices and candidate lookups are forwarded to the cache, and on Closed the cache is saved and
 * the manager unhooks itself.
 */
using System;
using System.Collections;
using System.IO;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// Summary description for ProjectRefactoringManager.
	/// </summary>
	public abstract class ProjectRefactoringManager
	{
		private bool modified = false;
		private IOTAProject project;
		private IdentifierCache identCache;
		private bool caseSensitive;

		private static readonly string identCacheExt = ".identcache";

		public abstract IEnumerable GetFileList();

		public ProjectRefactoringManager(IOTAProject project, bool caseSensitive)
		{
			this.project = project;
			((IOTAModule)this.project).Modified += new EventHandler(ProjectModified);
			((IOTAModule)this.project).Closed += new EventHandler(ProjectClosed);
			((IOTAServiceProvider)this.project).AddService(typeof(ProjectRefactoringManager), this);
			// Starting true makes the first call create the cache and load the file list.
			modified = true;
			this.caseSensitive = caseSensitive;
		}

		public IOTAProject Project
		{
			get
			{
				return project;
			}
		}

		private void ProjectModified(object sender, EventArgs args)
		{
			modified = true;
		}

		private void ProjectClosed(object sender, EventArgs args)
		{
			if (identCache != null)
				identCache.Save(IdentifierCacheName);
			if (project != null)
			{
				((IOTAModule)project).Modified -= new EventHandler(ProjectModified);
				((IOTAModule)project).Closed -= new EventHandler(ProjectClosed);
				((IOTAServiceProvider)project).RemoveService(typeof(ProjectRefactoringManager));
				project = null;
			}
		}

		private string IdentifierCacheName
		{
			get
			{
				string projectName = ((IOTAModule)project).FileName;
				// For example "App.proj" becomes "App.identcache".
				return Path.ChangeExtension(projectName, identCacheExt);
			}
		}

		private void UpdateProject()
		{
			if (modified)
			{
				// Cleared before SetFiles, so a later Modified event during the update marks the
				// list stale again.
				modified = false;
				if (identCache == null)
					identCache = new IdentifierCache(caseSensitive, this.IdentifierCacheName);
				identCache.SetFiles(GetFileList());
			}
		}

		public IList GetCandidateList(string identifier)
		{
			UpdateProject();
			return identCache.FindCandidates(identifier);
		}

		public virtual bool DependsOnProject(IOTAProject requiredProject)
		{
			// By default every project counts as dependent, so the group manager asks it whenever
			// a manager is present.
			return true;
		}

		public void FileModified(string filename)
		{
			UpdateProject();
			identCache.FileModified(filename);
		}

		public void FileOpened(string filename)
		{
			UpdateProject();
			identCache.FileOpened(filename);
		}

		public void FileClosed(string filename)
		{
			// The close is forwarded only if a cache already exists; UpdateProject may create one
			// afterwards.
			if (identCache != null)
				identCache.FileClosed(filename);
			UpdateProject();
		}
	}

	/// <summary>
	/// Pairs a project with the candidate list its manager returned.
	/// </summary>
	public class ProjectCandidates
	{
		public IList candidates;
		public IOTAProject project;

		public ProjectCandidates(IList candidates, IOTAProject project)
		{
			this.candidates = candidates;
			this.project = project;
		}
	}
}
