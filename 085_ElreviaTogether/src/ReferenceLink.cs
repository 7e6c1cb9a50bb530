/*
 * Represents a reference or link that belongs to an origin entity, held by its ID, and lives in a
 * reference store. ListReferences, addReference and the delete and move paths all go through that
 * store. The store is cached in rc; when rc is null, it is found by walking up the parent chain to
 * the first ReferenceCollection. Deleting, lazy initialization and moving run between
 * BeginTransaction and CommitTransaction on the object returned by _6(), and delete and move roll
 * back when a step throws. Moving changes the store, so each move clears the cached one and
 * repoints the whole subtree of child links to the new container.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Model3.Uniquename;

internal class ReferenceLink : ElementAccess, Reference, Link {

    private bool m_bInitialized = false;

    // ID der Herkunft
    private int m_nOriginId;

    // Container
    private IUniqueNameSource rc;

    // Constructor
    public ReferenceLink(IUINRegistryItem registryItem, ExtendedModelAccess objModel, int nOriginId, IUniqueNameSource refColl) : base(registryItem, objModel) {
        m_nOriginId = nOriginId;
        rc = refColl;
    }

    // for Internal API
    protected ReferenceLink( ExtendedModelAccess objModel) : base( null,objModel){
    }

    public override string ToString() {
        String sNote = base.ToString();
        sNote = sNote + "origin=" + m_nOriginId + "; ";
        return sNote;
    }


    //  convenience methods
    public Element Source {
        get {
            Element result = null;
            // The call yields an ID string or null. Null skips the lookup, and an ID that finds no
            // element also leaves the result null.
            System.String Id = _6().Launcher._1((Element) this);
            if (Id != null) { result = _6().findElement(Id); }
            return result;
        }
    }
    public Element Destination {
        get {
            Element result = null;
            System.String Id = _6().Launcher._2((Element) this);
            if (Id != null) { result = _6().findElement(Id); }
            return result;
        }
    }

    public bool canSetParticipants(Entity source, Entity dest) {
        return ((Link) getEntity()).canSetParticipants(source, dest);
    }

    public bool setParticipants(Entity source, Entity dest) {
        return ((Link) getEntity()).setParticipants(source, dest);
    }

    internal void DetachFromCollection() {
        GetReferenceStore()._3(this);
    }

    internal bool CanReconnect(Reference from, Reference daddy) {
        return _6().Launcher._1(this, from, daddy);
    }

    /**
     * Returns the PropertyValue of the Property.<p>
     * @param propertyName a Property's name
     * @return The Property's value
     */
    public override String getPropertyValue(String propertyName) {
        String propertyValue = null;
        // When PropertyResolver._1 returns true for the name, the value comes from its
        // two-argument overload. Otherwise the Launcher call supplies it.
        if (PropertyResolver._1(propertyName)) {
            propertyValue = PropertyResolver._1(propertyName, this);
        } else {
            propertyValue = _6().Launcher._1(this, propertyName);
        }
        return propertyValue;
    }

    public bool IsInitialized {
        get { return m_bInitialized; }
    }

    internal IUniqueNameSource GetReferenceStore() {
        // Walks upward from the parent returned by _7() and caches the first ReferenceCollection
        // it meets. If there is none, rc stays null and the next call walks the chain again.
        if (rc == null) {
            for (ElementAccess par = _7(); par != null; par = par._7()) {
                if (par is ReferenceCollection) {
                    rc = par as IUniqueNameSource;
                    break;
                }
            }
        }
        return rc;
    }

    internal void SetReferenceStore(IUniqueNameSource rc) {
        this.rc = rc;
    }


    public Entity getEntity() {
        return _6().findElement(m_nOriginId) as Entity;
    }

    /// <summary>
    /// Returns null when there is no parent item or when the parent's model element is not a
    /// Reference.
    /// </summary>
    public Reference getParentReference() {
        Reference par = null;
        IUINRegistryItem p = s().getParent();
        if (p != null) {
            par = p.getModelElement() as Reference;
        }
        return par;

    }

    public ReferenceCollection getReferenceCollection() {
        return GetReferenceStore();
    }

    public bool canAddReference(Entity entity, Reference template) {
        return _6().Launcher._1(entity, this, GetReferenceStore(), template);
    }

    public Reference addReference(Entity element, Reference template) {
        return GetReferenceStore()._1(element, this, template);
    }

    /// <summary>
    /// On first use, and only when the origin entity exists, DoUpdate runs inside a transaction.
    /// The finally block commits and sets m_bInitialized even if DoUpdate throws, so the update is
    /// not retried. If the origin is missing, the flag stays false and the next call tries again.
    /// </summary>
    public ReferenceEnumeration references() {
        if (!m_bInitialized) {
            ReferenceLink thisObj = this;
            Entity element = (Entity) _6().findElement(GetOriginId());
            if (element != null) {
                element.childEntities();
                try {
                    this._6().BeginTransaction();
                    thisObj.DoUpdate();
                }
                finally {
                    thisObj._6().CommitTransaction();
                    m_bInitialized = true;
                }
            }
        }
        return GetReferenceStore()._1(this, true);
    }

    public void initializeReferences() {
        GetReferenceStore()._6(this);
    }

    internal ReferenceEnumeration ListReferences() {
        return GetReferenceStore()._1( this, true);
    }

    internal ReferenceEnumeration ListReferencesFiltered(bool checkContainsAny) {
        return GetReferenceStore()._1(this, checkContainsAny);
    }


    /**
     * returns the id of the origin entity
     */
    public int GetOriginId() {
        return m_nOriginId;
    }


    protected override bool DoCanDelete() {
        return true;
    }

    /// <summary>
    /// Marks this link deleted, then walks its children. Links are deleted outright, and other
    /// references are marked recursively. Each child is then passed to the store with false, the
    /// same call DoDelete makes for itself after a successful delete.
    /// </summary>
    internal override void MarkAsDeleted() {
        base.MarkAsDeleted();

        ReferenceEnumeration children = ListReferences();
        while (children.hasMoreElements()) {
            ReferenceLink reference = (ReferenceLink) children.next();
            if (LinkHelper.IsLink(reference)) { // Links are not cached in the parent-collection...
                reference.delete();
            } else {
                reference.MarkAsDeleted();
            }
            GetReferenceStore()._1(reference, false);
        }
    }

    protected override bool DoDelete() {
        // The earlier deleted state is kept so that a refused or failed delete still reports true
        // for an element that was already deleted.
        bool wasDeleted = this.isDeleted();
        bool deleted = false;
        try {
            // If no transaction can be started, nothing changes and false is returned without a
            // rollback.
            if (this._6().BeginTransaction() == false)
                return false;

            deleted = this._6().Launcher._1(this, this.GetReferenceStore());
            // The order is: detach from the store, send ELEMENT_DELETED naming the store, then
            // mark deleted, which also cascades to the children.
            if (deleted) {
                GetReferenceStore()._1(this, false); // removes this reference from parent collection
                this._6().Notify(
                    ModelNotification.ELEMENT_DELETED,
                    this,
                    this.GetReferenceStore());
                this.MarkAsDeleted();
            }
            this._6().CommitTransaction();;
        }
        catch (Exception) {
            this._6().RollbackTransaction();
            deleted = false;
        }

        if (!deleted) return wasDeleted;
        return true;
    }

    protected override void DoUpdate() {
        GetReferenceStore()._1(this);
    }

    /// <summary>
    /// Cut state belongs to the origin entity. A link whose origin cannot be found, or is not an
    /// ElementAccess, counts as not cut.
    /// </summary>
    internal override bool DoIsCut() {
        bool isCut = false;
        ElementAccess parentElement = getEntity() as ElementAccess;
        if (parentElement != null) isCut = parentElement.IsCut();
        return isCut;
    }

    /// <summary>
    /// Does nothing when the origin is missing, is not a CuttableElement, or is already deleted.
    /// </summary>
    internal override void SetIsCut(bool blnOnOff) {
        CuttableElement ownerableEntity = getEntity() as CuttableElement;
        if ((ownerableEntity != null) && (!ownerableEntity.isDeleted())) {
            ownerableEntity.SetIsCut(blnOnOff);
        }
    }

    internal bool AppendReference(Reference newRef) {
        return InsertReference( newRef, true);
    }

    internal bool InsertReference(Reference newRef, bool needCheck) {

        bool moved = false;
        try {
            if (this._6().BeginTransaction() == false)
                return false;

            // The old store is captured before the move because Rebind clears the cached one, and
            // both notifications must name the collection the link left.
            IUniqueNameSource oldTopic = this.GetReferenceStore();

            moved = this._6().Launcher._1(this, newRef);
            // A refused move rolls back the transaction this method opened and returns false
            // before any data is changed.
            if (!moved) {
                this._6().RollbackTransaction();
                return false;
            }
            ElementContext referenceData = (ElementContext) this.s();
            Reference parent = this.getParentReference();
            ((ElementContext) ((ElementAccess) parent).s())._9()._2(referenceData._9());
            ((ElementContext) ((ElementAccess) newRef).s())._9()._1(referenceData._9());

            // remove from old parent
            Rebind(oldTopic, needCheck);
            this._6().Notify(
                ModelNotification.ELEMENT_MOVED,
                this,
                oldTopic);
            this._6().Notify(
                ModelNotification.COLLECTION_CHANGED,
                oldTopic);
            this._6().CommitTransaction();
        } catch (Exception) {
            this._6().RollbackTransaction();
            moved = false;
        }
        return moved;
    }

    /// <summary>
    /// Clearing rc makes GetReferenceStore search the parent chain again, so after the move it
    /// yields the new container. If that container differs from coll, the subtree is repointed,
    /// then coll._2 and the new store's _1 are called with this link. If it is the same container
    /// and needCheck is set, the store's _3 is called instead.
    /// </summary>
    private void Rebind(IUniqueNameSource coll, bool needCheck) {
        SetReferenceStore( null);
        if (!ReferenceEquals(this.GetReferenceStore(), coll)) {
            this.RebindChildren(this.GetReferenceStore());
            coll._2(this);
            this.GetReferenceStore()._1(this);
        } else if (needCheck) {
            // remove the reference that is already in the collection
            this.GetReferenceStore()._3( this);
        }
    }

    /// <summary>
    /// Recursive: each child, and in turn its own children, gets the given store, so no link in a
    /// moved subtree keeps the old cached container.
    /// </summary>
    private void RebindChildren(IUniqueNameSource topic) {
        ReferenceEnumeration children = ListReferences();
        while (children.hasMoreElements()) {
            ReferenceLink child = (ReferenceLink) children.next();
            child.SetReferenceStore( topic);
            child.RebindChildren( topic);
        }
    }
}
