/*
 * Describes, through interfaces only, a tree of projects, folders and files. All of them share one
 * entity contract with a kind, a name, a parent and a full name. A project owns files and
 * references and exposes language and IDE settings. Listeners register with a project to get
 * callbacks when entities, references or properties change, whether the change is made in the IDE
 * or externally on the file system.
 */
using System;


namespace VFS
{
	public enum EntityKind
	{
		Project,
		File,
		Folder
	}

	public interface EntityListener
	{
		void EntityAdded (PlatformEntity entity);
		/// <summary>
		/// Removal and change callbacks receive the content from before the event, and rename
		/// callbacks receive the previous name.
		/// </summary>
		void EntityRemoved (PlatformEntity entity, string oldContent);
		void EntityChanged (PlatformEntity entity, string oldContent);
		void EntityRenamed (PlatformEntity entity, string oldName);
		// platform able to watch for changes done inexternal way on file system , not using IDE
		// external change , occurrence
		void EntityAddedExternaly (PlatformEntity entity);
		void EntityRemovedExternaly (PlatformEntity entity, string oldContent);
		void EntityChangedExternaly (PlatformEntity entity, string oldContent);
		void EntityRenamedExternaly (PlatformEntity entity, string oldName);

		//project references
		void ReferenceAdded(PlatformReference refererence); 
		void ReferenceRemoved(PlatformReference refererence); 
		/// <summary>
		/// Only the property that changed is reported, so listeners must read its new value from
		/// the project itself.
		/// </summary>
		void PropertyChanged (PlatformProjectProperty p);
	}

	public interface PlatformEntity
	{
		PlatformProject Project{get;}
		EntityKind Kind{get;}
		string Name{get; set;}

		PlatformEntity Parent{get;}

		string FullName{get;}

	}

	/// <summary>
	/// These are the project settings whose changes reach listeners through PropertyChanged.
	/// </summary>
	public enum PlatformProjectProperty
	{
		Defines ,
		Includes,

		DefaultNamespace,
		SourceFolder
	}

	public interface PlatformProject : PlatformEntity
	{		
		string Folder{get;}
		string[] Defines{get;}
		string[] Includes{get;}

		/// <summary>
		/// One overload takes a path without an extension and no content, and the other takes a
		/// full path together with the initial text.
		/// </summary>
		PlatformFile CreateFile(string fullPathWithoutExtension);
		PlatformFile CreateFile(string fullPath, string content);

		System.Collections.Generic.ICollection<PlatformReference> References {get;}
		string DefaultNamespace{get;}
		void AddEntityListener( EntityListener listener );
		void RemoveEntityListener( EntityListener listener );
		
		#region language specific
			string Language{ get;}
			string[] DefaultImports{get;}
		#endregion language specific

		#region IDE
			string GetIDEOption( string name );
			object GetService( Type serviceType);
		#endregion IDE

		System.IO.Stream GetReadStream();
		System.IO.Stream GetWriteStream();

		System.Collections.IEnumerable AllFileNames{get;}
		System.Collections.IEnumerable AllPlatformFiles{get;}
		System.Collections.IEnumerable Files{get;}

		PlatformFile GetPlatformFile( string path );
		PlatformFile GetExternalFile( string path );
	}

	public interface PlatformFile : PlatformEntity
	{
		
		string Text{get; set;}

		void Remove();
		bool Move(string newPath);

		bool IsSource{get;}
		long TimeStamp{get;}
	}

	public interface PlatformReference
	{
		string Name{ get;}
		/// <summary>
		/// A reference links a source project to a destination project.
		/// </summary>
		PlatformProject Source{get;}
		PlatformProject Destination{get;}
	}
}
