/*
 * Walks a diagram storage depth-first, from storage to diagrams to elements to their children,
 * with subclasses overriding visitDiagramElement to test each element and calling the base to keep
 * descending. Matches go into one results list that keeps each object once and is never cleared,
 * so it accumulates over repeated visits. ElementReferenceCollector gathers references whose
 * entity has a given unique-name id, and ConnectedEntityCollector gathers relation entities whose
 * source or destination uid matches a given uid.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.DesignModel.DSModel;

internal abstract class DiagramVisitorBase : IDSVisitor {
    /// <summary>
    /// Id that subclasses compare model entities against.
    /// </summary>
    private int targetId;
    private IList results = new ArrayList();

    protected DiagramVisitorBase (int wantedId) {
        targetId = wantedId;
    }

    /// <summary>
    /// Linear Contains check, so each object is kept once in first-found order.
    /// </summary>
    protected void AddResult (object obj) {
        if (!results.Contains (obj)) {
            results.Add (obj);
        }
    }

    protected int GetTargetId () {
        return targetId;
    }

    /// <summary>
    /// Reaches each child by calling its accept with this visitor and always returns null;
    /// overrides call it after their own test so nested elements are checked too.
    /// </summary>
    public virtual object visitDiagramElement(IDSDiagramElement element) {
        IEnumerator childrenIterator = element.GetChildElements();
            
        while (childrenIterator.MoveNext()) {
            IDSDiagramElement element2 = (IDSDiagramElement)childrenIterator.Current;

            element2.accept (this);
        }

        return null;
    }

    public object visitDiagramStorage(IDSDiagramStorage storage) {
        IEnumerator diagramsIterator = storage.GetDiagrams();

        while (diagramsIterator.MoveNext()) {
            IDSDiagram diagram = (IDSDiagram)diagramsIterator.Current;
       
            diagram.accept (this);
        }
        return null;
    }

    public object visitDiagram(IDSDiagram diagram) {
    
        IEnumerator childrenIterator = diagram.GetChildElements();

        while (childrenIterator.MoveNext()) {
            IDSDiagramElement element = childrenIterator.Current as IDSDiagramElement;

            element.accept (this);
        }
        return null;
    }
    
    public IList GetResults() {
        return results;
    }
}

internal class ElementReferenceCollector : DiagramVisitorBase, IDSVisitor {
    public ElementReferenceCollector (int wantedId) : base (wantedId) {
    }

    public override object visitDiagramElement(IDSDiagramElement element) {
        // Only resolved reference elements are checked: the model element with the same id must be
        // a Reference whose entity's unique-name id equals the target.
        if (element.IsReference && element.IsResolved) {
            Reference reference = ModelAccess.getInstance().findElement(element.Id) as Reference;
            
            if (reference != null) {
                Entity referencedElement = reference.getEntity();
            
                if (referencedElement != null
                    && referencedElement.getUniqueName().getID() == base.GetTargetId()) {
                    AddResult (reference);
                }
            }
        }
        
        base.visitDiagramElement(element);
        
        return null;
    }

    /// <summary>
    /// Hides the inherited int accessor with one returning the collected results; base.GetTargetId
    /// above still yields the id.
    /// </summary>
    public new IList GetTargetId() {
        return GetResults();
    }
}

internal class ConnectedEntityCollector : ElementReferenceCollector {
    private string targetUid;
    
    /// <summary>
    /// Passes -1 as the id; base.visitDiagramElement below is ElementReferenceCollector's override,
    /// so the reference check runs with -1 before the children are visited.
    /// </summary>
    public ConnectedEntityCollector(string wantedUid) : base (-1) {
        targetUid = wantedUid;
    }
    
    public override object visitDiagramElement(IDSDiagramElement element) {
        // Elements with a source whose source or destination uid equals the target are looked up
        // by Id when resolved, or by the uin derived from their uid when not.
        if (element.IsResolved) {
            if (element.getSource() != null) {
                string destinationUid = element.getDestination();
                string sourceUid = element.getSource();
            
                if (destinationUid == targetUid || sourceUid == targetUid) {
                    Entity relation = ModelAccess.getInstance().findElement(element.Id) as Entity;
                    if (relation != null) {
                        AddResult (relation);
                    }
                }
            }
        } else if (element.getSource() != null) {
            string destinationUid = element.getDestination();
            string sourceUid = element.getSource();
            if (destinationUid == targetUid || sourceUid == targetUid) {
                Entity relation = ModelAccess.getInstance().findElement(DSUtils.UinHelper.getUin(element.getUid())) as Entity;
                if (relation != null) {
                    AddResult (relation);
                }
            }
        }
        
        base.visitDiagramElement(element);
        
        return null;
    }
}
