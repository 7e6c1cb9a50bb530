/// <summary>
/// A project that extends SciProject with dependency tracking: it compares itself against an EnvDTE
/// project and lists and creates dependencies through a ReferenceManager. It validates identifiers
/// and type ids, builds type refs from text, and finds Sci elements and files for code elements. It
/// also accepts add, rename, change and delete notifications along with refresh, reset and
/// full-update requests.
/// </summary>
internal interface IDependencyProject : Elrevia.SCI.SciProject {
	IRefsUpdater RefsUpdater {
		get;
	}
	bool IsTheSameAs(EnvDTE.Project project);
	System.Collections.IEnumerable GetDependencies();
	void CreateDependencies(ReferenceManager librarian);
	void ChangeKind(Elrevia.SCI.SciProjectKind kind);
	string LibIdentity {
		get;
	}
	EnvDTE.CodeTypeRef CreateCodeTypeRef(string text);
	bool IsValidID(string name);
	bool IsValidTypeID(string id);
	System.Collections.IEnumerable CodeMembers {
		get;
	}
	Elrevia.SCI.SciElement FindSciElement(EnvDTE.CodeElement codeElement, bool resolveLibElements);
	Elrevia.SCI.SciFile FindSciFile(EnvDTE.CodeElement ce);
	bool Contains(string qualifiedName);
	void Refresh(string oldQualifiedName);
	void Remove(Elrevia.SCI.SciElement q);
	void FixElementRename(Elrevia.SCI.SciElement element, string oldQualifiedName);
	void FixElementAdd(Elrevia.SCI.SciElement element);
	void FixElementDelete(Elrevia.SCI.SciElement element);
	void FixElementChange(Elrevia.SCI.SciElement element);
	void TotalUpdateNeeded(bool elementsWasDeleted);
	void ResetChanges();
	void Delete();
}
