/// <summary>
/// Caches namespace elements by qualified name and lets a name be registered before its element
/// exists. Such a placeholder holds null until GetNamespace finds the namespace in the project's
/// code model, builds the element through ClsProject.createElement_PROJECT and stores it under the
/// same name.
/// </summary>
internal class NamespaceCache {
    private Elrevia.SCI.VS.ClsProject project;

    private System.Collections.Hashtable namespaces = new System.Collections.Hashtable();

    internal NamespaceCache(Elrevia.SCI.VS.ClsProject prj) {
        project = prj;
    }

    internal void RefreshNamespace(string name) {
        Elrevia.SCI.VS.ClsNamespace ns = this.GetNamespace(name);
        if (ns == null) {
            return;
        }
        // The old key is dropped first, so Add does not throw when the qualified name is
        // unchanged.
        this.Remove(name);
        namespaces.Add((object)((Elrevia.SCI.VS.ClsElement)ns).SavePreviousQualifiedName().QualifiedName, (object)ns);
    }

    internal void AddPlaceholder(string name) {
        if (name == null) {
            return;
        }
        // A null value marks a name whose element GetNamespace builds later.
        namespaces.Add((object)name, null);
    }

    internal void Add(Elrevia.SCI.VS.ClsElement element) {
        namespaces.Add((object)element.SavePreviousQualifiedName().QualifiedName, (object)element);
    }

    internal Elrevia.SCI.VS.ClsNamespace Find(string name) {
        return (Elrevia.SCI.VS.ClsNamespace)namespaces[(object)name];
    }

    internal Elrevia.SCI.VS.ClsNamespace GetNamespace(string name) {
        // Contains is checked first because Find returns null both for an unknown name and for a
        // placeholder.
        if (!this.Contains(name)) {
            return null;
        }
        Elrevia.SCI.VS.ClsNamespace ns = this.Find(name);
        if (ns != null) {
            return ns;
        }
        try {
            EnvDTE.CodeElement codeElement = (EnvDTE.CodeElement)(object)Elrevia.SCI.VS.ClsNamespace.FindCodeNamespaceInProject(name, project);
            Elrevia.SCI.VS.ClsNamespace created = (Elrevia.SCI.VS.ClsNamespace)(object)Elrevia.SCI.VS.ClsProject.createElement_PROJECT((IDependencyProject) project, codeElement);
            namespaces[(object)name] = (object)created;
            return created;
        } catch (System.Exception) {
            return null;
        }
    }

    internal bool Contains(string name) {
        if (name == null) {
            return false;
        }
        return namespaces.ContainsKey((object)name);
    }

    internal void Remove(string name) {
        if (name == null) {
            return;
        }
        namespaces.Remove((object)name);
    }

    internal System.Collections.ICollection GetNamespaces() {
        // The keys are copied first because GetNamespace writes into the table, and changing a
        // Hashtable while enumerating its keys throws; placeholders that could not be resolved
        // remain null among the returned values.
        System.Collections.ICollection names = new System.Collections.ArrayList(namespaces.Keys);
        foreach (string name in (System.Collections.IEnumerable)names) {
            this.GetNamespace(name);
        }
        return namespaces.Values;
    }

}
