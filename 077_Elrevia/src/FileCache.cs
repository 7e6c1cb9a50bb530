/// <summary>
/// Indexes files by their EnvDTE ProjectItem in a Hashtable, giving lookup, membership and removal
/// by project item and a linear search by qualified name.
/// </summary>
internal class FileCache {
    private System.Collections.Hashtable files = new System.Collections.Hashtable();

    internal FileCache() {
    }

    internal void Add(Elrevia.SCI.SciFile file) {
        if (file == null) {
            return;
        }
        // Only a ClsFile can be added, because its project item becomes the key; a file whose
        // project item is already present makes Hashtable.Add throw.
        files.Add((object)((Elrevia.SCI.VS.ClsFile)((object)file)).GetProjectItem(), (object)file);
    }

    internal Elrevia.SCI.SciFile FindByName(string name) {
        // The scan is linear over all files; when several files share a name, which one is
        // returned depends on Hashtable order.
        foreach (Elrevia.SCI.SciFile file in (System.Collections.IEnumerable)this.GetFiles()) {
            if (name.Equals(file.QualifiedName)) {
                return file;
            }
        }
        return null;
    }

    internal Elrevia.SCI.SciFile GetByProjectItem(EnvDTE.ProjectItem projectItem) {
        return (Elrevia.SCI.SciFile)files[(object)projectItem];
    }

    internal bool Contains(EnvDTE.ProjectItem projectItem) {
        return files.ContainsKey((object)projectItem);
    }

    internal void Remove(EnvDTE.ProjectItem projectItem) {
        files.Remove((object)projectItem);
    }

    internal System.Collections.ICollection GetProjectItems() {
        return files.Keys;
    }

    internal System.Collections.ICollection GetFiles() {
        return files.Values;
    }

}
