/*
 * Presents the IDE's main project group to the model as a collection of projects. The group is
 * fetched again from module services on every call, and each IDE project is wrapped in a new
 * IdeProjectImpl. With no group available, the count is zero and lookups return null, but IsOpen
 * still reports true.
 */
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Studio.ToolsAPI;
using System.IO;

namespace Elrevia.Studio.Together {
	/// <summary>
	/// Implementation of IIdeProjectGroup using the Elrevia Studio API.
	/// </summary>
	internal class IdeProjectGroupImpl : IIdeProjectGroup {

		public IdeProjectGroupImpl()
			: base() {
		}

		/// <inheritdoc/>
		int IIdeProjectGroup.Count {
			get {
				IOTAProjectGroup projectGroup = getProjectGroup();
				if (projectGroup != null) {
					return projectGroup.ProjectCount;
				}
				return 0;
			}
		}

		/// <inheritdoc/>
		IIdeProject IIdeProjectGroup.this[int nIndex] {
			get {
				IOTAProjectGroup projectGroup = getProjectGroup();
				if (projectGroup != null) {
					// A new wrapper is built on each access, so two reads of the same index give
					// distinct objects.
					return new IdeProjectImpl(projectGroup[nIndex]);
				}
				return null;
			}
		}

		/// <inheritdoc/>
		IIdeProject IIdeProjectGroup.FindProject(string sProjectName) {
			IOTAProjectGroup projectGroup = getProjectGroup();
			if (projectGroup != null) {
				int nCount = projectGroup.ProjectCount;
				for (int i = 0; i < nCount; i++) {
					IdeProjectImpl ideProject = new IdeProjectImpl(projectGroup[i]);
					// A project matches on its full file name or on its name without extension.
					// For example, "App" matches a project whose file is "C:\src\App.csproj". The
					// first match in group order wins.
					if (ideProject.FileName == sProjectName || Path.GetFileNameWithoutExtension(ideProject.FileName) == sProjectName) {
						return ideProject;
					}
				}
			}
			return null;
		}


		/// <inheritdoc/>
		bool IIdeProjectGroup.IsOpen {
			get {
				return true;
			}
		}

		/// <inheritdoc/>
		void IIdeProjectGroup.RefreshState() {
			// Refreshing fires a change event on the SCI model. It does not reload the projects.
			Elrevia.SCI.SciModelAccess.Model.FireChangeEvent();
		}

		/// <inheritdoc/>
		void IIdeProjectGroup.SetCacheModeOn(bool state) {
		}

		/// <summary>
		/// Get the main project group.
		/// </summary>
		private IOTAProjectGroup getProjectGroup() {
			IOTAModuleServices oMs = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
			if (oMs != null) {
				IOTAProjectGroup oPg = oMs.MainProjectGroup;
				return oPg;
			}
			return null;
		}
	}
}
