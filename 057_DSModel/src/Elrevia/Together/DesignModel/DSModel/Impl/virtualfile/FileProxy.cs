/*
 * Caches the text of one file or directory on disk for the model layer, delays writes until save,
 * and records changes in FileRegistry's current FileChanges. GetContent reads lazily through
 * readFromFile. SetContent or the BeginWrite/EndWrite pair replace the text, and save then writes
 * or deletes the file according to the dirty and deletion flags. Once content is saved, or read
 * with no pending edits, it is released to a weak reference, so a later read may go back to disk.
 * OriginalContentContainer keeps the first non-null content it is given so undo can ask for it.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.virtualfile {
	using System;
	using System.IO;
	using System.Collections;
	using System.Text;
	using Elrevia.Together.OpenAPI3;
	using Elrevia.Together.OpenAPI3.IDECore;
	using Elrevia.Together.OpenAPI3.IDECore.Project;
	using Elrevia.Together.OpenAPI3.ServiceProvider;
	using Elrevia.Together.InternalAPI;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.IDEInterop;
	using Elrevia.Together.InternalAPI.Undo;

	public class FileProxy : IFileProxy {
		/// <summary>
		/// Current text; strongly held until released by GetContent or save, then only weakly.
		/// </summary>
		private Content fileContent = new Content();
		// tells whether the content was changed, but not saved to disk
		private bool contentChanged = false;
		// tells whether the file is flagged for deletion on the next save
		private bool originalContentRestored = false;
		/// <summary>
		/// Aliases of IOError's messages; lastError holds one of these, sometimes followed by ": "
		/// and an exception message.
		/// </summary>
		private const string IOERR_NO_ERROR = IOError.IOERR_NO_ERROR;
		private const string IOERR_CANNOT_CREATE = IOError.IOERR_CANNOT_CREATE;
		private const string IOERR_CANNOT_READ = IOError.IOERR_CANNOT_READ;
		private const string IOERR_CANNOT_WRITE = IOError.IOERR_CANNOT_WRITE;
		private const string IOERR_CANNOT_OPEN_READ = IOError.IOERR_CANNOT_OPEN_READ;
		private const string IOERR_CANNOT_OPEN_WRITE = IOError.IOERR_CANNOT_OPEN_WRITE;
		private const string IOERR_CANNOT_UNLINK = IOError.IOERR_CANNOT_UNLINK;
		/// <summary>
		/// Ticks of the file's LastWriteTime, set after each successful read or save;
		/// FileRegistry.checkFileChanged compares it with the disk to decide whether to revert.
		/// </summary>
		private long timeStamp = -1;   // last write time in file-system

		private string filePath;
		private String directory;
		private bool isDirectory;
		// string writer
		private StringBuilder writeBuffer = null;
		// tells us if there were errors during last operation
		private String lastError;
		/// <summary>
		/// Set once an edit has been reported to the parent IDE project through trackFileEdit;
		/// Create, DeleteInternal and deleteFromRegistry clear it, and save uses it to decide
		/// whether to ask the IDE before writing.
		/// </summary>
		private bool modelChangedNotification = false;
		private static int count = 0;
		private OriginalContentContainer originalContent;

		/// <summary>
		/// Each instance takes the next value of the static counter, so the first proxy built gets
		/// 1.
		/// </summary>
		private readonly int fpId = ++idCount;
		private static int idCount = 0;
		private static TextReader EMPTY_READER = new StringReader("");

		/// <summary>
		/// A directory proxy creates its directory if missing; a file proxy records its parent
		/// folder and, when the file is absent from disk, registers itself as new and stays dirty
		/// so the next save writes it.
		/// </summary>
		public FileProxy(String path, bool directory) {
			filePath = path;
			isDirectory = directory;
			setDirtyContent(false);

			// Relies on filePath already being assigned, since FilePath reads it.
			originalContent = new OriginalContentContainer(FilePath);



			if (directory) {
				this.directory = path;
				createDirectory();
			}
			else {
				FileInfo file = new FileInfo(path);
				DirectoryInfo dir = file.Directory;
				// FileInfo.Directory is null for a root path, and directory then stays null.
				if (dir != null) {
					this.directory = dir.FullName;
				}

				if(!System.IO.File.Exists(this.filePath)) {
					FileRegistry.Instance.getFileChanges().registerNewFile(this);
					setDirtyContent(true);
				}
			}
		}


		/// <summary>
		/// Forces hard writing of file/directory
		/// </summary>
		internal void forceModification() {
			// For a file, setting dirty first makes save write even unchanged content.
			if (IsDirectory)
				createDirectory();
			else {
				setDirtyContent(true);
				save();
			}
		}
		
		/// <summary>
		/// Under the libraries model support folder the directory is created only when library
		/// persistence is enabled, but the proxy is registered as new and marked dirty either way;
		/// an IOException skips both steps.
		/// </summary>
		private void createDirectory() {
			if (!System.IO.Directory.Exists(directory)) {
				try {
					if (directory.StartsWith(IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath())) {
						if (DSModelImpl.Instance.LibraryPersistenceEnabled) {
							System.IO.Directory.CreateDirectory(directory);
						}
					}
					else
						System.IO.Directory.CreateDirectory(directory);
					FileRegistry.Instance.getFileChanges().registerNewFile(this);
					setDirtyContent(true);
				} catch (System.IO.IOException) {
				}
			}
		}

		public string FilePath {
			get {
				return filePath;
			}
		}

		internal string getLocalName() {
			// Trailing separators are trimmed so that a path such as "C:\a\b\" yields "b" rather
			// than an empty name.
			return Path.GetFileName(FilePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
		}

		/// <summary>
		/// Directories have no content. The file is read when content was never set or its weak
		/// copy was collected, unless the proxy is flagged for deletion; the finally step then
		/// releases the strong copy when nothing is pending, after the return value is already
		/// taken.
		/// </summary>
		public string GetContent()
		{
			if (IsDirectory)
			{
				return null;
			}

			if (fileContent.isNeverSaved() || fileContent.hasExpired())
			{
				if (!isOriginalContentRestored())
				{
					readFromFile();
				}
			}
			try
			{
				return fileContent.getContent();
			}
			finally
			{
				if (!isContentToBeSaved())
				{
					// Keeps the first known text for undo before the strong reference is dropped.
					originalContent.saveContent(fileContent.getContent());
					fileContent.releaseContent();
				}
			}
		}
		
		/// <summary>
		/// Stores the text, records the modification and notifies listeners; the first edit since
		/// the last reset also includes the file in its IDE project while the path is protected.
		/// Unlike EndWrite, protection is removed here whether or not it was added.
		/// </summary>
		public void SetContent(string content)
		{
			setContent(content);
			FileRegistry.Instance.getFileChanges().registerModifiedFile(this);
			FileRegistry.Instance.notifyChange(this, FileChangeKind.Changed);
			try {
				if (!isModelChangedNotification()) {
					NotificationListener.Instance.addProtected(FilePath);
					trackFileEdit();
					setModelChangedNotification(true);
				}	
			}
			finally {
				NotificationListener.Instance.removeProtected(FilePath);
			}
		}
		/// <summary>
		/// Tells whether we are to track the file edit status.
		/// </summary>
		internal bool isModelChangedNotification() {
			return modelChangedNotification;
		}

		private void setModelChangedNotification(bool modelChangedNotification) {
			this.modelChangedNotification = modelChangedNotification;
		}

		/// <summary>
		/// Returns the first supported project whose support folder path is a prefix of filePath,
		/// or null when none matches.
		/// </summary>
		private IIdeProject getParentIdeProject() {
			IIdeProject project = null;
			IIdeProjectEnumerator en = ProjectManagerAccess.Instance.SupportedGroup.ProjectEnumerator;
			while (en.MoveNext()) {
				IIdeProject ideProj = en.CurrentProject;
				string supportPath = ProjectManagerAccess.Instance.GetSupportFolderPath(ideProj.Name);
				if (filePath.StartsWith(supportPath)) {
					project = ideProj;
					break;
				}
			}
			return project;
		}

		/// <summary>
		/// The guard repeats the callers' check, so a proxy is included in its project at most once
		/// per reset of the flag.
		/// </summary>
		private void trackFileEdit() {
			if (!isModelChangedNotification()) {
				IIdeProject project = getParentIdeProject();
				if (project != null) {
					if (IsDirectory) {
						project.IncludeFolder(filePath);
					} else {
						project.IncludeFile(filePath);
					}

				}
			}
		}

		/// <summary>
		/// Does nothing while the path, or a directory holding it, is being deleted. It clears the
		/// deletion flag while marking the proxy dirty, creates the item on disk, and resets the
		/// edit flag so the next edit includes it in the project again.
		/// </summary>
		public void Create()
		{
			GlobalLog.Instance.Trace(5, "Info", "DSModel", this, "FileProxy.Create()", "FileProxy.Create('{0}')", FilePath);
			if (FileRegistry.Instance.deletedCommandProcessing(FilePath))
				return;//File was delete when this commands are processed.
			NotificationListener.Instance.addProtected(FilePath); // (preventing update flags in code -> other project changed)
			try {
				setChangedAndFlaggedForDeletion(false);
				if (IsDirectory) {
					createWholeDirectory();
				}
				else {
					createFile();
				}
				setModelChangedNotification(false);
				FileRegistry.Instance.notifyChange(this, FileChangeKind.Added);	
			}
			finally {
                NotificationListener.Instance.removeProtected(FilePath);
			}
		}

		/// <summary>
		/// During undo processing the proxy is reset only after notifyChange, so the undo sets see
		/// the deletion first.
		/// </summary>
		public void Delete() {
			DeleteInternal();
			if (IsDirectory) {
    			DSModelImpl.Instance.FireFolderChanged(FilePath, FileChangeKind.Deleted, FileChangeInfoImpl.EMPTY_INFO);
			}
			FileRegistry.Instance.notifyChange(this, FileChangeKind.Deleted);
			if (FileRegistry.Instance.isUndoCommandsProcessing()) {
				deleteFromRegistry();
			}
		}

		/// <summary>
		/// Clears only the deletion flag; the dirty flag keeps its value.
		/// </summary>
		public void PrepareForUndo() {
			originalContentRestored = false;
		}

		/// <summary>
		/// Deletes at once rather than at save. The path is marked unavailable in FileRegistry,
		/// with a trailing separator for directories, until the finally step removes it.
		/// </summary>
		public void DeleteInternal() {
			// When the content was released and collected, the file is read again so the original
			// text is kept for undo before it is cleared; readFromFile runs only if the first two
			// checks hold.
			if (!originalContent.isReleased() && fileContent.hasExpired() && readFromFile()) {
				originalContent.saveContent(fileContent.getContent());
				fileContent.releaseContent();
			}

			// setContent(null) also stores the current text as original if none is stored yet.
			setContent(null);
			setChangedAndFlaggedForDeletion(true);
			setModelChangedNotification(false);
			lastError = IOERR_NO_ERROR;
			fireModelContentDeleted();

			try {
				if (IsDirectory) {
					string qname = null;
					bool isPackage;

					// A directory is removed only when its path maps to a qualified name of a
					// project in the IDE group; otherwise it stays on disk.
					DSUtils.PathConversion.packagePathToQualifiedName(filePath, ref qname, out isPackage);
					if (qname!=null ) {

						IIdeProject lib = ProjectManagerAccess.Instance.IdeGroup.GetProject(qname);
						if (lib!=null) {
							try {
								// Folder watchers stay off and cleanupFolder keeps the path for
								// the duration of the delete; both are reset in the finally step.
								DSModelImpl.Instance.disableFolderWatchers(true);
								DSModelImpl.Instance.cleanupFolder(filePath);

								closeFolderEditors();
								DSUtils.FilesAndDiagrams.DeleteFolderFromProject(lib,filePath);

								if(System.IO.Directory.Exists(filePath))
									System.IO.Directory.Delete(filePath, true);
							}
							catch(System.Runtime.InteropServices.COMException) {}
							catch (System.IO.IOException ioe) {
								IIdeService ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
								string errMess = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("error.cannot_delete_file");
								string errTitle = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("warning");
								// The resource text holds literal "\n" sequences, which are turned
								// into line breaks before the exception message is appended.
								ideService.ShowErrorMessageBox(errTitle, errMess.Replace("\\n","\n") + ioe.Message);
							}
							finally {
								DSModelImpl.Instance.disableFolderWatchers(false);
								DSModelImpl.Instance.cleanupFolder(null);
							}
						}
					}

				}
				else
				{
					try
					{
						// we disable this one cause it just means that the file was deleted, 
						// nothing was changed
						DSModelImpl.Instance.disableNotificationListener();
						// A file that belongs to a project is removed through that project;
						// otherwise it is deleted directly, if present.
						IIdeProject prj = getParentIdeProject();
						if (prj != null) {
							prj.DeleteFile(filePath);
						} else if(File.Exists(FilePath)) {
							File.Delete(FilePath);
						}
					} finally {
						DSModelImpl.Instance.enableNotificationListener();
					}
				}
			} catch (System.IO.IOException ioe) {
				// Failures are absorbed and only recorded in lastError.
				lastError = "Cannot delete file or directory: " + ioe.Message;
			} catch (System.UnauthorizedAccessException uae) {
				lastError = "Cannot delete file or directory: " + uae.Message;
			} finally {
				fireModelContentRestored();
			}
		}

		public bool IsDirectory {
			get {
				return isDirectory;
			}
		}

		/// <summary>
		/// Reloads the disk text, which also clears the dirty flag, and reports it as a change; a
		/// missing file leaves everything as it was.
		/// </summary>
		public void revert() {
			if (readFromFile()) {
				FileRegistry.Instance.getFileChanges().registerModifiedFile(this);
				FileRegistry.Instance.notifyChange(this, FileChangeKind.Changed);
				setDirtyContent(false);
			}
		}

		public long TimeStamp {
			get	{
				return timeStamp;
			}
		}

		/// <summary>
		/// Returns null once the original container has been released.
		/// </summary>
		public String OriginalContent {
			get {
				string content = _OriginalContent;
				return content;
			}
		}

		/// <summary>
		/// Helper method.
		/// </summary>
		public string _OriginalContent
		{
			get
			{
				return originalContent.getContent();
			}
		}

		private bool forgotten = false;

		private bool transient = false;

		/// <summary>
		/// Marks the cached content as stale (the file changed outside); the next storage that
		/// opens the file drops this proxy and reads the file again.
		/// </summary>
		internal void forget() {
			forgotten = true;
		}

		internal bool isForgotten() {
			return forgotten;
		}

		/// <summary>
		/// A transient proxy stands for a data file that has not been written yet.
		/// </summary>
		internal void markAsTransient(bool flag) {
			transient = flag;
		}

		internal bool isTransient() {
			return transient;
		}

		internal void createEmpty() {
			setContent("");
		}

		internal void setChanged(bool changed) {
			setDirtyContent(changed);
		}

		/// <summary>
		/// True once the file was deleted (flagged for deletion) and not restored.
		/// </summary>
		internal bool isDeleted() {
			return isOriginalContentRestored();
		}

		/// <summary>
		/// Takes the file's time on disk again.
		/// </summary>
		internal void refreshStatus() {
			// A missing file yields -1.
			timeStamp = File.Exists(filePath) ? File.GetLastWriteTime(filePath).Ticks : -1;
		}

		internal void unregisterOriginalContentChangeAware() {
			originalContent.releaseContent();
		}

		/// <summary>
		/// During undo processing this only resets the proxy. Otherwise it tries to keep the
		/// original text when the cached copy was collected, ignoring any error, and then removes
		/// the proxy from the current FileChanges.
		/// </summary>
		internal void unregisterContentChangeAware() {
			if (FileRegistry.Instance.isUndoCommandsProcessing()) {
				deleteFromRegistry();
				return;
			}
			try {
				if (!originalContent.isReleased() && fileContent.hasExpired() && readFromFile()) {
					originalContent.saveContent(fileContent.getContent());
				}
			} catch (Exception) {}

			FileRegistry.Instance.getFileChanges().unregisterFile(this);
		}

		/// <summary>
		/// setContent(null) acts on the old Content before it is replaced. The dirty flag set by
		/// setChangedAndFlaggedForDeletion is cleared on the next line, so the proxy ends clean,
		/// unflagged and with never-set content.
		/// </summary>
		internal void deleteFromRegistry() {
			setContent(null);
			fileContent = new Content();
			originalContent = new OriginalContentContainer(FilePath);
			setChangedAndFlaggedForDeletion(false);
			setDirtyContent(false);
			setModelChangedNotification(false);
		}

		public String Directory {
			get {
				return directory;
			}
		}

		/// <summary>
		/// Whitespace-only content counts as empty: "  \n" gives null, as do directories and
		/// missing content.
		/// </summary>
		public TextReader GetStringReader() {
			string content = GetContent();

			if (content != null && content.Trim().Length > 0) {
				return new StringReader(content);
			}
			return null;
		}

		/// <summary>
		/// Creates the parent folder and an empty file on disk when missing, ignoring any error,
		/// then hands out a writer over a fresh buffer, or null with OPERATION_INCOMPLETE while an
		/// earlier buffer is still open.
		/// </summary>
		public TextWriter BeginWrite() {
			lastError = IOERR_NO_ERROR;
			try {

				if(!System.IO.File.Exists(this.FilePath)) {
					FileInfo fi = new FileInfo(this.FilePath);
					if(!fi.Directory.Exists) 
						fi.Directory.Create();

					FileStream f = System.IO.File.Create(this.FilePath);
					f.Close();
				}	
			}catch (Exception) {}


			StringWriter destination = null;
			if (writeBuffer == null) {
				writeBuffer = new StringBuilder();
				destination = new Utf8Writer(writeBuffer);
			} else {
				lastError = IOError.OPERATION_INCOMPLETE;
			}
			return destination;
		}

		/// <summary>
		/// Must follow a BeginWrite that returned a writer, because writeBuffer is read
		/// unconditionally. The buffered text goes through setContent, so identical text leaves the
		/// dirty flag as it was.
		/// </summary>
		public void EndWrite(TextWriter writer) {
			if (writer != null) {
				writer.Close();
			}
			setContent(writeBuffer.ToString());
			writeBuffer = null;
			// Notifications are re-enabled afterwards only if they were not already disabled when
			// this method started.
			bool notificationListenerIsDisable = NotificationListener.Instance.isProtected(FilePath);
			try {
				if (!isModelChangedNotification()) {
					NotificationListener.Instance.addProtected(FilePath);
					trackFileEdit();
					setModelChangedNotification(true);
				}
			}
			finally {
                if (!notificationListenerIsDisable) {
					NotificationListener.Instance.removeProtected(FilePath);
				}
			}
		}

		public string getLastError() {
			return lastError;
		}


		internal bool isContentToBeSaved() {
			return contentChanged;
		}

		internal void setDirtyContent(bool dirtyContent) {
			contentChanged = dirtyContent;
		}

		/// <summary>
		/// Either value also marks the proxy dirty so the next save acts on it.
		/// </summary>
		internal void setChangedAndFlaggedForDeletion(bool flagForDelete) {
			originalContentRestored = flagForDelete;
			setDirtyContent(true);
		}

		internal bool isOriginalContentRestored() {
			return originalContentRestored;
		}

		/// <summary>
		/// Does nothing unless dirty, and returns false while the path is being deleted. A flagged
		/// proxy deletes the file. Otherwise tracked edits to non-library files first ask the IDE:
		/// ForceSaveAs returns false and a cancel throws. The write happens for non-library files,
		/// or for library files when library persistence is enabled.
		/// </summary>
		internal bool save() {
			bool saved = false;

			if (isContentToBeSaved()) {
				if (FileRegistry.Instance.deletedCommandProcessing(FilePath)) {
					return false;
				}

				if (isOriginalContentRestored()) {
					try {
						File.Delete(FilePath);
						saved = true;
					} catch (System.IO.IOException ioe) {
						lastError = "Cannot delete file or directory: " + ioe;
					} catch (System.UnauthorizedAccessException uae) {
						lastError = "Cannot delete file or directory: " + uae;
					}
				} else {
					if (isModelChangedNotification() && DSUtils.PathConversion.diagramPathToLibraryName(FilePath)==null)
					{
						IIdeService ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
						QuerySaveResult res = ideService.QEQS_QuerySaveFile(FilePath, true);
						switch (res) {
							case QuerySaveResult.SaveOK:
							case QuerySaveResult.NoSave_Continue:
								break;
							case  QuerySaveResult.ForceSaveAs :
								return false;
							case QuerySaveResult.NoSave_NoisyPromptRequired:
							case QuerySaveResult.NoSave_Cancel:
								throw new System.Exception("User cancelled out of checkout dialog");
							default:
								break;
						}
					}

					if(DSUtils.PathConversion.diagramPathToLibraryName(FilePath)==null ||
						DSModelImpl.Instance.LibraryPersistenceEnabled) {

						StreamWriter writer = null;
						try {
							// lastError is advanced before each stage, so a failure while opening
							// reads "Cannot open file for writing: " plus the exception message.
							lastError = IOERR_CANNOT_CREATE;
							string dir = Directory;

							if (!System.IO.Directory.Exists(dir)) {
								System.IO.Directory.CreateDirectory(dir);
							}
							lastError = IOERR_CANNOT_OPEN_WRITE;
							// FileMode.Create truncates an existing file; FileShare.Read lets
							// others read it during the write.
							FileStream fileStream = File.Open(FilePath, FileMode.Create, FileAccess.Write, FileShare.Read);

							writer = new StreamWriter(fileStream);

							lastError = IOERR_CANNOT_WRITE;
							writer.Write(fileContent.getContent());
							writer.Close();
							writer = null;

							lastError = IOERR_NO_ERROR;
							
							setDirtyContent(false);
							saved = true;
						} catch (System.IO.IOException ioe) {
							lastError += ": " + ioe.Message;
						} catch (System.UnauthorizedAccessException uae) {
							lastError += ": " + uae.Message;
						} finally {
							if (writer != null) {
								writer.Close();
							}
						}
					}
				}
			}

			// After a successful save the disk time is recorded and the text moves to the weak
			// reference, keeping the first original for undo.
			if (saved) {
				FileInfo fi = new FileInfo(FilePath);
				timeStamp = fi.LastWriteTime.Ticks;
				originalContent.saveContent(fileContent.getContent());
				fileContent.releaseContent();
			}
			return saved;
		}

		/// <summary>
		/// String inequality compares values, so setting the same text is a no-op. Example: reading
		/// "A" into empty content stores no original, and a later setContent("B") makes "A" the
		/// original.
		/// </summary>
		internal void setContent(string content)
		{
			if (fileContent.getContent() != content)
			{
				if (!originalContent.isReleased()) {
					originalContent.saveContent(fileContent.getContent());
				}

				fileContent.setContent(content);
				setDirtyContent(true);
			}
		}

		/// <summary>
		/// The trailing separator for directories lets deletedCommandProcessing match every path
		/// below it.
		/// </summary>
		private void fireModelContentDeleted() {
			string path;
			if (this.IsDirectory) {
				path = FilePath + Path.DirectorySeparatorChar;
			} else {
				path = FilePath;
			}
			FileRegistry.Instance.allowProtectedFilesToChange(path);
		}

		private void fireModelContentRestored() {
			string path;
			if (this.IsDirectory) {
				path = FilePath + Path.DirectorySeparatorChar;
			} else {
				path = FilePath;
			}
			FileRegistry.Instance.removeProtectedItem(path);
		}

		/// <summary>
		/// Unlike createDirectory, this applies no library check and registers nothing.
		/// </summary>
		private bool createWholeDirectory() {
			bool ret = false;
			lastError = IOERR_NO_ERROR;
			try {
				System.IO.Directory.CreateDirectory(FilePath);
				ret = true;
			} catch (System.IO.IOException ioe) {
				lastError = "Cannot create file or directory: " + ioe.Message;
			}
			return ret;
		}

		/// <summary>
		/// Creates the parent folder and an empty file when missing; if content had been set, the
		/// proxy is marked dirty so save writes it over the empty file.
		/// </summary>
		internal bool createFile() {
			bool ret = false;
			lastError = IOERR_NO_ERROR;
			try {
				String dirPath = Path.GetDirectoryName(FilePath);
				if (!System.IO.Directory.Exists(dirPath)) {
					System.IO.Directory.CreateDirectory(dirPath);
				}
	
				if (!System.IO.File.Exists(filePath)) {
					FileStream f = File.Create(filePath);
					f.Close();
				}
				ret = true;
				if(!fileContent.isNeverSaved())
					setDirtyContent(true);
			} catch (System.IO.IOException ioe) {
				lastError = "Cannot create file or directory: " + ioe.Message;
			} catch (System.UnauthorizedAccessException uae) {
				lastError = "Cannot create file or directory: " + uae.Message;
			}
			return ret;
		}

		/// <summary>
		/// A missing file returns false, leaves the content untouched and leaves lastError at
		/// IOERR_CANNOT_OPEN_READ. FileShare.ReadWrite allows reading while another process holds
		/// the file open for writing.
		/// </summary>
		private bool readFromFile() {
			// read the content of the file
			bool success = false;
			StreamReader source = null;
			try {
				lastError = IOERR_CANNOT_OPEN_READ;
				if(System.IO.File.Exists(FilePath)) {
					source = new StreamReader(File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
				
					lastError = IOERR_CANNOT_READ;
					string fileContentAsString = source.ReadToEnd();
					setContent(fileContentAsString);
					// Text just loaded from disk is not an edit, so the dirty flag set by
					// setContent is cleared.
					setDirtyContent(false);

					source.Close();
					source = null;
					FileInfo fi = new FileInfo(FilePath);
					timeStamp = fi.LastWriteTime.Ticks;
					success = true;
					count++;
				}
			} catch (System.IO.IOException ioe) {
				// Appends the reason to the stage message, giving for example "Cannot read file
				// content: " plus the message.
				lastError = lastError + ": " + ioe.Message;
			} finally {
				if (source != null) {
					source.Close();
				}
			}
			return success;
		}

		/// <summary>
		/// Closes the diagrams of all files in this folder.
		/// </summary>
		internal void closeFolderEditors()
		{
			ICollection files = getAllFiles(); 
			foreach ( string item in files ) {
				try
				{
					// Each diagram is closed without saving, and a failure on one file does not
					// stop the rest.
					IdeService.Instance.CloseDiagram(item, SaveChanges.SaveChangesNo);
				}
				catch {}
			}
		}

		/// <summary>
		/// Returns list of all file paths (recursive) for this folder. If the proxy is not a
		/// folder the method returns an empty list.
		/// </summary>
		private ICollection getAllFiles()
		{
			// Walks level by level: each pass collects the files of the current folders and
			// gathers their subfolders for the next pass. Any exception ends the walk and returns
			// what was collected so far.
			ArrayList files = new ArrayList();

			if (!IsDirectory)
				return files;

			ArrayList crtDir = new ArrayList();
			ArrayList tmpDir = new ArrayList();

			try
			{
				files.AddRange(System.IO.Directory.GetFiles(FilePath));
				crtDir.AddRange(System.IO.Directory.GetDirectories(FilePath));
				while (crtDir.Count > 0)
				{
					foreach( string aDir in crtDir )
					{
						files.AddRange(System.IO.Directory.GetFiles(aDir));
						tmpDir.AddRange(System.IO.Directory.GetDirectories(aDir));
					}
					crtDir.Clear();
					crtDir.AddRange(tmpDir);
					tmpDir.Clear();
				}
			}
			catch (Exception)	{}

			return files;
		}

		/// <summary>
		/// Holds the current content, weakly once it has been released.
		/// </summary>
		private class Content {
			/// <summary>
			/// While not released, content holds the text; after release only the weak reference
			/// does, so garbage collection can drop it and hasExpired becomes true.
			/// </summary>
			private WeakReference weakContent;
			private string content;
			/// <summary>
			/// True only until the first setContent, even one that sets null.
			/// </summary>
			private bool neverSaved;
			private bool released;

			internal Content() {
				neverSaved = true;
				weakContent = new WeakReference(null);
				content = null;
				released = false;
			}

			internal string getContent() {
				if (!released) {
					return content;
				}
				if (weakContent != null && weakContent.IsAlive) {
					return (string) weakContent.Target;
				}
				return null;
			}

			internal void setContent(string value) {
				weakContent.Target = value;
				content = value;
				released = false;
				neverSaved = false;
			}

			internal bool isNeverSaved() {
				return neverSaved;
			}

			/// <summary>
			/// The weak target is kept, so the text stays readable until collected.
			/// </summary>
			internal void releaseContent() {
				released = true;
				content = null;
			}

			internal bool hasExpired() {
				return released && !weakContent.IsAlive;
			}
		}

		/// <summary>
		/// Keeps the first known content of the file.
		/// </summary>
		private class OriginalContentContainer {
			/// <summary>
			/// content accepts only the first non-null value given while not released; after
			/// releaseContent it stays null for the life of this container.
			/// </summary>
			private string content;
			private string path;
			private bool released;

			internal OriginalContentContainer(string path) {
				this.path = path;
				content = null;
				released = false;
			}

			internal void saveContent(string value) {
				if (!released && content == null) {
					content = value;
				}
			}

			internal string getContent() {
				return content;
			}

			internal void releaseContent() {
				released = true;
				content = null;
			}

			internal bool isReleased() {
				return released;
			}
		}
	}
}
