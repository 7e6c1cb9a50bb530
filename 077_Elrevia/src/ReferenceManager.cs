using System;
using System.Diagnostics;
using System.Collections;
using System.IO;

using EnvDTE;

using VSLangProj;

using Elrevia.SCI;
using Elrevia.SCI.VS.LIB;
using Elrevia.SCI.VS;


/// <summary>
/// it ensures that the model of VS project is compatible with the LIB requirements.
/// e.g. Reference are expected to be projects only, need an IReference mapping
/// </summary>
internal class ReferenceManager
{
	private	ClsModel	m_model  = null;		// the model this librarian works into.
	
	private	Hashtable	m_modules = new Hashtable();	// identifier -> SciProject (VS.ClsProject || IReferur) into the model
	private Hashtable m_references = new Hashtable();	// identifier -> library project

	public ReferenceManager( ClsModel model )
	{
		m_model = model ;
	}


	public void BuildDependencies( IDependencyProject project )
	{
		project.CreateDependencies( this );
	}


	/// <summary>
	/// whether reference 'r' is supported: an assembly reference, or a reference to a project in a supported language.
	/// It must be restrictive (only accepting project we support), because the other won't be purged when removed.
	/// </summary>
	private bool IsVCS( VSLangProj.Reference r )
	{
		if ( null == r.SourceProject )
			return true;
		if ( null == r.SourceProject.CodeModel.Language )
			return false;
		return "{B5E9BD34-6D3E-4B5D-925E-8A43B79820B4}".Equals( r.SourceProject.CodeModel.Language )
			|| "{B5E9BD33-6D3E-4B5D-925E-8A43B79820B4}".Equals( r.SourceProject.CodeModel.Language );
	}

	private string GetReferenceIdentifier( VSLangProj.Reference r )
	{
		if ( null != r.SourceProject )
			return r.SourceProject.Name ;

		// Assembly references are keyed by their full identity, so two versions of the same
		// assembly get two separate entries.
		return r.Identity ; // if not project, use identity (not very secure because use version info, e.g Elrevia.ClsLib.dll)
	}

	/// <summary>
	/// Create or returns an already created reference.
	/// </summary>
	public SciProject FindOrCreateProject( VSLangProj.Reference r )
	{
		// owned by a project
		string		id1 = GetReferenceIdentifier( r );
		IDependencyProject	project = m_modules[ id1 ] as IDependencyProject;
		if ( null != project )
			return project;


		// The cache lookup runs before this filter, so an entry already cached under this
		// identifier is returned even if its reference would now be rejected.
		if ( !this.IsVCS( r ) ) return null;

		// references to a project. May be LIB or not yet.
		if ( null != r.SourceProject )
		{
			// 1st check it isn't a loaded project into the model, may the user goes straight to it
			ClsModel	model = ClsModel.Instance;
			// A project already loaded in the model is returned as it is and is never added to
			// m_modules, so removing the reference later leaves it alone.
			SciProject	vsproj = model.FindProject( r.SourceProject );
			if ( null != vsproj )
				return vsproj;

			project = new ClsProject( r.SourceProject, SciProjectKind.Library, id1 );
			((ClsProject)project).CreateRootNamespaces() ;
		}
		else
		{
			// Must be 'newed' bacause more than one project can use it
			project = AssemblyReferenceProject.Create( r );
		}

		// Not NULL iff the above 'new' succeded.
		if ( null != project )
		{
			// Keyed by LibIdentity, while the lookup above uses the reference identifier; if they
			// differ, a later call misses the cache and Hashtable.Add throws on the duplicate key.
			m_modules.Add( project.LibIdentity, project ) ;
			m_model.RecordProjectChange( project, SciChangeKind.Changed ) ;
		}
		return project;
	}




	/// <summary>
	/// Creates or return an already created library or assembly reference.
	/// </summary>
	public SciProject GetOrCreateLibrary( string identity )
	{
		// owned by a project
		LibraryProjectBase library = m_references[ identity ] as LibraryProjectBase ;
		if ( null != library ) return library;

		// Only this exact, case-sensitive identity creates a library; any other identity not
		// already cached returns null.
		if ( "MsCorLib.dll" == identity )
			library = new CoreLibraryProject();	// the reference point to LIB-VS for SR.MsCorLib

		if ( null == library ) return null;

		// we must add it as identifier so we won't to add it later with the duplicated.
		m_modules.Add( library.Identity, library );
		m_references.Add(library.Identity, library);
		return library;
	}


	/// <summary>
	/// Enumerates dependencies (e.g. projects) the LibModuleLib has and are maintained by this librarian.
	/// </summary>
	public IEnumerable GetProjectDependencies( SciProject module )
	{
		// A module that isn't an IDependencyProject becomes null here and has no dependencies.
		IDependencyProject project = module as IDependencyProject;		// For now, only visible modules can depend on others
		if ( null == project )
			return new ArrayList();
		return project.GetDependencies();
	}


