// The SQL components' design package mark: the component registry (036's TInstalledPackage) loads
// only assemblies that carry it.
[assembly: Elrevia.Delphi.TPackageAttribute]
