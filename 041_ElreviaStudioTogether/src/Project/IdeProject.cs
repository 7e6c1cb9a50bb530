namespace Elrevia.Studio.Together.Project
{
	using System;
	using System.Collections.Generic;

	using Elrevia.Together.InternalAPI.Util.Persistence;
	using Elrevia.Together.OpenAPI3.IDECore.Project;

	using Elrevia.Studio.ToolsAPI;
	using System.IO;
	
	/// <summary>
	/// Wrapper to the Elrevia.Studio.ToolsAPI.IOTAProject interface
	/// </summary>
	class IdeProject : IIdeProject
	{
		IOTAProject otaProject = null;
		/// <summary>
		/// Keeps the last non-empty project file name so an empty name from the host still yields
		/// the previous one.
		/// </summary>
		string fileName = null;

        /// <summary>
        /// The IdeProject must be initialized with an IOTAProject
        /// </summary>
        /// <param name="otaProject"></param>
        public IdeProject(Elrevia.Studio.ToolsAPI.IOTAProject otaProject)
		{
			this.otaProject = otaProject;
		}

		#region IIdeProject Member

		public string RootNamespace
		{
			get
			{
				// The option value is cast, so a value that is not a string throws
				// InvalidCastException.
				String s = (String)otaProject.ProjectOptions.GetOptionValue("DefaultNamespace");
				return s;
			}
		}

		public void IncludeFile(String file)
		{
			otaProject.AddFile(file);
		}

		public string GetFileName(int nIndex)
		{
			IOTAModuleInfo modInfo = otaProject.GetModuleInfo(nIndex);
			return modInfo.FileName;
		}

		public void ExcludeFile(String fileName)
		{
			//Close diagram files in built builder. Otherwise the .hst files can not be deleted.
			if (ModelSupportFiles.Instance.isModelDiagramFile(fileName))
            {
                IOTAModuleServices services = ElreviaIDE.ModuleServices;
                // Every open module with this exact, case-sensitive name is closed, not just the
                // first match.
                for (int i = 0; i < services.ModuleCount; i++)
                {
                    IOTAModule module = services.GetModule(i);
                    if (module.FileName == fileName)
                    {
						// We don't save the current diagram, as we just want to delete it.
                        module.Close(true);
                    }
                }
            }
			// Runs for every file, after any open diagram with that name has been closed.
			otaProject.RemoveFile(fileName);
		}

		private string ProjectOTAMFileName
		{
			get
			{
			    // If the project file is renamed inside QUAVABEX, stored filename may be wrong.
				if (otaProject != null && otaProject.FileName.Length > 0)
					fileName = otaProject.FileName;
				// Stays null until the host has reported a non-empty name at least once.
				return fileName;
			}
		}
		/// <summary>
		/// Returns the path where the project is stored.
		/// </summary>
		public String Path
		{
			get
			{
				// GetDirectoryName returns null while the file name is still null.
				String path = System.IO.Path.GetDirectoryName(ProjectOTAMFileName);
				return path;
			}
		}

		/// <summary>
		/// Returns the file name of the project file.
		/// </summary>
		public String FileName
		{
			get
			{
				return ProjectOTAMFileName;
			}
		}


		public bool Contains(String sFileName)
		{
			return otaProject.FileInProject(sFileName);
		}

		/// <summary>
		/// Returns a new empty folder whatever the name passed in.
		/// </summary>
		public IIdeProjectFolder FindProjectFolder(string folderFileName)
		{
			return new IdeProjectFolder();
		}

		public int FileCount
		{
			get
			{
				return otaProject.ModuleCount;
			}
		}

		public bool ExcludeFolder(string sFolder)
		{
			// ExcludeFile changes the project's module list, so all matching names are gathered
			// before any is removed.
			IList<String> fileNames = new List<String>();
			for(int i=0; i<otaProject.ModuleCount; i++)
			{
			    IOTAModuleInfo moduleInfo = otaProject.GetModuleInfo(i);
			    if(IsInSubfolders(sFolder, moduleInfo.FileName))
			        fileNames.Add(moduleInfo.FileName);
			}
			foreach(String s in fileNames)
			{
			    ExcludeFile(s);
			}
			// Always true; a failure shows up only as an exception from ExcludeFile.
			return true;
		}
		
		public void IncludeFolder(String folder)
		{
			// A missing folder adds nothing; otherwise every file in it and in all subfolders is
			// added, of any type.
			DirectoryInfo dirInfo = new DirectoryInfo(folder);
			if(!dirInfo.Exists)
				return;

			FileInfo[] fileInfos = dirInfo.GetFiles();
			foreach(FileInfo fileInfo in fileInfos)
			{
				IncludeFile(fileInfo.FullName);
			}

			DirectoryInfo[] subFolders = dirInfo.GetDirectories();
			foreach(DirectoryInfo subFolder in subFolders)
			{
				IncludeFolder(subFolder.FullName);
			}
		}
		
		public string Name
		{
			get
			{
				return System.IO.Path.GetFileNameWithoutExtension(ProjectOTAMFileName);
			}
		}

		public int FolderCount
		{
			get
			{
				return 0;
			}
		}

		public object NativeProject
		{
			get
			{
				return otaProject;
			}
		}

		public IIdeProjectFolder GetFolder(int nIndex)
		{
			return new IdeProjectFolder();
		}

		public string Language
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region RenameFile
		public void RenameFile(string oldPath, string newName)
		{
			// Excluding first closes an open diagram so the file can be moved.
			ExcludeFile(oldPath);

			String path = System.IO.Path.GetDirectoryName(oldPath);			
			String newPath = System.IO.Path.Combine(path,newName);
			
			// If newPath already exists the move is skipped, yet newPath is still added and
			// oldPath stays on disk outside the project.
			if (!File.Exists(newPath))
			{
				File.Move(oldPath, newPath);
			}
			IncludeFile(newPath);
		}
		#endregion

		public void ExcludeAndDeleteFile(String file)
        {
			ExcludeFile(file);
            // The file is taken out of the project first, so an open diagram no longer holds it.
            System.IO.File.Delete(file);
        }

		/// <summary>
		/// Return true if the file lies in the folder or one of its sub folders.
		/// </summary>
		private bool IsInSubfolders(String folder, String file)
		{
			// Appending the separator lets C:\a and C:\a\ both normalize to C:\a\.
			char dl = System.IO.Path.DirectorySeparatorChar;
			// normalize path
			String sFolder = System.IO.Path.GetDirectoryName(folder + dl)+dl;
			String sPath = System.IO.Path.GetDirectoryName(file) + dl;
			return sPath.StartsWith(sFolder);			
		}
	}
}
