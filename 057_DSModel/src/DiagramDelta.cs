/*
 * Records which diagram-model elements were created, changed or deleted since the last Reset,
 * folding opposite events together so an element sits in one set at most, except for unparented
 * links in MarkChanged. Each Mark call also reports the element's storage file to the file
 * registry and marks the owning StoredDiagram dirty. While suspended, MarkAdded and MarkRemoved
 * return at once, and MarkChanged only sets the dirty flag.
 */
using System.Collections;

using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.DesignModel.DSModel;

using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;

internal class DiagramDelta : Elrevia.Together.DesignModel.DSModel.IDSDelta {
    /// <summary>
    /// When true, set bookkeeping and registry calls are skipped; Reset clears it as well.
    /// </summary>
    private bool suspended;

    private Hashset created = new Hashset();
    private Hashset changed = new Hashset();
    private Hashset deleted = new Hashset();

    internal DiagramDelta() {
    }

    public IEnumerator getCreatedElements() {
        return created.GetEnumerator();
    }

    public IEnumerator getChangedElements() {
        return changed.GetEnumerator();
    }

    public IEnumerator getDeletedElements() {
        return deleted.GetEnumerator();
    }

    /// <summary>
    /// Starts a fresh delta: all three sets are emptied and recording resumes.
    /// </summary>
    internal void Reset() {
        created.Clear();
        changed.Clear();
        deleted.Clear();

        suspended = false;
    }

    internal void Suspend() {
        suspended = true;
    }

    internal void Resume() {
        suspended = false;
    }
   
    internal bool IsSuspended() {
        return suspended;
    }
   
    public void MarkAdded(IDSElement element) {
        if(IsSuspended()) 
            return;
    
        // An element deleted and re-added within one delta nets out to a change; otherwise it
        // counts as created, and any change entry is dropped because creation covers it.
        if(deleted.Contains(element)) {
            deleted.Remove(element);
            changed.Add(element);
        }
        else {
            changed.Remove(element);
            created.Add(element);
        }
    
        // Diagrams and other elements report their storage file through different registry calls.
        FileProxy jrdFile = DSDiagramStorageImpl._1()._1(element);
    
        if(element is IDSDiagram) {
            FileRegistry.Instance._1()._1(jrdFile);
        }
        else {
            FileRegistry.Instance._1()._3(jrdFile);
        }

        // Only the owning diagram is marked dirty; an element without a diagram leaves no dirty
        // flag.
        if (element.Diagram != null) {
            ((StoredDiagram)element.Diagram).setDirty(true, false);
        }
    }

    public void MarkChanged(IDSElement element, bool merge) {
        // Elements already created or deleted in this delta need no change entry; with merge set,
        // no entry is added but the registry is still notified.
        if (!IsSuspended() && !created.Contains(element) && !deleted.Contains(element)) {
            if (!merge) {
                // A link with no parent, while the registry's _4 check returns true, is recorded
                // in both created and deleted instead of changed.
                if(element.IsLink && (((IDSDiagramElement)element).Parent == null) && FileRegistry.Instance._4()) {
                    created.Add(element);
                    deleted.Add(element);
                }
                else {
                    changed.Add(element);    
                }
            }

            FileProxy jrdFile = DSDiagramStorageImpl._1()._1(element);
    
            if(element is IDSDiagram) {
                FileRegistry.Instance._1()._3(jrdFile);
            }
            else {
                FileRegistry.Instance._1()._3(jrdFile);
            }
        }
    
        // Dirty marking runs even while suspended: a diagram marks itself, and any other element
        // marks its Diagram.
        if(element is StoredDiagram) {
            ((StoredDiagram)element).setDirty(true, false);
        }
        else {
            ((StoredDiagram)element.Diagram).setDirty(true, false);
        }
    }

    public void MarkRemoved(IDSElement element) {
        if(IsSuspended())
            return;
    
        // Removing an element created within this delta cancels both events and leaves no entry;
        // otherwise it counts as deleted, replacing any change entry.
        changed.Remove(element);
        
        if(created.Contains(element)) {
            created.Remove(element);
        }
        else {
            deleted.Add(element);
        }
    
        FileProxy jrdFile = DSDiagramStorageImpl._1()._1(element);
    
        if(element is IDSDiagram) {
            FileRegistry.Instance._1()._2(jrdFile);
        }
        else {
            FileRegistry.Instance._1()._3(jrdFile);
        }

        if (element.Diagram != null) {
            ((StoredDiagram)element.Diagram).setDirty(true, false);
        }
    }
}
