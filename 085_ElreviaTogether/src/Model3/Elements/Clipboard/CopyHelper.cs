/*
 * Moves, copies and pastes shortcuts of model elements into a container entity. Checks and the
 * actual paste are mostly delegated to model.Launcher, and the array forms are wrapped in a model
 * transaction. A VetoException rolls back and is rethrown; any other exception rolls back and is
 * logged, leaving the false or null result. The template entity carries named object properties
 * (ParentReference, CreatedReference, MovedReference, ReferenceCollectionAsContainer,
 * ClearLocation) between these methods and the launcher. A single-element move does its registry
 * and link bookkeeping in _moveTo, and __getReference then picks or creates the reference that is
 * returned.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;
using System;
using Elrevia.Together.Model3.Uniquename.Registry;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Elements.Transaction;
using System.Collections;

namespace Elrevia.Together.Model3.Elements.Clipboard
{
    internal class CopyHelper : ICopyHelper
    {
        private IModelEx model;
        /// <summary>
        /// True only while the array MoveTo runs. __getReference reads it to skip its own link
        /// update, because the batch loop does that update after the paste, using the collection
        /// recorded before it.
        /// </summary>
        private bool movingElements;

        public CopyHelper(IModelEx model)
        {
            this.model = model;
        }

        /// <summary>
        /// A null or cut container is refused. A ReferenceCollection container is recorded in the
        /// template and replaced by its parent entity. _canMoveTo then also rejects moving the
        /// element into itself or a descendant.
        /// </summary>
        public bool CanMoveTo(Element element, Entity container, Entity template)
        {
            bool rc = false;

            if (container != null && !container.IsCut())
            {
                if (container is ReferenceCollection)
                {
                    template.setObjectPropertyValue
                    (
                        "ReferenceCollectionAsContainer",
                        container
                    );
                    container = (Entity)container.getParent();
                }
                // The element may be a reference, so it is resolved to its entity first; the
                // ancestry check compares entities.
                EntityImpl e = (EntityImpl)ModelSearchHelper.GetEntity(element);

                rc = this._canMoveTo(e, (EntityImpl)container, template);
            }

            return rc;
        }

        /// <summary>
        /// Unlike the single-element form, this neither unwraps a ReferenceCollection container nor
        /// walks ancestors. Everything beyond the null and cut checks is up to Launcher.CanPaste.
        /// </summary>
        public bool CanMoveTo
        (
            Element[] elements,
            Entity container,
            Entity template
        )
        {
            bool result = false;
            if (elements != null && container != null && !container.IsCut())
            {
                return model.Launcher.CanPaste
                (
                    elements,
                    container,
                    template
                );
            }
            return result;
        }
   
        /// <summary>
        /// CanMoveTo is checked first, and a refusal returns null before anything is changed.
        /// </summary>
        public Element MoveTo
        (
            Element element,
            Entity container,
            Entity template
        )
        {
            Element elem = null;
            if (!CanMoveTo(element, container, template))
            {
                return null;
            }
            if (container != null && element != null)
            {
                if (template != null)
                {
                    // CreatedReference is cleared so that __getReference, which reads it when
                    // there is no ParentReference or no old reference, only sees a value set
                    // during this move. MovedReference is null when element is not a Reference.
                    template.setObjectPropertyValue("CreatedReference",null);
                    template.setObjectPropertyValue("MovedReference", element as Reference);
                }

                // CanMoveTo unwrapped only its own copy of container, so the collection is
                // unwrapped again here.
                if (container is ReferenceCollection)
                {
                    template.setObjectPropertyValue
                    (
                        "ReferenceCollectionAsContainer",
                        container
                    );
                    container = (Entity)container.getParent();
                }

                EntityImpl e = (EntityImpl)ModelSearchHelper.GetEntity(element);

                elem = this._moveTo
                (
                    e,
                    (EntityImpl)container,
                    template,
                    element as ReferenceImpl
                );
                // CanMoveTo refuses cut containers, so the cut flag is reset after the move. This
                // happens even when the move returned null.
                if(e.IsCut()==true)
                    e.SetIsCut(false);
            }
            return elem;
        }

        /// <summary>
        /// No CanMoveTo check is made here. The whole Paste plus the link updates run in one
        /// transaction.
        /// </summary>
        public bool MoveTo
        (
            Element[] elements,
            Entity container,
            Entity template
        )
        {
            bool rc = false;
            if
            (
                container != null
                &&
                    elements != null
            )
            {
                // Maps each moved reference to the ReferenceCollection it sat in before the paste.
                // It is filled only when the template has a ParentReference; otherwise the loop
                // after the paste finds nothing and updates no links.
                System.Collections.Hashtable referenceToRefCollection = new System.Collections.Hashtable(); 
                if (template != null)
                {
                    Reference parentRef = template.getObjectPropertyValue("ParentReference") as Reference;
                    if (parentRef != null)
                    {
                        foreach(Element currentElement in elements)
                        {
                            ReferenceImpl currentReference = currentElement as ReferenceImpl;
                            if(currentReference != null)
                            {
                                referenceToRefCollection[currentReference] = currentReference.getReferenceCollection();

                            }
                        }
                    
                    }
                }

                try
                {
                    // Set before the paste, so per-reference link updates in __getReference are
                    // suppressed for the duration of this batch.
                    movingElements = true;
                    model.BeginTransaction();
                    rc = model.Launcher.Paste
                    (
                        elements,
                        container,
                        template
                    );
                    // References missing from the map return null from the Hashtable lookup and
                    // are skipped.
                    foreach(Element e in elements)
                    {
                        ReferenceImpl currentReference = e as ReferenceImpl;
                        if(currentReference != null)
                        {
                            ReferenceCollectionImpl initialRefCollection = referenceToRefCollection[currentReference] as ReferenceCollectionImpl; 
                            if (initialRefCollection != null)
                            {
                                ReferenceCollectionImpl.MoveSupport.UpdateLinksForMovedReference(currentReference, initialRefCollection);
                            }
                        }
                    }
                    model.CommitTransaction();

                }
                catch(VetoException ex)
                {
                    // The veto is rethrown after rollback so the caller sees it. rc keeps whatever
                    // Paste returned if a later step threw.
                    model.RollbackTransaction();
                    throw(ex);
                }
                catch (System.Exception ex)
                {
                    model.RollbackTransaction();
                    GlobalLog.Instance.TraceException("Model", this, ex);
                }
                finally
                {
                    // Reset in finally, so a failed or vetoed batch does not leave later single
                    // moves without their link update.
                    movingElements = false;
                }

            }
            return rc;
        }

        /// <summary>
        /// The caller supplies the buffer here; the array form always passes a new ClipboardBuffer.
        /// </summary>
        public bool CanCopyTo
        (
            Element element, 
            Entity container,
            IClipboardBuffer buffer,
            Entity template
        )
        {
            bool result = false;
            if (element != null && container != null)
            {
                result = model.Launcher.CanPasteElement
                (
                    element, 
                    container,
                    buffer, 
                    template
                );
            }
            return result;
        }

        public bool CanCopyTo
        (
            Element[] elements,
            Entity container,
            Entity template
        )
        {
            bool result = false;
            if (elements != null && container != null)
            {
                // A throwaway buffer is used, so whatever the launcher records during the check is
                // discarded.
                result = model.Launcher.CanPaste
                (
                    elements,
                    container,
                    new ClipboardBuffer(), 
                    template
                );
            }
            return result;
        }

        /// <summary>
        /// With a null buffer a new one is created, and the caller never sees the old-to-new id
        /// map. Pass a buffer to read getCreatedId afterwards. No transaction is opened here,
        /// unlike the array form.
        /// </summary>
        public Element CopyTo
        (
            Element element,
            Entity container,
            IClipboardBuffer buffer,
            Entity template
        )
        {
            if (buffer == null)
            {
                buffer = new ClipboardBuffer();
            }
            Element result = null;
            if (container != null && element != null)
            {
                result = model.Launcher.PasteElement
                (
                    element,
                    container,
                    buffer, 
                    template
                );
            }
            return result;
        }

        /// <summary>
        /// The whole array is pasted in one transaction, with a fresh ClipboardBuffer on each call.
        /// </summary>
        public bool CopyTo
        (
            Element[] elements, 
            Entity container,
            Entity template
        )
        {
            bool rc = false;
            if (container != null && elements != null)
            {
                try
                {
                    model.BeginTransaction();

                    rc = model.Launcher.Paste
                    (
                        elements,
                        container, 
                        new ClipboardBuffer(), 
                        template
                    );
                    model.CommitTransaction();
                }
                catch(VetoException ex)
                {
                    model.RollbackTransaction();
                    throw(ex);
                }
                catch (System.Exception ex)
                {
                    model.RollbackTransaction();
                    GlobalLog.Instance.TraceException("Model", this, ex);
                }

            }
            return rc;
        }

        /// <summary>
        /// Both shortcut methods pass shortcut = true into _canCopyTo and _copyTo, which forward
        /// the flag to the launcher unchanged.
        /// </summary>
        public bool CanPasteShortcut
        (
            Element[] elements,
            Entity container,
            Entity template
        )
        {
            return (this._canCopyTo
            (
                elements,
                container,
                true,
                template
            ));
        }

        public bool PasteShortcut
        (
            Element[] elements, 
            Entity container,
            Entity template
        )
        {
            return (this._copyTo
            (
                elements,
                container, 
                true,
                template
            ));
        }

        internal bool _canCopyTo(Element[] elems, Entity container, bool shortcut, Entity template)
        {
            bool rc = false;
            if (elems != null && container != null)
            {
                rc = model.Launcher.CanPasteShortcuts
                (
                    elems,
                    container, 
                    shortcut,
                    template
                );
            }
            return rc;
        }

        /// <summary>
        /// Follows the same begin, paste, commit pattern as the array CopyTo: a veto is rethrown,
        /// other failures are rolled back and logged.
        /// </summary>
        internal bool _copyTo
        (
            Element[] elements,
            Entity container,
            bool shortcut,
            Entity template
        )
        {
            bool rc = false;
            if (container != null && elements != null)
            {
                try
                {
                    model.BeginTransaction();
                    rc = model.Launcher.PasteShortcuts
                    (
                        elements,
                        container,
                        shortcut,
                        template
                    );
                    model.CommitTransaction();
                }
                catch(VetoException ex)
                {
                    model.RollbackTransaction();
                    throw(ex);
                }
                catch (System.Exception ex)
                {
                    model.RollbackTransaction();
                    GlobalLog.Instance.TraceException("Model", this, ex);
                }

            }
            return rc;
        }

        /// <summary>
        /// Copies every property of dst onto src and swallows a VetoException per property, so one
        /// refused property does not stop the rest. With childReferences true, it adds to src a
        /// reference to the same entity for each child of dst that is neither a link nor deleted,
        /// then recurses, copying the whole subtree. _moveTo calls it with false, so only
        /// properties are copied.
        /// </summary>
        private void _updateProperties(Reference src, Reference dst, bool childReferences)
        {
            if(src != null && dst != null)
            {
                PropertyEnumeration e = dst.properties();
                while(e.hasMoreElements())
                {
                    Property p = e.next();
                    try
                    {
                        src.setPropertyValue(p.getName(), p.getValue());
                    }
                    catch(VetoException)
                    {
                    }
                }
                if(childReferences == true)
                {
                    ReferenceEnumeration e2 = dst.references();
                    while(e2.hasMoreElements())
                    {
                        Reference r = e2.next();
                        if (
                            !LinkHelper.IsLink(r)
                            && !r.isDeleted()
                            )
                        {
                            Reference newReference = src.addReference(r.getEntity(), null);
                            _updateProperties(newReference, r, true);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Walks up from dstContainer through getParent. Example: moving package P into P.Sub
        /// visits Sub, then P, which equals src, so rc becomes false. Because of the &amp;&amp;
        /// short-circuit, the launcher is asked only when no cycle was found.
        /// </summary>
        private bool _canMoveTo(EntityImpl src, EntityImpl dstContainer, Entity template)
        {
            bool rc = false;
            if (dstContainer != null)
            {
                Entity tmpParent = dstContainer;
                rc = true;
                while(tmpParent != null)
                {
                    if(tmpParent == src)
                    {
                        rc = false;
                        break;
                    }
                    tmpParent = (Entity)tmpParent.getParent();
                }
                // The launcher used here comes from src's own model, not from the helper's model
                // field.
                rc = rc && src.ModelRef.Launcher.CanPasteElement(src, dstContainer, template);    
            }
            return rc;
        }

        /// <summary>
        /// Opens a transaction on src's model and returns null if it is refused. When the parent is
        /// unchanged, only the returned reference is chosen. Otherwise the registry item is
        /// detached from the old parent, the element is pasted, and the item is reattached under
        /// the actual destination.
        /// </summary>
        private Element _moveTo(EntityImpl src, EntityImpl dstContainer, Entity template, ReferenceImpl oldReference)
        {
            Element result = null;
            IModelEx m = src.ModelRef;
            try
            {
                if (m.BeginTransaction() == false)
                {
                    return null;
                }
                // Same parent means the model tree does not change; only the diagram reference
                // may.
                if(dstContainer.Equals(src.getParent()))
                {
                    result = src;
                    if (template != null)
                    {
                        result = this.__getReference(oldReference, template, src);
                    }
                    else
                    {
                        result = src;
                    }
				}
                else
                {
                    // Collected before the paste: references to src on all diagrams that sit in a
                    // ReferenceCollection and lack $imported. _removeIllegals later deletes those
                    // that have $imported by then.
                    System.Collections.ICollection col = _getIllegals(src);

                    // The link is taken out of LinkBooster for the move and added back after a
                    // successful paste.
                    if(LinkHelper.IsLink(src))
                    {
                        m.LinkBooster.RemoveLink(src);
                    }
                    Entity dstToFind = dstContainer;
                    // The old UIN and old parent are kept for renameEntity and NotifyEntityMoved
                    // after the paste.
                    string oldUin = src.getUniqueName().getUin();
                    UINRegistryItem thisRegistryItem = (UINRegistryItem)src.RegistryItem;
                    EntityImpl theParent = (EntityImpl)src.getParent();
                    // The memento is taken before the child is removed, so a failed paste can
                    // restore the parent's registry item.
                    object parentOldUIN = ((UINRegistryItem)theParent.RegistryItem).CreateMemento();
                    theParent.RegistryItem.RemoveChildItem(thisRegistryItem);
                    // dstToFind is passed by ref. The registry item is later attached under
                    // whatever entity it holds afterwards, not necessarily dstContainer.
                    DescriptorPerformerPair[] p = m.Launcher.PasteElement(src, ref dstToFind, template);
                    // An empty result means nothing was pasted: the parent registry is restored,
                    // the transaction is rolled back, and null is returned.
                    if (p == null || p.Length == 0)
                    {
                        ((UINRegistryItem)theParent.RegistryItem).RestoreMemento(
                            parentOldUIN);
                        m.RollbackTransaction();
                        return null;
                    }
                    if (
                        (src.getUniqueName().getMetaclass() == "AssociationClassLinkAspect")
                        &&
                        src.hasProperty("$isSourceCode")
                        )
                    {
                        // if we want to move class-link into a packages, let's look for right assoc-class 
                        // and move "new" link into it.
                        Entity linkClazz = ((ModelImpl)m).findElement(p[0].Descriptor.getUin(), true) as Entity;
                        // If the lookup finds nothing, execution falls through to the normal
                        // registry path with src itself.
                        if (linkClazz != null)
                        {
                            if (!src.isDeleted())
                            {
                                src.MarkAsDeleted();
                            }
                            // Passing null as the old reference sends __getReference to the branch
                            // that reuses CreatedReference or finds or adds a reference under
                            // ParentReference. Only properties of the old reference are copied
                            // onto the result.
                            result = this.__getReference(null, template, linkClazz);
                            _updateProperties((Reference)result, (Reference)oldReference, false);
                            _removeIllegals(col);
                            m.CommitTransaction();
                            return result;
                        }
                    }

                    // The registry item receives the new descriptors and is attached under the
                    // actual destination. Caches are cleared so values cached before the move are
                    // recomputed.
                    UniqueNameDescriptor[] unAll = DescriptorPerformerPair.toDescriptorArray(p);
                    thisRegistryItem.SetDescriptors(unAll);
                    ((EntityImpl)dstToFind).RegistryItem.AddChildItem(thisRegistryItem);
                    src.ClearPropertyCache(null, false);
                    src.ClearParticipantsCache(false);
                    if (template != null)
                    {
                        result = __getReference(oldReference, template, src);
                    }
                    else
                    {
                        result = src;
                    }
                    m.TransactionHelper.renameEntity(src, theParent);
                    // The template's ParentReference, if any, is forwarded to the notification
                    // together with the old UIN and the old parent.
                    Reference parentRef = template == null ? null : template.getObjectPropertyValue("ParentReference") as Reference;
                    m.Launcher.NotifyEntityMoved(src, oldUin, theParent, parentRef);
                    // A link goes back into LinkBooster; any other entity has its dependants
                    // updated instead.
                    if (LinkHelper.IsLink(src))
                    {
                        m.LinkBooster.AddLink(src);
                    }
                    else
                    {
                        m.LinkBooster.UpdateDependant(src);
                    }
                    _removeIllegals(col);
                }
                m.CommitTransaction();
            }
            catch(VetoException ex)
            {
                // As in the public methods, a veto is rolled back and rethrown, while other
                // failures are rolled back and logged with src as the source. result keeps any
                // value assigned before the failure.
                m.RollbackTransaction();
                throw(ex);
            }
            catch (System.Exception ex)
            {
                m.RollbackTransaction();
                GlobalLog.Instance.TraceException("Model", src, ex);
            }
            return result;
        }

        /// <summary>
        /// FindReferencesOnAllDiagrams supplies the references; only those whose parent reference
        /// is a ReferenceCollection and which lack $imported are kept.
        /// </summary>
        private System.Collections.ICollection _getIllegals(Entity src)
        {
            System.Collections.ArrayList col = new System.Collections.ArrayList();
            System.Collections.IEnumerable col2 = DeltaHelper.FindReferencesOnAllDiagrams((IModelEx)src.getModel(), src);
            ReferenceCollection rc = null;
            foreach(Reference r in col2)
            {
                rc = r.getParentReference() as ReferenceCollection;
                if(rc != null)
                {
                    if(r.hasProperty("$imported") == false)
                    {
                        col.Add(r);
                    }
                }
            }
            return col;
        }
        /// <summary>
        /// Only references that have $imported at this point are deleted; the rest are left
        /// untouched.
        /// </summary>
        private void _removeIllegals(System.Collections.ICollection col)
        {
            foreach(Reference r in col)
            {
                if(r.hasProperty("$imported"))
                {
                    r.delete();
                }
            }
        }

        /// <summary>
        /// Chooses the reference to return for a moved entity. With both a ParentReference and an
        /// old reference: the old reference is returned if already under the ParentReference, else
        /// a child showing dstEntity, else the old reference after moving it into the
        /// ParentReference's collection. Otherwise: CreatedReference, else a matching or newly
        /// added child of the ParentReference. With neither a ParentReference nor a
        /// CreatedReference, null is returned and any old reference is deleted.
        /// </summary>
        private Reference __getReference(ReferenceImpl src, Entity template, Entity dstEntity)
        {
            Reference rc = null;
            Reference pr = template == null ?  null : template.getObjectPropertyValue("ParentReference") as Reference;
            if(pr != null && src != null)
            {
                if(pr.Equals(src.getParentReference()))
                {
                    rc = src;
                }
                else
                {
                    ReferenceEnumeration re = pr.references();
                    while(re.hasMoreElements())
                    {
                        Reference r = re.next();
                        if(dstEntity.Equals(r.getEntity()))
                        {
                            rc = r;
                            break;
                        }
                    }
                    if( rc == null )
                    {
                        ReferenceCollectionImpl parentRefCol = src.getReferenceCollection() as ReferenceCollectionImpl;
                        ReferenceCollectionImpl newRefCol = pr.getReferenceCollection() as ReferenceCollectionImpl;
                        if(newRefCol != null)
                        {
                            bool clearLocation = false;
                            if(template != null)
                            {
                                // Object.Equals against bool.TrueString matches only the string
                                // "True" in that exact case; a boxed bool true does not match.
                                clearLocation = bool.TrueString.Equals(template.getObjectPropertyValue("ClearLocation"));
                            }
                            if(clearLocation == true)
                            {
                                // Clearing bounds before the move drops the reference's old
                                // position.
                                src.setPropertyValue("bounds", null);
                            }
                            // If MoveReference returns false, rc stays null and the caller
                            // receives null.
                            bool move = ReferenceCollectionImpl.MoveSupport.MoveReference(src, pr);
                            if(move == true)
                            {
                                if (movingElements == false)
                                {
                                    ReferenceCollectionImpl.MoveSupport.UpdateLinksForMovedReference(src, parentRefCol);
                                }
                                rc = src;
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when there is no ParentReference or no old reference.
                rc = template.getObjectPropertyValue("CreatedReference") as Reference;

                if (pr != null)
                {
                    if (rc == null)
                    {
                        ReferenceEnumeration re = pr.references();
                        while (re.hasMoreElements())
                        {
                            Reference r = re.next();
                            if (dstEntity.Equals(r.getEntity()))
                            {
                                rc = r;
                                break;
                            }
                        }
                    }
                    if (rc == null)
                    {
                        // As a last resort, a new reference to dstEntity is added under the
                        // ParentReference.
                        rc = pr.addReference(dstEntity, null);
                    }

                }
                else if (src != null)
                {
                    // With no ParentReference the old diagram reference is deleted. The result is
                    // then CreatedReference, or null.
                    src.delete();
                }
            }
            return rc;
        }
    }
}