	public IEnumerable GetProjects()
	{
		return m_modules.Values;
	}




	/// <summary>
	/// is the given code to be resolved outside the project associated with the classfile?
	/// </summary>
	public bool IsResolvableElement( CodeElement ce, ClsProject vsp )		// code is Namespace,ClsEnumDefinition or ClsClassDefinition
	{
		// A namespace is external only when the project has no root element with its qualified
		// name. Any other element is external when it is a type located outside the project.
		if ( ce.Kind != vsCMElement.vsCMElementNamespace )
		{
			return (ce.InfoLocation != vsCMInfoLocation.vsCMInfoLocationProject)   // is out of project
						&& (ce is CodeType); // --> elements like attribute, function, param, etc., are not package level code.
		}
		string id = ClsProject.GetQualifiedName( ce );
		return !vsp.HasRootElement( id );
	}

	/// <summary>
	/// Finds the class named 'name' in the libraries and modules, skipping 'excluded'.
	/// </summary>
	internal SciClass FindLibraryClass( QualifiedNamePair name, SciProject excluded )
	{
		SciClass	found = null;
		// Libraries are searched before modules. The first match wins, so a class in a library
		// hides a same-named class in a project.
		foreach ( SciProject p in m_references.Values )
		{
			if ( null == excluded || p != excluded )
			{
				if ( p is ILibraryLookup )
				{
					found = (SciClass)((ILibraryLookup)p).FindLibClass( name );
					if ( null != found ) break;
				}
			}
		}
		// Both loops assign to 'found', so a hit from the first loop is overwritten when this loop
		// runs and finds nothing, which returns null.
		foreach ( SciProject p in m_modules.Values )
		{
			if ( null == excluded || p != excluded )
			{
				if ( p is ILibraryLookup )
				{
					found = (SciClass)((ILibraryLookup)p).FindLibClass( name );
					if ( null != found ) break;
				}
			}
		}
		return found;
	}

	/// <summary>
	/// Resolve name to the ClsClass in the given project.
	/// </summary>
	public SciElement ResolveClassByName( IDependencyProject project, string libId )
	{
		SciElement	member = null;
		// Source projects are tried before compiled libraries, so a project class wins over a
		// library class with the same name.
		foreach ( SciProject p in GetProjectDependencies( project ) )
		{
			if ( p is ClsProject )
				member = p.FindClass( libId );
			if ( null != member ) break;
		}
		if ( null == member )
		{
			foreach ( SciProject r in GetProjectDependencies( project ) )
			{
				if ( r is LibraryProjectBase )
					member = ((LibraryProjectBase)r).FindElementByName( libId );
				if ( null != member ) break;
			}
		}
		if ( null == member )
			ContractChecks.LogWarning( "ClsLibrarian.ResolveLibElement('"+libId+"') failed" ) ;
		return member ;
	}

	/// <summary>
	/// Resolve class ce to the ClsClass.
	/// </summary>
	public SciElement ResolveCodeElement( IDependencyProject project, CodeElement ce )
	{
		ContractChecks.Expect( vsCMElement.vsCMElementNamespace != ce.Kind );
		// The cast throws when 'project' is not a ClsProject; Expect only returns its argument and
		// stops nothing.
		ContractChecks.Expect( IsResolvableElement( ce, (ClsProject)project ) );
		string name = ClsProject.GetQualifiedName( ce );
		return ResolveClassByName( project, name );
	}

	/// <summary>
	/// Removes the module that refers to the VS project 'project' and turns it back into a plain project.
	/// </summary>
	public IDependencyProject DetachProject( EnvDTE.Project project )
	{
		IDependencyProject	detached = null;
		foreach ( DictionaryEntry entry in m_modules )
		{
			IDependencyProject p = (IDependencyProject)entry.Value;
			if ( p.IsTheSameAs( project ) )
			{
				detached = p;
				m_model.RecordProjectChange( p, SciChangeKind.Deleted );
				// Removing inside the foreach is only tolerated because the loop breaks right
				// away; going on to the next entry would throw.
				m_modules.Remove( entry.Key );
				detached.ChangeKind( SciProjectKind.Project );
				break;
			}
		}
		return detached;
	}

