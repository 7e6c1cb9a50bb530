/*
 * ClsProject wraps a Visual Studio project for the code model. It keeps a cache of loaded files, a
 * namespace store and a table of dependency projects. Lookups by qualified name check the
 * namespace store first and then scan each cached file in order. Element notifications go into a
 * change record that the model creates on first need; ResetChanges drops it so that the next
 * notification starts a new one. Files are loaded by Initialize, and ApplyFileChanges later brings
 * dirty files or pending names up to date.
 */
using System;
using System.Collections;
using EnvDTE;
using VSLangProj;
using Elrevia.SCI;

namespace Elrevia.SCI.VS
{
public partial class ClsProject : IDependencyProject, SciProject,
				com.tormera.openapi.sci.SciProject
{
	/// <summary>
	/// Holds the ClsFile objects. Every element lookup that misses the namespace store scans these
	/// files in the cache's order.
	/// </summary>
	private FileCache ffsProjectFiles = new FileCache();

	private IRefsUpdater cuRefsUpdater;
	private NamespaceCache nsStorage;
	/// <summary>
	/// Maps a reference Identity, or the fixed key "MsCorLib.dll", to the dependency SciProject.
	/// Each key is stored at most once.
	/// </summary>
	private Hashtable htDependencies = new Hashtable();
	private EnvDTE.Project prProject;
	/// <summary>
	/// Created by getChanges on first use and cleared by ResetChanges, so notifications between two
	/// resets share one record.
	/// </summary>
	private ClsProjectChange changes;
	private SciProjectKind kind = SciProjectKind.Project;
	/// <summary>
	/// When null, LibIdentity falls back to the project name.
	/// </summary>
	private string sLibIdentity = null;

	internal ClsProject(EnvDTE.Project project)
	{
		prProject = project;
		nsStorage = new NamespaceCache(this);
		cuRefsUpdater = new ProjectRefactorListener(this);
	}
	internal ClsProject(EnvDTE.Project project, SciProjectKind kind,
						string libIdentity
		)
		: this(project)
	{
		this.kind = kind;
		this.sLibIdentity = libIdentity;
		cuRefsUpdater = new ProjectRefactorListener(this);
	}

	/// <summary>
	/// Set only after LoadProjectItems returns. If loading throws, the next Initialize tries again.
	/// </summary>
	private bool bLoaded = false;
	internal ClsModel GetModel()
	{
		return ClsModel.Instance;
	}
	internal bool IsInitialized() { return bLoaded; }

	private ClsProjectChange getChanges()
	{
		if (changes == null)
		{
			changes = GetModel().RecordProjectChange(this,
									SciChangeKind.Changed
				);
		}
		return changes;
	}

	private ClsDelta getDeltaWithConcreteChange()
	{
		return getChanges().GetDelta();
	}

	internal void Initialize()
	{
		if(!bLoaded)
		{
			LoadProjectItems();
			bLoaded = true;
		}
	}
	IRefsUpdater IDependencyProject.RefsUpdater
	{
		get { return cuRefsUpdater; }
	}

	void IDependencyProject.ResetChanges()
	{
		changes = null;
	}
	void IDependencyProject.TotalUpdateNeeded(bool elementsWasDeleted)
	{
		getChanges().SetKind(SciChangeKind.TotalUpdateNeeded);
		if(elementsWasDeleted)
		{
			fixForDeletion();
		}
	}
	void IDependencyProject.FixElementRename(SciElement element,
												 string oldQualifiedName)
	{
		if(element is ClsElement)
			((ClsElement)element).GetElementSite();
		ClsDelta delta = getDeltaWithConcreteChange();
		// A null delta means there is nothing to record into, so the notification is dropped.
		if(delta==null) return;
		if(isRepresented_PROJECT(element))
			delta.RecordRename(element, oldQualifiedName);
	}
	void IDependencyProject.FixElementAdd(SciElement element)
	{
		ClsDelta delta = getDeltaWithConcreteChange();
		if(delta==null) return;
		if(isRepresented_PROJECT(element))
			delta.AddElement(element);
	}
	void IDependencyProject.FixElementDelete(SciElement element)
	{
		ClsDelta delta = getDeltaWithConcreteChange();
		if(delta==null) return;
		// Unlike add, rename and change, a delete skips the isRepresented_PROJECT check, so a
		// class without a containing namespace is still recorded as deleted.
		delta.DeleteElement(element);
	}
	void IDependencyProject.FixElementChange(SciElement element)
	{
		if(element is ClsElement)
			((ClsElement)element).GetElementSite();
		else if(element is ClsInheritance)
			((ClsInheritance)element).IncrementTimeStamp();
		ClsDelta delta = getDeltaWithConcreteChange();
		if(delta==null) return;
		if(isRepresented_PROJECT(element))
			delta.ChangeElement(element);
	}

	private bool isRepresented_PROJECT(SciElement element)
	{
		if(element == null) return false;
		// A null element, or a class with no containing namespace, is kept out of the project
		// delta.
		if(element is SciClass && ((SciClass)element).ContainingNamespace==null)
			return false;
		return true;
	}

	/**
	 * updates project if files change
	 */
	internal void ApplyFileChanges()
	{
		ClsFile qFile;
		foreach (SciFile file in ffsProjectFiles.GetFiles())
		{
			qFile = file as ClsFile;
			if (qFile != null)
			{
				// A dirty file gets a full reload and its pending names are not applied
				// separately. A clean file with pending names gets only those names applied.
				if (qFile.IsDirty())
				{
					qFile.ReloadAllElements();
				}
				else if (qFile.HasPendingNames()) {
					qFile.ApplyPendingChanges();
				}
			}
		}

	}



	/*
	 * Makes a project ready for delete
	 */
	void IDependencyProject.Delete()
	{
		ClsModel.Instance.GetProjectGraph().ReleaseUnusedLibraries(this);
	}

	internal SciProject AsSciProject() { return this; }
	internal IDependencyProject AsProjectHost() { return this; }

	private CodeElements getAllElements_PROJECT()
	{
		return NamespaceElement2.WrapElements(
				GetProject().CodeModel.CodeElements,
				GetProject().CodeModel,
				AsSciProject().Language
		);
	}

	internal EnvDTE.Project GetProject()
	{
		return prProject;
	}

	void IDependencyProject.ChangeKind(SciProjectKind kind)
	{
		this.kind = kind;
	}
	string IDependencyProject.LibIdentity
	{
		get
		{
			if(sLibIdentity!=null)
				return sLibIdentity;
			// For example, with no library identity a project named "App" reports "App".
			return GetProject().Name;
		}
	}
	System.Collections.IEnumerable IDependencyProject.GetDependencies()
	{
		return htDependencies.Values;
	}
	internal void AddDependency(VSLangProj.Reference rf)
	{
		ReferenceManager librarian = ((ClsModel)SciModelAccess.Model).GetProjectGraph();
		// A duplicate identity is ignored. A null result is not stored, so a later call for the
		// same reference tries again.
		if (!htDependencies.Contains(rf.Identity))
		{
			SciProject dependencyEntry = librarian.FindOrCreateProject(rf);
			if(dependencyEntry != null)
				htDependencies.Add(rf.Identity, dependencyEntry);
		}
	}
	internal void OnReferenceAdded(VSLangProj.Reference rf)
	{
	}
	internal void RemoveDependency(VSLangProj.Reference rf)
	{
		if (htDependencies.Contains(rf.Identity))
		{
			htDependencies.Remove(rf.Identity);
		}
	}
	void IDependencyProject.CreateDependencies(ReferenceManager librarian)
	{
		SciProject p = null;
		// The core library is always added under a fixed key, whatever the project's reference
		// list contains.
		p = librarian.GetOrCreateLibrary("MsCorLib.dll");
		if (!htDependencies.Contains("MsCorLib.dll"))
		{
			htDependencies.Add("MsCorLib.dll", p);
		}

		
		EnvDTE.Project project = this.GetProject();
		// Assumes that the automation object is a VSProject. Any other object makes this cast
		// throw InvalidCastException.
		VSLangProj.VSProject prj = (VSLangProj.VSProject)(project.Object);
		References refs = prj.References;
		foreach(VSLangProj.Reference rf in refs)
		{
			p = librarian.FindOrCreateProject(rf);
			// If two references share an Identity, only the first is kept.
			if (p != null && !htDependencies.Contains(rf.Identity))
				htDependencies.Add(rf.Identity, p);
		}
	}
	SciFile IDependencyProject.FindSciFile(CodeElement ce)
	{
		// Any exception while reading the location or looking up the file gives null, as does an
		// element that is not defined in the project.
		try
		{
			if (ce.InfoLocation == vsCMInfoLocation.vsCMInfoLocationProject)
			{
				return GetSciFile(ce.ProjectItem);
			}
		}
		catch
		{
		}
		return null;
	}
	System.Collections.IEnumerable IDependencyProject.CodeMembers
	{
		get { return getAllElements_PROJECT();}
	}
	CodeTypeRef IDependencyProject.CreateCodeTypeRef(string text)
	{
		return GetProject().CodeModel.CreateCodeTypeRef(text);
	}
	bool IDependencyProject.IsValidID(string name)
	{
		return GetProject().CodeModel.IsValidID(name);
	}
	bool IDependencyProject.IsValidTypeID(string id)
	{
		if(AsSciProject().Language.Equals("csharp"))
		{
			string s = id.Trim();
			if(s.Length == 0) return false;
			// A pointer type is checked on the text before the first '*'. For example, "int **"
			// checks "int", and "void*" is accepted even though a plain "void" is rejected below.
			if(s.EndsWith("*"))
			{
				string r = s.Substring(0, s.IndexOf("*")).Trim();
				if(r.Equals("void")) return true;
				return AsProjectHost().IsValidTypeID(r);
			}
			// An array type is checked on the text before the first '['. For example, "string[,]"
			// checks "string".
			if(-1 != s.IndexOf("["))
			{
				string r = s.Substring(0, s.IndexOf("[")).Trim();
				return AsProjectHost().IsValidTypeID(r);
			}
			
			// Any space that is left inside the text, such as in "unsigned int", rejects the id.
			if(-1 != s.IndexOf(" ")) return false;
			if(s.Equals("void")) return false;
			if(CSharp.IsPrimitiveTypeName(s)) return true;
			if(CSharp.IsVerbatimIdentifier(s))
			{
				s = CSharp.RemoveVerbatimSign(s);
				if(CSharp.IsKeyword(s)) return true;
			}
			else
				foreach(string r in s.Split(".".ToCharArray()))
				{
					if(!GetProject().CodeModel.IsValidID(r))
						return false;
				}
			return true;
		}
		else if(AsSciProject().Language.Equals("vbnet"))
		{
			// For VB, an inner space is the only thing that rejects an id. Every other input ends
			// in a return of true.
			string s = id.Trim();
			if(-1 != s.IndexOf(" ")) return false;
			if(VbReservedWords.IsPrimitiveTypeName(s)) return true;
			if(CSharp.IsKeyword(s))
			{
				return true;
			}
			else return true;
		}
		else throw new NotSupportedException(AsSciProject().Language+" not supported");
	}


	SciElement IDependencyProject.FindSciElement(EnvDTE.CodeElement ce, bool resolveLibElements)
	{
		if (ce == null) return null;

		// A namespace that the project graph can resolve always gives null. Any other resolvable
		// element goes through the graph only when resolveLibElements is set. Everything else is
		// looked up in this project by its qualified name.
		if (vsCMElement.vsCMElementNamespace == ce.Kind)
		{
			if(GetModel().GetProjectGraph().IsResolvableElement(ce, this))
				return null;
		}
		else if(GetModel().GetProjectGraph().IsResolvableElement(ce, this))
		{
			if (resolveLibElements)
			{
				return GetModel().GetProjectGraph().ResolveCodeElement(this , ce);
			}
			else return null;
		}

		String qualifiedName = GetQualifiedName(ce);

		ClsElement csElement = FindElement(qualifiedName);
		return csElement;
	}

	public SciElement ResolveTypeName(string qualifiedName)
	{
		// The project's own elements come first. Only a miss falls back to resolution through the
		// dependency graph.
		SciElement el = getSciElementIn_PROJECT(qualifiedName);
		if (el != null) return el;
		return GetModel().GetProjectGraph().ResolveClassByName(this, qualifiedName);
	}

	void IDependencyProject.Remove(SciElement q)
	{
		String qualifiedName = q.QualifiedName;
		RemoveElement(qualifiedName);
	}
	bool IDependencyProject.Contains(String qualifiedName)
	{
		return ContainsElement(qualifiedName);
	}
	void IDependencyProject.Refresh(string oldQualifiedName)
	{
		// A namespace is refreshed in place. Otherwise the first file that holds the old name
		// forgets it, and the file that now contains the element tracks it again.
		if(nsStorage.Contains(oldQualifiedName))
		{
			nsStorage.RefreshNamespace(oldQualifiedName);
		}
		else
			foreach(ClsFile file in ffsProjectFiles.GetFiles())
			{
				if (file.ContainsElement(oldQualifiedName))
				{
					ClsElement element = file.FindElement(oldQualifiedName);
					file.ForgetElement(oldQualifiedName);
					((ClsFile)((ClsObject)element).AsObject().ContainingFile)
											.TrackElement(element);
					break;
				}
			}
	}

	/// <summary>
	/// Only the first match is removed, either from the namespace store or from the first file that
	/// holds the name.
	/// </summary>
	internal void RemoveElement(string qualifiedName)
	{
		// namespace
		if(nsStorage.Contains(qualifiedName))
		{
			nsStorage.Remove(qualifiedName);
			return;
		}
		foreach(ClsFile csFile in ffsProjectFiles.GetFiles())
		{
			if (csFile.ContainsElement(qualifiedName))
			{
				csFile.ForgetElement(qualifiedName);
				return;
			}
		}
	}
	internal bool ContainsElement(string qualifiedName)
	{
		if(nsStorage.Contains(qualifiedName)) return true;
		foreach(ClsFile csFile in ffsProjectFiles.GetFiles())
		{
			if (csFile.ContainsElement(qualifiedName)) return true;
		}
		return false;
	}

	internal void RemoveRootElement(string qualifiedName)
	{
		// Records a placeholder for the name in the namespace store instead of dropping the name.
		nsStorage.AddPlaceholder(qualifiedName);
	}
	internal void AddNamespace(ClsNamespace ns)
	{
		nsStorage.Add((ClsElement)ns);
	}
	/** returns null if nothing is found */
	internal ClsFile FindFileContaining(ClsElement element)
	{
		if (element == null || element is ClsNamespace)
		{
			return null;
		}
		// The match below compares object references, so an element with the same name in another
		// file does not count.
		string qualifiedName = element.SavePreviousQualifiedName().QualifiedName;
		foreach(ClsFile csFile in ffsProjectFiles.GetFiles())
		{
			ClsElement el = csFile.GetCachedElement(qualifiedName);
			if (element == el) return csFile;
		}
		return null;
	}

	internal ClsElement FindElement(string qualifiedName)
	{
		if(nsStorage.Contains(qualifiedName))
		{
			// Unlike FindTopLevelElement, this goes through GetOrCreateNamespace rather than a
			// plain find.
			return GetOrCreateNamespace(qualifiedName);
		}

		foreach(ClsFile csFile in ffsProjectFiles.GetFiles())
		{
			if (csFile.ContainsElement(qualifiedName))
			{
				return csFile.FindElement(qualifiedName);
			}
		}
		return null;
	}
	internal ClsElement FindTopLevelElement(string qualifiedName)
	{
		if(nsStorage.Contains(qualifiedName))
		{
			return GetNamespace(qualifiedName);
		}

		foreach(ClsFile csFile in ffsProjectFiles.GetFiles())
		{
			// Only the files' cached elements are checked, not ContainsElement and FindElement.
			ClsElement element = csFile.GetCachedElement(qualifiedName);
			if (element != null) return element;
		}
		return null;
	}

	internal ClsNamespace GetNamespace(string qualifiedName)
	{
		return nsStorage.Find(qualifiedName);
	}
	internal ClsNamespace GetOrCreateNamespace(string qualifiedName)
	{
		return nsStorage.GetNamespace(qualifiedName);
	}

	internal bool HasRootElement(string qualifiedName)
	{
		return nsStorage.Contains(qualifiedName);
	}

	bool IDependencyProject.IsTheSameAs(EnvDTE.Project project)
	{
		// Compares the wrapped project objects by reference.
		return GetProject()==project;
	}

	internal string GetDefineConstants()
	{
		// Reads the DefineConstants property of the active build configuration.
		string defines =  (String)GetProject()
											.ConfigurationManager
											.ActiveConfiguration
											.Properties
											.Item("DefineConstants").Value;
		return defines;
	}
	internal string[] GetDefineSymbols()
	{
		ArrayList result = new ArrayList();
		string defines = GetDefineConstants();
		// Splits on both ';' and space and drops empty pieces. For example, "DEBUG; TRACE" splits
		// into "DEBUG", "" and "TRACE", and the result is {"DEBUG", "TRACE"}.
		foreach(string pred in defines.Split("; ".ToCharArray()))
		{
			if(!pred.Equals(String.Empty))
				result.Add(pred);
		}
		return (string[])result.ToArray(typeof(string));
	}

}
}
