/*
 * An ordered list of ModelEventKey objects that drops duplicates on Add. It finds duplicates with
 * a Hashtable built lazily from the list, so equality follows ModelEventKey.Equals and
 * GetHashCode. Clear and CopyFrom discard the lookup, and the next Add rebuilds it from the
 * current list.
 */
using System.Collections;

internal class ModelEventSet {
    private System.Collections.ArrayList events = new System.Collections.ArrayList();
    private Hashtable lookup = null;

    public ModelEventSet() {
    }

    public int GetCount() {
        return this.events.Count;
    }

    public ModelEventKey GetItem(int nNum) {
        return (ModelEventKey) this.events[nNum];
    }

    public void Add(ModelEventKey cm) {
        // Indexing the Hashtable with an absent key yields null. Only unseen keys are therefore
        // appended, and insertion order is kept.
        if (this.GetLookup()[cm] == null) {
            this.events.Add(cm);
            this.GetLookup()[cm] = cm;
        }
    }

    public void Clear() {
        this.events.Clear();
        this.lookup = null;
    }

    public ModelEventSet Clone() {
        ModelEventSet copy = new ModelEventSet();
        copy.CopyFrom(this);
        return copy;
    }

    /// <summary>
    /// Copies the items in order and shares the ModelEventKey objects with the source. The lookup
    /// is left null until the next Add needs it.
    /// </summary>
    public void CopyFrom(ModelEventSet source) {
        int times = source.GetCount();
        this.events.Clear();
        this.lookup = null;
        this.events.Capacity = source.GetCount();
        for (int i = 0; i < times; i++) {
            this.events.Add(source.GetItem(i));
        }
    }

    private Hashtable GetLookup() {
        if (this.lookup == null) {
            int count = this.events.Count;
            this.lookup = new Hashtable(count);
            for (int i = 0; i < count; i++) {
                object obj = this.events[i];
                this.lookup[obj] = obj;
            }
        }
        return this.lookup;
    }

}