	internal bool ContainsItem(IEnumerable collection, object obj)
	{
		foreach (object o in collection)
		{
			if(obj == o)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Get the array that contains references to 'proj' and objects wrapping Reference instances.
	/// The array can be empty but not null.
	/// </summary>
	internal IEnumerable GetReferencingProjects( SciProject proj )
	{
		// Presence is tested by reference equality, so a dependency that wraps the same reference
		// in a different object is not counted.
		ArrayList	referals = new ArrayList();
		
		foreach ( SciProject p in ((SciModel)ClsModel.Instance).Projects() )
		{
			IEnumerable refs = GetProjectDependencies( p );
			if ( ContainsItem( refs, proj ) ) // Works iff Reference is a SciProject
				referals.Add( p );
		}

		return referals;
	}

	internal int CountItems(IEnumerable collection)
	{
		int n = 0;
		foreach (object o in collection)
		{
			n++;
		}
		return n;
	}

	#region

	private ClsProject GetVSProjByName( EnvDTE.Project p )
	{
		// An unloaded project throws when its name is read, so null is caught before any compare.
		if ( null == p )
			return null ;	// handle the UnloadedProject case, it raises exception if try get name.

		foreach ( SciProject p1 in ((SciModel)m_model).Projects() )
		{
			if ( p1 is IDependencyProject && p1 is ClsProject && ((IDependencyProject)p1).IsTheSameAs(p) )
			{
				return (ClsProject)p1 ;
			}
		}
		return null ;
	}
	
	#endregion

	/// <summary>
	/// Add the reference to the owning project.
	/// </summary>
	internal void AddReference( EnvDTE.Project project, VSLangProj.Reference r )
	{
		ClsProject p = GetVSProjByName( project ) ;
		if ( null != p )
		{
			p.AddDependency( r );
		}
	}

	// not implemented because we relly on ReferenceChange event to do the job.
	internal void ClearReference( EnvDTE.Project project, VSLangProj.Reference r ) { }
	
	/// <summary>
	/// remove this reference from the reference list of the given project, and from this model.
	/// If after removing the reference, no other project refers to it, also remove it from the model.
	/// </summary>
	internal bool RemoveReference( EnvDTE.Project project, VSLangProj.Reference r )
	{
		ClsProject p = GetVSProjByName( project ) ;
		if ( null == p )
			return false ;

		p.RemoveDependency( r );

		SciProject lib = null ;
		// Checked by Identity, which only matches the key for assembly references; a project
		// reference keyed by project name returns false here even after the dependency was
		// removed.
		if ( !m_modules.Contains( r.Identity ) ) return false;

		lib = (SciProject)m_modules[r.Identity];
		IEnumerable referers = GetReferencingProjects( lib );
		int count = CountItems( referers );
		// Zero referrers means the library is dropped from the model. The return value tells the
		// caller whether that happened.
		if ( count < 1 ) // nobody refer to this project
		{
			m_modules.Remove( r.Identity );
			m_model.RecordProjectChange( (IDependencyProject)lib, SciChangeKind.Deleted );
		}
		return count < 1 ;
	}

	

	public void ReleaseUnusedLibraries( SciProject project )
	{
		foreach ( SciProject p in GetProjectDependencies( project ) )
		{
			// Only LIB projects are released; plain projects and assembly references stay even
			// with no referrers left.
			if ( SciProjectKind.Library == p.Kind )
			{
				IEnumerable referers = GetReferencingProjects( p );
				int count = CountItems( referers );
				if ( count < 1 ) // nobody refer to this project
				{
					m_modules.Remove( ((IDependencyProject)p).LibIdentity );
					m_model.RecordProjectChange( (IDependencyProject)p, SciChangeKind.Deleted );
				}
			}
		}
	}
	
	/// <summary>
	/// if the given project is a non-LIB project and exists a reference to it, this changes
	/// the project to be a LIB project and update all references to it.
	/// </summary>
	/// <returns>false iff a mapping was selected.</returns>
	public bool ReactivateProject( SciProject project )
	{
		// 1st aquire referers, ignoring the returned value
		IEnumerable		referers = GetReferencingProjects( project );

		// 2nd attend almost one
		IEnumerator		enumator = referers.GetEnumerator();
		// One referrer is enough to switch the project back to a LIB project. The Add throws if
		// its LibIdentity is still registered.
		if ( enumator.MoveNext() ) 
		{
			IDependencyProject		lib = (IDependencyProject)project;
			
			// quietly change kind
			lib.ChangeKind( SciProjectKind.Library  );
			// include it in the list
			m_modules.Add( lib.LibIdentity, project );
			
			m_model.RecordProjectChange( lib, SciChangeKind.Changed );
			
			// Returns false when the project was turned into a library and true when nothing
			// changed.
			return false;
		}
		// No model
		return true;
	}

	// Debug operations.

	private void DumpReference( VSLangProj.Reference r )
	{
		System.Diagnostics.Trace.WriteLine(
			this.ToString() +
			" - reference found : inProject = "
			+  r.ContainingProject.Name
			+ ", type ="
			+ r.Type.ToString()
			+ ", source = "
			+ (null != r.SourceProject ).ToString()
			+ ", path = "
			+ r.Path ) ;
	}

}
