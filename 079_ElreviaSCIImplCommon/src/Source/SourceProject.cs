/*
 * Builds and keeps up to date an in-memory model of a platform project's source files, and answers
 * lookups by qualified name against it. The first Find* call loads every source file, collects its
 * namespaces, classes and members, maps each declaration onto a virtual element under the root
 * namespace through GetVE, and only then updates member signatures. Name lookups go through a
 * weak-reference cache plus a set of names that were not found; that set is emptied whenever the
 * model fires SomethingChanged. The nested listener turns platform file and property events into
 * file marks, cleanups or newly processed files, but only after loading and while skipEvents is
 * false. Structural changes build up in a ProjectChange delta that RealeseProjectChange hands out
 * and resets.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Common.Util;

namespace Elrevia.SCI.Impl.Common.Source {
	public abstract class SourceProject : Elrevia.SCI.Impl.SciProjectExt, Elrevia.SCI.SciProject, com.elrevia.tg.sci.SciProject {

		/// <summary>
		/// Fold callbacks for AlgUtil.Fold: the accumulator is an IList and each call adds to it
		/// and returns it.
		/// </summary>
		internal static readonly AlgUtil.TwoParam COLLECT_CHILDS = new AlgUtil.TwoParam( collect_childs );		
		internal static readonly AlgUtil.TwoParam COLLECT_MEMBERS = new AlgUtil.TwoParam( collect_members );

		public readonly VFS.PlatformProject platformProject;
		private SourceNamespace root;

		protected internal readonly ArrayList files = new ArrayList();

		private readonly MyListener listener;

		private SciPolicy sciFileCreationPolicy = DefaultSciPolicy.INSTANCE;
		/// <summary>
		/// Maps a qualified name to a WeakReference to its element; an entry is checked again on
		/// every read and dropped when it has gone stale.
		/// </summary>
		private readonly Hashtable elementCash = new Hashtable();
		/// <summary>
		/// Names whose last tree search failed, so repeated misses skip the search; cleared by
		/// clear_notFound_cashe on SomethingChanged so that elements added later can still be
		/// found.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, object> notFound = new Dictionary<string, object>();

		protected internal SourceProject( VFS.PlatformProject platformProject ) {
			this.platformProject = platformProject;
			this.listener = new MyListener( this );
			root = CreateRootNamespace();
			// Unsubscribed in OnDelete; a new delegate with the same target and method compares
			// equal, so the removal matches this one.
			SciModelImpl.Instance.SomethingChanged += new SciModelImpl.SomethingChange(clear_notFound_cashe);
		}
		private void clear_notFound_cashe() {
			notFound.Clear();
		}
		/// <summary>
		/// visited starts empty and ProcessFile does not fill it, so a new SourceFile is created
		/// for every source file. Signatures are updated only after all files are in place, and
		/// isProjectLoaded is set last, so listener events that arrive before this point are
		/// ignored.
		/// </summary>
		internal void EnsureProjectLoaded() {
			if( !isProjectLoaded ) {
				Hashtable ht = new Hashtable();
				CreateFilesRec( platformProject, ht );
				Hashtable visited = new Hashtable();
				ArrayList members = new ArrayList();
				foreach( VFS.PlatformFile file in ht.Values )
					ProcessFile( file, members, visited );
				foreach( SourceMember member in members )
					member.UpdateSig();
				isProjectLoaded = true;
			}
		}

		internal string[] Defines {
			get { return platformProject.Defines; }
		}
		
		public string DefaultNamespace
		{
			get { return platformProject.DefaultNamespace == string.Empty ? string.Empty : platformProject.DefaultNamespace; }
		}

		internal string DefaultNamespacePreffix
		{
			// Example: default namespace "A.B" gives "A.B."; an empty default gives an empty
			// prefix.
			get { return platformProject.DefaultNamespace == string.Empty ? string.Empty : platformProject.DefaultNamespace + "."; }
		}
		
		/// <summary>
		/// Rebuilds the namespace tree from scratch. The old and new roots are recorded before
		/// TotalUpdate sets the flag, because once it is set every Fix* call does nothing; the
		/// earlier entries are dropped by Clear. If the delta is already total, only the root is
		/// swapped.
		/// </summary>
		internal void TotalUpdate() {
			SciElement oldRoot = root;
			root = CreateRootNamespace();
			if( !CurrentProjectChange.IsTotalUpdate ) {
				CurrentProjectChange.Clear();
				CurrentProjectChange.FixDeleted( oldRoot );
				CurrentProjectChange.FixAdded( root );
				CurrentProjectChange.TotalUpdate();
			}
		}
		
		/// <summary>
		/// The returned root is always the unnamed top. Example for default "A.B": unnamed root,
		/// child "A", grandchild "B"; the "B" node is then replaced under "A" by a
		/// SourceRootNamespace named "B", so the innermost default segment becomes the
		/// root-namespace node. With no default, the unnamed root itself is a SourceRootNamespace.
		/// </summary>
		protected virtual SourceNamespace CreateRootNamespace() {
			SourceNamespace root;
			if( platformProject.DefaultNamespace == string.Empty )
				root = new SourceRootNamespace( string.Empty, null, this );
			else {
				SourceNamespace parent = new SourceDefaultNamespace( string.Empty, null, this );
				root = parent;
				foreach( string name in platformProject.DefaultNamespace.Split( '.' ) ) {
					SourceNamespace ns = new SourceDefaultNamespace( name, parent, this );
					parent.AddChild( ns ); parent = ns;
				}
				// For a one-segment default such as "A", top is the unnamed root itself.
				SourceNamespace top = (SourceNamespace)parent.parent;
				top.RemoveChild( parent );
				top.AddChild( new SourceRootNamespace( parent.name, top, this ) );
			}
			return root;
		}


		internal void AddNamespaceDeclaration( SourceNamespaceDeclaration nd, bool addToDelta ) {
			((SourceNamespace)GetVE( nd, addToDelta )).AddNamespaceDeclaration( nd );
		}

		internal void AddClassDeclaration( SourceClassPart cd, bool addToDelta ) {
			((SourceClass)GetVE( cd, addToDelta )).AddClassDeclaration( cd );
		}

		internal void RemoveNamespaceDeclaration( SourceNamespaceDeclaration nd ) {
			((SourceNamespace)GetVE( nd, false )).RemoveNamespaceDeclaration( nd );
		}

		internal void RemoveClassDeclaration( SourceClassPart cls ) {
			SourceClass sclass=(SourceClass)GetVE( cls, false );
			sclass.RemoveClassDeclaration( cls );
		}

		/// <summary>
		/// Returns the virtual element for a namespace or class declaration, creating any missing
		/// ones and passing addToDelta to CreateChild. A top-level declaration starts at the
		/// default namespace and walks its dotted name one segment at a time: with default "A" and
		/// declaration "B.C" it resolves A, then B, then C. A nested declaration first resolves its
		/// owner recursively and then looks up its whole name as a single child.
		/// </summary>
		internal VirtualElement GetVE( SourceObject obj, bool addToDelta ) {
			SourceObject owner = (SourceObject)obj.Owner;
			string name;
			if( obj is SourceNamespaceDeclaration )
				name = ((SourceNamespaceDeclaration)obj).name;
			else
				name = SourceClassPart.GetSignature( (SourceClassPart)obj );

			if( owner == null ) {
				VirtualElement p = (VirtualElement)Find( this.DefaultNamespace);
				foreach( string str in name.Split( '.' ) ) {
					VirtualElement child = find( p.ChildVirtualElements, str );
					p = child == null ? p.CreateChild( obj, str, addToDelta ) : child;
				}
				return p;
			}
			else {
				VirtualElement parent = GetVE( owner, addToDelta );
				VirtualElement child = find( parent.ChildVirtualElements, name );
				return child == null ? parent.CreateChild( obj, name, addToDelta ) : child;
			}
		}


		/// <summary>
		/// Linear scan that compares PlatformFile references, not names.
		/// </summary>
		private SourceFile Find( VFS.PlatformFile file ) {
			foreach( SourceFile sourceFile in files )
				if( sourceFile.platformFile == file )
					return sourceFile;
			return null;
		}

		internal void RemoveFile( SourceFile f ) {
			files.Remove( f );
		}

		/// <summary>
		/// Exact, case-sensitive name match; returns the first match or null.
		/// </summary>
		internal static VirtualElement find( IEnumerable e, string name ) {
			foreach( VirtualElement ve in e )
				if( ve.name.Equals( name ) )
					return ve;
			return null;
		}

		/// <summary>
		/// Only source files are kept; Hashtable.Add throws if two files share a FullName.
		/// </summary>
		private void CreateFilesRec( VFS.PlatformProject pproject, Hashtable ht ) {
			foreach( VFS.PlatformFile file in pproject.Files )
				if( file.IsSource )
					ht.Add( file.FullName, file );
		}

		/// <summary>
		/// Reuses an entry from ht, rebinding it to this file and project, if one exists; otherwise
		/// it builds the file through the factory and appends its SciMembers to list so the caller
		/// can update their signatures. Any exception is swallowed: the method then returns null,
		/// or a file already added to files if CollectNamespacesAndClasses threw.
		/// </summary>
		private SourceFile ProcessFile( VFS.PlatformFile file, IList list, Hashtable ht ) {
			SourceFile proceed = null;
			try {
				if( ht.ContainsKey( file.FullName ) ) {
					proceed = (SourceFile)ht[file.FullName];
					proceed.platformFile = file;
					proceed.project = this;
				}
				else {
					proceed = this.Helper.IElementFactory.CreateSourceFile( file, this );
					AlgUtil.Fold( (IEnumerable)proceed.childs, list, COLLECT_MEMBERS );
				}
				files.Add( proceed );
				proceed.CollectNamespacesAndClasses();
			}
			catch( Exception ) {
			}
			return proceed;
		}

		/// <summary>
		/// Adds elements, and for a class part adds its class, then descends into containers. A
		/// lazy container whose children are not filled yet is not expanded, so its loading is not
		/// forced.
		/// </summary>
		private static object collect_childs( object o1, object o2 ) {
			IList list = (IList)o1;
			if( o2 is SciElement )
				list.Add( o2 );
			else if( o2 is SciClassPart )
				list.Add( ((SciClassPart)o2).CorrespondingClass );
			if( o2 is SciContainer ) {
				if( o2 is LazyChilds && !((LazyChilds)o2).IsFiled() )
					return list;
				list = (IList)AlgUtil.Fold( ((SciContainer)o2).Objects, list, COLLECT_CHILDS );
			}
			return list;
		}

		/// <summary>
		/// Collects SciMember objects without descending into them; a ChildsHolder is expanded
		/// through its SciContainer view unless its lazy children are still unfilled.
		/// </summary>
		private static object collect_members( object o1, object o2 ) {
			IList list = (IList)o1;
			if( o2 is SciMember )
				list.Add( o2 );
			else if( o2 is ChildsHolder ) {
				Childs childs = ((ChildsHolder)o2).GetChilds();
				if( childs is LazyChilds && !((LazyChilds)childs).IsFiled() )
					return list;
				list = (IList)AlgUtil.Fold( ((SciContainer)o2).Objects, list, COLLECT_MEMBERS );
			}
			return list;
		}

		/// <summary>
		/// An empty name returns root. A cached element is dropped if it was collected, deleted,
		/// renamed (its QualifiedName no longer matches) or its file was deleted; for classes the
		/// file test applies only when IsSingleParted. After a stale entry is dropped, notFound is
		/// not consulted and the tree is searched again.
		/// </summary>
		internal SciElement Find( string qualifiedName ) {
			if( qualifiedName.Length==0 )
				return root;
			SciElement el;
			if ( elementCash.Contains( qualifiedName ) ) {
				el = (SciElement)((WeakReference)elementCash[qualifiedName]).Target;
				if( el==null || el.Deleted || !el.QualifiedName.Equals( qualifiedName ) ||
						!(el is SciClass) && ((SciObject)el).ContainingFile!=null && ((SciObject)el).ContainingFile.IsDeleted ||
						el is SciClass && ((SciClass)el).IsSingleParted && ((SciObject)el).ContainingFile.IsDeleted )
					elementCash.Remove( qualifiedName );
				else
					return el;
			}
            else if (notFound.ContainsKey(qualifiedName)) {
                return null;
            }
            el = Find( qualifiedName, root );
            if( el != null )
                elementCash[ qualifiedName ] = new WeakReference( el );
            else
                notFound.Add(qualifiedName, string.Empty);
			return el;
		}

		/// <summary>
		/// Every element passed on the way is cached as a side effect. The '.' in the prefix test
		/// keeps "A.Bx" from descending into "A.B". Once a prefix matches, only that branch is
		/// searched and siblings are skipped. Example: "A.B.C" goes into A, then into A.B, and
		/// matches A.B.C there.
		/// </summary>
		private SciElement Find( string qualifiedName, SciContainer container ) {
			foreach( SciObject obj in container.Objects ) {
				SciElement el = obj as SciElement;
				if( el != null ) {
					string fullName = el.QualifiedName;
					elementCash[ fullName ] = new WeakReference( el );
					if( fullName.Equals( qualifiedName ) )
						return el;
					if( qualifiedName.StartsWith( fullName + '.' ) ) {
						SciContainer cond = el as SciContainer;
						return cond!=null ? Find( qualifiedName, cond ) : null;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The project's own classes take precedence; after that, dependencies are tried in the
		/// order the model returns them and the first hit wins.
		/// </summary>
		protected virtual SciClass FindKnownClass( string qualifiedName ) 
		{
			SciClass sclass = Find( qualifiedName ) as SciClass;
			if ( sclass != null )
				return sclass;

			foreach ( SciProject project in SciModelAccess.Model.GetDependencies( this ) ) 
			{
				sclass = project.FindClass( qualifiedName );
				if ( sclass != null )
					return sclass;
			}
			return null;
		}

		/// <summary>
		/// Hands the accumulated delta to the caller and detaches it; the next CurrentProjectChange
		/// access starts a fresh one. Returns null if nothing has been recorded since the last
		/// release.
		/// </summary>
		SciProjectChange SciProjectExt.RealeseProjectChange() {
			ProjectChange res = projectChange;
			projectChange = null;
			return res;
		}

		void SciProjectExt.OnDelete() {
			platformProject.RemoveEntityListener( listener );
			SciModelImpl.Instance.SomethingChanged -= new SciModelImpl.SomethingChange(clear_notFound_cashe);
		}

		VFS.PlatformProject SciProjectExt.PlatformProject {
			get { return platformProject; }
		}

		/// <summary>
		/// Short-circuiting means ClearChanged is never called on deleted files.
		/// </summary>
		void SciProjectExt.SynchronizeSource() {
			foreach ( SourceFile file in files )
				if ( !file.IsDeleted && file.ClearChanged() )
					new SourceUpdater().update( file );
		}

		public abstract Helper Helper
		{
			get;
		}

		//for add file.
		internal SourceFile CreateFile( string name, SciNamespace ns ) 
		{
			// skipEvents stops the listener from handling the events raised by
			// platformProject.CreateFile, because the file is added to files right here. It is
			// static, so events are suppressed for every project during the call, and finally
			// resets it even if creation throws.
			skipEvents = true;
			try {
				string folder = platformProject.Folder;
				// The default policy returns an empty string, and Path.Combine(folder, "") gives
				// folder, so files go to the project folder.
				string pn = sciFileCreationPolicy.GetFolderName( ns );
				string fp = folder;
				if( pn != null )
					fp = Path.Combine( folder, pn );
				if( fp != null && fp.Length != 0 && !Directory.Exists( fp ) )
					Directory.CreateDirectory( fp );
				// Angle brackets are kept out of the file name: "List<T>.cs" becomes "List_T.cs".
				VFS.PlatformFile file = platformProject.CreateFile( Path.Combine( fp, name ).Replace( '<', '_' ).Replace(">", "") );
				SourceFile sourceFile = this.Helper.IElementFactory.CreateSourceFile( file, this );
				files.Add( sourceFile );
				return sourceFile;
			}
			finally {
				skipEvents = false;
			}
		}

		internal string Language {
			get { return platformProject.Language; }
		}

		public abstract SciGenericFactory GetGenericFactory();
		protected internal abstract SciFactory GetFactory();
		protected internal abstract NameEqual NameComparator
		{
			get;
		}

		void SciProject.SetSciPolicy( SciPolicy policy ) {
			sciFileCreationPolicy = policy;
		}

		internal SciPolicy getSciPolicy() {
			return sciFileCreationPolicy;
		}
		#region fields
		ProjectChange projectChange;
		private bool isProjectLoaded;
		#endregion
		#region Nested classes

		/// <summary>
		/// Policy used until SetSciPolicy replaces it: files go in the project folder and renaming
		/// stays enabled.
		/// </summary>
		private class DefaultSciPolicy : SciPolicy {
			internal static DefaultSciPolicy INSTANCE = new DefaultSciPolicy();
			string SciPolicy.GetFolderName( SciNamespace sciNamespace ) {
				return string.Empty;
			}

			bool SciPolicy.RenameDisabled {
				get { return false; }
			}
		}

		/// <summary>
		/// Registers itself with the platform project when constructed. Each handler fires
		/// SomethingChanged first, even when suppressed or not loaded, which empties every
		/// subscribed project's notFound set; only then does it act.
		/// </summary>
		private class MyListener : VFS.EntityListener {
			private readonly SourceProject project;

			internal MyListener( SourceProject project ) {
				this.project = project;
				project.platformProject.AddEntityListener( this );
			}

			public void EntityRenamed( VFS.PlatformEntity entity, string oldName ) { }

			/// <summary>
			/// Cleans the file, drops it from files and marks it deleted, so cache checks treat its
			/// elements as stale.
			/// </summary>
			public void EntityRemoved( VFS.PlatformEntity entity, string oldContent ) {
				SciModelImpl.Instance.FireSomethingChanged();
				if ( !skipEvents && project.isProjectLoaded ) {
					VFS.PlatformFile file = entity as VFS.PlatformFile;
					if ( file != null && file.IsSource ) {
						SourceFile sourceFile = project.Find( file );
						if ( sourceFile!=null ) 
						{				
							FileCleaner.Instance.Clean( sourceFile );
							project.RemoveFile( sourceFile );
							sourceFile.MarkDeleted();
						}
					}
				}
			}

			public void EntityChanged( VFS.PlatformEntity entity, string oldContent ) {
				SciModelImpl.Instance.FireSomethingChanged();
				if ( !skipEvents && project.isProjectLoaded ) {
					VFS.PlatformFile file = entity as VFS.PlatformFile;
					if ( file != null && file.IsSource  ) {
						SourceFile sourceFile = project.Find( file );
						if ( sourceFile != null )
							sourceFile.MarkChanged();
					}
					if( entity is VFS.PlatformProject )
						onProjectChanged();
				}
                
			}

			/// <summary>
			/// A source-folder change marks every file changed; a Defines change rebuilds the
			/// namespace tree and clears every file; all properties end with the onProjectChanged
			/// hook.
			/// </summary>
			public void PropertyChanged( VFS.PlatformProjectProperty p ) {

                SciModelImpl.Instance.FireSomethingChanged();
				if ( !skipEvents && project.isProjectLoaded ) {
                    switch (p)
                    {
                        case VFS.PlatformProjectProperty.SourceFolder:
                            foreach (SourceFile file in project.files)
                                file.MarkChanged();
                            break;
                        case VFS.PlatformProjectProperty.Defines:
                            project.TotalUpdate();
                            foreach (SourceFile file in project.files)
                                file.Clear();
                            break;
                    }
					onProjectChanged();
				}
			}

			private void onProjectChanged() {
				project.onProjectChanged();
			}

			/// <summary>
			/// Uses a fresh table, so the file is always created anew; then every element in its
			/// tree is recorded as added in the current delta.
			/// </summary>
			public void EntityAdded( VFS.PlatformEntity entity ) {
				SciModelImpl.Instance.FireSomethingChanged();
				if ( !skipEvents && project.isProjectLoaded ) {
					VFS.PlatformFile file = entity as VFS.PlatformFile;
					if ( file != null && file.IsSource ) {
						IList members = new ArrayList();
						SourceFile proceed = project.ProcessFile( file, members, new Hashtable() );
						foreach ( SourceMember member in members )
							member.UpdateSig();
						IList list = new ArrayList();
						AlgUtil.Fold( new ArrayList( new Object[] { proceed } ), list, COLLECT_CHILDS );
						foreach ( Object o in list )
							if( o is SciElement )
								project.CurrentProjectChange.FixAdded( (SciElement)o );
					}
				}
			}

			public void EntityRenamedExternaly( VFS.PlatformEntity entity, string oldName ) { EntityRenamed( entity, oldName ); }
			public void EntityRemovedExternaly( VFS.PlatformEntity entity, string oldContent ) { EntityRemoved( entity, oldContent ); }
			public void EntityChangedExternaly( VFS.PlatformEntity entity, string oldContent ) { EntityChanged( entity, oldContent ); }
			public void EntityAddedExternaly( VFS.PlatformEntity entity ) { EntityAdded( entity ); }
			public void ReferenceAdded( VFS.PlatformReference refererence ) { }
			public void ReferenceRemoved( VFS.PlatformReference refererence ) { }
		}

		/// <summary>
		/// Delta for one release cycle. Once totalUpdate is set, all Fix* calls are no-ops and stay
		/// so until the delta is released; Clear does not reset the flag. The query methods ignore
		/// the kind argument and return the full lists, which may hold an element more than once.
		/// </summary>
		internal class ProjectChange : SciProjectChange, SciDelta {
			private SourceProject project;
			private bool totalUpdate;
			private readonly ArrayList added = new ArrayList();
			private readonly ArrayList deleted = new ArrayList();
			private readonly ArrayList changed = new ArrayList();
			private readonly Hashtable element_oldName = new Hashtable();

			internal ProjectChange( SourceProject p ) {
				project = p;
			}

			internal void FixAdded( SciElement e ) {
				if( !totalUpdate )
					added.Add( e );
			}

			internal void FixDeleted( SciElement e ) {
				if( !totalUpdate ) {
					((IStampable)e).MarkDeleted();
					deleted.Add( e );
				}
			}

			internal void FixChanged( SciElement e ) {
				if( !totalUpdate ) {
					((IStampable)e).Stamp();
					changed.Add( e );
				}
			}

			/// <summary>
			/// Only the first old name is kept: renaming A to B and then to C still reports A.
			/// </summary>
			internal void FixRename( SciElement e, string oldName ) {
				if( !totalUpdate ) {
					((IStampable)e).Stamp();
					changed.Add( e );
					if( !element_oldName.Contains( e ) )
						element_oldName[ e ] = oldName;
				}
			}

			/// <summary>
			/// Records the element's current name as its old name unless one is already stored.
			/// </summary>
			internal void AddToOldNameCache( SciElement e ) {
				if( !totalUpdate )
					if( !element_oldName.Contains( e ) )
						element_oldName[ e ] = e.QualifiedName;
			}

			SciChangeKind SciProjectChange.Kind {
				get { return SciChangeKind.Changed; }
			}

			SciDelta SciProjectChange.Delta {
				get { return this; }
			}

			SciProject SciProjectChange.Project {
				get { return project; }
			}

			string SciDelta.GetOldQualifiedName( SciElement element ) {
				return element_oldName.Contains( element ) ? (string)element_oldName[ element ] : element.QualifiedName;
			}

			IEnumerable SciDelta.Deleted( SciDeltaObjectKind kind ) {
				return deleted;
			}

			IEnumerable SciDelta.Added( SciDeltaObjectKind kind ) {
				return added;
			}

			IEnumerable SciDelta.Changed( SciDeltaObjectKind kind ) {
				return changed;
			}

			internal void TotalUpdate() {
				totalUpdate = true;
			}

			internal bool IsTotalUpdate {
				get { return totalUpdate; }
			}

			internal void Clear() {
				added.Clear();
				deleted.Clear();
				changed.Clear();
				element_oldName.Clear();
			}
		}

		#endregion

		/// <summary>
		/// Created on first use, so Fix* calls never need a null check.
		/// </summary>
		internal ProjectChange CurrentProjectChange {
			get {
				if( projectChange == null )
					projectChange = new ProjectChange( this );
				return projectChange;
			}
		}

		internal static bool skipEvents = false;

		#region Virtual Methods

		protected virtual void onProjectChanged() { }
		#endregion

		#region Access to the instance within
		/// <summary>
		/// Needed to reach the explicit interface implementations from inside the class.
		/// </summary>
		private Elrevia.SCI.SciProject AsSciProject {
			get { return (Elrevia.SCI.SciProject) this; }
		}
		#endregion
		string com.elrevia.tg.sci.SciProject.getLanguage() {
			return AsSciProject.Language;
		}
		object com.elrevia.tg.sci.SciProject.getProjectId() {
			return null;
		}
		com.elrevia.tg.sci.SciProjectType com.elrevia.tg.sci.SciProject.getType() {
			return com.elrevia.tg.sci.SciProjectType.PROJECT;
		}
		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciProject.getRootNamespace() {
			return (com.elrevia.tg.sci.SciNamespace)AsSciProject.RootNamespace;
		}
		com.elrevia.tg.sci.enums.SciProjectEnumeration com.elrevia.tg.sci.SciProject.dependencies() {
			return new SciProjectEnumerationAdapter( SciModelAccess.Model.GetDependencies( this ) );
		}
		com.elrevia.tg.sci.SciFactory com.elrevia.tg.sci.SciProject.getFactory() {
			return (com.elrevia.tg.sci.SciFactory)AsSciProject.GetFactory();
		}
		com.elrevia.tg.sci.SciGenericFactory com.elrevia.tg.sci.SciProject.getGenericFactory() {
			return (com.elrevia.tg.sci.SciGenericFactory)AsSciProject.GetGenericFactory();
		}
		com.elrevia.tg.sci.SciLanguageHelper com.elrevia.tg.sci.SciProject.getLanguageHelper() {
			return (com.elrevia.tg.sci.SciLanguageHelper)AsSciProject.GetLanguageHelper();
		}
		com.elrevia.tg.sci.SciVariable com.elrevia.tg.sci.SciProject.findGlobalVariable( string qualifiedName ) {
			return null;
		}
		com.elrevia.tg.sci.SciFunction com.elrevia.tg.sci.SciProject.findGlobalFunction( string qualifiedName ) {
			return null;
		}
		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciProject.findNamespace( string qualifiedName ) {
			return (com.elrevia.tg.sci.SciNamespace)AsSciProject.FindNamespace( qualifiedName );
		}
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciProject.findClass( string qualifiedName ) {
			return (com.elrevia.tg.sci.SciClass)AsSciProject.FindClass( qualifiedName );
		}
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciProject.findKnownClass( string qualifiedName ) {
			return (com.elrevia.tg.sci.SciClass)AsSciProject.FindKnownClass( qualifiedName );
		}
		com.elrevia.tg.sci.SciMember com.elrevia.tg.sci.SciProject.findMember( string qualifiedName ) {
			return (com.elrevia.tg.sci.SciMember)AsSciProject.FindMember( qualifiedName );
		}
		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciProject.findFile( string qualifiedName ) {
			return (com.elrevia.tg.sci.SciFile)AsSciProject.FindFile( qualifiedName );
		}

        SciElement Elrevia.SCI.SciProject.FindElement(string qualifiedName)
        {
            EnsureProjectLoaded();
            return Find(qualifiedName);
        }

        SciNamespace Elrevia.SCI.SciProject.FindNamespace(string qualifiedName)
        {
            EnsureProjectLoaded();
            return Find(qualifiedName) as SciNamespace;
        }

        /// <summary>
        /// Case-insensitive match on QualifiedName, by linear scan.
        /// </summary>
        SciFile Elrevia.SCI.SciProject.FindFile(string qualifiedName)
        {
            EnsureProjectLoaded();

            foreach (SciFile file in files)
                if (String.Compare(file.QualifiedName, qualifiedName, true) == 0)
                    return file;
            return null;
        }

        /// <summary>
        /// Unlike FindFile, this does not trigger loading: it returns null until the project is
        /// loaded and matches Name case-sensitively.
        /// </summary>
        SciFile Elrevia.SCI.SciProject.GetFile(string qualifiedName)
        {
            if( isProjectLoaded )
                foreach( SciFile file in files )
                    if( file.Name.Equals( qualifiedName ) )
                        return file;
            return null;
        }

        SciClass Elrevia.SCI.SciProject.FindClass(string qualifiedName, bool findInDependencies)
        {
            if (findInDependencies)
                return AsSciProject.FindKnownClass(qualifiedName);
            else
                return AsSciProject.FindClass(qualifiedName);
        }

        SciClass Elrevia.SCI.SciProject.FindClass(string qualifiedName)
        {
            EnsureProjectLoaded();
            return Find(qualifiedName) as SciClass;
        }

        SciGenericFactory Elrevia.SCI.SciProject.GetGenericFactory()
        {
            return GetGenericFactory();
        }

        SciBlueprint Elrevia.SCI.SciProject.MatchBlueprints(SciMember member)
        {
            return null;
        }

        string Elrevia.SCI.SciProject.Name
        {
            get
            {
                return this.platformProject.Name;
            }
        }

        SciLanguageHelper Elrevia.SCI.SciProject.GetLanguageHelper()
        {
            return SciModelAccess.Model.GetLanguageHelper(this.Language);
        }

        SciClass Elrevia.SCI.SciProject.FindKnownClass(string qualifiedName)
        {
            return FindKnownClass(qualifiedName);
        }

        string Elrevia.SCI.SciProject.Language
        {
            get { return this.Language; }
        }

        SciFactory Elrevia.SCI.SciProject.GetFactory()
        {
            return GetFactory();
        }

        SciNamespace Elrevia.SCI.SciProject.RootNamespace
        {
            get { return root; }
        }

        SciProjectKind Elrevia.SCI.SciProject.Kind
        {
            get { return SciProjectKind.Project; }
        }

        SciMember Elrevia.SCI.SciProject.FindMember(string qualifiedName)
        {
            EnsureProjectLoaded();
            return Find(qualifiedName) as SciMember;
        }
    }
}
