/*
 * Represents a design-model package as a folder on disk that holds a data file, mirrored in the
 * virtual file registry and in the cache manager's loader table. Paths are computed lazily from
 * the parent chain and cached in relPath and folderRelPath, so any change of parent, project or
 * name must clear those fields; updateRelativePaths does this, rebuilds the uid and re-registers
 * data files down the tree. Children are found on demand by startupChildren, which scans the
 * folder for subfolders and files. Renaming through setProperty("$name") runs setFileProperty,
 * then setName, which moves the folder through renameToFolder and updates references to the
 * qualified name. Its finally block restores or keeps the name and re-registers the loader.
 * Notifications and change tracking, switched off in setFileProperty, come back on in
 * cascadeUpProject or rollBackRename.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl {
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;

	using Elrevia.Together.OpenAPI3.IDECore;
	using Elrevia.Together.OpenAPI3.IDECore.Project;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
	using Elrevia.Together.OpenAPI3.ServiceProvider;

	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.IDEInterop;
	using Elrevia.Together.InternalAPI.Util.Persistence;

	internal class DSPackage : FileStorage, IDSPackage {
		/// <summary>
		/// Base name for generated package names; getDefaultName appends a counter starting at 1.
		/// </summary>
		private static readonly string DEFAULT_PACKAGE_BASE_NAME = ResManager.CoreResourceProvider().GetString("package.defaultName");
		/// <summary>
		/// Set after the first startupPreDiagrams pass, so the disk scan for loaders runs only
		/// once.
		/// </summary>
		private bool childrenInitDone;
		private DSPackage parentPackage;
		private string name;
		private string projectName;
		private bool isLibrary;
		/// <summary>
		/// Cached root support folder used when there is no parent package; cleared by
		/// updateRelativePaths and by a project rename.
		/// </summary>
		private string folderRelPath = null;
		/// <summary>
		/// Cached result of Path; null means it is recomputed on the next read.
		/// </summary>
		private string relPath;
		private bool hasChanged;
		/// <summary>
		/// While true, startupChildren skips its scan, so the folder being moved is not reloaded
		/// mid-rename.
		/// </summary>
		private bool renamingInProgress;
		/// <summary>
		/// Set by setProperty before a rename, so later steps can find and clean up the previous
		/// folder and data file.
		/// </summary>
		private string oldPath;
		private string oldDataFilePath;
		/// <summary>
		/// Kept for the root package so setName can pass the former project name to
		/// RenameProjectReferences.
		/// </summary>
		private string oldProjectName;

		/// <summary>
		/// With a null name, a unique default name is generated from the parent's folder, and the
		/// uid is built from the parent's qualified name plus that name, so a null name needs a
		/// non-null parent. A null projectName inherits the parent's project.
		/// </summary>
		public DSPackage(DSPackage parent, string name, string uin,
				string projectName, bool isLibrary) : base(parent, uin, -2, null) {
			this.parentPackage = parent;
			if (name == null) {
				this.name = getDefaultName();
				string parentPackageName = parent.getQualifiedName();
				string packageQualifiedName = parentPackageName == "" ? this.name : parentPackageName + "." + this.name;
				Uid = UniqueNameUtil.buildPackagePUIN(parent.Project, packageQualifiedName, "src");
			} else {
				this.name = name;
			}
			this.isLibrary = isLibrary;
			Project = projectName == null ? parent.Project : projectName;
		}

		/// <summary>
		/// Registers a loader for the data file under the uid. It then loads the file if it exists,
		/// or creates an empty transient proxy for it. Returns false and logs if any step throws.
		/// </summary>
		internal bool startup() {
			bool result = false;
			// The lock taken by incrementLock is released in finally only when the model was
			// unlocked on entry, so a caller's outer lock stays in place.
			bool wasModelLocked = DSModelImpl.Instance.isModelLocked();
			try {
				string dataFile = GetDataFile();
				virtualfile.FileProxy fp = virtualfile.FileRegistry.Instance.createFileProxy(dataFile);
				bool fileExists = File.Exists(dataFile);
				unified.UnifiedDiagramDataLoader store = unified.PersistenceFactory.getDiagramLoader(this, dataFile, fileExists);
				CacheManager.Instance.registerLoader(Uid, store);
				DSModelImpl.Instance.incrementLock();
				if (fileExists) {
					store.Load();
				} else {
					fp.createEmpty();
					fp.markAsTransient(true);
				}

				result = true;
			} catch (Exception ex) {
				GlobalLog.Instance.Trace(90, "Host error", "DSModel", this, "Failed to initialize storage, exception follows");
				GlobalLog.Instance.TraceException("DSUtils", this, ex);
			} finally {
				if (!wasModelLocked) {
					DSModelImpl.Instance.unlock();
				}
			}
			return result;
		}

		/// <summary>
		/// Joins the parent's Path with the name. A root package that is not a library uses the
		/// support folder itself (empty folder name), while a library root still appends its name.
		/// Example: parent path P and name a give P\a.
		/// </summary>
		public override String Path {
			get {
				if (relPath == null) {
					string parentPath = (parentPackage != null) ? parentPackage.Path : getPackageDir();
					string folderName;
					if (!IsLibrary) {
						folderName = parentPackage == null ? "" : name;
					} else {
						folderName = name == null ? "" : name;
					}
					relPath = System.IO.Path.Combine(parentPath, folderName);
				}
				return relPath;
			}
			// Assignments are ignored; the path follows only the parent and the name.
			set {}
		}

		public override string FullPath {
			get {
				return Path;
			}
		}

		/// <summary>
		/// Captures the old data file path first, so a changed location can be reported to the
		/// registry as a delete plus a new file. Child packages then recurse, and diagrams whose
		/// cached data path differs are re-registered and marked changed.
		/// </summary>
		internal void updateRelativePaths() {
			string dataFile = GetDataFile();

			if (Parent != null) {
				Project = ((DSPackage)Parent).Project;
			}

			// Both caches must be cleared before setParent and GetDataFile run, or they would
			// still return the old location.
			folderRelPath = null;
			relPath = null;

			// Reapplying the current parent rebuilds the uid from the new qualified name and
			// rehashes the cache entry.
			setParent(ParentImpl);

			virtualfile.FileRegistry reg = virtualfile.FileRegistry.Instance;
			if (dataFile != GetDataFile()) {
				reg.getFileChanges().registerDeletedFile(reg.getFileProxy(dataFile));
				reg.getFileChanges().registerNewFile(reg.createFileProxy(GetDataFile()));
			}

			foreach (DSBaseElement cdb in Children) {
				if (cdb is DSPackage) {
					((DSPackage)cdb).updateRelativePaths();
				}

				if (cdb is DSDiagram) {
					String oldDataPath = ((DSDiagram)cdb).FileNameCache;
					String newDataPath = DSUtils.FilesAndDiagrams.GetDiagramDataFile((DSDiagram)cdb);
					// A null on either side also counts as a change, so a diagram with no cached
					// path is re-registered too.
					if (oldDataPath != newDataPath || oldDataPath == null || newDataPath == null) {
						reg.getFileChanges().registerDeletedFile(reg.getFileProxy(oldDataPath));
						((DSDiagram)cdb).FileNameCache = null;
						reg.getFileChanges().registerNewFile(reg.createFileProxy(newDataPath));
						DSModelImpl.Instance.registerChanged(cdb, false);
					}
				}
			}
		}

		/// <summary>
		/// Saves this package's storage first, then goes depth-first into child packages and saves
		/// each child diagram.
		/// </summary>
		internal void save() {
			DSModelImpl.Instance.SaveStorageFile(this);
			foreach (DSBaseElement cdb in Children) {
				if (cdb is DSPackage)
					((DSPackage)cdb).save();

				if (cdb is DSDiagram)
					DSModelImpl.Instance.SaveStorageFile((DSDiagram)cdb);
			}
		}

		/// <summary>
		/// Root folder for top-level packages: the shared libraries support folder for libraries,
		/// otherwise the project's support folder. It stays cached until cleared.
		/// </summary>
		private string getPackageDir() {
			if (folderRelPath == null) {
				folderRelPath = IsLibrary ? IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath()
										  : IdeCoreAccess.ProjectManager.GetSupportFolderPath(Project);
			}
			return folderRelPath;
		}

		public string Project {
			get {
				return projectName;
			}
			set {
				projectName = value;
			}
		}

		public override bool IsLibrary {
			get {
				return isLibrary;
			}
		}

		/// <summary>
		/// A package without a parent package is the project root.
		/// </summary>
		public bool IsProject {
			get {
				return parentPackage == null;
			}
		}

		/// <summary>
		/// Every package keeps its data under the same default file name inside its own folder.
		/// </summary>
		public override String FileName {
			get {
				return DiagramName.DEFAULT_FILE;
			}
			set {
				throw new Exception("Thou art arrogant mortal, do not thou dare seting me name");
			}
		}

		public string QualifiedName {
			get { return getQualifiedName(); }
		}

		/// <summary>
		/// Joins names with dots from below the root downward, and the root adds nothing. Example:
		/// child a of the root yields a, and its child b yields a.b.
		/// </summary>
		internal string getQualifiedName() {
			if (parentPackage == null) {
				return "";
			} else {
				StringBuilder result = new StringBuilder(parentPackage != null ? parentPackage.getQualifiedName() : "");
				if (result.Length > 0) {
					result.Append('.');
				}
				result.Append(name);
				return result.ToString();
			}
		}

		/// <summary>
		/// Refuses to delete the root. Outside the pre-changed state it unregisters the loader,
		/// deletes the children and detaches from the parent. It then removes the data file and
		/// folder from the registry, the project and the disk, and fires a folder-deleted event.
		/// Returns true only when these disk steps finish without an IOException; in the
		/// pre-changed state nothing is done and false is returned.
		/// </summary>
		protected override bool DoDelete() {
			if (Parent == null) {
				return false;
			}

			bool result = false;
			if (!DSModelImpl.Instance.isModelPreChanged()) {
				CacheManager.Instance.unregisterLoader(this);

				DeleteChildren();
				Children.Clear();

				((DSBaseElement)Parent).RemoveChild(this);
				setParent(null);
				parentPackage = null;

				try {
					virtualfile.FileProxy sdf = virtualfile.FileRegistry.Instance.getFileProxy(GetDataFile());
					if (sdf != null) {
						virtualfile.FileRegistry.Instance.getFileChanges().registerDeletedFile(sdf);
					}
					virtualfile.FileProxy sdm = virtualfile.FileRegistry.Instance.getDirectoryProxy(Path);
					if (sdm != null) {
						sdm.Delete();
						sdm.markAsTransient(false);
						virtualfile.FileRegistry.Instance.getFileChanges().registerDeletedFile(sdm);
					}
					IIdeProject prx = ProjectManagerAccess.Instance.IdeGroup.GetProject(Project);
					if (prx != null) {
						DSUtils.FilesAndDiagrams.ExcludeFolderFromProject(prx, Path);
					}

					//Removing the package from the model is not enough,
					//the folder has to be deleted as well
					if (Directory.Exists(Path)) {
						Directory.Delete(Path, true);
					}

					FileChangeInfo fci = new FileChangeInfoImpl(new object[] {"delm", this});
					DSModelImpl.Instance.FireFolderChanged(Path, FileChangeKind.Deleted, fci);
					result = true;
				} catch (IOException ioe) {
					GlobalLog.Instance.Trace(80, "Host error", "DSModel", this, "DSPackage.Delete failed to delete folder",
						"Failed to delete disk folder: {0}", Path);
					GlobalLog.Instance.TraceException("DSModel", this, ioe);
				}
			}
			return result;
		}

		private void DeleteChildren() {
			// Iterates over a copy, since deleting an element can remove it from Children (see
			// HandleDeletedElements).
			IList list = new ArrayList(Children);
			foreach(IDSElement de in list) {
				de.Delete();
			}
		}

		/// <summary>
		/// Besides linking, rebuilds the uid from the new parent's project and the qualified name
		/// with location src, then rehashes the cache by Id. A null parent only clears the link.
		/// </summary>
		internal override void setParent(DSBaseElement parent) {
			base.setParent(parent);
			if (parent == null) {
				parentPackage = null;
				return;
			}
			parentPackage = (DSPackage) parent;
			if (name != null) {
				string parentPackageName = ((DSPackage)parent).getQualifiedName();
				string packageQualifiedName = parentPackageName == "" ? name : parentPackageName + "." + name;
				Uid = getUniquePackageName(((DSPackage) parent).Project, packageQualifiedName, "src");
				CacheManager.Instance.rehash(Id);
			}
		}

		/// <summary>
		/// Rejects invalid file names, and always allows the root. For other packages, if the data
		/// file exists the user must confirm overwriting the project files found under the folder.
		/// The name is also refused if a file or folder of that name already exists in the parent
		/// folder. Any exception during the checks yields false.
		/// </summary>
		public override bool CanSetName(string name) {
			bool result = true;
			if (!DSUtils.FilesAndDiagrams.validateFilename(name)) {
				return false;
			}
			if (IsProject) {
				return true;
			}
			string fileName = GetDataFile();

			//Check if folder, subfolder(s) or file(s) would be overwritten
			try {
				if (File.Exists(fileName)) {
					ArrayList tempFiles = new ArrayList();
					ArrayList tempFolders = new ArrayList();
					getSubItemsNames(String.Empty, Path, tempFolders, tempFiles);

					if (!DSModelImpl.Instance.displayOverwriteConfirmDialog(tempFiles)) {
						result = false;
					}
				}

				if (result) {
					string newPath = System.IO.Path.Combine(((DSPackage) ParentImpl).Path, name);
					if (Directory.Exists(newPath) || File.Exists(newPath)) {
						result = false;
					}
				}

			} catch(Exception) {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Recursively collects every folder path and every project file under path, relative to
		/// parentKey. Example: parentKey C:\p and folder C:\p\a\b give the entry a\b. With an empty
		/// parentKey, the full paths are kept.
		/// </summary>
		private void getSubItemsNames(string parentKey, string path, ArrayList foldersList, ArrayList filesList) {
			foldersList.AddRange(getFiles(parentKey, new string[] { path }));
			filesList.AddRange(getFiles(parentKey, getProjectFiles(path)));

			foreach (string dir in Directory.GetDirectories(path)) {
				getSubItemsNames(parentKey, dir, foldersList, filesList);
			}
		}

		/// <summary>
		/// Keeps only those files in the folder that the supported project contains.
		/// </summary>
		private string[] getProjectFiles(string path) {
			string[] filesForPath = Directory.GetFiles(path);
			ArrayList projectItemsList = new ArrayList(filesForPath.Length);
			IIdeProject prx = ProjectManagerAccess.Instance.SupportedGroup.GetProject(Project);
			foreach (string file in filesForPath) {
				if (prx.Contains(file)) {
					projectItemsList.Add(file);
				}
			}
			return (string[])projectItemsList.ToArray(typeof(string));
		}

		/// <summary>
		/// Returns true as soon as any entry, joined to baseDir, exists as a file or folder; an
		/// empty collection gives false.
		/// </summary>
		private bool checkFilesOrDirs(string baseDir, ICollection files) {
			bool exists = false;
			foreach (string file in files) {
				string subPath = System.IO.Path.Combine(baseDir, file);
				if (File.Exists(subPath) || Directory.Exists(subPath)) {
					exists = true;
					break;
				}
			}
			return exists;
		}

		/// <summary>
		/// Cuts parentKey off by length without comparing, so each path must be at least that long;
		/// leading separators are then trimmed.
		/// </summary>
		private ICollection getFiles(string parentKey, string[] fileSubPaths) {
			ArrayList result = new ArrayList();
			foreach (string fileSubPath in fileSubPaths) {
				result.Add(fileSubPath.Substring(parentKey.Length).TrimStart(System.IO.Path.DirectorySeparatorChar));
			}
			return result;
		}

		public override void setProperty(string propertyName, string propertyValue) {
			bool result = false;

			// Only a real name change takes the rename path; other properties and an unchanged
			// name go straight to the base class.
			if("$name".Equals(propertyName) && getName() != propertyValue) {
				// pn and pp are restored in finally. pn takes the new name only after setName
				// succeeds, so a failed rename puts the old name and project back.
				string pn = name;
				string pp = projectName;

				oldPath = Path;
				oldDataFilePath = GetDataFile();

				// Unregistered under the old uid here, and registered again under the final uid in
				// finally.
				CacheManager.Instance.unregisterLoader(this);

				try {
					// References to this package and to its default diagram are looked up by the
					// old uid before it changes, so they can be given the new qualified name
					// afterwards.
					IEnumerable oldAllImpMappings = DSModelImpl.Instance.FindReferencesByOrigin(Uid);

					//store old default diagram uid to find "foreign" references on the old diagram
					string oldDiagramUid = null;
					foreach (IDSElement elem in Children) {
						if (elem is IDSDiagram && elem.getProperty("$defaultDiagram") != null) {
							oldDiagramUid = elem.Uid;
						}
					}

					IEnumerable oldAllDiagramImpMappings = null;
					if (oldDiagramUid != null)
						oldAllDiagramImpMappings = DSModelImpl.Instance.FindReferencesByOrigin(oldDiagramUid);

					// For the root, the project name follows the package name; the old one is kept
					// for RenameProjectReferences.
					if (IsProject) {
						oldProjectName = projectName;
						projectName = propertyValue;
					}

					// Runs while oldPath still points at the old folder and before the name
					// changes.
					setFileProperty();
					name = propertyValue;

					// The uid is rebuilt from the new name, so setName and the moved files see the
					// new identity.
					Uid = getUniquePackageName(Project, getQualifiedName(), getLocation());
					CacheManager.Instance.rehash(Id);

					if (setName(propertyValue)) {
						base.setProperty(propertyName, propertyValue);
						pn = propertyValue;

						foreach (string sid in oldAllImpMappings) {
							DSDiagramElement fo = (DSDiagramElement)DSModelImpl.Instance.FindByUid(sid);
							if (fo != null) {
								GlobalLog.Instance.Trace(5, "Info", "DSModel", this, "Package rename",
									"Notifying of change: reference to {0} in file {1}", fo.OriginUid, fo.Storage.GetDataFile());
								// Each referencing element gets the new qualified name and is
								// marked changed.
								fo.setProperty("@__package_fqn", getQualifiedName());
								DSModelImpl.Instance.registerChanged(fo, false);
							}
						}

						if (oldAllDiagramImpMappings != null) {
							foreach (string sid in oldAllDiagramImpMappings) {
								DSDiagramElement fo = (DSDiagramElement)DSModelImpl.Instance.FindByUid(sid);
								if (fo != null) {
									GlobalLog.Instance.Trace(5, "Info", "DSModel", this, "Package rename",
										"Notifying of change: reference to {0} in file {1}", fo.OriginUid, fo.Storage.GetDataFile());
									fo.setProperty("@__package_fqn", getQualifiedName());
									DSModelImpl.Instance.registerChanged(fo, false);
								}
							}
						}

						result = true;
					} else {
						result = false;
					}
				} finally {
					// Reset to pn, which is the new name on success and the old one on failure;
					// the uid is then rebuilt from the name that remains.
					name = pn;
					if (!result) {
						projectName = pp;
					}
					Uid = getUniquePackageName(Project, getQualifiedName(), getLocation());
					CacheManager.Instance.rehash(Id);
					if (!result) {
						rollBackRename();
					}
					// A new loader for the current data file is registered under the final uid
					// without loading the file.
					unified.UnifiedDiagramDataLoader storeLoader = unified.PersistenceFactory.getDiagramLoader(this, GetDataFile(), false);
					CacheManager.Instance.registerLoader(Uid, storeLoader);
					// Non-root packages announce the rename as removal of the old folder plus
					// addition of the new one.
					if (!IsProject) {
						FileChangeInfo fci = new FileChangeInfoImpl(new object[] {"delm", this});
						DSModelImpl.Instance.FireFolderChanged(oldPath, FileChangeKind.Deleted, fci);
						DSModelImpl.Instance.FireFolderChanged(Path, FileChangeKind.Added, fci);
					}
				}
			} else {
				base.setProperty(propertyName, propertyValue);
			}
		}

		/// <summary>
		/// The root gets a project uid keyed by the library flag; other packages get a package uid
		/// built from qualified name and location.
		/// </summary>
		private string getUniquePackageName(String prjName, String fqName, String pkgLocation) {
			string resultUid = null;
			if (parentPackage == null) {
				resultUid = UniqueNameUtil.buildProjectPUIN(Project, IsLibrary);
			} else {
				resultUid = UniqueNameUtil.buildPackagePUIN(Project, fqName, pkgLocation);
			}
			return resultUid;
		}

		/// <summary>
		/// $name, $Path and $file are answered here; any other key goes to the base class.
		/// </summary>
		public override string getProperty(String propertyName) {
			string result = null;
			switch (propertyName) {
				case "$name":
					result = getName();
					break;
				case "$Path":
					result = FullPath;
					break;
				case "$file":
					result = GetDataFile();
					break;
				default:
					result = base.getProperty(propertyName);
					break;
			}
			return result;
		}

		/// <summary>
		/// Location segment used in package uids: src for project packages, lib for libraries.
		/// </summary>
		public string getLocation() {
			return !IsLibrary ? "src" : "lib";
		}

		public override ICollection GetChildElements() {
			if (Parent == null) {
				IIdeProject prx = ProjectManagerAccess.Instance.SupportedGroup.GetProject(Project);
				if (prx != null) {
					object tempFiles = ((VFS.PlatformProject)prx).Files;
				}
			}

			// Children are discovered from disk before the base collection is returned.
			startupChildren();
			return base.GetChildElements();
		}

		#region Startup
		/// <summary>
		/// For each file in the given folders that has no loader yet, creates one and registers it
		/// under the file's uid converted to a view uin; files without a uid are skipped. An
		/// exception ends the scan silently, and the flag is set anyway, so the scan is not
		/// retried.
		/// </summary>
		private void startupPreDiagrams(string[] dirs) {
			if (!childrenInitDone) {
				try {
					foreach (string dir in dirs) {
						foreach (string file in Directory.GetFiles(dir)) {
							unified.UnifiedDiagramDataLoader d = CacheManager.Instance.getLoaderByPath(file);
							if (d == null) {
								d = unified.PersistenceFactory.getDiagramLoader(file);
								string uid = d.getUid();
								if (uid != null) {
									CacheManager.Instance.registerLoader(DSUtils.UinHelper.getUin(uid, "view"), d);
								}
							}
						}
					}
				} catch (Exception) {
				}
			}
			childrenInitDone = true;
		}

		/// <summary>
		/// Scans the package folder. Each subfolder in the project, or every subfolder when the
		/// project is unknown, becomes a child package. Each file is loaded as storage: default
		/// diagrams are included in the project, and other diagram files the project lacks are
		/// unlinked. An unreadable folder is logged and the scan stops.
		/// </summary>
		private void startupChildren() {
			if (!renamingInProgress) {
				IIdeProject prx = ProjectManagerAccess.Instance.SupportedGroup.GetProject(Project);

				string pk = Path;
				string[] ds = null;
				string[] fs = null;
				try {
					fs = Directory.GetFiles(pk);
					ds = Directory.GetDirectories(pk);
				} catch (IOException ie) {
					GlobalLog.Instance.TraceException("DSModel", this, ie);
					return;
				}

				for (int i = 0; i < ds.Length; i++) {
					if(prx == null || DSUtils.FilesAndDiagrams.ContainsFolder(prx, ds[i])) {
						string s = ds[i].TrimEnd(System.IO.Path.DirectorySeparatorChar);
						// Example: a folder path ending in \a\b gives the short name b.
						string shortname = s.Substring(s.LastIndexOf(System.IO.Path.DirectorySeparatorChar)).Trim(System.IO.Path.DirectorySeparatorChar);
						string nsname = DSUtils.PathConversion.pathToQualifiedName(s, Project, IsLibrary);
						string loc = (IsLibrary) ? "lib" : "src";
						string uin = UniqueNameUtil.buildPackagePUIN(Project, nsname, loc);
						// A package whose uin is already known is skipped, so repeated scans do
						// not duplicate children.
						if (DSModelImpl.Instance.FindByUid(uin) == null) {
							DSPackage newPkg = (DSPackage)DSModelImpl.Instance.CreatePackage(this, shortname, uin, Project, IsLibrary);
							if (!Children.Contains(newPkg)) {
								AddChild(newPkg, null, false);
							}
						}
					}
				}

				for (int i = 0; i < fs.Length; i++) {
					string file = fs[i];
					FileStorage fsgr = (FileStorage) DSModelImpl.Instance.LoadStorage(file, this, false, false);
					if (fsgr is IDSDiagram) {
						if (fsgr.getProperty("$defaultDiagram") != null) {
							DSUtils.FilesAndDiagrams.IncludeDiagramFileInProject(fsgr, true);
						} else if (prx != null) {
							if (!prx.Contains(file)) {
								fsgr.Unlink();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// After a rename, recomputes each child package's paths and rehashes its cache entry.
		/// </summary>
		private void cascadeDownChildPackages() {
			foreach (DSBaseElement cdb in Children) {
				if (cdb is IDSPackage) {
					DSPackage pkg = (DSPackage)cdb;
					pkg.updateRelativePaths();
					CacheManager.Instance.rehash(pkg.Id);
				}
			}
		}
		#endregion

		internal String getName() {
			return name;
		}

		/// <summary>
		/// Prepares a rename. It turns off notifications and change tracking, which
		/// cascadeUpProject or rollBackRename turn back on, and marks the old folder deleted in the
		/// registry. It then collects the files that move with the package, updates their
		/// localization and calls renderFileInclusion with false for the child diagram uins. The
		/// move flag is cleared even if these steps throw.
		/// </summary>
		private void setFileProperty() {
			DSModelImpl.Instance.disableNotificationListener();
			DSModelImpl.Instance.setChangeTracking(false);

			ProjectManagerAccess.Instance.SupportedGroup.GetProject(Project);

			virtualfile.FileRegistry reg = virtualfile.FileRegistry.Instance;
			reg.getDirectoryProxy(oldPath).Delete();
			reg.getFileChanges().registerDeletedFile(reg.getDirectoryProxy(oldPath));

			try {
				DSModelImpl.Instance.setMoveInProgress(true);
				System.Collections.ArrayList pkgdp = new ArrayList();
				System.Collections.IList childdiagramuins = DSUtils.FilesAndDiagrams.getFilesToMove(Uid, oldPath, pkgdp);
				DSUtils.Move.updateFilesLocalization(pkgdp);

				DSUtils.FilesAndDiagrams.renderFileInclusion(childdiagramuins, false);
			} finally {
				DSModelImpl.Instance.setMoveInProgress(false);
			}
		}

		/// <summary>
		/// Warns that folders were copied. Literal \n sequences in the resource text become line
		/// breaks, and the rename error message is appended.
		/// </summary>
		private void reportCopyError(string message) {
			IIdeService screen = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
			string warning = ResManager.CallerResourceProvider().GetString("warning.folders_were_copied");
			string warningTitle = ResManager.CallerResourceProvider().GetString("warning");
			screen.ShowErrorMessageBox(warningTitle, warning.Replace("\\n", "\n") + message);
		}

		/// <summary>
		/// Re-includes the old folder in the project and its files, then turns notifications and
		/// change tracking back on.
		/// </summary>
		private void rollBackRename() {
			IIdeProject prx = ProjectManagerAccess.Instance.SupportedGroup.GetProject(Project);
			prx.IncludeFolder(oldPath);

			DSUtils.FilesAndDiagrams.renderFileInclusion(oldPath, true);

			DSModelImpl.Instance.enableNotificationListener();
			DSModelImpl.Instance.setChangeTracking(true);
		}

		/// <summary>
		/// renames actual package folder on the disk
		/// </summary>
		/// <param name="newPath">new name/path for the folder</param>
		/// <param name="oldpath">current path of the folder</param>
		/// <returns>true, if rename was successful</returns>
		private bool renameToFolder(string newPath, string oldpath) {
			// Tries the project's single-step rename first. If that throws, it recreates the
			// folder tree, copies each file (the old files stay), includes the new folder and
			// shows a warning. A failure in this fallback returns false, and notifications are off
			// throughout.
			bool result = false;

			//relocate children and all files and folders below
			IIdeProject prx = ProjectManagerAccess.Instance.SupportedGroup.GetProject(Project);

			ArrayList fileEntries = new ArrayList();
			ArrayList folderEntries = new ArrayList();
			// Entries are kept relative to oldpath, so they can be joined again under newPath.
			getSubItemsNames(oldpath, oldpath, folderEntries, fileEntries);

			try {
				DesignModelAccess.Model.disableNotificationListener();
				//try to use a single operation
				prx.RenameFolder(oldpath, new DirectoryInfo(newPath).Name);

				result = true;
			} catch (Exception renameError) {
				//did not succeed to move folder, fall back to recreate method
				//attempt to perform manual operation
				try {
					foreach (string folder in folderEntries) {
						string fullTgt = System.IO.Path.Combine(newPath, folder);
						Directory.CreateDirectory(fullTgt);
					}

					foreach (string file in fileEntries) {
						string fullSrc = System.IO.Path.Combine(oldpath, file);
						string fullTgt = System.IO.Path.Combine(newPath, file);
						File.Copy(fullSrc, fullTgt);
					}

					prx.IncludeFolder(newPath);

					result = true;

					reportCopyError(renameError.Message);
				} catch (Exception) {
					//ok, no luck			
					result = false;
				}
			} finally {
				DesignModelAccess.Model.enableNotificationListener();
			}
			return result;
		}

		/// <summary>
		/// Finishes a successful rename: drops loaders under the path, re-includes its files and
		/// turns notifications and change tracking back on.
		/// </summary>
		private void cascadeUpProject(string path) {
			CacheManager.Instance.unregisterLoaders(path);

			DSUtils.FilesAndDiagrams.renderFileInclusion(path, true);

			DSModelImpl.Instance.enableNotificationListener();
			DSModelImpl.Instance.setChangeTracking(true);
		}

		/// <summary>
		/// For the root, the new path is the support folder of the already renamed project; for
		/// other packages it is the new name under the parent's folder. After a successful move it
		/// moves the data file content, forces an edit query on the new file and updates paths down
		/// the tree. For the root it also updates project references. Returns false when the move
		/// fails or an IOException occurs.
		/// </summary>
		protected bool setName(string newName) {
			string newPath = null;
			if (IsProject) {
				newPath = IdeCoreAccess.ProjectManager.GetSupportFolderPath(Project);
			} else {
				newPath = System.IO.Path.Combine((parentPackage == null) ? IdeCoreAccess.ProjectManager.GetSupportFolderPath(Project) : parentPackage.Path, newName);
			}
			bool result = false;
			try {
				renamingInProgress = true;

				// Cleared so that Path gives the new location once the folder has moved.
				relPath = null;
				if (IsProject) {
					folderRelPath = null;
				}

				//rename folder on the disk
				if (renameToFolder(newPath, oldPath)) {
					renamingInProgress = false;

					virtualfile.FileRegistry reg = virtualfile.FileRegistry.Instance;
					reg.getFileChanges().registerDeletedFile(reg.getDirectoryProxy(oldPath));
					reg.createDirectoryProxy(Path);
					reg.getFileChanges().registerNewFile(reg.getDirectoryProxy(Path));

					string dataFile = GetDataFile();
					ProjectManagerAccess.Instance.IdeGroup.GetProject(Project);

					string oldDatafileName = System.IO.Path.GetFileName(oldDataFilePath);
					System.IO.Path.Combine(Path, oldDatafileName);
					// Reads the old data file's content and removes its proxy, then writes the
					// content into a fresh proxy at the new path. A transient proxy already at
					// that path is removed first.
					virtualfile.FileProxy oldFileProxy = reg.getFileProxy(oldDataFilePath);
					string oldDatafileContent = null;
					if(oldFileProxy != null) {
						oldDatafileContent = oldFileProxy.GetContent();
						oldFileProxy.DeleteInternal();
					}

					virtualfile.FileProxy newFileProxy = reg.getFileProxy(dataFile);
					if ((newFileProxy != null) && (newFileProxy.isTransient())) {
						virtualfile.FileRegistry.Instance.removeProxy(newFileProxy);
					}
					newFileProxy = reg.createFileProxy(dataFile);
					newFileProxy.setContent(oldDatafileContent);

					IIdeService ss = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
					QueryEditFlags eq = QueryEditFlags.ForceEdit_NoPrompting;
					QueryEditResultFlags rf;
					// Forces an edit query on the new data file without prompting.
					ss.QEQS_QueryEditFile(dataFile, eq, true, out rf);

					//relocate children and all files and folders below
					updateRelativePaths();
					reg.getFileChanges().registerDeletedFile(reg.getFileProxy(oldDataFilePath));
					reg.getFileChanges().registerNewFile(reg.getFileProxy(dataFile));

					result = true;

					if (IsProject) {
						DSModelImpl.Instance.RenameProjectReferences(oldProjectName, newName);
					}

					//relocate all children packages
					cascadeDownChildPackages();

					//update folders for all children packages
					cascadeUpProject(newPath);
				}
			} catch (IOException se) {
				GlobalLog.Instance.TraceException("DSModel", this, se);
				result = false;
			} catch (UnauthorizedAccessException uae) {
				GlobalLog.Instance.TraceException("DSModel", this, uae);
			}
			return result;
		}

		/// <summary>
		/// Returns the first cached child diagram that carries $defaultDiagram, or null. Only
		/// children already loaded are checked.
		/// </summary>
		public IDSDiagram DefaultDiagram {
			get {
				IDSDiagram defaultDiagram = null;
				foreach (object el in GetCachedChildElements()) {
					if (el is IDSDiagram) {
						IDSDiagram dgr = (IDSDiagram)el;
						if (dgr.getProperty("$defaultDiagram") != null) {
							defaultDiagram = dgr;
							break;
						}
					}
				}
				return defaultDiagram;
			}
		}

		/// <summary>
		/// Every overload delegates to CreateElement: the uid forms pass no metaclass, the
		/// metaclass forms pass no uid, and the shorter forms add no anchor.
		/// </summary>
		public IDSDiagramElement CreateNode(IDSElement parent, string uid) {
			return CreateElement(parent, uid, null, false, false, null, false);
		}

		public IDSDiagramElement CreateNode(IDSElement parent, string uid, IDSElement anchor, bool before) {
			return CreateElement(parent, uid, null, false, false, anchor, before);
		}

		public IDSDiagramElement CreateNode(string metaclass, IDSElement parent, IDSElement anchor, bool before) {
			return CreateElement(metaclass, parent, false, false, anchor, before);
		}

		public IDSDiagramElement CreateNode(string metaclass, IDSElement parent) {
			return CreateNode(metaclass, parent, null, false);
		}

		public override bool isDirty() {
			return hasChanged;
		}

		public override void setDirty(bool flag, bool fileToo) {
			hasChanged = flag;
		}

		/// <summary>
		/// A deleted element that still has a uid is removed from the cache and the loader table.
		/// Then the inverse of registerFile is passed to registerDeleted, this package is marked
		/// changed, and a detached diagram element is dropped from Children.
		/// </summary>
		protected override void HandleDeletedElements(DSBaseElement objSender, bool registerFile) {
			if (objSender.Uid != null) {
				GlobalLog.Instance.Trace(70, "Logic error", "DSModel",
					this, "DSPackage.HandleDeletedElements", "objSender has non-null uid: {0}, removing it from cache", objSender.Uid);
				CacheManager.Instance.remove(objSender.Uid);
				CacheManager.Instance.unregisterLoader(objSender.Uid);
			}

			DSModelImpl.Instance.registerDeleted(objSender, !registerFile);

			DSModelImpl.Instance.registerChanged(this, false);

			if (objSender is DSDiagramElement) {
				DSDiagramElement elem = (DSDiagramElement) objSender;
				if (elem.Parent == null) {
					Children.Remove(elem);
				}
			}
		}

		/// <summary>
		/// After an element's id changes, its cache entry is rehashed and its loader unregistered.
		/// </summary>
		protected override void HandleSetIdElements(DSBaseElement objSender) {
			CacheManager.Instance.rehash(objSender.Uid);
			CacheManager.Instance.unregisterLoader(objSender.Uid);
		}

		public override string GetDataFile() {
			return DSUtils.FilesAndDiagrams.GetDiagramDataFile((IDSPackage)this);
		}

		public override object accept(IDSVisitor visitor) {
			return visitor.visitPackage(this);
		}

		/// <summary>
		/// Hashes by uid when one is set, matching Equals, which compares uids.
		/// </summary>
		public override int GetHashCode() {
			if (Uid == null)
				return base.GetHashCode();

			return Uid.GetHashCode();
		}

		public override bool Equals(object obj) {
			return obj is DSPackage
					&& Uid.Equals(((DSPackage) obj).Uid);
		}

		/// <summary>
		/// Moves a package's folder under this package: it excludes the old folder from the
		/// project, moves it on disk, includes the new one and updates the child's paths. An
		/// IOException yields false. Notifications are turned back on in both cases.
		/// </summary>
		public bool scavengePackage(DSPackage packageChild) {
			bool success = false;

			string oldPackagePath = packageChild.Path;
			string childPackageName = packageChild.getName();

			string newPackagePath = System.IO.Path.Combine(this.Path, childPackageName);
			DSModelImpl.Instance.disableNotificationListener();
			try {
				IIdeProject prx = ProjectManagerAccess.Instance.IdeGroup.GetProject(Project);
				if (prx != null) {
					DSUtils.FilesAndDiagrams.ExcludeFolderFromProject(prx, oldPackagePath);
				}

				System.IO.Directory.Move(oldPackagePath, newPackagePath);

				if (prx != null) {
					prx.IncludeFolder(newPackagePath);
				}

				packageChild.updateRelativePaths();

				success = true;
			} catch (IOException) {
			} finally {
				DSModelImpl.Instance.enableNotificationListener();
			}

			return success;
		}

		/// <summary>
		/// Tries the base name plus 1, 2, and so on in the parent's folder until no file or folder
		/// has that name. Example: if base1 exists and base2 does not, base2 is returned.
		/// </summary>
		private string getDefaultName() {
			StringBuilder idn = new StringBuilder(DEFAULT_PACKAGE_BASE_NAME);

			string st;
			string id;
			int dc = 1;
			do {
				id = DEFAULT_PACKAGE_BASE_NAME + dc++;
				st = System.IO.Path.Combine(((IDSPackage)this.Parent).Path, id);
			} while (System.IO.File.Exists(st) || System.IO.Directory.Exists(st));

			return id;
		}
	}
}
