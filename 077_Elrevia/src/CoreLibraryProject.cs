/// <summary>
/// Presents the assembly that defines the core system types as a library project. It reports a
/// fixed identity and name, registers the root namespace at construction, and finds the assembly
/// through typeof(short) on first use.
/// </summary>
internal class CoreLibraryProject : LibraryProjectBase, IDependencyProject, Elrevia.SCI.SciProject {
    public CoreLibraryProject() {
        AddRootNamespace();
    }
    public override string Identity {
        get {
            return "MsCorLib.dll";
        }
    }
    public override string Name {
        get {
            return "MsCorLib.dll";
        }
    }
    protected override System.Reflection.Assembly ReferencedAssembly {
        get {
            if (assembly != null) {
                return assembly;
            }
            assembly = System.Reflection.Assembly.GetAssembly(typeof(short));
            ContractChecks.Expect(assembly != null);
            return assembly;
        }
    }
    private System.Reflection.Assembly assembly;
}
