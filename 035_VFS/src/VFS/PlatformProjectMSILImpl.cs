/*
 * Represents a project known only by a name and a path, such as a referenced assembly, through the
 * platform project interfaces with almost no content. It owns one root folder that lists exactly
 * one file, and that file's names are the project's path. Most queries return null, empty
 * collections or fixed values, the listener and rename hooks do nothing, and file creation throws
 * NotSupportedException. The reference classes create these objects and cache them by path in the
 * solution's fakemap.
 */
using System;
using System.Collections;

using Elrevia.Studio.ToolsAPI;

namespace VFS
{
	public class PlatformProjectMSILImpl : PlatformProject
	{
		private readonly string name;
		private readonly string fullname;
		private readonly PlatformFolderMSILImpl root;
		private readonly PlatformFileMSILImpl file;

		/// <summary>
		/// n becomes both Name and FullName; p is the path, used as the single file's name and as
		/// the only entry of AllFileNames.
		/// </summary>
		public PlatformProjectMSILImpl(string n, string p) {
			this.name = n;
			this.fullname = p;
			this.root = new PlatformFolderMSILImpl(this);
			// The file points to the root and the root back to this project, so all three resolve
			// each other's Project and Parent.
			this.file = new PlatformFileMSILImpl(this.root);
		}


		// PlatformProject implementation

		public object GetService(Type serviceType) {
			return null;
		}

		public System.Object NativeProject {
			get {return null;}
		}

		public PlatformFile CreateFile(string fullPath, string content) {
			throw new NotSupportedException();
		}

		public string[] Defines {
			get {return null;}
		}

		public PlatformFolder RootFolder{
			get	{return root;}
		}

		public string DefaultNamespace {
			get {return null;}
		}

		public void RemoveEntityListener(EntityListener listener)
		{
		}

		public System.Collections.Generic.ICollection<PlatformReference> References {
			get {
				return new System.Collections.Generic.List<PlatformReference>();
			}
		}

		public void AddEntityListener(EntityListener listener)
		{
		}

		public string Language{
			get { 
				return "msil"; 
			}
		}

		string[] PlatformProject.DefaultImports{
			get{return new string[0];}
		}

		public string GetIDEOption(string name) {
			return null;
		}

		public System.IO.Stream GetReadStream() {
			return null;
		}
		
		public System.IO.Stream GetWriteStream() 
		{
			return null;
		}

		public System.Collections.IEnumerable ReleaseExternalChanges()
		{
			return null;
		}

		public bool NotifyRename(string filename, string namespaceName, string oldName, 
			string newName, string symbolKind, string typeName, string parentClass, string paramSig, string returnSig)
		{
			return true;
		}
		
		public string Folder {
			get {return null;}
		}

		public string[] Includes {
			get {return null;}
		}

		public PlatformFile CreateFile(string fullPathWithoutExtension) {
			throw new NotSupportedException();
		}

		public IEnumerable Files {
			// Files and AllPlatformFiles both return a fresh one-element list holding the single
			// file.
			get {return root.Files;}
		}

		public IEnumerable AllPlatformFiles {
			get {return root.Files;}
		}

		public IEnumerable AllFileNames {
			get {return new string[] {fullname};}
		}

		public PlatformFile GetPlatformFile(string path) {
			// Only an exact, case-sensitive match on the path returns the file, e.g. "A.dll"
			// against a path of "a.dll" gives null.
			return path == fullname ? file : null;
		}

		public PlatformFile GetExternalFile(string path) {
			return null;
		}

		// PlatformEntity implementation

		public PlatformProject Project{
			get {
				// A project has no project or parent of its own, so both are null.
				return null;
			}
		}

		public EntityKind Kind	{
			get {return EntityKind.Project;}
		}

		public string FullName{
			// Returns the name, not the path passed to the constructor.
			get {return name;}
		}

		public string Name{
			get {return name;}
			set {}
		}

		public PlatformEntity Parent{
			get {return null;}
		}


		/// <summary>
		/// Root folder with an empty name, no subfolders and the project as parent; CreateFile and
		/// CreateFolder return null.
		/// </summary>
		private class PlatformFolderMSILImpl : PlatformFolder
		{
			internal readonly PlatformProjectMSILImpl impl;

			internal PlatformFolderMSILImpl(PlatformProjectMSILImpl p){
				this.impl = p;
			}

			// PlatformFolder implementation

			public  System.Collections.IEnumerable Folders {
				get {
					return new ArrayList();
				}
			}
			
			public System.Collections.IEnumerable Files {
				get {
					// Builds a new list on each call containing the project's only file.
					ArrayList list = new ArrayList();
					list.Add(impl.file);
					return list;
				}
			} 

			public PlatformFile CreateFile(string name) {
				return null;
			}
			
			public PlatformFolder CreateFolder(string folderName) {
				return null;
			}

		
			//Platform implementation

			public PlatformProject Project{
				get {
					return impl;
				}
			}

			public EntityKind Kind	{
				get {return EntityKind.Folder;}
			}

			public string FullName{
				get {return string.Empty;}
			}	
	
			public string Name{
				get {return String.Empty;}
				set {}
			}

			public PlatformEntity Parent{
				get {  return impl;  } 
			}
	
		}

		/// <summary>
		/// The single file: not source, no text, cannot be moved or removed, and its TimeStamp is
		/// always -1.
		/// </summary>
		private class PlatformFileMSILImpl : PlatformFile
		{
			private readonly PlatformFolderMSILImpl folder;

			internal PlatformFileMSILImpl(PlatformFolderMSILImpl f){
				this.folder = f;
			}

			// PlatformFile implementation

			public void Remove() {}

			public bool Move(string newPath) {
				return false;
			}

			public bool IsSource {
				get {return false;}
			}
			
			public string Text {
				get {return null;} 
				set {} 
			}

			long PlatformFile.TimeStamp{
				get { return -1; }
			}

			// Platform implementation

			public PlatformProject Project {
				get { return folder.impl; }
			}

			public EntityKind Kind {
				get { return EntityKind.File;}
			}

			public string FullName {
				get {return folder.impl.fullname;}
			}
	
			public string Name {
				// Returns the full path, the same as FullName.
				get { return folder.impl.fullname;	}
				set {}
			}
			
			public PlatformEntity Parent {
				get {  return folder;  } 
			}
		}

	}
}
