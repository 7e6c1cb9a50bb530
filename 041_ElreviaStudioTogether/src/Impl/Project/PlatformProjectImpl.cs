/*
 * Presents an IDE project object as a VFS project entity. It keeps a path-keyed cache of
 * PlatformFileImpl objects, mirrors the project's .NET references into a name-keyed dictionary,
 * and derives include paths and conditional defines from project options. Include paths and
 * defines stay cached until a Modified event recomputes and compares them. IDE events for added,
 * removed and renamed modules and for project renames update the cache and are forwarded to the
 * registered EntityListeners. The "Externaly" notifications are dropped while the transaction flag
 * is set. attachEvents and detachEvents handle rename notifications, navigateInit and
 * navigateCleanup handle module events and references, and file operations switch IDE file
 * monitoring off and turn it back on in finally blocks.
 */
using PlatformEntity = VFS.PlatformEntity;
using PlatformFile = VFS.PlatformFile;
using PlatformProject = VFS.PlatformProject;
using PlatformReference = VFS.PlatformReference;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.InternalAPI.Diagram;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;

namespace Elrevia.Studio.Together.Impl.Project
{
	/// <summary>
	/// Wraps one IOTAProject and serves as the IIdeProject, the VFS PlatformProject and the VFS
	/// PlatformEntity for it, so every view of the project shares one file cache and one listener
	/// list.
	/// </summary>
	internal class PlatformProjectImpl : IIdeProject, VFS.PlatformProject, VFS.PlatformEntity
	{
		/// <summary>
		/// Option names that GetIDEOption answers from the IDE itself rather than from the project
		/// options.
		/// </summary>
		private class PredefinedOptions
		{
			public const string OPTION_PROJECT_ISDELPHIDOTNET = "IsDelphiDotNet";
			public const string OPTION_ENVIRONMENT_BDSDIR = "BDSDIR";
		}
		
		/// <summary>
		/// While true, every On...Externaly method returns without notifying. CreateFile sets it
		/// around its own AddFile call, so listeners hear only the EntityAdded from OnAddFile for
		/// that file.
		/// </summary>
		private bool m_IsTransaction = false;
		/// <summary>
		/// Set once Files has loaded the modules from Util.GetUnusedModules into the cache.
		/// detachEvents and navigateCleanup reset it, so the next Files or Contains call loads them
		/// again.
		/// </summary>
		private bool m_IsFolderInitialized = false;
		
		private IOTAProject m_project = null;
		
		/// <summary>
		/// Maps a full path string to its PlatformFileImpl. Lookups use the key exactly as given,
		/// so a path spelled differently is a different entry.
		/// </summary>
		private Hashtable m_allFiles = new Hashtable();
		/// <summary>
		/// Null until InitReferences runs, and set back to null by ClearReferences. References and
		/// References_Contains depend on it being built.
		/// </summary>
		private Dictionary<String, PlatformReference> m_references = null;
		/// <summary>
		/// Cached results of Defines and Includes. Null means the value is recomputed on the next
		/// read, and DefinesHaveChanged and IncludePathHasChanged set them to null on purpose.
		/// </summary>
		private string[] m_Defines = null;
		private string[] m_Includes = null;
		
		/// <summary>
		/// Listeners are called in the order they were added. Each call sits in its own try, so one
		/// throwing listener does not stop the rest.
		/// </summary>
		private ArrayList m_listenersList = new ArrayList();
		readonly private String m_language;
		
		internal PlatformProjectImpl(IOTAProject p)
		{
			m_project = p;
			// The language is read once here and never refreshed.
			m_language = Util.GetLanguage(p);
		}

		internal void attachEvents()
		{
			// Only the project-level rename notifications are wired here; module events are wired
			// separately by navigateInit.
			m_project.BeforeRename += new RenameNotificationEventHandler(m_project_BeforeRename);
			m_project.AfterRename += new RenameNotificationEventHandler(m_project_AfterRename);
		}

		internal void detachEvents()
		{
			m_project.BeforeRename -= new RenameNotificationEventHandler(m_project_BeforeRename);
			m_project.AfterRename -= new RenameNotificationEventHandler(m_project_AfterRename);
			// After this the wrapper holds no IDE project, and GetService returns null.
			m_project = null;
			m_IsFolderInitialized = false;
		}

		internal void navigateInit()
		{
			// Subscribes to module changes and then builds or refreshes the reference dictionary.
			m_project.Modified += new EventHandler(m_project_Modified);
			m_project.ModuleAdded += new ModuleAddedRemovedEventHandler(m_project_ModuleAdded);
			m_project.ModuleRemoved += new ModuleAddedRemovedEventHandler(m_project_ModuleRemoved);
			m_project.ModuleRenamed += new ModuleRenamedEventHandler(m_project_ModuleRenamed);
			InitReferences();
		}
		internal void navigateCleanup()
		{
			m_project.Modified -= new EventHandler(m_project_Modified);
			m_project.ModuleAdded -= new ModuleAddedRemovedEventHandler(m_project_ModuleAdded);
			m_project.ModuleRemoved -= new ModuleAddedRemovedEventHandler(m_project_ModuleRemoved);
			m_project.ModuleRenamed -= new ModuleRenamedEventHandler(m_project_ModuleRenamed);
			// ClearReferences notifies listeners of each removal before the dictionary is dropped.
			// The file cache is emptied afterwards.
			ClearReferences();
			m_IsFolderInitialized = false;
			m_allFiles.Clear();
		}
		
