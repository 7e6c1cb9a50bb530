/// <summary>
/// Presents an assembly named by a project reference as a library project. The constructor copies
/// the identity, name and path from the reference and registers the root namespace.
/// ReferencedAssembly then loads the file from that path on first use and keeps a successful load.
/// </summary>
internal class AssemblyReferenceProject : LibraryProjectBase, IDependencyProject, Elrevia.SCI.SciProject {
    internal static IDependencyProject Create(VSLangProj.Reference reference) {
        // A reference with an empty Path gives null instead of a project, so callers must check
        // the result.
        if (reference == null || reference.Path.Length < 1) {
            return null;
        }
        return new AssemblyReferenceProject(reference);
    }
    public AssemblyReferenceProject(VSLangProj.Reference aRef) {
        if (aRef == null) {
            throw new System.NullReferenceException();
        }
        identity = aRef.Identity;
        name = aRef.Name;
        path = aRef.Path;
        ContractChecks.Expect(null == aRef.SourceProject);
        AddRootNamespace();
    }
    public override string Identity {
        get {
            return identity;
        }
    }
    public override string Name {
        get {
            return name;
        }
    }
    protected override System.Reflection.Assembly ReferencedAssembly {
        get {
            if (assembly != null) {
                return assembly;
            }
            try {
                // A failed load leaves the field null, so each later access tries LoadFrom again.
                assembly = System.Reflection.Assembly.LoadFrom(path);
                ContractChecks.Expect(assembly != null);
            } catch {
                assembly = null;
            }
            return assembly;
        }
    }
    private string identity;
    private string name;
    private string path;
    private System.Reflection.Assembly assembly;
}
