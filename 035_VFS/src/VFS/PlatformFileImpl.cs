/*
 * Represents one source file of an IDE project inside the VFS and caches its text as strings read
 * through the IDE's virtual file service. Reading Text loads the bytes chunk by chunk, decodes
 * them as UTF-8 into latest, and keeps that value until commit moves it to obsolete, so Content
 * can still return the previous text. Writing, removing and renaming go through the IDE and the
 * owning project. During writes and removals, the project's fileBeingCreated is set and then
 * cleared in a finally block. Once setup attaches an IDE module and an optional editor, their
 * rename, close and modify events keep fullname and the project's file map aligned until
 * OnIDEClosed detaches them.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;

namespace VFS
{
	internal class PlatformFileImpl : PlatformFile
	{
		/// <summary>
		/// Byte count asked of the IDE reader per call; a file is assembled from as many chunks as
		/// it needs.
		/// </summary>
		private const int CHUNKSIZE = 16384;

		internal string fullname;
		/// <summary>
		/// Text loaded since the last commit; null means not loaded yet, and the next Text read
		/// calls load.
		/// </summary>
		internal string latest;
		/// <summary>
		/// The text that was in latest when commit last ran, so Content has something to return
		/// after latest is cleared.
		/// </summary>
		internal string obsolete;
		/// <summary>
		/// The parent folder despite the name; its project field is the owning project used by
		/// every notification below.
		/// </summary>
		internal PlatformFolderImpl file;
		internal bool isFromIDE;
		internal bool removed;
		internal IOTAModule module;
		internal IOTAEditor editor;
		/// <summary>
		/// Size in bytes of the content last read through the IDE; the Text setter passes it to
		/// DeleteTo after inserting the new text.
		/// </summary>
		private int bytesViaIDE;
		/// <summary>
		/// Old path recorded by BeforeRenameHandler so load can still find the file mid-rename;
		/// AfterRenameHandler sets it back to null.
		/// </summary>
		private string prevFullname = null;
		/// <summary>
		/// Reported as TimeStamp: -2 until the Text setter completes, then the file time of that
		/// write.
		/// </summary>
		private long wantedTF = -2L;

		internal PlatformFileImpl(string fullname)
		{
			this.fullname = fullname;
			isFromIDE = false;
		}

		/// <summary>
		/// If latest is null, obsolete keeps its earlier value rather than being cleared.
		/// </summary>
		internal void commit()
		{
			// move latest to obsolete
			if (latest != null)
			{
				obsolete = latest;
			}
			latest = null;
		}

		internal string Content
		{
			// Prefers the freshest cache and only falls back to Text, which loads, when neither
			// cache is set.
			get {
			if(latest != null) {
				return latest;
			}
			if(obsolete != null) {
				return obsolete;
			}
			return Text;
			} 
		}

		// PlatformFile implementation

		private byte[] read(IOTAFileReader reader) 
		{
			// Chunks are appended until the reader returns an empty one, and each append allocates
			// old length plus chunk length, e.g. 16384 + 500 gives 16884 bytes. If the reader
			// throws, the bytes gathered so far are returned, or an empty array if none were read.
			byte[] result = null;
			try{		
				int readbytes;
				do	{
					byte[] current = reader.Read(CHUNKSIZE, 0);
					readbytes = current.Length;
					if(result == null){
						result = current;
					}else if(readbytes > 0) {
						byte[] old = result;
						result = new byte[old.Length + readbytes];
						Array.Copy(old, 0, result, 0, old.Length);
						Array.Copy(current, 0, result, old.Length, readbytes);
					}
				}while(readbytes > 0);
			}
			catch(Exception) {
				if(result == null) {
					result = new byte[0];
				}
			}
			return result;
		}

		private void load() 
		{
			IOTAFileReader reader;
			try{
				// If no reader is returned for the current path, the path from before a pending
				// rename is tried next.
				reader = ElreviaIDE.VirtualFileService.GetReader(fullname, 0);
				if(reader == null && prevFullname != null) {
					reader = ElreviaIDE.VirtualFileService.GetReader(prevFullname, 0);
				}
			}
			catch(Exception) {
				// Failure leaves latest as an empty string rather than null, so later Text reads
				// return it without retrying until commit clears it again.
				latest = String.Empty;
				return;
			}
			if(reader != null) {
				try{							
					byte[] buffer;
					// Locks the same monitor as the Synchronized event handlers, so bytesViaIDE
					// and latest change together with respect to them.
					lock(this) {
						buffer = read(reader);
						bytesViaIDE = buffer.Length;
						latest = Encoding.UTF8.GetString(buffer);
					}
				}finally{
					// The reader is closed even if reading or decoding throws.
					reader.Close();
				}
			}else{
				latest = String.Empty;
			}
		}

		public string Text
		{
			get {
				if(latest == null) {
					load();
				}
				return latest;
			} 
			set {
				// Marks this file on the project for the duration of the write; the finally block
				// clears it even when the write fails.
				file.project.fileBeingCreated = this;
				try{
					// Reading Text first loads the current content if needed, giving
					// FireFileChanged the prior text and making bytesViaIDE match the current
					// size.
					string old = Text;
					IOTAFileWriter writer = ElreviaIDE.VirtualFileService.GetWriter(fullname);
					// New text is normalized by ConvertText and inserted, then DeleteTo is given
					// the byte count of the content last read through the IDE.
					writer.Insert(Util.ConvertText(value) );
					writer.DeleteTo(bytesViaIDE);
					writer.Close();
					file.project.FireFileChanged(this, old);
					// Only reached when the write and notification succeed; any exception is
					// swallowed, so TimeStamp keeps its previous value.
					wantedTF = DateTime.Now.ToFileTime();
				}
				catch(Exception) {}
				finally{file.project.fileBeingCreated = null;}
			} 
		}

		/// <summary>
		/// A file of the IDE's project is moved by the IDE, not through the VFS.
		/// </summary>
		public bool Move(string newPath)
		{
			return false;
		}

		public bool IsSource
		{
			get { return true; }
		}

		public void Remove() 
		{
			file.project.fileBeingCreated = this;
			try
			{
                                // The module is closed and listeners told before the IDE project
                                // and the VFS project drop the file; the disk file is deleted
                                // last.
                                string old = Content; //do not use the property Text, which might get text from the non-existing file
                                if (module != null) {
					module.Close(true);
				}
				file.project.FireFileRemoved(this, old);
				// Uses the silent removal when the IDE project object supports
				// ISilentProjectFileRemove, otherwise the regular RemoveFile.
				if(file.project.quavabexProject is ISilentProjectFileRemove ) {
					((ISilentProjectFileRemove)file.project.quavabexProject).SilentRemoveFile(fullname);
				}else{
					file.project.quavabexProject.RemoveFile(fullname);
				}
				file.project.RemoveFile(this);
				System.IO.File.Delete(fullname);
			}
			finally{file.project.fileBeingCreated = null;}
		}

		long PlatformFile.TimeStamp{
			get { return wantedTF; }
		}

		// Platform implementation

		public PlatformProject Project {
			get { return file.project;}
		}

		public EntityKind Kind {
			get { return EntityKind.File;}
		}

		public string Name {
			get { 
				// File name with extension, without the directory.
				return (new FileInfo(fullname)).Name;
			}
			set {
				// The new path keeps the directory and extension, e.g. C:\p\Foo.cs renamed to
				// "Bar" becomes C:\p\Bar.cs; when the module is an IOTAProject, the extension
				// comes from the module's file name instead.
				string oldpath = new FileInfo(fullname).DirectoryName;
				string ext = Path.GetExtension(fullname);
				string old = fullname;
				string name = oldpath + @"\" + value + ext;
				if(this.module != null && this.module is IOTAProject) {
					name = oldpath + @"\" + value + Path.GetExtension( this.module.FileName);
				}
				// Throws before anything is changed when the IDE project already lists the target
				// path.
				if(file.project.quavabexProject.FileInProject(name)) {
					throw new VFSCanNotException("file already exists");
				}
				if(module != null) {
					// Rename listeners are notified with true before the change and with false
					// after it.
					VFSListener.FireRenamed(module, old,name,true);
				}
				if(module != null) {
					// The file is removed under its old name and added under the new one so the
					// project's map is keyed by the current fullname.
					file.project.RemoveFile(this);
					fullname = name;
					file.project.AddFile(this);
					module.FileName = name;
					System.IO.File.Delete(old);
				}else{					
					// With no module attached, the module is opened from the IDE project by its
					// old path, renamed, the disk file moved, and the module then closed with
					// false.
					IOTAModule mod = Util.getOpenModule(file.project.quavabexProject, old);
					file.project.RemoveFile(this);
					fullname = name;
					file.project.AddFile(this);
					mod.FileName = name;
					System.IO.File.Move(old,name);
					mod.Close(false);
				}
				if(module != null) {
					VFSListener.FireRenamed(module, old, name, false);
				}
				file.project.FireFileRenamed(this,old);
			}
		}
		
		public PlatformEntity Parent {
			get { return file;  } 
		}
		
		public string FullName {
			get {return fullname;}
		}

		// Internal Methods

		internal void open() {
  			// Detaches any attached module the same way an IDE close event does.
  			if(module != null)	OnIDEClosed(null, null);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void setup(IOTAModule module, IOTAEditor editor)
		{
			this.module = module;
			this.editor = editor;

			// Which Modified handler goes on the module depends on whether an editor is given;
			// with an editor, the editor's Modified goes to ModifiedHandler.
			module.BeforeRename += new RenameNotificationEventHandler(BeforeRenameHandler);
			module.AfterRename += new RenameNotificationEventHandler(AfterRenameHandler);
			module.Closed += new EventHandler(OnIDEClosed);
			if(editor == null) {
				module.Modified += new EventHandler(ModifiedHandler);
				// use ModifiedHandler instead of EditorModifiedHandler on non-text editing file.
				// notily that ModifiedHandler does not work on text editing file.
				// (for example, the node like *.cs)
			} else {
				module.Modified += new EventHandler(EditorModifiedHandler);
				editor.Modified += new EventHandler(ModifiedHandler);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		void ModifiedHandler(object sender, EventArgs e) 
		{
			// Listeners get the text as cached before any reload; a load follows only if both
			// caches are empty.
			this.file.project.FireFileChangedExternally(this, Content);
			
			if(this.latest == null && this.obsolete == null) {
				this.load();
			}						
			// Without an editor this handler serves the module event, so it forwards to
			// VFSListener; with an editor, EditorModifiedHandler forwards the module event
			// instead.
			if(this.editor == null) {
				VFSListener.FireChanged(sender, e);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		void EditorModifiedHandler(object sender, EventArgs e) 
		{
			VFSListener.FireChanged(sender, e);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		void OnIDEClosed(object sender, EventArgs e) 
		{
			// May be reached twice, from open and from the Closed event; the second call returns
			// here.
			if(module == null) {
				return;
			}
			// Unsubscribing with new delegate instances works because delegates compare equal by
			// target and method.
			module.BeforeRename -= new RenameNotificationEventHandler(BeforeRenameHandler);
			module.AfterRename -= new RenameNotificationEventHandler(AfterRenameHandler);
			module.Closed -= new EventHandler(OnIDEClosed);
			if(editor == null) {
				module.Modified -= new EventHandler(ModifiedHandler);
			} else {
				module.Modified -= new EventHandler(EditorModifiedHandler);
				editor.Modified -= new EventHandler(ModifiedHandler);
				// Releases the COM reference to the editor before dropping it.
				Marshal.ReleaseComObject(editor);
				editor = null;
			}
			module = null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		void BeforeRenameHandler(object sender, RenameNotificationEventArgs e) {
			// Opens a project update batch that AfterRenameHandler closes with EndUpdate.
			prevFullname = e.OldFileName;
			this.file.project.BeginUpdate();
			this.file.project.RemoveFile(this);
			// Takes directory and base name from the new name but keeps this file's extension,
			// e.g. fullname C:\p\Foo.cs with new name D:\q\Bar.pas gives D:\q\Bar.cs.
			fullname = System.IO.Path.Combine( System.IO.Path.GetDirectoryName(e.NewFileName), System.IO.Path.GetFileNameWithoutExtension(e.NewFileName)) + System.IO.Path.GetExtension(this.fullname);
			this.file.project.AddFile(this);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		void AfterRenameHandler(object sender, RenameNotificationEventArgs e) {
			prevFullname = null;  //after renaming, setting again `prevFullname' to null makes better
			this.file.project.FireFileRenamedExternally(this, e.OldFileName);
			this.file.project.EndUpdate();
		}

	}
}
