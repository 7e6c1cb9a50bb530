using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using System.Xml.Serialization;
using Elrevia.Together.DesignModel.DSModel.Impl.unified;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	// Summary:
	//     Store all diagram entities across the sessions. Entity description is stored
	//     in data files in the proper project folders and model-support folders.
	public class DSModelImpl : DesignModelAccess, IDSModel
	{
		public event DSChangeHandler Changed;

		#region Model change delta support

		public event FolderEvent OnFolderChanged;

		#endregion // Model change delta support

		private Stack notificationStateStack = new Stack();

		private DiagramMoveTracker moveTracker = new DiagramMoveTracker();

		private static volatile int diagramSearchCount = 0;

		private DSDeltaImpl delta = new DSDeltaImpl();

		private bool loadingFlag;

		private bool savingDisabled;

		private string userModelPath;

		private bool revertEnabled = true;

		private bool notificationsDisabled;

		private bool libraryPersistenceEnabled = true;

		private Hashtable readonlyStateCache = new Hashtable();

		private delegate bool FileNameFilter(string fileName);

		private static DSModelImpl.FileNameFilter diagramFileFilter;

		private static DSModelImpl.FileNameFilter packageFileFilter;

		private static DSModelImpl.FileNameFilter cachedDiagramFileFilter;

		private static DSModelImpl.FileNameFilter cachedPackageFileFilter;

		public DSModelImpl()
			: base()
		{
			// Reset runs before the instance is published, so the file registry is empty and its
			// content-changed callback points to this object.
			TotalReset();

			DesignModelAccess.setInstance(this);
			new NotificationListener(this);
		}

		/// <summary> the model that the constructor published as DesignModelAccess.Model </summary>
		internal static DSModelImpl Instance
		{
			get { return DesignModelAccess.Model as DSModelImpl; }
		}

		internal static DSModelImpl getInstance()
		{
			return Instance;
		}

		public void TotalReset()
		{
			CacheManager.Instance.clearCaches();
			FileRegistry.Instance.totalReset();
			FileRegistry.Instance.addFileContentChangedHandler(new FileContentChanged(this.OnFileContentChanged));
		}

		// Summary:
		//     Revert the data for the diagram.
		//
		// Parameters:
		//   diagramId:
		//     id of the diagram
		public void RevertDiagram(Int32 diagramId)
		{
			if (RevertEnabled)
			{
				IDSDiagram diagram = FindById(diagramId) as IDSDiagram;
				if (diagram != null)
				{
					RevertDiagram(diagram);
				}
			}
		}

		// Summary:
		//     Revert the data for the diagram.
		//
		// Parameters:
		//   dsDiagram:
		//     Diagram to be reverted
		public void RevertDiagram(IDSDiagram dsDiagram)
		{
			if (RevertEnabled)
			{
				// The proxy is reverted before the storage's dirty state is refreshed from it. A file without a proxy is left unchanged.
				String dataFile = DSUtils.FilesAndDiagrams.GetDiagramDataFile(dsDiagram.Uid);
				FileProxy proxy = FileRegistry.Instance.getFileProxy(dataFile);
				if (proxy != null)
				{
					proxy.revert();
					((FileStorage)(DSDiagram)dsDiagram).refreshDirtyState();
				}
			}
		}

		// Summary:
		//     Revert the data for the package.
		//
		// Parameters:
		//   dsPackage:
		//     Package to be reverted
		public void RevertPackage(IDSPackage dsPackage)
		{
			if (RevertEnabled)
			{
				String dataFile = dsPackage.GetDataFile();
				FileProxy proxy = FileRegistry.Instance.getFileProxy(dataFile);
				if (proxy != null)
				{
					proxy.revert();
					((FileStorage)(DSPackage)dsPackage).refreshDirtyState();
				}
			}
		}

		// Summary:
		//     AttributiveTasks extension needs to take a snapshot of tasks before a package is renamed.
		public void PreparePackageForRename(Int32 id)
		{
			DSPackage package = FindById(id) as DSPackage;
			if (package != null)
			{
				package.save();
			}
		}

		public IEnumerable FindDiagramsWithString(String searchString, out ICollection fileNames)
		{
			return this.SearchDiagramFiles(new String[] { searchString}, null, out fileNames, false);
		}

		public IEnumerable FindDiagramsWithString(String[] searchStrings, out ICollection fileNames)
		{
			return this.SearchDiagramFiles(searchStrings, null, out fileNames, false);
		}

		public IEnumerable FindDiagramsReferringToEntity(String entityUin, ICollection projectNames)
		{
			// Two patterns match the attribute value as exactly the UIN or the UIN followed by
			// ':'. For UIN "X" they are referencedUin="X" and referencedUin="X:.
			String exactReference = string.Format("{0}=\"{1}\"", "referencedUin", UniqueNameUtil.encodeXmlSpecialChars(entityUin));
			String prefixReference = string.Format("{0}=\"{1}:", "referencedUin", UniqueNameUtil.encodeXmlSpecialChars(entityUin));

			ICollection fileNames;
			// Library support folders are searched only when the UIN is a library PUIN. A null
			// projectNames means every project in the supported group.
			ICollection uids = this.SearchDiagramFiles(new String[] { exactReference, prefixReference }, projectNames, out fileNames, UniqueNameUtil.isLibraryPUIN(entityUin));

			ArrayList result = new ArrayList(uids.Count);
			foreach (String uid in uids)
			{
				result.Add(DSUtils.UinHelper.getUin(uid, "view"));
			}
			return result;
		}

		// Summary:
		//     Accept method for visitor pattern implementation.
		//
		// Parameters:
		//   visitor:
		//     a visitor
		// 
		// Returns:
		//     a result object. Result should be casted to predefined object type. that is specific for
		//     the visitor.
		public object accept(IDSVisitor visitor)
		{
			return visitor.visitDiagramStorage(this);
		}

		public IDSPackage CreatePackage(IDSPackage parent, String name, String uin, String projectName, Boolean isLibrary)
		{
			if (parent == null && !isLibrary)
			{
				IIdeProject project = ProjectManagerAccess.Instance.SupportedGroup.GetProject(name);
				if (project == null)
				{
					return null;
				}
			}
			// A root package needs a project of that name unless it is a library. Otherwise null
			// is returned before anything is created.
			DSPackage package = CacheManager.Instance.CreatePackage((DSPackage)parent, name, uin, projectName, isLibrary);
			package.setProperty("$metaclass", (parent == null ? "Project" : "Package"));

			if (parent != null)
			{
				((DSPackage)parent).AddChild(package, null, false);
			}

			// create apropriate directory
			String path = package.Path;

			// Creates or registers the directory proxy as a side effect. The directory is expected
			// to exist for the package path.
			FileRegistry.Instance.createDirectoryProxy(path); // !SIDE-EFFECT!

			registerCreated(package);

			Boolean includeInProject = package.startup();

			if (includeInProject)
			{
				DSUtils.FilesAndDiagrams.IncludeDiagramFileInProject(package, true);
			}

			((FileStorage)package).refreshDirtyState();

			return package;
		}

		// Summary:
		//     Creates a new diagram
		//
		// Parameters:
		//   parent:
		//     parent
		//
		//   uid:
		//     uid of the diagram
		//
		//   fileName:
		//     fileName of the diagram
		// 
		// Returns:
		//     The newly created diagram
		public IDSDiagram CreateDiagram(IDSPackage parent, String uid, String fileName, String metaclass)
		{
			DSDiagram diagram = null;
			// If a delta is already open, this call joins it and leaves the closing to its owner.
			// Only the outermost caller ends the delta.
			Boolean nested = IsDeltaActive();
			BeginDelta();
			try
			{
				diagram = CacheManager.Instance.CreateDiagram(parent as DSPackage, uid, fileName, metaclass);
				((DSPackage)parent).AddChild(diagram, null, false);
			}
			finally
			{
				if (!nested)
				{
					EndDelta();
				}
			}

			// When metaclass is null, the caller (LoadStorage) sets the data file and loads the
			// content itself. Only a brand-new diagram gets its file, proxy and loader here.
			if (metaclass != null)
			{
				// must be done outside of nested change handling, because 
				// there is no DSDiagram.getPath()
				String dataFile = DSUtils.FilesAndDiagrams.GetDiagramDataFile((IDSDiagram)diagram);
				diagram.FileNameCache = dataFile;

				if (GetFileProxy(diagram) == null)
				{
					FileProxy proxy = FileRegistry.Instance.createFileProxy(dataFile);
					// Returns null without undoing the diagram already added to the parent inside
					// the delta above.
					if (proxy == null)
					{
						return null;
					}
				}

				UnifiedDiagramDataLoader loader = PersistenceFactory.getDiagramLoader(diagram, dataFile, true);

				// since we know that the diagram will not be loaded from any other file,
				// we register it to CacheManager
				loader.Load();

				// The loader is registered under the diagram's UIN so later lookups by UIN or path
				// reuse it instead of parsing the file again.
				CacheManager.Instance.registerLoader(DSUtils.UinHelper.getUin(diagram), loader);
			}

			registerCreated(diagram);

			return diagram;
		}

		public IEnumerable GetAllDiagrams()
		{
			return CacheManager.Instance.GetDiagrams();
		}

		public IEnumerable GetRoots()
		{
			ArrayList roots = new ArrayList();
			foreach (IDSPackage package in CacheManager.Instance.GetPackages())
			{
				if (package.Parent == null)
				{
					roots.Add(package);
				}
			}
			return roots;
		}

		// Summary:
		//     Return object by its string id
		//
		// Parameters:
		//   uid:
		//     The id to find
		// 
		// Returns:
		//     If an element with corresponding id is found, this object is returned. Otherwise,
		//     null is returned.
		public IDSElement FindByUid(String uid)
		{
			return CacheManager.Instance.FindByUid(uid);
		}

		// Summary:
		//     Return object by its numeric id
		//
		// Parameters:
		//   nId:
		//     The id to find
		// 
		// Returns:
		//     If an element with corresponding id is found, this object is returned. Otherwise,
		//     null is returned.
		public IDSElement FindById(Int32 nId)
		{
			return CacheManager.Instance.FindById(nId);
		}

		// Summary:
		//     Find references in all loaded diagrams by an origin uid
		//
		// Parameters:
		//   originUid:
		//     The origin uid to search
		public IEnumerable FindReferencesByOrigin(String originUid)
		{
			return CacheManager.Instance.getByOrigin(originUid);
		}

		public String GetDiagramUin(String fileName)
		{
			UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(fileName);
			String uin = null;
			if (loader == null)
			{
				loader = PersistenceFactory.getDiagramLoader(fileName);
				String uid = loader.getUid();
				if (uid != null)
				{
					uin = DSUtils.UinHelper.getUin(uid, "view");
					CacheManager.Instance.registerLoader(uin, loader);
				}
			}
			else
			{
				uin = DSUtils.UinHelper.getUin(loader.getUid(), "view");
			}
			return uin;
		}

		internal void ResolveProjectForPath(String path, out String projectName, out String supportFolder, out Boolean isLibrary)
		{
			projectName = null;
			supportFolder = null;
			isLibrary = false;

			String librariesFolder = IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath();
			// Library paths are tested first. Project paths need both the folder prefix and
			// project membership. Unmatched paths leave projectName null, and StartsWith is
			// case-sensitive.
			if (path.StartsWith(librariesFolder))
			{
				projectName = DSUtils.PathConversion.diagramPathToLibraryName(path);
				supportFolder = IdeCoreAccess.ProjectManager.GetLibrarySupportFolderPath(projectName);
				isLibrary = true;
			}
			else
			{
				IEnumerator projects = ProjectManagerAccess.Instance.SupportedGroup.ProjectEnumerator;
				while (projects.MoveNext())
				{
					IIdeProject project = projects.Current as IIdeProject;
					String projectFolder = project.Folder;
					if (path.StartsWith(projectFolder))
					{
						if (project.Contains(path) || DSUtils.FilesAndDiagrams.ContainsFolder(project, path))
						{
							projectName = project.Name;
							supportFolder = IdeCoreAccess.ProjectManager.GetSupportFolderPath(projectName);
							break;
						}
					}
				}
			}
		}

		// Loads a project diagram given by its absolute path and the corresponding model support folder
		private void LoadProjectDiagram(String diagramPath, String supportFolder, String projectName, Boolean addToDelta)
		{
			String ns = DSUtils.PathConversion.diagramPathToNamespace(diagramPath, supportFolder);

			String packageUin;
			// An empty namespace means the diagram sits directly in the support folder, so it
			// belongs to the project root package.
			if (ns.Length == 0)
			{
				packageUin = UniqueNameUtil.buildProjectPUIN(projectName, false);
			}
			else
			{
				packageUin = UniqueNameUtil.buildPackagePUIN(projectName, ns, "src");
			}

			IDSPackage package = FindByUid(packageUin) as IDSPackage;

			if (package == null)
			{
				String folder = Path.GetDirectoryName(diagramPath);
				FileProxy folderProxy = FileRegistry.Instance.createDirectoryProxy(folder);

				package = this.CreatePackagesForFolder(folderProxy);
			}

			if (package != null)
			{
				this.LoadStorage(diagramPath, package, addToDelta, true);
			}
		}

		// diagramPath is absolute path to the diagram
		private void LoadLibraryDiagram(String diagramPath, String supportFolder, String libraryName, Boolean addToDelta)
		{
			String ns = DSUtils.PathConversion.diagramPathToLibraryNamespace(diagramPath, supportFolder);

			String packageUin = (ns != String.Empty ?
				UniqueNameUtil.buildPackagePUIN(libraryName, ns, "lib") :
				UniqueNameUtil.buildProjectPUIN(libraryName, true));
			
			// The element lookup is called for its side effect, which is expected to load the
			// library package before FindByUid runs.
			ModelAccess.getInstance().findElement(packageUin);

			IDSPackage package = (IDSPackage)FindByUid(packageUin);

			if (package != null)
			{
				this.LoadStorage(diagramPath, package, addToDelta, true);
			}
		}

		// Summary:
		//     Load one diagram and it's parent from the data file
		//
		// Parameters:
		//   path:
		//     The path to a diagram.
		//   addToDelta:
		//     True indicates that loaded diagram will participate in change delta.
		// 
		// Remarks:
		//     set this value to "true" if you are during merge opearation, for example.!!
		internal void LoadDiagram(String path, Boolean addToDelta)
		{
			String projectName;
			String supportFolder;	// model support path
			Boolean isLibrary;

			ResolveProjectForPath(path, out projectName, out supportFolder, out isLibrary);

			if (isLibrary)
			{
				if (projectName != null && projectName != String.Empty)
				{
					LoadLibraryDiagram(path, supportFolder, projectName, addToDelta);
				}
			}
			else
			{
				this.LoadProjectDiagram(path, supportFolder, projectName, addToDelta);
			}
		}

		/// <summary>
		/// Loads the diagram or package with the given UIN into the model if it is not loaded yet.
		/// </summary>
		/// <param name="puin"></param>
		/// <param name="addToDelta"></param>
		public void LoadDiagramBranch(String puin, Boolean addToDelta)
		{
			// Check whether the diagram exists in the model
			if (FindByUid(DSUtils.UinHelper.getUid(puin)) == null)
			{
				 // NOT, then first load the diagram from the appropriate file
				String fileName = null;
				Boolean packageLoaded = false;

				UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoader(puin); // Check if loadered as such before
				if (loader != null)
				{
					fileName = loader.FileName;
				}
				else
				{
					String uid = DSUtils.UinHelper.getUid(puin); // Try to find diagram by uid
					if (uid == puin)
					{
						packageLoaded = true;					
						LoadPackageBranch(uid);
					}
					else // There's such a diagram, but not loaded into the cache. Fetching the physical location of the diagram
					{
						fileName = GetDiagramFileByUid(uid);
					}
				}

				if (packageLoaded) { return; }

				if (fileName != null)
				{
					// Determining containing package by its location in the directory and diagram location
					String projectName = null;
					String supportFolder = null;
					Boolean isLibrary;
					this.ResolveProjectForPath(fileName, out projectName, out supportFolder, out isLibrary);

					// Nothing is loaded when the path resolves to no project or support folder.
					if (projectName != null && projectName != String.Empty && supportFolder != null && supportFolder != String.Empty)
					{
						if (isLibrary)
						{
							LoadLibraryDiagram(fileName, supportFolder, projectName, addToDelta); // Loading library diagram.
						}
						else
						{
							this.LoadProjectDiagram(fileName, supportFolder, projectName, addToDelta); // Loading user diagram
						}
					}
				}
		   }
		}

		// Summary:
		//     Saves specified storage(file or directory) by an id. This method does not save files
		//     referenced by this one.
		//
		// Parameters:
		//   storageId:
		//     id of the element
		public void SaveStorage(Int32 storageId)
		{
			if (!savingDisabled)
			{
				IDSStorage storage = FindById(storageId) as IDSStorage;
				SaveStorage(storage);
			}
		}

		// Summary:
		//     Saves specified storage(file or directory). This method does not save files referenced
		//     by this one.
		//
		// Parameters:
		//   storage:
		//     storage to be saved
		public void SaveStorage(IDSStorage storage)
		{
			if (!savingDisabled)
			{
				this.SaveStorageCore(storage, true);
			}
		}

		// Summary:
		//     Saves the file of the specified storage by an id, and the file of its parent package.
		//
		// Parameters:
		//   storageId:
		//     id of the element
		public void SaveStorageFile(Int32 storageId)
		{
			IDSStorage storage = FindById(storageId) as IDSStorage;
			SaveStorageFile(storage);
			// Throws if the id is unknown, because storage is dereferenced without a null check.
			if (storage.Parent is IDSPackage)
			{
				SaveStorageFile((IDSStorage)storage.Parent);
			}
		}

		// Summary:
		//     Saves specified storage(file or directory). This method does not save files referenced
		//     by this one.
		//
		// Parameters:
		//   storage:
		//     storage to be saved
		public void SaveStorageFile(IDSStorage storage)
		{
			if (!savingDisabled && FindByUid(storage.Uid) != null)
			{
				if (((FileStorage)storage).isDirty())
				{
					// Saved without checking out the file from source control. Checking out during
					// undo/redo can cause problems.
					this.SaveStorageCore(storage, false); // if this were true, several problems may arise during undo/redo
				}

				if (IsDirty(storage))
				{
					String dataFile = storage is DSDiagram ? ((DSDiagram)storage).FileNameCache : storage.GetDataFile();
					FileProxy proxy = FileRegistry.Instance.getFileProxy(dataFile);
					if (proxy != null && proxy.save())
					{
						((FileStorage)storage).setDirty(false, false);
					}
				}
			}
		}

		public void AddDiagramConfigToProject(IDSDiagram storage)
		{
			try
			{
				String uin = DSUtils.UinHelper.getUin(storage);
				String configFile = TogetherConfigManagerAccess.Instance.GetConfigFileForDiagram(uin);
				TogetherConfigManagerAccess.Instance.GetConfigForDiagram(uin);
				DSUtils.FilesAndDiagrams.IncludeConfigFileInProject(storage, configFile);
			}
			catch (Exception ex)
			{
				GlobalLog.Instance.TraceException("DSModel", this, ex);
			}
		}

		// Summary:
		//     Return true if the specified storage if dirty.
		//
		// Parameters:
		//   dsStorage:
		//     storage to check
		public Boolean IsDirty(IDSStorage dsStorage)
		{
			if (dsStorage == null)
			{
				return false;
			}

			if (IsDiagramInReadonlyMode(dsStorage))
			{
				return false;
			}

			Boolean dirty = false;
			String dataFile = dsStorage.GetDataFile();

			// The comparison is case-insensitive. Files under the user model path are never
			// reported dirty.
			if (userModelPath != null && dataFile != null && dataFile.ToLower().StartsWith(userModelPath.ToLower())) // is User model
			{
				return false;
			}

			FileProxy proxy = FileRegistry.Instance.getFileProxy(dataFile);
			dirty = (proxy != null ? proxy.isContentToBeSaved() : false);

			// A default diagram is also dirty when its parent package file is dirty.
			if (dsStorage is IDSDiagram && !dirty && dsStorage.getProperty("$defaultDiagram") != null)
			{
				DSPackage parent = dsStorage.Parent as DSPackage;
				if (parent != null)
				{
					FileProxy parentProxy = FileRegistry.Instance.getFileProxy(parent.GetDataFile());
					if (parentProxy != null)
					{
						dirty |= parentProxy.isContentToBeSaved();
					}
				}
			}

			return dirty;
		}

		// Summary:
		//     Check if diagram dirty
		//
		// Parameters:
		//   diagramId:
		public Boolean IsDirty(Int32 diagramId)
		{
			IDSDiagram diagram = FindById(diagramId) as IDSDiagram;
			return IsDirty(diagram);
		}

		// Summary:
		//     Rename the project in UIN and persistent data in the DirectoryStore.
		//
		// Parameters:
		//   oldProjectName:
		//	 newProjectName:
		public void RenameProjectReferences(String oldProjectName, String newProjectName)
		{
			// Every matching file is walked, and its uid is read from the file itself, because
			// files without a readable uid add a file name but no uid.
			ICollection fileNames;
			FindDiagramsWithString(oldProjectName, out fileNames);
			IEnumerator files = fileNames.GetEnumerator();

			while (files.MoveNext())
			{
				String fileName = files.Current as String;
				String uid = PersistenceFactory.getDiagramLoader(fileName).getUid();
				IDSDiagram diagram = uid != null ? FindByUid(uid) as IDSDiagram : null;
				if (diagram != null)
				{
					// The cached loader is dropped before the file text is rewritten, so the next
					// lookup parses the new content rather than stale cached data.
					CacheManager.Instance.unregisterLoader(diagram);
				}
				TextReplacer.replacePersistentReferencesInFile(fileName, oldProjectName, newProjectName);
				// diagram may be null for files that are not loaded. registerChanged ignores null.
				registerChanged(diagram, false);
			}
		}

		// Summary:
		//     Try to revert and reload the supplied diagram
		//
		// Parameters:
		//   dsDiagram:
		//     diagram to reload
		//
		//   recreateReferences:
		//     recreate references
		public void ReloadDiagram(IDSDiagram dsDiagram, Boolean recreateReferences)
		{
			UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoader(DSUtils.UinHelper.getUin(dsDiagram.Uid, "view"));
			if (loader != null)
			{
				String fileName = loader.FileName;
				if (recreateReferences)
				{
					// Same two-pass collect-then-delete as in UnloadDiagram, to avoid changing
					// GetChildElements() during the loop.
					IList references = new ArrayList();
					foreach (IDSDiagramElement element in dsDiagram.GetChildElements())
					{
						if (element.IsReference)
						{
							references.Add(element);
						}
					}
					foreach (IDSDiagramElement reference in references)
					{
						reference.Delete();
					}
				}

				((DSDiagram)dsDiagram).ClearProperties();
				// Properties are cleared first so values removed from the file do not survive the
				// forced reload.
				this.LoadStorage(fileName, (IDSPackage)dsDiagram.Parent, true, true);
				registerChanged(dsDiagram, false);
			}
		}

		// Summary:
		//     Unloads a diagram
		//
		// Parameters:
		//   dsDiagram:
		//     diagram to unload
		public void UnloadDiagram(IDSDiagram dsDiagram)
		{
			Boolean nested = IsDeltaActive();
			// Reference elements are collected first and deleted afterwards, so the child
			// collection is not modified while it is being enumerated.
			try
			{
				IList references = new ArrayList();
				BeginDelta();
				foreach (IDSDiagramElement element in dsDiagram.GetChildElements())
				{
					if (element.IsReference)
					{
						references.Add(element);
					}
				}
				foreach (IDSDiagramElement reference in references)
				{
					reference.Delete();
				}
			}
			finally
			{
				if (!nested)
				{
					EndDelta();
				}
			}
			// Cleared before Unload() so the diagram is not reported as having unsaved changes while
			// it is being unloaded.
			dsDiagram.setDirty(false, false);
			((DSDiagram)dsDiagram).Unload();
		}

		// Summary:
		//     Force notification of IDSMOdelChangeListeners
		public void FireChangeEvent()
		{
			// The delta is opened, finalized and handed to the Changed subscribers, then reset
			// with init(), so every notification carries only changes since the last fire.
			FileRegistry.Instance.startFileListener();
			delta.begin();
			delta.stripIDSModelReferences();
			if (Changed != null)
			{
				Changed(delta);
			}
			delta.init();
		}

		// Summary:
		//     Register element as just created to the next change delta
		//
		// Parameters:
		//   created:
		//     element that was created
		public void registerCreated(IDSElement created)
		{
			if (created != null)
			{
				delta.registerCreated(created);
			}
		}

		// Summary:
		//     Register element as changed to the next change delta
		//
		// Parameters:
		//   changed:
		//     element that was changed
		//
		//   onlyFile:
		//     register whenever the element exists only in the file
		public void registerChanged(IDSElement changed, Boolean onlyFile)
		{
			if (changed != null)
			{
				delta.registerChanged(changed, onlyFile);
			}
		}

		// Summary:
		//     Register element as deleted to the next change delta
		//
		// Parameters:
		//   deleted:
		//     element that was deleted
		//
		//   ignoreFile:
		//     register whenever the element exists only in the file
		public void registerDeleted(IDSElement deleted, Boolean ignoreFile)
		{
			if (deleted != null)
			{
				delta.registerDeleted(deleted, ignoreFile);
			}
		}

		// Summary:
		//     Disable notification listener
		public void disableNotificationListener()
		{
			// Calls nest: each disable pushes the previous state, and the matching enable restores
			// it.
			notificationStateStack.Push(notificationsDisabled);
			notificationsDisabled = true;
		}

		// Summary:
		//     Enable notification listener
		public void enableNotificationListener()
		{
			// An enable without a matching disable re-enables notifications and then throws, so
			// the mismatch surfaces instead of passing unnoticed.
			if (notificationStateStack.Count > 0)
			{
				notificationsDisabled = (Boolean)notificationStateStack.Pop();
			}
			else
			{
				notificationsDisabled = false;
				throw new InvalidOperationException("NotificationListener enable/disable mismatch");
			}
		}

		// Summary:
		//     Return true if notification listener is enabled.
		public Boolean notificationsEnabled()
		{
			return !notificationsDisabled;
		}

		// Summary:
		//     Enables or disables persistence of library diagrams. Provided for connectivity
		//     with older integration logic.
		public Boolean LibraryPersistenceEnabled
		{
			get
			{
				return libraryPersistenceEnabled;
			}
			set
			{
				libraryPersistenceEnabled = value;
			}
		}

		internal void CheckOutStorages(ICollection storages)
		{
			IIdeService ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
			QueryEditFlags flags = QueryEditFlags.AllowInMemoryEdits;
			QueryEditResultFlags resultFlags;
			ArrayList files = new ArrayList();
			foreach (IDSStorage storage in storages)
			{
				// Library storages and storages of read-only projects are neither opened nor
				// queried for edit. The second IsLibrary test is always true here.
				if (!(storage.IsLibrary))
				{
					String dataFile = storage.GetDataFile();
					if (!(IsDiagramInReadonlyMode(storage)))
					{
						files.Add(dataFile);
						if (!(storage.IsLibrary))
						{
							ideService.OpenDiagram(dataFile, false);
						}
					}
				}
			}

			String[] fileArray = (String[])files.ToArray(typeof(String));
			Boolean[] fileFlags = new Boolean[fileArray.Length];
			for (Int32 index = 0; index < fileFlags.Length; index++) fileFlags[index] = true;
			ideService.QEQS_QueryEditFiles(fileArray, flags, fileFlags, out resultFlags);
		}

		internal Boolean CanEditStorage(IDSStorage storage)
		{
			ArrayList paths = new ArrayList();
			// !SIDE-EFFECT!
			paths.Add(storage.FullPath);

			return CanEditFiles(paths);
		}

		internal Boolean CanEditFiles(ICollection paths)
		{
			IIdeService ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
			QueryEditFlags flags = QueryEditFlags.SilentMode;
			QueryEditResultFlags resultFlags;
			QueryEditResult result = QueryEditResult.EditOk;
			ArrayList files = new ArrayList();
			foreach (String path in paths)
			{
				// Paths that map to a library name are not queried. With no remaining files, the
				// result stays OK.
				if (DSUtils.PathConversion.diagramPathToLibraryName(path) == null)
				{
					// Failure to open a file in the IDE is ignored. The edit query still runs for
					// it.
					try
					{
						ideService.OpenDiagram(path, false);
					}
					catch
					{
					}

					UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(path);

					if ((loader == null) || !IsDiagramInReadonlyMode(loader.DSStorage))
					{
						files.Add(path);
					}
				}
			}

			String[] fileArray = (String[])files.ToArray(typeof(String));
			Boolean[] fileFlags = new Boolean[fileArray.Length];
			for (Int32 index = 0; index < fileFlags.Length; index++) fileFlags[index] = true;

			if (fileArray.Length > 0)
			{
				result = ideService.QEQS_QueryEditFiles(fileArray, flags, fileFlags, out resultFlags);
			}

			return result == QueryEditResult.EditOk;
		}

		/// <summary>
		/// Finds the data file for a diagram uid: first through the cached loader, then by scanning
		/// model support folders. Returns null for a null or unknown uid.
		/// </summary>
		internal String FindDiagramFile(String uid)
		{
			if (uid == null)
			{
				return null;
			}

			// first query cache
			String fileName = null;

			String uin = DSUtils.UinHelper.getUin(uid, "view");
			UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoader(uin);
			if (loader != null)
			{
				fileName = loader.FileName;
			}

			// if not found, search the model support folders
			if (fileName == null)
			{
				// Incremented without synchronization. volatile does not make ++ atomic, so
				// concurrent searches can lose counts.
				diagramSearchCount++; // for testing purposes
				ArrayList files = new ArrayList();
				IIdeProjectManager projectManager = IdeCoreAccess.ProjectManager;

				String librariesFolder = projectManager.GetLibrariesModelSupportFolderPath();
				this.CollectDiagramFiles(null, files, librariesFolder, true);

				IIdeProjectEnumerator projects = projectManager.SupportedGroup.ProjectEnumerator;
				// Libraries are collected once up front and scanned together with the first
				// project. The loop stops at the first project whose files contain the uid.
				while (projects.MoveNext() && fileName == null)
				{
					IIdeProject project = projects.CurrentProject;
					String supportFolder = projectManager.GetSupportFolderPath(project.Name);

					this.CollectDiagramFiles(null, files, supportFolder, true);

					GlobalLog.Instance.Trace(10, "load", "design", this, "%% FINDDIAGRAMFILESINFOLDER");
					for (Int32 index = 0; index < files.Count; index++)
					{
						String file = files[index] as String;

						// Every scanned file's loader is registered, even when it does not match,
						// so later lookups hit the cache instead of searching the folders again.
						loader = CacheManager.Instance.getLoaderByPath(file);
						if (loader == null)
						{
							loader = PersistenceFactory.getDiagramLoader(file);
						}

						String fileUid = loader.getUid();

						if (fileUid != null)
						{
							CacheManager.Instance.registerLoader(DSUtils.UinHelper.getUin(fileUid, "view"), loader);
						}

						if (uid == fileUid)
						{
							fileName = file;
							break;
						}
					}
					// Cleared per project so each project's files are scanned only once.
					files.Clear();
				}
			}

			return fileName;
		}

		internal static DSModelImpl ModelImpl
		{
			get
			{
				return (DSModelImpl)DesignModelAccess.Model;
			}
		}

		internal void InitMoveTracking()
		{
			moveTracker.init();
		}

		internal void RenameMovedDiagramConfigs()
		{
			// A failed config rename is ignored so the other moved diagrams are still processed.
			foreach (DiagramMoveTracker.MoveRecord record in moveTracker.movedDiagrams())
			{
				String oldConfigFile = TogetherConfigManagerAccess.Instance.GetConfigFileForDiagramFile(record.oldFilePath);
				String newConfigFile = TogetherConfigManagerAccess.Instance.GetConfigFileForDiagramFile(record.newFilePath);
				
				try
				{
					TogetherConfigManagerAccess.Instance.RenameConfig(oldConfigFile, newConfigFile);
				}
				catch
				{
				}
			}
		}

		internal void OnFileContentChanged(FileProxy proxy, FileChangeKind kind)
		{
			String filePath = proxy.FilePath;
			switch (kind)
			{
				case FileChangeKind.Deleted:
				{
					if (proxy.IsDirectory)
					{
						IDSPackage package = DSUtils.PathConversion.getPackageByPath(proxy.FilePath);
						if (package != null)
						{
							package.Delete();
						}
					}
					else
					{
						// search loaded diagrams for file that has been deleted
						UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(filePath);
						if (loader != null)
						{	
							String uid = loader.getUid();
							IDSDiagram diagram = FindByUid(uid) as IDSDiagram;
							if (diagram != null)
							{
								// Recorded before deletion so a following Added event for the same
								// uid can be matched as a move.
								moveTracker.recordDeletedDiagram(uid, filePath);
								diagram.Delete();
							}
						}
					}
					break;
				}
				case FileChangeKind.Added:
				{
					GlobalLog.Instance.Trace(5, "Info", "DSModel", this, "FileContentChanged/Added", proxy.FilePath);
					if (proxy.IsDirectory)
					{
						IDSPackage package = this.CreatePackagesForFolder(proxy);

						if (package != null)
						{
							FileChangeInfoImpl info = new FileChangeInfoImpl(new Object[] { "delm", package });
							this.FireFolderChanged(package.FullPath, FileChangeKind.Added, info);
						}
					}
					else
					{
						UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(filePath);
						if (loader == null)
						{
							loader = PersistenceFactory.getDiagramLoader(filePath);
						}
						else
						{
							loader.reset();
						}

						if (loader.getUid() != null)
						{
							String uin = DSUtils.UinHelper.getUin(loader.getUid(), "view");
							CacheManager.Instance.registerLoader(uin, loader);

							// Registering the loader before LoadDiagramBranch lets the branch load
							// find the file by UIN without searching the folders.
							LoadDiagramBranch(uin, false);
							IDSDiagram diagram = FindByUid(loader.getUid()) as IDSDiagram;
							if (diagram != null)
							{
								registerCreated(diagram);
								((DSDiagram)diagram).setDirty(proxy.isContentToBeSaved(), false);
								moveTracker.recordAddedDiagram(diagram.Uid, filePath);
							}
						}
					}
					break;
				}
				case FileChangeKind.Changed:
				{
					// nothing is done for directories
					if (proxy.IsDirectory)
					{
						return;
					}

					UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(filePath);

					IDSStorage storage = null;

					if (loader == null)
					{
						loader = PersistenceFactory.getDiagramLoader(filePath);
					}
					else
					{
						loader.reset(); // this forces timestamp to be reset.
					}

					// A file with no diagram uid is taken to be a package data file and is looked
					// up by its path.
					String uid = loader.getUid();
					if (uid == null)
					{
						storage = DSUtils.PathConversion.getPackageByDataFile(proxy.FilePath);
					}
					else
					{
						storage = FindByUid(uid) as IDSStorage;
					}

					if (storage != null)
					{
						if (storage is IDSDiagram)
						{
							IDSDiagram diagram = (IDSDiagram)storage;
							// An Id of -1 on the parent is treated as a detached parent, and such
							// diagrams are not reloaded.
							if (diagram.Parent.Id != -1)
							{
								IDSDiagram reloaded = null;
								try
								{
									// When the reloaded file carries a different @ViewType, the
									// model-side references are reloaded and given the new value
									// to stay consistent with the file.
									String oldViewType = diagram.getProperty("@ViewType");
									((DSDiagram)diagram).ClearProperties();
									reloaded = (IDSDiagram)this.LoadStorage(filePath, (IDSPackage)diagram.Parent, true, true);
									String newViewType = reloaded.getProperty("@ViewType");
									if (newViewType != oldViewType)
									{
										ReferenceCollection references = ModelAccess.getInstance().findElement(reloaded.Id) as ReferenceCollection;
										if (references != null)
										{
											try
											{
												references.Reload();
												references.setPropertyValue("@ViewType", newViewType);
											}
											catch (VetoException)
											{
												// if we can't reload diagrams, we are in big trouble
											}
										}
									}
								}
								catch (Exception ex)
								{
									GlobalLog.Instance.TraceException("DSModel", this, ex);
								}

								// The dirty state follows the file proxy after reload instead of
								// being forced to clean.
								if (reloaded != null)
								{
									this.registerChanged(reloaded, false);
									((DSDiagram)reloaded).setDirty(proxy.isContentToBeSaved(), false);
								}
							}
						}
						else
						{
							// For a package, the same loader is re-pointed at the package and
							// reset before loading, so its timestamp does not hide the new
							// content.
							IDSPackage package = (IDSPackage)storage;
							loader.DSStorage = package;
							loader.reset();
							loader.Load();
							this.registerChanged(package, false);
						}
					}
					break;
				}
			}
		}

		internal FileProxy GetFileProxy(IDSElement element)
		{
			FileProxy proxy = null;
			if (element is IDSPackage)
			{
				proxy = FileRegistry.Instance.getFileProxy(((IDSPackage)element).GetDataFile());
			}
			else if (element is IDSDiagram)
			{
				proxy = FileRegistry.Instance.getFileProxy(((DSDiagram)element).FileNameCache);
			}
			else if (element.IsReference)
			{
				DSDiagram diagram = (DSDiagram)DSUtils.getDiagram(element);
				if (diagram != null)
				{
					String dataFile = diagram.FileNameCache;
					proxy = FileRegistry.Instance.getFileProxy(dataFile);
				}
			}
			else
			{
				IDSStorage storage = DSUtils.getStorage(element); // should be diagram or directory
				if (storage != null)
				{
					String dataFile = storage.GetDataFile(); // can be null for unnamed directory
					proxy = FileRegistry.Instance.getFileProxy(dataFile); // should not be null from known storage
				}
			}
			return proxy;
		}

		internal void BeginDelta()
		{
			delta.begin();
		}

		internal void EndDelta()
		{
			delta.end();
		}

		internal Boolean IsDeltaActive()
		{
			return delta.isActive();
		}

		internal Boolean LoadingFlag
		{
			get
			{
				return this.loadingFlag;
			}
			set
			{
				loadingFlag = value;
			}
		}

		internal Boolean RevertEnabled
		{
			get
			{
				return this.revertEnabled;
			}
			set
			{
				this.revertEnabled = value;
			}
		}

		#region State that the storages, the loader and the listener set and read

		private int eventSuspendCount;

		private int modelLockCount;

		private bool changeTracking = true;

		private bool moveInProgress;

		private bool waitOnModelNotification;

		private bool folderWatchersDisabled;

		private String folderInCleanup;

		private int deleteProcessingCount;

		private Hashtable linkRoots = new Hashtable();

		/// <summary> the loader suspends the change and element listeners while it reads a diagram's links; calls nest </summary>
		internal void eventSuspendEnter()
		{
			eventSuspendCount++;
		}

		internal void eventSuspendLeave()
		{
			if (eventSuspendCount > 0)
				eventSuspendCount--;
		}

		internal Boolean skipEvents()
		{
			return eventSuspendCount > 0;
		}

		/// <summary> the model is locked while a package's storage starts up; unlock releases it </summary>
		internal void incrementLock()
		{
			modelLockCount++;
		}

		internal void unlock()
		{
			modelLockCount = 0;
		}

		internal Boolean isModelLocked()
		{
			return modelLockCount > 0;
		}

		internal void setChangeTracking(Boolean enabled)
		{
			changeTracking = enabled;
		}

		internal void setMoveInProgress(Boolean inProgress)
		{
			moveInProgress = inProgress;
		}

		internal void setWaitOnModelNotification(Boolean wait)
		{
			waitOnModelNotification = wait;
		}

		/// <summary> true while a model change waits for its notification, so storages are not deleted under it </summary>
		internal Boolean isModelPreChanged()
		{
			return waitOnModelNotification;
		}

		internal Boolean InTraceRelatedModelChange;

		/// <summary> the link roots, keyed by project name </summary>
		internal Hashtable LinkRoots()
		{
			return linkRoots;
		}

		internal void disableFolderWatchers(Boolean disable)
		{
			folderWatchersDisabled = disable;
		}

		/// <summary> the folder being removed (null when none); its file events are not reloaded </summary>
		internal void cleanupFolder(String folder)
		{
			folderInCleanup = folder;
		}

		internal void notifyDeleteProcessingStarted()
		{
			deleteProcessingCount++;
		}

		internal void notifyDeleteProcessingFinished()
		{
			if (deleteProcessingCount > 0)
				deleteProcessingCount--;
		}

		/// <summary> saves the diagram files under the folder </summary>
		internal void SaveFolderStorages(String folder, Boolean flush)
		{
			ArrayList files = new ArrayList();
			this.CollectDiagramFiles(null, files, folder, true);
			foreach (String file in files)
			{
				if (flush)
				{
					this.SaveAndFlushDiagramFile(file);
				}
				else
				{
					this.SaveDiagramFile(file);
				}
			}
		}

		/// <summary> orders the storages so that packages are saved before the diagrams in them </summary>
		internal IDSStorage[] ResortFiles(ICollection storages)
		{
			IDSStorage[] sorted = (IDSStorage[])new ArrayList(storages).ToArray(typeof(IDSStorage));
			Array.Sort(sorted, delegate(IDSStorage x, IDSStorage y)
			{
				return String.Compare(x.FullPath, y.FullPath, StringComparison.OrdinalIgnoreCase);
			});
			return sorted;
		}

		/// <summary> asks whether the listed files may be overwritten </summary>
		internal Boolean displayOverwriteConfirmDialog(ICollection files)
		{
			String text = String.Join("\n", (String[])new ArrayList(files).ToArray(typeof(String)));
			return System.Windows.Forms.MessageBox.Show(text, "Confirm", System.Windows.Forms.MessageBoxButtons.YesNo)
				== System.Windows.Forms.DialogResult.Yes;
		}

		/// <summary> elements whose change is registered once the model's notification has been handled </summary>
		internal class PendingElements
		{
			private ArrayList elements = new ArrayList();

			internal void add(IDSElement element)
			{
				elements.Add(element);
			}

			internal void apply()
			{
				ArrayList pending = elements;
				elements = new ArrayList();
				foreach (IDSElement element in pending)
				{
					DSModelImpl.Instance.registerChanged(element, false);
				}
			}
		}

		internal readonly PendingElements UpdatePendingElements = new PendingElements();

		#endregion

		internal void FireFolderChanged(String path, FileChangeKind kind, FileChangeInfo info)
		{
			if (OnFolderChanged != null)
			{
				OnFolderChanged(path, kind, info);
			}
		}

		internal Boolean SavingDisabled
		{
			set
			{
				savingDisabled = value;
			}
		}

		internal String UserModelPath
		{
			set
			{
				userModelPath = value;
			}
		}

		internal DSDeltaImpl GetDelta()
		{
			return delta;
		}

		private void CheckOutStorage(IDSStorage storage)
		{
			ArrayList storages = new ArrayList();
			storages.Add(storage);
			this.CheckOutStorages(storages);
		}

		private IDSPackage CreatePackageForFolder(IDSPackage parent, String name, String uin, String projectName, Boolean isLibrary)
		{
			// The probe object is used only to compute the path. The real package is created only
			// when the folder exists and, for a known project, the project contains that folder.
			DSPackage probe = new DSPackage((DSPackage)parent, name, uin, projectName, isLibrary);
			if (Directory.Exists(probe.Path))
			{
				IIdeProject project = ProjectManagerAccess.Instance.SupportedGroup.GetProject(projectName);
				if (project != null)
				{
					// The trailing backslash is added because ContainsFolder is given a folder
					// path in that form.
					String folder = String.Format("{0}\\", Path.Combine(parent.FullPath, name));
					if (DSUtils.FilesAndDiagrams.ContainsFolder(project, folder))
					{
						return CreatePackage(parent, name, uin, projectName, isLibrary);
					}
				}
				else
				{
					return CreatePackage(parent, name, uin, projectName, isLibrary);
				}
			}
			return null;
		}

		private ICollection SearchDiagramFiles(String[] searchStrings, ICollection projectNames, out ICollection fileNames, Boolean includeLibraries)
		{
			ArrayList candidates = new ArrayList();
			IList foundFiles = new ArrayList();
			IList foundUids = new ArrayList();

			Hashset projectSet = projectNames == null ? null : new Hashset(projectNames);

			if (includeLibraries)
			{
				this.CollectDiagramFiles(null, candidates, IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath(), true);
			}

			IIdeProjectManager projectManager = IdeCoreAccess.ProjectManager;

			IIdeProjectEnumerator projects = projectManager.SupportedGroup.ProjectEnumerator;
			while (projects.MoveNext())
			{
				IIdeProject project = projects.CurrentProject;
				String projectName = project.Name;
				if (projectSet == null || projectSet.Contains(projectName))
				{
					String supportFolder = projectManager.GetSupportFolderPath(projectName);
					this.CollectDiagramFiles(null, candidates, supportFolder, true);
				}
			}

			// filtration code, applicable on single diagrams
			for (Int32 index = 0; index < candidates.Count; index++)
			{
				// With no search strings, every candidate is accepted. A candidate whose proxy
				// cannot be created also bypasses the text filter.
				if (searchStrings != null && searchStrings.Length != 0)
				{
					FileProxy proxy = FileRegistry.Instance.getFileProxy(candidates[index] as String);
					if (proxy == null)
					{
						proxy = FileRegistry.Instance.createFileProxy(candidates[index] as String);
					}

					if (proxy != null)
					{
						String content = proxy.GetContent();

						Boolean found = false;
						foreach (String searchString in searchStrings)
						{
							// Plain ordinal substring match on the raw file content, with no XML
							// parsing.
							if (content.IndexOf(searchString) != -1)
							{
								found = true;
								break;
							}
						}

						if (!found)
						{
							continue;
						}
					}
				}

				// Files without a uid are still added to fileNames but not to the uid list, so the
				// two returned collections can differ in length.
				String file = candidates[index] as String;
				UnifiedDiagramDataLoader loader = PersistenceFactory.getDiagramLoader(file);
				String uid = loader.getUid();
				if (uid != null)
				{
					foundUids.Add(uid);
				}

				foundFiles.Add(file);
			}

			fileNames = foundFiles;

			return foundUids;
		}

		private void CollectDiagramFiles(String metaclass, ArrayList result, String folder, Boolean recursive)
		{
			this.CollectDiagramFiles(metaclass, result, folder, recursive, diagramFileFilter);
		}

		private void CollectDiagramFiles(String metaclass, ArrayList result, String folder, Boolean recursive, DSModelImpl.FileNameFilter filter)
		{
			if (!Directory.Exists(folder))
			{
				return;
			}

			if (filter == null)
			{
				filter = diagramFileFilter;
			}

			String[] files = Directory.GetFiles(folder);
			for (Int32 index = 0; index < files.Length; index++)
			{
				if (filter(files[index]))
				{
					if (metaclass != null)
					{
						if (metaclass != ModelSupportFiles.Instance.guessDiagramMetaclass(files[index]))
						{
							continue;
						}
					}
					result.Add(files[index]);
				}
			}

			if (recursive)
			{
				String[] folders = Directory.GetDirectories(folder);
				for (Int32 index = 0; index < folders.Length; index++)
				{
					this.CollectDiagramFiles(metaclass, result, folders[index], true);
				}
			}
		}

		private String GetDiagramFileByUid(String uid)
		{
			return CacheManager.Instance.getDiagramFile(uid);
		}

		/// <summary>
		/// Attempts to find or load a package for a package UIN. Returns NULL if package does not exist.
		/// 
		/// Return may be null.
		/// </summary>
		/// <param name="puin">Package UIN</param>
		/// <returns>Model (metamodel) package</returns>
		private IDSPackage LoadPackageBranch(String puin)
		{
			IDSPackage package = null;

			String projectName = null;
			String ns = null;
			String kind = null; // src/lib

			String qualifiedName = UniqueNameUtil.convertUin2Qualified(puin, out projectName, out ns, out kind);

			if (qualifiedName != null)
			{
				if (qualifiedName == "") // project UIN was found
				{
					switch (kind)
					{
						case "lib":
							package = DesignModelAccess.Model.CreatePackage(null, projectName, puin, projectName, true);
							break;
						case "src":
							package = DesignModelAccess.Model.CreatePackage(null, projectName, puin, projectName, false);
							break;
					}
				}
				else
				{
					String parentName = DSModelUtil.PackageName(qualifiedName);

					String parentUin = null;
					if (parentName == "") // no parents other than project
					{
						parentUin = UniqueNameUtil.buildProjectPUIN(projectName, kind == "lib"); // simply get the prefix of a package
					}
					else // step deeper
					{
						parentUin = UniqueNameUtil.buildPackagePUIN(projectName, parentName, kind);
					}

					// Missing parents are loaded recursively up to the project root, so each level
					// exists before its child is created.
					IDSPackage parent = FindByUid(parentUin) as IDSPackage;
					if (parent == null)
					{
						if (UniqueNameUtil.isProjectPUIN(parentUin))
						{
							parent = LoadPackageBranch(UniqueNameUtil.buildProjectPUIN(projectName, kind == "lib"));
						}
						else
						{
							parent = LoadPackageBranch(parentUin);
						}
					}

					// search for same package in cache
					package = FindByUid(puin) as IDSPackage;

					// if even not found in cache, find or load by it's folder
					if (package == null && parent != null)
					{
						String name = null;
						Int32 dotIndex = -1;
						// Only the text after the last dot is used as the folder name. For "a.b"
						// that gives "b", and for "a.b.c" it gives "c".
						if ((dotIndex = qualifiedName.LastIndexOf(".")) != -1)
						{
							name = qualifiedName.Substring(dotIndex + 1);
						}
						else
						{
							name = qualifiedName;
						}

						package = ModelImpl.CreatePackageForFolder(parent, name, puin, projectName, kind == "lib");
					}
				}
			}

			return package;
		}

		// Summary:
		//     creates package for supplied folder and all parent folders , NULL if creation
		//     fails for at least one parent package
		//
		// Parameters:
		//   folderProxy:
		//     folder for which we create packages
		private IDSPackage CreatePackagesForFolder(FileProxy folderProxy)
		{
			String projectName = null;

			Boolean isLibrary;
			DSPackage package = null;

			String qualifiedName = DSUtils.PathConversion.packagePathToQualifiedName(folderProxy.FilePath, ref projectName, out isLibrary);

			if (qualifiedName == null)
			{
				return null;
			}

			String packageUin = (qualifiedName.Length > 0 ?
				UniqueNameUtil.buildPackagePUIN(projectName, qualifiedName, (isLibrary ? "lib" : "src")) :
				UniqueNameUtil.buildProjectPUIN(projectName, isLibrary));

			// Packages that already exist are reused, which stops the recursion at the first known
			// ancestor.
			if (FindByUid(packageUin) != null)
			{
				return FindByUid(packageUin) as IDSPackage;
			}

			String parentName = DSModelUtil.PackageName(qualifiedName); // will return emtpy string for project

			// get UIN for parent package
			String parentUin = null;

			if (parentName.Length == 0)
			{
				parentUin = UniqueNameUtil.buildProjectPUIN(projectName, isLibrary);
			}
			else parentUin = UniqueNameUtil.buildPackagePUIN(projectName, parentName, (isLibrary ? "lib" : "src"));
			IDSPackage parent = FindByUid(parentUin) as IDSPackage;

			// A missing parent package is created from the parent directory, recursing up until a
			// known package or failure. Any failure along the chain yields null.
			if (parent == null)
			{
				FileProxy parentProxy = FileRegistry.Instance.createDirectoryProxy(Directory.GetParent(folderProxy.FilePath).FullName);
				parent = this.CreatePackagesForFolder(parentProxy);
			}

			if (parent != null)
			{
				package = (DSPackage)this.CreatePackageForFolder(parent, folderProxy.getLocalName(), packageUin, projectName, isLibrary);
			}

			return package;
		}

		// returns null when failed
		internal IDSStorage LoadStorage(String path, IDSPackage parent, Boolean forceReload, Boolean reloadPackage)
		{
			FileStorage storage = null;
			Boolean isExistingPackage = false; // whether existing parent package tree is to be used
			UnifiedDiagramDataLoader cachedLoader;

			// Without a forced reload, an already cached storage is reused. A dirty one is
			// returned untouched so unsaved edits are not overwritten from disk. A package that
			// differs from the given parent is returned as is and not reloaded.
			if (!forceReload)
			{
				// will be used if corresponding file already exists. If supplied, the existing one will be used.
				cachedLoader = CacheManager.Instance.getLoaderByPath(path);
				if (cachedLoader != null)
				{
					storage = FindByUid(cachedLoader.getUid()) as FileStorage;
				}

				if (storage != null)
				{
					if (storage.isDirty())
					{
						GlobalLog.Instance.Trace(5, "Info", "DSModel", this, "Skipping reload of dirty file", "File {0} is dirty, skipping LoadDiagram()", path);
						return storage; // if there are unsaved changes in diagram, we don't reload it
					}

					if (storage is IDSPackage)
					{
						if (storage != parent) // different parent package
						{
							GlobalLog.Instance.Trace(70, "Logic error", "DSModel", this, "Package (re)load error", "Attempted to load package that is not equal to parentPackage: {0}", storage.FullPath);
							return storage; // if attempted to load package into different parent then not a correct operation. Return what's been fetched.
						}
						isExistingPackage = true;
					}
				}
			}

			// LoadingFlag is cleared for the whole load and its previous value is restored in the
			// finally block, so nested loads and exceptions both leave the flag as it was before
			// the call.
			Boolean previousLoadingFlag = ModelImpl.LoadingFlag;
			ModelImpl.LoadingFlag = false;
			try
			{
				// The delta is opened here only when the reload is not forced and is closed in the
				// finally block under the same condition, so Begin/End always pair. With a forced
				// reload, the caller's delta is used instead.
				if (!forceReload)
				{
					ModelImpl.BeginDelta();
				}
				if (isExistingPackage && reloadPackage != false)
				{
					UnifiedDiagramDataLoader packageLoader = PersistenceFactory.getDiagramLoader((IDSStorage)storage, path, true); // have to create diagram packages as well.
					packageLoader.Load();
					storage.setDirty(false, false); // if file was actually loaded.
					CacheManager.Instance.registerLoader(storage.Uid, packageLoader); // register cache entry no whether it has been loaded as "X TXD file" or "X in TXVPJE"
				}
				else
				{
					UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(path);

					if (loader == null)
					{
						loader = PersistenceFactory.getDiagramLoader(path);
					}

					String uid = loader.getUid();

					if (uid != null)
					{
						String uin = DSUtils.UinHelper.getUin(uid, "view");
						CacheManager.Instance.registerLoader(uin, loader); // register as loaded that which is going to be loaded just now
						storage = CacheManager.Instance.FindByUid(uid) as FileStorage;
						// A diagram not yet in the cache is created, filled from the loader and
						// kept only if the loader found its view. Otherwise it is unlinked and null is
						// returned, so a partly created diagram never stays in the model.
						if (storage == null)
						{
							storage = (FileStorage)CreateDiagram(parent, uid, Path.GetFileNameWithoutExtension(path), null);
							loader.DSStorage = storage;
							loader.Load();

							if (loader.isLoading())
							{
								((DSDiagram)storage).FileNameCache = path;
								storage.setDirty(((unified.XmlStorage)loader).FileProxy.isContentToBeSaved(), false);
							}
							else
							{
								storage.Unlink();
								storage = null;
							}
						}
						else if (storage.Parent != parent)
						{
							storage = null;
						}
						else if (forceReload) // forced reload
						{
							loader.DSStorage = storage;
							loader.Load();

							// do this here to prevent disk i/o
							((DSDiagram)storage).FileNameCache = path;
						}
					}
				}
			}
			catch (Exception ex)
			{
				GlobalLog.Instance.TraceException("UnifiedLoader", ToString(), ex);
			}
			finally
			{
				if (!forceReload)
				{
					ModelImpl.EndDelta();
				}
				// After a forced reload the storage matches the file, so it is marked clean even
				// though the load registered changes.
				if (storage != null)
				{
					if (forceReload)
					{
						storage.setDirty(false, false);
					}
				}
				ModelImpl.LoadingFlag = previousLoadingFlag;
			}

			return storage;
		}

		private void SaveStorageCore(IDSStorage storage, Boolean checkOut)
		{
			if (!savingDisabled && storage != null)
			{
				// Clean storages are skipped, as are diagrams that are not loaded.
				if (!((FileStorage)storage).isDirty())
				{
					return;
				}

				if (storage is DSDiagram && !((DSDiagram)storage).IsLoaded())
				{
					return;
				}

				String dataFile = storage is DSDiagram ? ((DSDiagram)storage).FileNameCache : storage.GetDataFile(); // path to file where to save the storage
				// A storage that was never saved has no data file yet, so its default path is
				// derived from the uid.
				if (dataFile == null)
				{
					// if storage has not ever been saved, it returns null!
					dataFile = DSUtils.FilesAndDiagrams.GetDiagramDataFile(storage.Uid);
				}

				if (storage.IsReadonly)
				{
					if (checkOut)
					{
						this.CheckOutStorage(storage);
					}
				}

				if (storage is DSDiagram && ((DSDiagram)storage).FileNameCache == null)
				{
					((DSDiagram)storage).FileNameCache = dataFile;
				}

				Element element = ModelAccess.getInstance().findElement(storage.Id);

				String uin, uid;
				if (element != null)
				{
					uin = element.getUniqueName().getUin();
					uid = DSUtils.UinHelper.getUid(uin);

					String currentUid = storage.Uid;

					// The storage uid is synced with the model element's UIN before saving, so the
					// file is written under the current identity.
					if ((uid != null) && (!uid.Equals(currentUid)))
					{
						storage.Uid = uid;
					}
				}

				UnifiedDiagramDataSaver saver = PersistenceFactory.getDiagramSaver(storage.getProperty("$metaclass"), storage, dataFile);
				saver.SaveDiagram();

				// added these two lines so that a force save refreshes the loader's data.
				// if this is not done, CachedLoader.Load() might replace the current changes
				if (storage is IDSDiagram)
				{
					UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(saver.FileName);
					if (loader != null)
					{
						loader.reset(storage.Uid);
					}

					this.AddDiagramConfigToProject((IDSDiagram)storage);
				}
			}
			else
			{
				return;
			}
		}

		private void SaveAndFlushDiagramFile(String path)
		{
			if (!savingDisabled)
			{
				SaveDiagramFile(path);
				FileProxy proxy = FileRegistry.Instance.getFileProxy(path);
				if (proxy != null)
				{
					proxy.save();
				}
			}
		}

		internal void UnlinkDiagramsInFolder(String folder)
		{
			ArrayList files = new ArrayList();
			this.CollectDiagramFiles(null, files, folder, true); // find all files in all subdirs and unregister those
			foreach (String file in files)
			{
				this.UnlinkDiagramFile(file);
			}
		}

		private void UnlinkDiagramFile(String path)
		{
			try
			{
				UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(path);
				if (loader == null)
				{
					loader = PersistenceFactory.getDiagramLoader(path);
				}

				String uid = loader.getUid();
				if (uid != null)
				{
					FileStorage storage = CacheManager.Instance.FindByUid(uid) as FileStorage;
					if (storage != null)
					{
						storage.Unlink();
					}
				}
			}
			catch (Exception ex)
			{
				GlobalLog.Instance.TraceException("DSModel", this, ex);
			}
		}

		internal void SaveLibraryDiagrams(String folder, Boolean flush)
		{
			String librariesFolder = IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath();
			// Only folders under the libraries model support folder are saved, and other paths are
			// ignored.
			if (folder.StartsWith(librariesFolder))
			{
				ArrayList files = new ArrayList();
				this.CollectDiagramFiles(null, files, folder, true); // find all files in all subdirs
				foreach (String file in files)
				{
					if (flush)
					{
						this.SaveAndFlushDiagramFile(file);
					}
					else
					{
						this.SaveDiagramFile(file);
					}
				}
			}
		}

		private void SaveDiagramFile(String path)
		{
			try
			{
				UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(path);
				if (loader == null)
				{
					loader = PersistenceFactory.getDiagramLoader(path);
				}

				String uid = loader.getUid();
				if (uid != null)
				{
					DSDiagram diagram = CacheManager.Instance.FindByUid(uid) as DSDiagram;
					if (diagram != null)
					{
						SaveStorage(diagram);
					}
				}
			}
			catch (Exception ex)
			{
				GlobalLog.Instance.TraceException("DSModel", this, ex);
			}
		}

		public Boolean IsDiagramInReadonlyMode(IDSStorage dsStorage)
		{
			if (dsStorage == null)
			{
				return false;
			}

			Boolean isReadonly = false;
			// Read-only state is cached per project name and computed once from the
			// General.ReadonlyDiagrams setting. Clear ReadonlyStateCache after that setting
			// changes.
			Object cached = this.ReadonlyStateCache[DSUtils.getPackage(dsStorage).Project];
			if (cached == null)
			{
				String projectName = DSUtils.getPackage(dsStorage).Project;
				isReadonly = DSUtils.readBoolean(projectName, "General.ReadonlyDiagrams", false);

				this.ReadonlyStateCache[projectName] = isReadonly;
			}
			else
			{
				isReadonly = (Boolean)cached;
			}
			return isReadonly;
		}

		internal Hashtable ReadonlyStateCache
		{
			get
			{
				return readonlyStateCache;
			}
		}

		static DSModelImpl()
		{
			if (cachedDiagramFileFilter == null)
			{
				// The filters are built once per type. The package filter also requires the
				// .txapackage extension, compared case-insensitively.
				cachedDiagramFileFilter = delegate(string fileName)
				{
					return ModelSupportFiles.Instance.isModelDiagramFile(fileName);
				};
			}

			diagramFileFilter = cachedDiagramFileFilter;

			if (cachedPackageFileFilter == null)
			{
				cachedPackageFileFilter = delegate(string fileName)
				{
					return ModelSupportFiles.Instance.isModelDiagramFile(fileName) && fileName.ToLowerInvariant().EndsWith(".txapackage");
				};
			}

			packageFileFilter = cachedPackageFileFilter;
		}
	}
}
