/*
 * Wraps one IDE project for the model layer and reads its name, directory, files and membership
 * from the wrapped project on each call. The language comes from the project's SCI project when
 * one is available and otherwise falls back to "csharp". Folders are reported as none and model
 * support as always present. The add, remove, include and exclude operations do nothing.
 */
using System;
using System.Collections.Generic;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.SCI;
using Elrevia.Studio.Languages;
using Elrevia.Studio.Together.ToolsProcess;
using System.IO;

namespace Elrevia.Studio.Together {
	/// <summary>
	/// Implementation of IIdeProject using the Elrevia Studio API.
	/// </summary>
	internal class IdeProjectImpl : IIdeProject {

		private IOTAProject m_oOtaProject;

		public IdeProjectImpl(IOTAProject otaProject) {
			m_oOtaProject = otaProject;
		}

		public string FileName {
			get {
				return m_oOtaProject.FileName;
			}
		}

		/// <inheritdoc/>
		string IIdeProject.Name {
			get {
				// Name and Path both come from the project file name: for "C:\src\App.csproj",
				// Name is "App" and Path is "C:\src".
				return Path.GetFileNameWithoutExtension(m_oOtaProject.FileName);
			}
		}

		/// <inheritdoc/>
		string IIdeProject.Path {
			get {
				return Path.GetDirectoryName(m_oOtaProject.FileName);
			}
		}

		/// <inheritdoc/>
		int IIdeProject.FileCount {
			get {
				return m_oOtaProject.ModuleCount;
			}
		}

		/// <inheritdoc/>
		string IIdeProject.GetFileName(int index) {
			// The index uses the same numbering as FileCount, which is the wrapped project's
			// module count.
			return m_oOtaProject.GetModuleInfo(index).FileName;
		}

		/// <inheritdoc/>
		bool IIdeProject.IsContain(string fileName) {
			return m_oOtaProject.FileInProject(fileName);
		}

		/// <inheritdoc/>
		int IIdeProject.FolderCount {
			get {
				return 0;
			}
		}

		/// <inheritdoc/>
		IIdeProjectFolder IIdeProject.GetFolder(int index) {
			return null;
		}

		/// <inheritdoc/>
		string IIdeProject.Language {
			get {
			    SciProject sciProject = ((IIdeProject) this).SciProject;
			    if (sciProject != null)
			        return sciProject.Language;
                
				return "csharp";
			}
		}

		/// <inheritdoc/>
		SciProject IIdeProject.SciProject {
			get {
				// The SCI project is reached through the project's IProject service. A project
				// without that service gives null, which makes Language fall back to "csharp".
				IProject oProject = m_oOtaProject.GetService(typeof(IProject)) as IProject;
				if (oProject != null) {
					return oProject.GetSciProject();
				}
				return null;
			}
		}

		/// <inheritdoc/>
		bool IIdeProject.HasModelSupport {
			get {
				return true;
			}
		}

		/// <inheritdoc/>
		public bool HadModelSupport {
			get {
				return true;
			}
		}

		/// <inheritdoc/>
		string IIdeProject.ModelSupportFolder {
			get {
				string folder = ".";
				folder = System.IO.Path.GetDirectoryName(m_oOtaProject.FileName);
				// A trailing separator is removed before "\Model" is appended. For a project at
				// "C:\App.csproj", the directory "C:\" becomes "C:", which gives "C:\Model"
				// instead of a doubled separator. A null directory gives just "\Model", because
				// concatenating a null string with text in C# yields only that text.
				if (folder != null && 
				    folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) {
					folder = folder.Remove(folder.Length-1,1);
				}
				folder += "\\Model";
				return folder;
			}
		}

		/// <inheritdoc/>
		void IIdeProject.AddModelSupport() {
		}

		/// <inheritdoc/>
		void IIdeProject.AddModelSupportSilent() {
		}

		/// <inheritdoc/>
		void IIdeProject.RemoveModelSupport() {
		}

		/// <inheritdoc/>
		void IIdeProject.IncludeFile(string sFile) {
		}

		/// <inheritdoc/>
		void IIdeProject.ExcludeFile(string sFile) {
		}

		/// <inheritdoc/>
		void IIdeProject.ExcludeFolder(string sFile) {
		}
	}
}
