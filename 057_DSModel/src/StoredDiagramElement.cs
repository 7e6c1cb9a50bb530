/*
 * A node, link or reference inside a stored diagram. It keeps a parent pointer alongside the base
 * child list so it can detach itself from its parent when deleted. Links carry source and
 * destination uids, and references carry an entity type. Changes to the source or destination of a
 * non-reference element are reported to storage, and for a top-level element the diagram is
 * reported as changed too.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using System;
using System.Collections;

internal class StoredDiagramElement : DiagramElementBase, IDSDiagramElement, IDSElement
{
    private string destination;
    private StoredDiagramElement parent;
    private string source;
    private string referencedEntityType = null;

    internal StoredDiagramElement(StoredDiagram owner, string uid, string originUid, bool isLink, bool isReference) : base(owner, uid, originUid, isLink, isReference)
    {
        this.parent = null;
        this.source = null;
        this.destination = null;
    }

    internal void SetReferencedType(string entityType)
    {
        this.referencedEntityType = entityType;
    }

    public int IndexOfChild(StoredDiagramElement child) =>
        base.GetChildren().IndexOf(child);

    public object accept(IDSVisitor visitor) =>
        visitor.visitDiagramElement(this);

    /// <summary>
    /// Sets the back-pointer, but does not remove the child from any previous parent's list.
    /// </summary>
    public override void AddChild(StoredDiagramElement childNode)
    {
        base.GetChildren().Add(childNode);
        childNode.parent = this;
    }

    /// <summary>
    /// References always run this. Other elements run it only while storage's _5() is false. The
    /// element leaves its parent, its children are deleted, and a reference's origin pairing is
    /// dropped from _8().
    /// </summary>
    protected override bool DoDelete()
    {
        bool flag = false;
        if (this.IsReference || !DSDiagramStorageImpl._1()._5())
        {
            if (this.parent != null)
            {
                int index = this.parent.IndexOfChild(this);
                if (index >= 0)
                {
                    this.parent.GetChildren().RemoveAt(index);
                }
            }
            // Iterates over a copy, because each child's DoDelete removes that child from this
            // list.
            IEnumerator enumerator = new ArrayList(this.GetChildren()).GetEnumerator();
            while (enumerator.MoveNext())
            {
                StoredDiagramElement current = enumerator.Current as StoredDiagramElement;
                current.Delete();
            }
            this.GetChildren().Clear();
            this.parent = null;
            if (this.IsReference)
            {
                DSDiagramStorageImpl._1()._8().remove(this.getOriginUid(), this.getUid());
            }
            flag = true;
        }
        return flag;
    }

    public override void RemoveChild(StoredDiagramElement childNode)
    {
        base.GetChildren().Remove(childNode);
        childNode.parent = null;
    }

    public string getReferencedEntityType() =>
        this.referencedEntityType;

    public string getSource() =>
        this.source;

    /// <summary>
    /// A reference never reports a change but still stores the value. Equal uids compare by string
    /// value, so reassigning the same uid reports nothing.
    /// </summary>
    public void setSource(string uid)
    {
        if (!this.IsReference && (this.source != uid))
        {
            DSDiagramStorageImpl._1().registerChanged(this, false);
            if (this.Parent == null)
            {
                DSDiagramStorageImpl._1().registerChanged(base.Diagram, false);
            }
        }
        this.source = uid;
    }

    public string getDestination() =>
        this.destination;

    /// <summary>
    /// Mirrors setSource for the destination end: the same conditions decide whether a change is
    /// reported.
    /// </summary>
    public void setDestination(string uid)
    {
        if (!this.IsReference && (this.destination != uid))
        {
            DSDiagramStorageImpl._1().registerChanged(this, false);
            if (this.Parent == null)
            {
                DSDiagramStorageImpl._1().registerChanged(base.Diagram, false);
            }
        }
        this.destination = uid;
    }

    public IDSDiagramElement Parent =>
        this.parent;
}
