/*
 * Keeps model elements in a Hashtable keyed by each element's unique-name ID, with one entry per
 * ID. The enumerators work on ArrayList snapshots of the keys or values, so later changes to the
 * table do not reach them. GetKeys returns the live key collection instead.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

internal class ElementTable {

    private Hashtable elements;

    public ElementTable() {
        elements = new Hashtable();
    }

    private ElementTable(IDictionary source) {
        elements = new Hashtable(source);
    }

    public int Count() {
        return elements.Count;
    }

    public IIdEnumerator GetIdEnumerator() {
        return new IdEnumerator( new ArrayList(elements.Keys));
    }

    internal ICollection GetKeys() {
        return elements.Keys;
    }

    public IElementEnumerator GetElementEnumerator() {
        return new ElementEnumerator( new ArrayList(elements.Values));
    }

    /// <summary>
    /// Shallow copy: the new table gets its own Hashtable, but it shares the Element objects with
    /// this one.
    /// </summary>
    public ElementTable Clone() {
        return new ElementTable(elements);
    }

    /// <summary>
    /// The first element added for an ID wins. A later element with the same ID is ignored, not
    /// swapped in.
    /// </summary>
    public void AddElement(Element element) {
        int nId = element.getUniqueName().getID();
        if (!elements.Contains(nId)) {
            elements.Add(nId, element);
        }
    }

    public void RemoveById(int nId) {
        elements.Remove(nId);
    }

    /// <summary>
    /// Returns null when the ID is absent.
    /// </summary>
    public Element GetElement(int nId) {
        return elements[nId] as Element;
    }

    public bool ContainsId(int nId) {
        return elements.Contains(nId);
    }

    public void Clear() {
        elements.Clear();
    }


}
