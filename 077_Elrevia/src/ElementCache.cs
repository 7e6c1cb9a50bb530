/// <summary>
/// Stores elements in a Hashtable keyed by their QualifiedName for lookup, membership tests and
/// removal by name. Add and Remove ignore null, adding a second element under an existing name
/// throws because Hashtable.Add rejects duplicate keys, and Get returns null for an unknown name.
/// </summary>
internal class ElementCache {
    private System.Collections.Hashtable elements = new System.Collections.Hashtable();

    internal ElementCache() {
    }

    internal void Add(IDeletableQualified element) {
        if (element == null) {
            return;
        }
        elements.Add((object)element.QualifiedName, (object)element);
    }

    internal IDeletableQualified Get(string name) {
        return (IDeletableQualified) elements[(object)name];
    }

    internal bool Contains(string name) {
        return elements.ContainsKey((object)name);
    }

    internal void Remove(string name) {
        if (name == null) {
            return;
        }
        elements.Remove((object)name);
    }

    internal System.Collections.ICollection GetElements() {
        return elements.Values;
    }

}
