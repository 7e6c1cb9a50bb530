/*
 * Keeps one FileProxy per path and ties the proxies to undo handling and to file-change listeners.
 * createFileProxy and createDirectoryProxy reuse an existing proxy, re-registering it as new when
 * its item has vanished from disk, and append each file proxy to its directory proxy's list.
 * Between startDeletingOfFilesUndo and finishDeleteFilesUndo, which UndoProvider calls around each
 * undo, notifyChange folds events into four sets that are replayed at the end; otherwise it calls
 * the handlers directly. unavailableFilesList holds paths being deleted so FileProxy.save and
 * Create skip them.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.virtualfile {
	using System;
	using System.IO;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.OpenAPI3.ServiceProvider;
	using Elrevia.Together.InternalAPI.Undo;
	using Elrevia.Together.OpenAPI3.Resources;
	using Elrevia.Together.OpenAPI3.IDECore;
	using Elrevia.Together.OpenAPI3.IDECore.Project;

	public class FileRegistry {
		private static FileRegistry instance = null;
		private static IList EMPTY_LIST = new ArrayList(0);

		/// <summary>
		/// Created on first access.
		/// </summary>
		public static FileRegistry Instance {
			get {
				FileRegistry result;

				if (instance == null) {
					instance = new FileRegistry();
				}
        
				result = instance;
				return result;
			}	
		}

		/// <summary>
		/// Adds a file watcher for the model folder of each supported project; folderWatchers is
		/// assigned first because addFilesystemWatcher stores into it.
		/// </summary>
		private FileRegistry() {
			folderWatchers = new Hashtable();
			IIdeProjectEnumerator en = IdeCoreAccess.ProjectManager.SupportedGroup.ProjectEnumerator;
			while(en.MoveNext()) {
				IIdeProject prj = en.CurrentProject;
				string absPath = DSUtils.PathConversion.relativeSolutionPathToAbsoluteModelPath(prj.Folder);
				addFilesystemWatcher(absPath);
			}
		}


		/// <summary>
		/// Handler for FileContentChanged notification.
		/// </summary>
		FileContentChanged fileContentChanged;
		// shortcuts to file proxies
		Hashtable dirsByDirs = new Hashtable();
		/// <summary>
		/// Keyed by the path as given, so lookups are case-sensitive, while filesByFiles uses
		/// lower-cased keys; dirsByDirs maps a directory proxy object to the list of its file
		/// proxies.
		/// </summary>
		Hashtable directoryProxiesByFiles = new Hashtable();
		Hashtable filesByFiles = new Hashtable();

		/// <summary>
		/// Proxy for UndoProvider
		/// </summary>
		UndoProvider undoProvider;

		/// <summary>
		/// Non-null only during undo; addedFilesWhenDeletingRedoing being non-null is what
		/// isUndoCommandsProcessing tests.
		/// </summary>
		Hashset addedFilesWhenDeletingRedoing;
		Hashset deletedItemsWhenDeletingRedoing;
		Hashset modifiedFilesWhenDeletingUndoing;
		Hashset addedDirWhenDeletingRedoing;
		/// <summary>
		/// Keeps track of added filesystem watchers.
		/// </summary>
		Hashtable folderWatchers;

		/// <summary>
		/// Lower-cased paths being deleted; directory entries end with a separator.
		/// </summary>
		Hashset unavailableFilesList = new Hashset();
		Hashset undeleteAbleFileListings = new Hashset();
		/// <summary>
		/// Watches the lower-cased path and its subfolders for changes to names matching "*.tx*".
		/// Hashtable.Add throws if a watcher for the same path, in any case, already exists.
		/// </summary>
		public void addFilesystemWatcher(string path) {
			FileSystemWatcher watcher = new FileSystemWatcher(path.ToLower(), "*.tx*");
			watcher.IncludeSubdirectories = true;
			watcher.Changed += new FileSystemEventHandler(watcherEventHandler);
			watcher.EnableRaisingEvents = true;
			folderWatchers.Add(path.ToLower(), watcher);
		}

		public void removeFilesystemWatcher(string path) {
			FileSystemWatcher fsw = folderWatchers[path.ToLower()] as FileSystemWatcher;
			if (fsw != null) {
				fsw.EnableRaisingEvents = false;
				fsw.Dispose();
				folderWatchers.Remove(path.ToLower());
			}
		}

		/**
		* Creates a new file proxy as a child of the directory proxy
		*/
		public FileProxy createFileProxy(string path) {
			// Lookup ignores case. A cached proxy whose file is gone is reset and registered as
			// new and dirty so the next save recreates it.
			string lower = path.ToLower();
			FileProxy proxy;
			if (filesByFiles[lower]!=null) {
				proxy = filesByFiles[lower] as FileProxy;
				if(!System.IO.File.Exists(path)) {
					proxy.deleteFromRegistry();
					FileRegistry.Instance.getFileChanges().registerNewFile(proxy);
					proxy.setDirtyContent(true);
				}
				return proxy;
			}
			FileProxy file = null;
			try
			{
                file = new FileProxy(path, false);
			}
			catch(IOException ioe)
			{
				// A constructor IOException is logged, and null is returned below.
				GlobalLog.Instance.TraceException("DSModel", this, ioe);
			}
			if (file == null) {
				GlobalLog.Instance.Trace(80, "Host error" , "FileRegistry", this, 
					"FileProxy creation failed", "Could not create file proxy for path={0}", path);
				return null;
			}
            filesByFiles.Add(lower, file);
			// The directory proxy is found, or created, by the folder's full name taken from
			// FileInfo.
			FileProxy directory = directoryProxiesByFiles[file.Directory] as FileProxy;

			if (directory == null) {
				directory = createDirectoryProxy(file.Directory);
			}
        
			IList files = (IList) dirsByDirs[directory];
			files.Add(file);
			return file;
		}

		/**
		* Creates a new directory proxy that is to hold the file descriptions
		*/
		public FileProxy createDirectoryProxy(string path) {
			// An existing proxy whose folder is gone is reset and recreated on disk through
			// forceModification. A new proxy is built only when no file has that path, and its
			// constructor creates the folder; any exception returns null.
			FileProxy directory;
			if (directoryProxiesByFiles[path]!=null) {
				directory = directoryProxiesByFiles[path] as FileProxy;
				if(!System.IO.Directory.Exists(path)) {
					directory.deleteFromRegistry();
					directory.forceModification();
					FileRegistry.Instance.getFileChanges().registerNewFile(directory);
				}
				return directory;
			}
			FileProxy result = null;
			try {
				if(!System.IO.File.Exists(path)) {
					result = new FileProxy(path, true);
					directoryProxiesByFiles[path] = result;
					IList directoryContent = dirsByDirs[path] as IList;
					if (directoryContent == null) {
						dirsByDirs[result] = new ArrayList();
					}
				}
			} catch (Exception) {}
			return result;
		}

		/**
		* Unregisteres the IFile offered by the Host
		*/
		public void forgetProxy(FileProxy proxy) {
			// Pending content is written before the proxy leaves the current FileChanges.
			proxy.save();
			proxy.unregisterContentChangeAware();
		}

		internal void removeProxy(FileProxy proxy) {
			proxy.deleteFromRegistry();
		}

		/**
		* Removes all IFile proxies
		*/
		public void totalReset() {
			// Drops all proxies, protected paths, watchers and handlers; the undo sets are left as
			// they are.
			directoryProxiesByFiles = new Hashtable();
			dirsByDirs = new Hashtable();
			filesByFiles = new Hashtable();
			unavailableFilesList = new Hashset();
			foreach (object o in folderWatchers.Values) {
				((FileSystemWatcher) o).Dispose();
			}
			folderWatchers = new Hashtable();
			fileContentChanged = null;
		}

		public FileProxy getFileProxy(string path) {
			if(path!=null) {
				return filesByFiles[path.ToLower()] as FileProxy;
			}
			return null;
		}

		public FileProxy getDirectoryProxy(String path) {
			return directoryProxiesByFiles[path] as FileProxy;
		}

		/// <summary>
		/// Unknown paths get the shared empty list.
		/// </summary>
		public IList getDirectoryList(string path) {
			FileProxy result = directoryProxiesByFiles[path] as FileProxy;
			if (result != null) {
				return dirsByDirs[result] as IList;
			}
			return EMPTY_LIST;
		}

		internal void setUndoProvider(UndoProvider provider) {
			undoProvider = provider;
		}

		internal FileChanges getFileChanges() {
			
			// Null until an UndoProvider has registered.
			return ( (undoProvider!=null)? undoProvider.getCurrentFileChanges() : null);
		}

		/// <summary>
		/// During undo the sets compute a net effect: a file added and then deleted in the same
		/// undo ends in no set; a file deleted and then added becomes a Changed entry; a Changed
		/// event is kept unless the file was added during this undo.
		/// </summary>
		internal void notifyChange(FileProxy proxy, FileChangeKind kind) {
			if (addedFilesWhenDeletingRedoing == null) {
				FileContentChanged change = fileContentChanged;
				if (change != null) {
					change(proxy, kind);
				}
			} else {
				switch (kind) {
					case FileChangeKind.Deleted:
						if (modifiedFilesWhenDeletingUndoing.Contains(proxy)) {
							modifiedFilesWhenDeletingUndoing.Remove(proxy);
						} else {
							addedFilesWhenDeletingRedoing.Remove(proxy);
							deletedItemsWhenDeletingRedoing.Add(proxy);
						}
						break;
					case FileChangeKind.Added:
						if (deletedItemsWhenDeletingRedoing.Contains(proxy)) {
							deletedItemsWhenDeletingRedoing.Remove(proxy);
							modifiedFilesWhenDeletingUndoing.Remove(proxy);
							addedFilesWhenDeletingRedoing.Add(proxy);
						} else {
							if (proxy.IsDirectory) {
								addedDirWhenDeletingRedoing.Add(proxy);
							} else {
								modifiedFilesWhenDeletingUndoing.Add(proxy);
								addedFilesWhenDeletingRedoing.Remove(proxy);
							}	
						}
						break;
					case FileChangeKind.Changed:
						if(!modifiedFilesWhenDeletingUndoing.Contains(proxy)) {
							addedFilesWhenDeletingRedoing.Add(proxy);
							deletedItemsWhenDeletingRedoing.Remove(proxy);
						}
						break;
				}
			}

		}

		internal void startDeletingOfFilesUndo() {
			addedFilesWhenDeletingRedoing = new Hashset();
			deletedItemsWhenDeletingRedoing = new Hashset();
			modifiedFilesWhenDeletingUndoing = new Hashset();
			addedDirWhenDeletingRedoing = new Hashset();
		}

		/// <summary>
		/// Replays Deleted, then added folders, then added files, then changed files, with the
		/// notification listener enabled only for the replay. The copies make the loops unaffected
		/// by handlers that call notifyChange, and the finally step ends undo mode even if a
		/// handler throws.
		/// </summary>
		internal void finishDeleteFilesUndo() {
			try {
				DSModelImpl.Instance.notifyDeleteProcessingStarted();
				Hashset deleted = new Hashset(deletedItemsWhenDeletingRedoing);
				Hashset added = new Hashset(addedDirWhenDeletingRedoing);
				Hashset files = new Hashset(modifiedFilesWhenDeletingUndoing);
				Hashset notified = new Hashset(addedFilesWhenDeletingRedoing);

				DSModelImpl.Instance.enableNotificationListener();
				foreach (FileProxy proxy in deleted) {
					fileContentChanged(proxy, FileChangeKind.Deleted);
				}

				foreach (FileProxy proxy in added) {
					fileContentChanged(proxy, FileChangeKind.Added);
				}

				foreach (FileProxy proxy in files) {
					fileContentChanged(proxy, FileChangeKind.Added);
				}

				foreach (FileProxy proxy in notified) {
					fileContentChanged(proxy, FileChangeKind.Changed);
				}
				DSModelImpl.Instance.disableNotificationListener();
				DSModelImpl.Instance.notifyDeleteProcessingFinished();

			} finally {
				addedFilesWhenDeletingRedoing = null;
				deletedItemsWhenDeletingRedoing = null;
				modifiedFilesWhenDeletingUndoing = null;
				addedDirWhenDeletingRedoing = null;
			}
		}

		internal bool isUndoCommandsProcessing() {
			return (addedFilesWhenDeletingRedoing != null);
		}

		/// <summary>
		/// Reverts each listed file whose disk time no longer matches its proxy, then clears the
		/// list.
		/// </summary>
		internal void startFileListener() {
            foreach(object item in undeleteAbleFileListings) {
                checkFileChanged(item as string);
            }
            undeleteAbleFileListings.Clear();
		}

		internal void allowProtectedFilesToChange(string filePath) {
			unavailableFilesList.Add(filePath.ToLower());
		}

		/// <summary>
		/// Matches the exact path or any path below a protected directory entry: "c:\m\pkg\"
		/// protects "c:\m\pkg\a.txt".
		/// </summary>
		internal bool deletedCommandProcessing(string path) {
			path = path.ToLower();
			bool result = unavailableFilesList.Contains(path);
			if (!result) {
				foreach (string item in unavailableFilesList) {
                    if (item.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) && path.StartsWith(item)) {
						result = true;
						break;
					}
				}
			}
			return result;
		}

		internal void removeProtectedItem(string path) {
			unavailableFilesList.Remove(path.ToLower());
		}

		private void checkFileChanged(string filePath) {
			FileProxy proxy = getFileProxy(filePath);
			if (proxy != null) {
				System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
				if (fi.LastWriteTime.Ticks != proxy.TimeStamp) {
					proxy.revert();
				}
			}
		}

		private void watcherEventHandler(object source, FileSystemEventArgs args) {
		}

		/// <summary>
		/// Registers a new file content changed handler
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void addFileContentChangedHandler (FileContentChanged handle) {
			// Synchronized methods lock on this instance while the delegate chain is changed.
			fileContentChanged += handle;
		}

		/// <summary>
		/// Unregisters a new file content changed handler
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void removeFileContentChangedHandler (FileContentChanged handle) {
			fileContentChanged -= handle;
		}
	}
}

namespace Elrevia.Together.DesignModel.DSModel.Impl.virtualfile {
	/// <summary>
	/// Called when a registered file is added, changed or deleted.
	/// </summary>
	public delegate void FileContentChanged(FileProxy proxy, FileChangeKind kind);
}