		public VFS.PlatformFile GetPlatformFile(String path)
		{
			return FindPlatformFile(path);
		}
		
		/// <summary>
		/// Tries the cache first. For a name not yet cached, FindExternaFile creates and stores a
		/// new entry, so for a non-null name the result is never null.
		/// </summary>
		internal VFS.PlatformFile FindPlatformFile(String fullName)
		{
			VFS.PlatformFile file = null;
			file = FindInnerFile(fullName);
			if (file == null)
				file = FindExternaFile(fullName);
			return file;
		}

		public IEnumerable Files
		{
			get
			{
				// The flag is set before the loop, so this loading runs at most once per
				// initialization, even if a caller re-enters Files through Contains.
				if (!m_IsFolderInitialized)
				{
					m_IsFolderInitialized = true;
					ICollection<IOTAModuleInfo> moduleList = Util.GetUnusedModules(this);
					foreach(IOTAModuleInfo module in moduleList)
					{
						FindExternaFile(module.FileName);
					}
				}
				return AllPlatformFiles;
			}
		}
		
		/// <summary>
		/// Tells listeners that a project-level property such as Defines or Includes changed.
		/// </summary>
		internal void OnChangePropertyProject(VFS.PlatformProjectProperty property)
		{
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.PropertyChanged(property);
				}
				catch{}
			}
		}

		internal void OnChangeRenameProject(String oldName)
		{
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityRenamed(this, oldName);
				}
				catch{}
			}
		}
		
		internal void OnAddFile(PlatformFile file)
		{
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityAdded(file);
				}
				catch{}
			}
		}
		
		/// <summary>
		/// External additions come from IDE events; they are ignored during a transaction started
		/// by this class.
		/// </summary>
		internal void OnAddFileExternaly(PlatformFile file)
		{
			if (IsTransaction)
				return;
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityAddedExternaly(file);
				}
				catch{}
			}
		}

		internal void OnChangeFile(PlatformFile file, String oldShortName)
		{
			// Nothing is reported for a file already marked deleted. The file is invalidated
			// before any listener hears of the change.
			PlatformFileImpl impl = file as PlatformFileImpl;
			if (impl.WasDeleted)
				return;
			((PlatformFileImpl)file).Invalidate();
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityChanged(file, oldShortName);
				}
				catch{}
			}
		}
		
		internal void OnChangeFileExternaly(PlatformFile file, String oldShortName)
		{
			if (IsTransaction)
				return;
			PlatformFileImpl impl = file as PlatformFileImpl;
			if (impl.WasDeleted)
				return;
			((PlatformFileImpl)file).Invalidate();
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityChangedExternaly(file, oldShortName);
				}
				catch{}
			}
		}

		/// <summary>
		/// A file marked deleted produces no removal notification.
		/// </summary>
		internal void OnRemoveFile(PlatformFile file, String oldFullName)
		{
			PlatformFileImpl impl = file as PlatformFileImpl;
			if (impl.WasDeleted)
				return;
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityRemoved(file, oldFullName);
				}
				catch{}
			}
		}
		
		internal void OnRemoveFileExternaly(PlatformFile file, String oldFullName)
		{
			if (IsTransaction)
				return;
			PlatformFileImpl impl = file as PlatformFileImpl;
			if (impl.WasDeleted)
				return;
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityRemovedExternaly(file, oldFullName);
				}
				catch{}
			}
		}

		internal void OnRenameFile(PlatformFile file, String oldFullName)
		{
			PlatformFileImpl impl = file as PlatformFileImpl;
			if (impl.WasDeleted)
				return;
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityRenamed(file, oldFullName);
				}
				catch{}
			}
		}
		
		/// <summary>
		/// Same rules as OnRenameFile, plus suppression while a transaction is active.
		/// </summary>
		internal void OnRenameFileExternaly(PlatformFile file, String oldFullName)
		{
			PlatformFileImpl impl = file as PlatformFileImpl;
			if (IsTransaction)
				return;
			if (impl.WasDeleted)
				return;
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.EntityRenamedExternaly(file, oldFullName);
				}
				catch{}
			}
		}
		
		/// <summary>
		/// Used as the ReferenceHandler passed to IdeClientService.ReferenceAdded. Dictionary.Add
		/// throws when the name is already present, which is why InitReferences checks ContainsKey
		/// first.
		/// </summary>
		private void OnReferenceAdded(PlatformReference reference)
		{
			if (m_references != null)
				m_references.Add(reference.Name, reference);
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.ReferenceAdded(reference);
				}
				catch{}
			}
		}
		
		/// <summary>
		/// Used as the ReferenceHandler for removals, and called directly by ClearReferences for
		/// every entry.
		/// </summary>
		private void OnReferenceRemoved(PlatformReference reference)
		{
			if (reference != null)
				m_references.Remove(reference.Name);
			foreach(VFS.EntityListener listener in m_listenersList)
			{
				try
				{
					listener.ReferenceRemoved(reference);
				}
				catch{}
			}
		}
		
		/// <summary>
		/// Reads the "SourceCode.FileEncoding" item from this project's designer config.
		/// CodePage.DEFAULT is kept when there is no config, no item, or a value that is not a
		/// CodePage.
		/// </summary>
		internal CodePage GetCodePage()
		{
			CodePage codePage = CodePage.DEFAULT;
			IDesignerConfig config = TogetherConfigManagerAccess.Instance.GetConfigForProject(this.Name);
			if (config != null)
			{
				IDesignerConfigItem codePageProperty = config.Items["SourceCode.FileEncoding"];
				if (codePageProperty != null && codePageProperty.Value is CodePage)
					codePage = (CodePage)codePageProperty.Value;
			}
			return codePage;
		}
	
		/// <summary>
		/// Iterates over a copy because OnReferenceRemoved deletes from m_references, and editing a
		/// Dictionary while enumerating it throws. This path calls OnReferenceRemoved directly, so
		/// neither IdeClientService nor the repository XML is touched.
		/// </summary>
		private void ClearReferences ()
		{
			if (m_references != null)
			{
				Dictionary<String, PlatformReference> localRef = new Dictionary<String, PlatformReference>(m_references);
				foreach (PlatformReference reference in localRef.Values)
					OnReferenceRemoved(reference);
				m_references = null;
			}
		}
		
		/// <summary>
		/// Implementation of <see cref="PlatformProject.References"/>.
		/// Returns a collection of all references found in the project,
		/// including mscorlib.
		/// </summary>
		public ICollection<PlatformReference> References {
			// Builds the dictionary lazily on first read.
			get {
				if (m_references == null)
					InitReferences();
				return m_references.Values;
			}
		}
		
		/// <summary>
		/// Requires m_references to exist, that is, InitReferences must have run before this call.
		/// </summary>
		internal bool References_Contains(string refName)
		{
			return m_references.ContainsKey(refName);
		}
		
		/// <summary>
		/// Synchronizes the dictionary with the IDE's reference list. Example: the dictionary holds
		/// mscorlib, A and B, and the project lists B and C. Then setCopy becomes {mscorlib, B, C},
		/// C is added and A is removed. mscorlib is always kept in setCopy, so it is never removed.
		/// Without an IOTADotNetProject service only the initial mscorlib entry exists and nothing
		/// is removed.
		/// </summary>
		private void InitReferences()
		{
			if (m_references == null)
			{
				m_references = new Dictionary<string, PlatformReference>();
				OnAddReference (new PlatformReferenceToMSCoreLibImpl(this, "mscorlib"));
			}
			IOTADotNetProject dnp = m_project.GetService(typeof(IOTADotNetProject)) as IOTADotNetProject;
			if (dnp != null)
			{
				List<string> setCopy = new List<string>();
				setCopy.Add("mscorlib");
				IOTAReferences refsDotNet = dnp.References;
				for (int i = 0; i < refsDotNet.Count; i++)
				{
					IOTAReference r = refsDotNet[i];
					string refname = r.Name;
					if (refname != null)
					{
						setCopy.Add (r.Name);
						if (!m_references.ContainsKey(r.Name))
						{
							PlatformReference reference = new PlatformReferenceImpl(this, r);
							OnAddReference (reference);
						}
					}
				}
				// The keys are copied into an ArrayList because the removal handler may delete
				// from m_references during this loop.
				foreach (string refName in new ArrayList(m_references.Keys))
				{
					if (!setCopy.Contains (refName))
					{
						PlatformReference reference = m_references[refName];
						OnRemoveReference(reference);
					}
				}	
			}
		}
		
		private void OnAddReference(VFS.PlatformReference reference)
		{
			IdeClientService.Instance.ReferenceAdded(reference, new ReferenceHandler(OnReferenceAdded));			
		}
			
		private void OnRemoveReference(VFS.PlatformReference reference)
		{
			// The repository XML for the reference is deleted before IdeClientService is told
			// about the removal.
			Util.RemoveRepositryXmlForReference(reference.Name);
			IdeClientService.Instance.ReferenceRemoved(reference, new ReferenceHandler(OnReferenceRemoved));			
		}
		
		/// <summary>
		/// Reads the "SourceCode.CacheOn" item. Any exception, including a failed bool cast of the
		/// value, is logged and the result is false.
		/// </summary>
		private bool CacheEnabled()
		{
			bool bCacheEnabled = false;
			try
			{
				IDesignerConfig config = TogetherConfigManagerAccess.Instance.GetConfigForProject(this.Name);
				
				if (config != null)
				{
					IDesignerConfigItem configItem = config.Items["SourceCode.CacheOn"];
					bCacheEnabled = configItem != null && (((bool)configItem.Value) == true);
				}
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException ("IdeCore",this, e);
			}
			return bCacheEnabled;
		}
		
		/// <summary>
		/// Only files already in the cache can be moved. Any other path returns false.
		/// </summary>
		private bool MoveFile(string currentFileName, string newFileName)
		{
			PlatformFileImpl file = FindInnerFile(currentFileName);
			if (file != null)
				return file.Move (newFileName);
			return false;
		}

		/// <summary>
		/// File monitoring is off during the removal so the IDE does not report this change back as
		/// an external one. Null, empty and uncached paths are ignored.
		/// </summary>
		public void DeleteFile (string file)
		{
			if (file != null && !("".Equals (file)))
			{
				try
				{
					IdeService.Instance.FileMonitoringEnable = false;
					PlatformFileImpl platformFile = FindInnerFile(file);
					if (platformFile != null)
						platformFile.Remove ();
				}
				finally
				{
					IdeService.Instance.FileMonitoringEnable = true;
				}
			}
		}

		#region implementation of IIdeProject
		/// <summary>
		/// The file keeps its directory and only its name changes. Example: "C:\p\a.cs" with "b.cs"
		/// becomes "C:\p\b.cs".
		/// </summary>
		public void RenameFile (string oldPath, string newShortName)
		{
			FileInfo oldfi = new FileInfo (oldPath);
			string directory = oldfi.DirectoryName;
			string newPath = Path.Combine (directory, newShortName);
			MoveFile (oldPath, newPath);
		}
		
		private string[] getAllFilesPath (string folder)
		{		
			return System.IO.Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
		}

		/// <summary>
		/// Moves every file under oldPath to a sibling folder named newName. Example: oldPath
		/// "C:\p\src" with newName "lib" gives newFolder "C:\p\lib", so "C:\p\src\x\a.cs" goes to
		/// "C:\p\lib\x\a.cs". Project files move through MoveFile so the cache follows them. Other
		/// files use File.Move and fall back to File.Copy. The old folder is deleted recursively
		/// only when the error count is still zero.
		/// </summary>
		public void RenameFolder (string oldPath, string newName)
		{
			try
			{
				IdeService.Instance.FileMonitoringEnable = false;
				
				DirectoryInfo directoryInfo = new DirectoryInfo(oldPath);
				DirectoryInfo[] folders = directoryInfo.GetDirectories();
				string newFolder = Path.Combine (new DirectoryInfo(oldPath).Parent.FullName, newName);
															
				int error = 0;
				string[] oldAllFilesPath = getAllFilesPath(oldPath);
				foreach(string oldFilePath in oldAllFilesPath)
				{
					// The target path comes from string replacement of oldPath inside each file
					// path returned by Directory.GetFiles.
					string newFilePath = oldFilePath.Replace(oldPath, newFolder);
					string newFileDir = Path.GetDirectoryName(newFilePath);

					try
					{
						if(!Directory.Exists(newFileDir))
							Directory.CreateDirectory(newFileDir);
					}
					catch(Exception)
					{
						error ++;
						continue;
					}

					if(m_project.FileInProject(oldFilePath))
					{
						if(!MoveFile (oldFilePath, newFilePath))
							error ++;						
					}
					else
					{
						try
						{
							File.Move(oldFilePath, newFilePath);
						}
						catch {
							try
							{
								File.Copy(oldFilePath, newFilePath);
							}
							catch
							{
								error ++;
							}
						}
					}
				}
					
				if (error == 0)
				{
					try
					{
						Directory.Delete (oldPath, true);
					}
					catch{}
				}	
			}
			finally
			{
				IdeService.Instance.FileMonitoringEnable = true;
			}
		}

		/// <summary>
		/// Walks the modules backwards because RemoveFile shrinks the module list. Going from the
		/// end keeps the remaining indices valid.
		/// </summary>
		public void DeleteFolder (string path)
		{
			try
			{
				IdeService.Instance.FileMonitoringEnable = false;
				for(int i=m_project.ModuleCount-1 ; i>=0 ; i--)
				{
					string filePath = m_project.GetModuleFileName(i);
					if (Util.isChild (path, filePath))
						m_project.RemoveFile (filePath);
				}
			}
			finally
			{
				IdeService.Instance.FileMonitoringEnable = true;
			}
		}

		/// <summary>
		/// Adds model support files found in the folder, then recurses into its subfolders. Other
		/// files are skipped. A folder that Contains already reports is skipped entirely.
		/// </summary>
		public void IncludeFolder (string folder)
		{
			if (Contains(folder))
				return;
			if (folder != null && !("".Equals (folder)))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(folder);
				FileInfo[] files = directoryInfo.GetFiles();
				foreach (FileInfo fileInfo in files)
				{
					string filePath = fileInfo.FullName;
					if (ModelSupportFiles.Instance.isModelSupportFile (filePath))
					{
						IncludeFile(filePath);
					}
				}
				DirectoryInfo[] folders = directoryInfo.GetDirectories();
				foreach (DirectoryInfo folderInfo in folders)
				{
					IncludeFolder(folderInfo.FullName);
				}
			}
		}

		/// <summary>
		/// Collects the matching module names first and removes them afterwards, so the index-based
		/// scan is not disturbed by removals. The result is true in every case.
		/// </summary>
		public bool ExcludeFolder (string folder)
		{
			IList fileNamesToBeRemoved = new ArrayList();
			for(int i=0 ; i<m_project.ModuleCount ; i++)
			{
				IOTAModuleInfo fileName = m_project.GetModuleInfo(i);
				if (Util.isChild (folder, fileName.FileName))
					fileNamesToBeRemoved.Add(fileName.FileName);
			}
			foreach (string fileNames in fileNamesToBeRemoved)
			{
				ExcludeFile(fileNames);
			}
			return true;
		}

		/// <summary>
		/// An open editor for the file is closed before the file is removed from the project.
		/// Failures of the removal are traced and not rethrown.
		/// </summary>
		public void ExcludeFile (string file)
		{
			if (file != null && !("".Equals (file)))
			{
				IOTAModule module = null;
				PlatformFileImpl platformFile = FindInnerFile(file);
				if (platformFile != null)
					module = platformFile.OpenEditor();
				if (module != null)
					module.Close (true);
				try
				{
					this.IProject.RemoveFile (file);
				}
				catch (Exception e)
				{
					DebugMonitor.TraceException(this, e);
				}
			}
		}

		/// <summary>
		/// Cached files are skipped. Monitoring is off during AddFile, and any exception is
		/// discarded.
		/// </summary>
		public void IncludeFile (string file)
		{
			try
			{
				if (file != null && !("".Equals (file)))
				{
					if (Contains(file))
						return;
					try
					{
						IdeService.Instance.FileMonitoringEnable = false;
						m_project.AddFile (file);
					}
					finally
					{
						IdeService.Instance.FileMonitoringEnable = true;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Unlike the single-argument overload, this one does no Contains check and leaves file
		/// monitoring on.
		/// </summary>
		public void IncludeFile (string parentPath, string file)
		{
			try
			{
				if (m_project != null)
					m_project.AddFile (file, parentPath);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes the content to disk, overwriting an existing file; null content becomes empty. It
		/// then adds the file to the project, gets or creates its cache entry and raises
		/// EntityAdded. The transaction flag is cleared in finally even when writing throws.
		/// </summary>
		public VFS.PlatformFile CreateFile (string fullPath, string content)
		{
			VFS.PlatformFile file = null;
			SetIsTransaction(true);
			if (content == null)
				content = string.Empty;
			try
			{
				using (StreamWriter streamWriter = new StreamWriter(fullPath))
				{
					streamWriter.Write (content);
				}
				m_project.AddFile (fullPath);
				file = FindPlatformFile(fullPath);
				OnAddFile (file);
			}
			finally
			{
				SetIsTransaction (false);
			}
			return file;
		}

		public VFS.PlatformFile CreateFile (string fullPath)
		{
			// fullPath is expected without an extension; the language's extension is appended
			// here.
			fullPath += Util.GetFileExtension (this.Language);
			return CreateFile (fullPath, string.Empty);
		}

		/// <summary>
		/// Built from the "bcc32.I.value" option. Environment references are expanded, the result
		/// is split on ';', empty entries are dropped, and each entry is resolved against the
		/// project folder. Example: "$(X)\inc;..\common" with X=C:\sdk and the project in C:\p
		/// gives "C:\sdk\inc" and "C:\common".
		/// </summary>
		public string[] Includes {
			get {
				if (m_Includes == null)
				{
					ArrayList sortedPaths = new ArrayList();
					IOTAProjectOptions projectOptions = m_project.ProjectOptions;
					
					//By default Delphi projects do not include the IncudePath option, so
					//a missing value is not an error.
					string includeOption = projectOptions.GetOptionValue("bcc32.I.value") as string;
					if (includeOption != null)
					{
						String includePath = ExpandEnvironmentVariables(includeOption);
						string[] paths = includePath.Split(';');
						foreach (string path in paths)
						{
							if (!path.Equals(String.Empty))
							{
								sortedPaths.Add(GetIncludeFullPath(path));
							}
						}
					}
					m_Includes = (string[])sortedPaths.ToArray(typeof (String));
				}
				return m_Includes;
			}
		}
		
		private String ExpandEnvironmentVariables(String includeOptions)
		{
			// Replaces $(NAME) with the environment variable NAME. For example "$(QUAVABEX)\include"
			// becomes the value of QUAVABEX followed by "\include". An unset variable is replaced by
			// nothing.
			String pattern = @"\$\((?<name>\w+)\)";
			String evaluator(Match match)
			{
				String variable = match.Result("${name}");
				return Environment.GetEnvironmentVariable(variable);
			}
			String result = new Regex(pattern).Replace(includeOptions, evaluator);
			return result;
		}

		private string GetIncludeFullPath(string path)
		{
			// Path.Combine returns a rooted path unchanged. DirectoryInfo.FullName then resolves
			// segments such as "..".
			return new DirectoryInfo(Path.Combine(Folder, path)).FullName;
		}

		/// <summary>
		/// Checks whether the include paths have changed since they were last read.
		///
		/// If the include paths have not been read yet, or they are unchanged,
		/// the return will be false. Else, it will return true.
		/// </summary>
		internal bool IncludePathHasChanged()
		{
			// Calling this also replaces the cache: m_Includes is cleared and rebuilt through
			// Includes. The new list is compared with the old one by count and membership only, so
			// a reordering such as {a,b} to {b,a} counts as unchanged.
			if (this.m_Includes == null)
			{
				return false;
			}
			Hashset aux = new Hashset(this.m_Includes);
			this.m_Includes = null;
			string[] newIncludes = Includes;
			if (newIncludes.Length != aux.Count)
			{
				return true;
			}
			bool flag = false;
			foreach (string s in newIncludes)
			{
				if (!aux.Contains(s))
				{
					flag = true;
					break;
				}
			}
			return flag;
		}
		
		/// <summary>
		/// Appends fixed compiler symbols that depend on whether the project targets .NET; they are
		/// added after the user's own defines.
		/// </summary>
		private void AddCS_VM_Defines (ArrayList defs, bool isDotNet)
		{
			defs.Add("VER180");
			defs.Add("CONDITIONALEXPRESSIONS");
			if (isDotNet)
			{
				defs.Add("CIL");
				defs.Add("MANAGEDCODE");
				defs.Add("CLR");
			}
			else
			{
				defs.Add("WIN32");
				defs.Add("CPU386");
				defs.Add("NATIVECODE");
				defs.Add("ASSEMBLER");
				defs.Add("CPU386");
				defs.Add("WIN32");
				defs.Add("MSWINDOWS");
			}
		}		

		public string[] Defines {
			get {
				if (m_Defines == null)
				{
					string defs = m_project.ProjectOptions.GetOptionValue("Defines") as String;
					ArrayList defines = new ArrayList();
					if (defs != null)
					{
						// User defines may be separated by ';' or by spaces. Example: "DEBUG;TRACE
						// X" gives DEBUG, TRACE and X.
						string[] pref = defs.Split(';', ' ');
						foreach (string s in pref)
							if (!s.Equals(String.Empty))
								defines.Add(s);
					}
					AddCS_VM_Defines(defines, IsDotNetProject());
					m_Defines = (string[])defines.ToArray(typeof(String));
				}

				// m_Defines keeps the raw list; callers receive the array produced from the
				// Hashset built over it.
				return (string[])new Hashset(m_Defines).ToArray(typeof(string));
			}
		}
		
		/// <summary>
		/// Works like IncludePathHasChanged: it clears and rebuilds m_Defines, then compares by
		/// count and membership.
		/// </summary>
		internal bool DefinesHaveChanged()
		{
			if (this.m_Defines == null)
			{
				return false;
			}
			Hashset aux = new Hashset(this.m_Defines);
			this.m_Defines = null;
			string[] newDefines = Defines;
			if (newDefines.Length != aux.Count)
			{
				return true;
			}
			bool flag = false;
			foreach (string s in newDefines)
			{
				if (!aux.Contains(s))
				{
					flag = true;
					break;
				}
			}
			return flag;
		}
		
		public string DefaultNamespace
		{ 
			get
			{			
				return String.Empty;
			}
		}

		public string RootNamespace
		{
			get {
				// Returns null when the project has no options object; otherwise the value comes
				// from the "DefaultNamespace" option.
				if (m_project.ProjectOptions == null)
					return null;
				string res = (string)m_project.ProjectOptions.GetOptionValue("DefaultNamespace");
				return res;
			}
		}
		
		public void RemoveEntityListener(VFS.EntityListener listener)
		{
			m_listenersList.Remove(listener);
		}

		public void AddEntityListener(VFS.EntityListener listener)
		{
			m_listenersList.Add(listener);
		}

		public String Language { get { return m_language; }}
		#endregion
		#region implementation of PlatformProject
		/// <summary>
		/// The project entity has no content stream of its own; both stream methods return null.
		/// </summary>
		Stream VFS.PlatformProject.GetReadStream()
		{
			return null;
		}

		Stream VFS.PlatformProject.GetWriteStream()
		{
			return null;
		}

		public IEnumerable AllFileNames
		{
			get
			{
				return m_allFiles.Keys;
			}
		}

		public IEnumerable AllPlatformFiles
		{
			get
			{
				return m_allFiles.Values;
			}
		}
			#endregion

		#region implementation of PlatformEntity
		/// <summary>
		/// A project is a root entity: it has no owning project and no parent.
		/// </summary>
		public VFS.PlatformProject Project { get { return null; }}
		public VFS.EntityKind Kind { get { return VFS.EntityKind.File; }}

		public String FullName
		{
			get
			{
				return m_project.FileName;
			}
		}

		public String Folder
		{
			get
			{
				return Path.GetDirectoryName(FullName);
			}
		}

		/// <summary>
		/// Returns the project file name without its last extension. Example: "C:\p\My.App.dproj"
		/// gives "My.App". A name whose only dot is the first character, such as ".proj", is
		/// returned whole because the dot index is 0.
		/// </summary>
		public String Name {
			get {
				String name = m_project.FileName;
				if (name == null || name.Length == 0)
					return String.Empty;
				name = new FileInfo(name).Name;
				if ( name.LastIndexOf('.') > 0 )
					return	name.Substring(0, name.LastIndexOf('.'));
				return name;
			}
			set
			{
				throw new VFS.VFSCanNotException("Can't change project name");
			}
		}

		public VFS.PlatformEntity Parent
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region System events core
		/// <summary>
		/// Refreshes references first, then recomputes defines and includes, raising a property
		/// notification only for the ones that differ.
		/// </summary>
		private void m_project_Modified(object sender, EventArgs args)
		{
			InitReferences();
			
			if (DefinesHaveChanged())
				OnChangePropertyProject(VFS.PlatformProjectProperty.Defines);
			
			if (IncludePathHasChanged())
				OnChangePropertyProject(VFS.PlatformProjectProperty.Includes);
		}

		private void m_project_ModuleAdded(object sender, ModuleAddedRemovedEventArgs args)
		{
			// FindExternaFile creates the entry when it is missing, so every added module is
			// cached and announced.
			PlatformFileImpl pf = FindExternaFile(args.FileName);
			if (pf != null)
			{	
				OnAddFileExternaly (pf);
				IdeClientService.Instance.ProjectItemAdded (pf.IFile, Name, args.FileName, args.FileName);
			}
		}

		private void m_project_ModuleRemoved(object sender, ModuleAddedRemovedEventArgs args)
		{
			// Only cached files are handled. The cache entry is removed after the notifications,
			// so listeners can still look the file up during them.
			PlatformFileImpl pf = FindInnerFile(args.FileName);
			if (pf != null)
			{	
				OnRemoveFileExternaly (pf, pf.IFile);
				IdeClientService.Instance.ProjectItemRemoved (pf.IFile, Name, args.FileName, args.FileName);
				
				RemoveFromCache (args.FileName);
			}
		}

		private void m_project_ModuleRenamed(object sender, ModuleRenamedEventArgs args)
		{
			// The file is found under its old name before FileName changes. ChangeFromCache then
			// re-keys the entry under the file's FullName. Rename listeners are told first, then
			// change listeners, with the current text passed for source files.
			lock (this)
			{
				// Get file befor it get the new name
				PlatformFileImpl pf = FindInnerFile(args.OldFileName);
				if (pf == null)
					return;
				pf.FileName = args.FileName;
				ChangeFromCache (pf, args.OldFileName);
				OnRenameFileExternaly(pf, args.OldFileName);
				String lastText = null;
				if (pf.IsSource)
					lastText = pf.Text;
				OnChangeFileExternaly(pf, lastText);
			}
		}

		/// <summary>
		/// Closes diagrams under "ModelSupport_" plus the old project name, next to the project
		/// file. Example: "C:\p\Demo.dproj" closes documents under "C:\p\ModelSupport_Demo". Any
		/// failure is ignored.
		/// </summary>
		private void m_project_BeforeRename(object sender, RenameNotificationEventArgs args)
		{
			// Close diagrams opened in the old folder with support files
			try
			{
				IDiagramDocumentManager docManager = ServiceProvider.Instance.GetService(typeof(IDiagramDocumentManager)) as IDiagramDocumentManager;
				String nameWithoutExt = Path.GetFileNameWithoutExtension(args.OldFileName);
				String modelSupportPath = Path.Combine(Path.GetDirectoryName(this.FullName), PlatformProjectImpl.GetModelSupportFolder(nameWithoutExt));
				docManager.closeDocuments(modelSupportPath);
			}
			catch{}
		}

		/// <summary>
		/// Updates the global Cashe, then listeners, then IdeClientService, in that order.
		/// Exceptions are logged rather than rethrown.
		/// </summary>
		private void m_project_AfterRename(object sender, RenameNotificationEventArgs args)
		{
			try
			{
				string oldName = args.OldFileName;
				Cashe.Rename(this, oldName);
				OnChangeRenameProject (oldName);
				IdeClientService.Instance.ProjectRenamed (this, oldName);
			}
			catch(Exception ex) 
			{
				GlobalLog.Instance.TraceException ("PlatformProjectImpl",this, ex);	
			}
		}
		#endregion

		#region implementation private rubbish
		internal bool IsTransaction { get { return m_IsTransaction; }}
		
		internal void SetIsTransaction (bool value)
		{ m_IsTransaction = value;}
		
		/// <summary>
		/// Despite its name, this is the get-or-create path for files of this project.
		/// </summary>
		internal PlatformFileImpl FindExternaFile (String fullName)
		{
			PlatformFileImpl fileImpl = m_allFiles[fullName] as PlatformFileImpl;
			if (fileImpl == null)
			{
				fileImpl = new PlatformFileImpl(fullName);
				m_allFiles[fullName] = fileImpl;
				// The project's own file takes the place of one cached outside the projects.
				Cashe.RemovePlatformFile(fullName);
			}
			return fileImpl;
		}

		internal void RemoveFromCache (String fullName)
		{
			m_allFiles.Remove(fullName);
		}
		
		/// <summary>
		/// Used after a file's name changes: the old key is dropped and the file is stored under
		/// its current FullName.
		/// </summary>
		internal void ChangeFromCache(PlatformFileImpl file, String oldFileName)
		{
			m_allFiles.Remove (oldFileName);
			m_allFiles[file.FullName] = file;
		}
		
		internal PlatformFileImpl FindInnerFile (String fullName)
		{
			PlatformFileImpl file = m_allFiles[fullName] as PlatformFileImpl;
			return file;
		}
		
		internal bool Contains (IOTAModule module)
		{
			return Contains (module.FileName);
		}
		
		/// <summary>
		/// Forces the one-time Files load first. An existing directory name is looked up with a
		/// trailing backslash, so "C:\p\src" is checked as "C:\p\src\".
		/// </summary>
		public bool Contains (String fileName)
		{
			if (fileName == null)
				return false;
			if (!m_IsFolderInitialized)
			{
				Object filesLocal = Files;
			}
			try
			{
				if (Directory.Exists(fileName) && !fileName.EndsWith("\\"))
					fileName += "\\";
			}
			catch (IOException)
			{}
			return m_allFiles.ContainsKey (fileName);
		}

		public Object NativeProject
		{
			get {return m_project;}
		}
		
		internal IOTAProject IProject { get {return m_project; }}

		/// <summary>
		/// Maps the "UMLVersion" option: "1.5" and "2.0" are recognized, and any other value or a
		/// missing one gives null.
		/// </summary>
		public ITGProject TGProject
		{
			get
			{
				object o = m_project.ProjectOptions.GetOptionValue ("UMLVersion");
				switch (o as string)
				{
					case "1.5":
						return new TGProject (UMLVersion.UML15);
					case "2.0":
						return new TGProject (UMLVersion.UML20);
				}
				return null;
			}
		}
		
		/// <summary>
		/// Returns a folder name relative to the project directory. "ModelSupport" is used when
		/// that folder exists; otherwise the name is "ModelSupport_" plus the project name.
		/// </summary>
		public String ModelSupportRoot
		{
			get
			{
				string modelSupport=Path.Combine(Path.GetDirectoryName(m_project.FileName), "ModelSupport");
	
				if (Directory.Exists(modelSupport))
				{
					return "ModelSupport";
				}
				return GetModelSupportFolder(this.Name);
			}
		}
		
		#region Global functions
		public static string GetModelSupportFolder (string projectName)
		{
			return "ModelSupport_" + projectName;
		}
		#endregion

		/// <summary>
		/// The project counts as saved only once its file exists on disk.
		/// </summary>
		public bool IsSaved {
			get {
				if (File.Exists(m_project.FileName))
					return true;
				return false;
			}
		}
		
		/// <summary>
		/// Resolves an option name. "IsDelphiDotNet" becomes a bool from the personality, "BDSDIR"
		/// the IDE root directory, a "!" prefix an environment option (so "!Foo" reads "Foo"), and
		/// any other name a project option. A null value gives null; otherwise the value's ToString
		/// is returned.
		/// </summary>
		public String GetIDEOption (String name)
		{
			Object value;
			if (PredefinedOptions.OPTION_PROJECT_ISDELPHIDOTNET == name)
			{
				value = m_project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality;
			}
			else if (name.Equals(PredefinedOptions.OPTION_ENVIRONMENT_BDSDIR))
			{
				value = ElreviaIDE.OTAService.RootDirectory;
			}
			else if (name.StartsWith ("!"))
			{
				value = ElreviaIDE.OTAService.EnvironmentOptions.GetOptionValue (name.Substring (1));
			}
			else
				value = m_project.ProjectOptions.GetOptionValue (name);
			
			if (value == null)
				return null;
			return value.ToString ();
		}
		
		/// <summary>
		/// Returns null once detachEvents has cleared the project.
		/// </summary>
		public Object GetService (Type serviceType)
		{
			if (m_project == null)
			{
				return null;
			}
			return m_project.GetService (serviceType);
		}
		
		/// <summary>
		/// Reads from the shared Cashe, not from this project's own file cache.
		/// </summary>
		public VFS.PlatformFile GetExternalFile (string path)
		{
			return Cashe.GetPlatformFile (path);
		}
		
		public String[] DefaultImports
		{
			get
			{
				return new String[]{};
			}
		}

		/// <summary>
		/// Parses the text from GetIDEOption, which is "True" or "False" for the bool value. Any
		/// parse failure, including a null result, leaves the answer false.
		/// </summary>
		internal bool IsDotNetProject ()
		{
			bool result = false;
			try
			{
				result = Boolean.Parse (this.GetIDEOption (PredefinedOptions.OPTION_PROJECT_ISDELPHIDOTNET));
			}
			catch  
			{}
			return result;
		}
		#endregion
	}
}
