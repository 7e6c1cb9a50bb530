/*
 * Ordered child collections for source tree nodes, all built on an ArrayList kept in ChildBase.
 * Enumeration calls EnsureList first, which lets LazyChilds build its list on first enumeration by
 * running a fill delegate and then updating member signatures. Childs adds ordering by text
 * offset, Inheritances separates the first entry from the rest, and Parameters pastes relative to
 * an anchor; the other subclasses add only Count or RemoveAll.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Elrevia.SCI;
using com.elrevia.tg.sci;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common.Source {
[Serializable]
public class ChildBase : IEnumerable {

    protected ArrayList list = new ArrayList();

    public void Add(SourceObject obj) {
        list.Add(obj);
    }

    internal void Remove(SourceObject obj) {
        list.Remove(obj);
    }

    /// <summary>
    /// Swaps in a new empty list and hands back the old one, so the caller receives the removed
    /// children; RemoveAll discards them.
    /// </summary>
    public IList DropChilds() {
        IList list = this.list;
        this.list = new ArrayList();
        return list;    
    }

    public int Find(SourceObject obj) {
        return list.IndexOf(obj);
    }

    protected virtual void EnsureList() {
    }

    /// <summary>
    /// Only enumeration calls EnsureList; Add, Remove, Find and AsCollection use list as it stands.
    /// </summary>
    public IEnumerator GetEnumerator() {
        EnsureList();
        return list.GetEnumerator();
    }

    public virtual ICollection AsCollection {
        get {
            return list;
        }
    }
}

[ Serializable ]
public class Childs : ChildBase {
    public void Insert(int i, SourceObject o) {
        list.Insert(i, o);
    }

    /// <summary>
    /// Counts the other children until the first whose start offset is at or after pos, then
    /// reinserts o at that count. Example: children at 0, 20 and 40 with pos 30 give n = 2, placing
    /// o after the child at 20. Skipping o keeps its old slot from shifting the count after it is
    /// removed.
    /// </summary>
    public void MoveToPos(int pos, SourceObject o) {
        int n = 0;
        
        foreach (SourceObject o1 in list) {
            if (o1 != o) {
                SciTextPositions p = o1.GetPositions();
                if (pos <= p.StartOffset) {
                    break;
                }
                n++;
            }
        }
        this.list.Remove(o);
        this.list.Insert(n, o);
    }

    /// <summary>
    /// Same placement as MoveToPos; a child starting exactly at pos ends up after the new one.
    /// </summary>
    public void InsertAtPos(int pos, SourceObject o) {
        int n = 0;
        foreach (SourceObject o1 in list) {
            SciTextPositions p = o1.GetPositions();
            if (pos <= p.StartOffset) {
                break;
            }
            n++;
        }
        this.list.Insert(n, o);
    }

    internal void CopyTo(IList l, AlgUtil.To<object, bool> filter) {
        foreach (object o in list) {
            if (filter(o)) {
                l.Add(o);
            }
        }
    }

    internal int Count { get { return list.Count; } }
}

[Serializable]
public class LazyChilds : Childs {
    internal delegate void DoFill();
    private DoFill doFill;

    internal LazyChilds(DoFill doFill) {
        // A null list marks the collection as not yet filled; IsFiled checks this.
        this.list = null;
        this.doFill = doFill;
    }

    private void Fill() {
        // Init must come before the rest: the delegate fills the fresh list, and Fold enumerates
        // this collection, which with list still null would call Fill again.
        Init();
        doFill();
        ArrayList l = new ArrayList();
        AlgUtil.Fold(this, l, SourceProject.COLLECT_MEMBERS);
        foreach (SourceMember m in l) {
            m.UpdateSig();
        }
    }

    internal void Init() {
        this.list = new ArrayList();
    }

    internal bool IsFiled() {
        return list != null;
    }

    protected override void EnsureList() {
        if (list == null) {
            Fill();
        }
    }
}

[Serializable]
public class Inheritances : ChildBase {
    /// <summary>
    /// Puts the entry at index 0, so it becomes Head.
    /// </summary>
    internal void AddFist(SourceObject obj) {
            list.Insert(0, obj);
    }

    internal SourceInheritance Head { 
        get {
            if (list.Count == 0) {
                return null;
            } else {
                return (SourceInheritance) list[0];
            }
        }
    }

    /// <summary>
    /// A new list of every entry after the first; empty when there is at most one.
    /// </summary>
    internal IEnumerable Tail { 
        get {
            ArrayList l = new ArrayList();
            for (int i= 1; i < list.Count; i++) {
                l.Add(list[i]);
            }
            return l;

        }
    }
}

[Serializable]
public class Parameters : ChildBase {
    
    public int Count { 
        get { return list.Count; }
    }

    public void RemoveAll() {
        this.DropChilds();
    }

    /// <summary>
    /// A null anchor means the front or the end. An anchor not in the list gives index -1, so
    /// before throws ArgumentOutOfRangeException and after inserts at the front.
    /// </summary>
    internal void Paste(SourceObject obj, SourceObject anchor, bool before) {
        if (anchor == null) {
            if (before) {
                list.Insert(0, obj);
            } else {
                list.Add(obj);
            }
        } else {
            int to = list.IndexOf(anchor);
            if (before) {
                list.Insert(to, obj);
            } else {
                list.Insert(to + 1, obj);
            }
        }
    }

    /// <summary>
    /// A snapshot copy, unaffected by later changes to this collection.
    /// </summary>
    internal IEnumerable NewChildsContainer() {
        return new ArrayList(list);
    }
}

[Serializable]
public class GenericParameters : ChildBase {
    
    public int Count { 
        get { return list.Count; }
    }

    public void RemoveAll() {
        this.DropChilds();
    }

}

[Serializable]
public class AccessorsElements : ChildBase {

    public void RemoveAll() {
        this.DropChilds();
    }

}
}
