/// <summary>
/// The unnamed root namespace: it is built with an empty name and reports no parent namespace.
/// </summary>
internal class GlobalNamespace : NamespaceElement, Elrevia.SCI.SciNamespace, Elrevia.SCI.SciElement, Elrevia.SCI.SciObject, Elrevia.SCI.SciContainer {
    public GlobalNamespace(ILibraryLookup site) : base(site, "") {
    }
    Elrevia.SCI.SciNamespace Elrevia.SCI.SciNamespace.ParentNamespace() {
        return null;
    }
}
