/*
 * Routes model operations on elements to performers found in the model's registry, and turns each
 * operation into one or more calls to IPerformer.Perform with a PerformerAction and an argument
 * list. Each lookup key is built from the metaclass of the element's unique name, usually its
 * parent's metaclass, and the language read from the element's source descriptor. Most edits come
 * in pairs: a private Can… overload finds the performer and asks it for permission, and the public
 * action method reuses that performer, and often the same key array, to make the change. Notify…
 * methods find all performers of a post-event category, call each one and ignore their answers.
 * Besides the model, the only state is the set of unique names whose lookup is in progress.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

/// <summary>
/// Each public call searches the registry again; no performer is remembered between calls.
/// </summary>
internal class ElementPerformerBridge {
    /// <summary>
    /// Only its ModelRegistry is used, through the three Find… helpers at the end.
    /// </summary>
    private readonly ExtendedModelAccess model;
    /// <summary>
    /// Unique names whose FindEntityByUniqueName call is still running; an id found here makes a
    /// nested lookup of the same id return null instead of recursing.
    /// </summary>
    private Elrevia.Together.InternalAPI.Util.Hashset pendingLookups = new Elrevia.Together.InternalAPI.Util.Hashset();

    internal ElementPerformerBridge(ExtendedModelAccess model) {
        this.model = model;
    }

    /// <summary>
    /// Deleted elements return null before any performer is looked up; otherwise the property
    /// performer's GETCODE answer is returned, and a non-string answer also becomes null through
    /// the as cast.
    /// </summary>
    internal string GetElementText(Element element, string name) {
        string result = null;
        if (!element.isDeleted()) {
            IPerformer performer = this.GetPropertyPerformer(element, name);
            if (performer != null)
                result = performer.Perform(PerformerAction.GETCODE, element, name) as string;
        }

        return result;
    }

    /// <summary>
    /// Asks the property performer with HASCODE and returns false when no performer matches. The
    /// answer is unboxed, so a performer must answer with a bool.
    /// </summary>
    internal bool IsPropertySet(Element element, string name) {
        bool result = false;
        IPerformer performer = this.GetPropertyPerformer(element, name);
        if (performer != null)
            result = ((System.Boolean)performer.Perform(PerformerAction.HASCODE, element, name));
        return result;
    }

    /// <summary>
    /// With a name, one property performer answers GETENUMERATION directly. With a null name, every
    /// performer matching the wildcard key is asked, and their properties are merged in the order
    /// the registry returns them, so a property name supplied by an earlier performer hides the
    /// same name from later ones.
    /// </summary>
    internal PropertyEnumeration GetPropertyEnumeration(Element element, string name) {
        PropertyEnumeration result = null;
        if (name != null) {
            IPerformer performer2 = this.GetPropertyPerformer(element, name);
            if (performer2 != null)
                result = performer2.Perform(PerformerAction.GETENUMERATION, element, name) as PropertyEnumeration;
        } else {
            // properties keeps the merged result, hashset holds names taken from performers
            // already finished, and names buffers the current performer's names until it finishes.
            ArrayList properties = new ArrayList();
            Hashset hashset = new Hashset();
            Hashset names = new Hashset();
            // name is null here, so FindPropertyPerformers searches with "*" in the name slot of
            // the key.
            ICollection performers = this.GetPropertyPerformers(element, name);
            PropertyEnumeration enumeration = null;
            foreach (IPerformer performer in performers) {
                // A null enumeration or any exception from a performer skips the rest of that
                // performer; properties it already added stay in the result.
                try {
                    // Each performer still receives the null name, not the wildcard.
                    enumeration = performer.Perform(PerformerAction.GETENUMERATION, element, name) as PropertyEnumeration;
                    while (enumeration.hasMoreElements()) {
                        Property p = enumeration.next();
                        string pname = p.getName();
                        // The test is only against hashset, which grows after each performer
                        // completes. Example: performer A yields x, y and B yields y, z; after A
                        // hashset is {x, y}, so B adds only z and the result is x, y, z.
                        if (!hashset.Contains(pname)) {
                            properties.Add(p);
                            names.Add(pname);
                        }
                    }

                    // Publishes this performer's names to the check used by the performers that
                    // follow, then empties the buffer for the next one.
                    hashset.AddRange(names);
                    names.Clear();
                } catch (Exception) {
                    //ignore faulty performers
                }
            }

            // Wraps the merged list, in the order collected, back into a PropertyEnumeration.
            result = EnumerationConverter.CreatePropertyEnumeration(properties);
        }

        return result;
    }

    /// <summary>
    /// Drops the performer found by the private overload and reports only the HANDLECODEASPROPERTY
    /// answer.
    /// </summary>
    internal bool CanSetPropertyValue(Element element, string name, string value) {
        IPerformer performer = null;
        return this.CanSetPropertyValue(element, name, value, ref performer);
    }

    /// <summary>
    /// The check and the write use one performer: HANDLECODEASPROPERTY must return true before
    /// SETCODE is sent with the same name and value. Null means no performer, a refusal, or a
    /// SETCODE answer that is not a Property.
    /// </summary>
    internal Property SetPropertyValue(Element element, string name, string value) {
        Property newProperty = null;
        IPerformer performer = null;
        if (this.CanSetPropertyValue(element, name, value, ref performer))
            newProperty = performer.Perform(PerformerAction.SETCODE, element, name, value) as Property;

        return newProperty;
    }

    /// <summary>
    /// p_performer is overwritten with the lookup result before the check, so it is set even when
    /// the check fails.
    /// </summary>
    private bool CanSetPropertyValue(Element element, string name, string value, ref IPerformer p_performer) {
        bool result = false;
        p_performer = this.GetPropertyPerformer(element, name);
        if (p_performer != null)
            result = (System.Boolean)p_performer.Perform(PerformerAction.HANDLECODEASPROPERTY, element, name, value);

        return result;
    }

    /// <summary>
    /// Same pattern as CanSetPropertyValue, but for the text-property actions.
    /// </summary>
    internal bool CanApplyPropertyValue(Element element, string name, string value) {
        IPerformer performer = null;
        return this.CanApplyPropertyValue(element, name, value, ref performer);
    }

    /// <summary>
    /// Only after HANDLECODEASTEXTPROPERTY returns true does the same performer receive
    /// SETCODEASTEXTPROPERTY; otherwise the result is null.
    /// </summary>
    internal Property ApplyPropertyValue(Element element, string name, string value) {
        Property newProperty = null;
        IPerformer performer = null;
        if (this.CanApplyPropertyValue(element, name, value, ref performer))
            newProperty = performer.Perform(PerformerAction.SETCODEASTEXTPROPERTY, element, name, value) as Property;

        return newProperty;
    }

    /// <summary>
    /// Uses the same property key as the code actions, so one performer serves both variants; only
    /// the action differs.
    /// </summary>
    private bool CanApplyPropertyValue(Element element, string name, string value, ref IPerformer p_performer) {
        bool result = false;
        p_performer = this.GetPropertyPerformer(element, name);
        if (p_performer != null)
            result = (System.Boolean)p_performer.Perform(PerformerAction.HANDLECODEASTEXTPROPERTY, element, name, value);

        return result;
    }

    /// <summary>
    /// Answers with the property performer's HASTEXTPROPERTY result; false when no performer
    /// matches.
    /// </summary>
    internal bool CanRemoveProperty(Element element, string name) {
        bool result = false;
        IPerformer performer = this.GetPropertyPerformer(element, name);
        if (performer != null)
            result = (System.Boolean)performer.Perform(PerformerAction.HASTEXTPROPERTY, element, name);
        return result;
    }

    /// <summary>
    /// Entities use POST_PROPERTY and every other element POST_REFERENCE_PROPERTY. The lookup key
    /// has "*" for a null name, but each performer gets the original name plus the changed
    /// property's name and value as SETCODE arguments; answers are ignored.
    /// </summary>
    internal void NotifyPropertyChanged(Element element, string name, string propertyName, string propertyValue) {
        string category = (element is Entity) ? PerformerCategory.POST_PROPERTY : PerformerCategory.POST_REFERENCE_PROPERTY;
        ICollection performers = this.FindPropertyPerformers(category, element, name);
        if (performers != null && performers.Count > 0) {
            foreach (IPerformer p in performers) {
                p.Perform(PerformerAction.SETCODE, element, name, propertyName, propertyValue);
            }
        }
    }

    /// <summary>
    /// The lookup key here is the entity object itself, not a metaclass tuple; at most one
    /// performer is told, with the new name and the old unique name.
    /// </summary>
    internal void NotifyUniqueNameChanged(Entity entity, string name, string oldUniqueName) {
        string category = PerformerCategory.POST_UNIQUENAME_CHANGE;
        IPerformer p = this.FindPerformer(category, entity);
        if (p != null) {
            p.Perform(PerformerAction.POST_UNIQUENAME_CHANGE, entity, name, oldUniqueName);
        }
    }

    /// <summary>
    /// Shares the POST_UNIQUENAME_CHANGE category with NotifyUniqueNameChanged but keys on the
    /// reference object and sends POST_REFERENCE_UNIQUENAME_CHANGE without a new name.
    /// </summary>
    internal void NotifyReferenceUniqueNameChanged(Reference reference, string oldUniqueName) {
        string category = PerformerCategory.POST_UNIQUENAME_CHANGE;
        IPerformer p = this.FindPerformer(category, reference);
        if (p != null) {
            p.Perform(PerformerAction.POST_REFERENCE_UNIQUENAME_CHANGE, reference, oldUniqueName);
        }
    }

    /// <summary>
    /// The category must match the key shape from CreatePropertyKey: PROPERTY for entities with
    /// four slots, REFERENCE_PROPERTY for other elements with five.
    /// </summary>
    private IPerformer GetPropertyPerformer(Element element, string name) {
        IPerformer performer = null;
        object[] key = this.CreatePropertyKey(element, name);
        if (element is Entity) {
            performer = this.FindPerformer(PerformerCategory.PROPERTY, key);
        } else {
            performer = this.FindPerformer(PerformerCategory.REFERENCE_PROPERTY, key);
        }

        return performer;
    }

    /// <summary>
    /// Same category choice as GetPropertyPerformer, but gathers every match instead of one.
    /// </summary>
    private ICollection GetPropertyPerformers(Element element, string name) {
        ICollection performers = null;

        if (element is Entity) {
            performers = this.FindPropertyPerformers(PerformerCategory.PROPERTY, element, name);
        } else {
            performers = this.FindPropertyPerformers(PerformerCategory.REFERENCE_PROPERTY, element, name);
        }

        return performers;
    }

    /// <summary>
    /// Example: a null name on an entity gives the key ["*", entity metaclass, parent metaclass,
    /// language].
    /// </summary>
    private ICollection FindPropertyPerformers(string p_category, Element element, string name) {
        string theName = (name == null) ? "*" : name;
        object[] key = this.CreatePropertyKey(element, theName);
        return this.FindPerformers(p_category, key);
    }

    /// <summary>
    /// Builds the key in a fixed slot order: name, owning entity metaclass, parent metaclass (null
    /// for a parentless entity), for references the reference collection metaclass, and last the
    /// language. For a Reference, the metaclasses come from the entity it belongs to; an element
    /// that is neither a Reference nor an Entity fails the Entity cast.
    /// </summary>
    private object[] CreatePropertyKey(Element element, string name) {
        object[] result = null;
        Entity entity = (element is Reference) ? ((Reference)element).getEntity() : (Entity)element;
        Entity parent = entity.getParent();

        string parentMetaclass = null;
        if (parent != null) {
            parentMetaclass = parent.getUniqueName().getMetaclass();
        }

        string sessionToken = this.GetLanguage(entity);
        string entityMetaclass = entity.getUniqueName().getMetaclass();

        if (element is Entity) {
            result = new object[]     {
                                          name,
                                          entityMetaclass,
                                          parentMetaclass,
                                          sessionToken
                                      }
            ;
        } else {
            // Only references get this extra slot, placed before the language.
            string referenceCollectionMetaclass = ((Reference)element).getReferenceCollection().getUniqueName().getMetaclass();
            result = new object[]     {
                                          name,
                                          entityMetaclass,
                                          parentMetaclass,
                                          referenceCollectionMetaclass,
                                          sessionToken
                                      }
            ;
        }

        return result;
    }

    /// <summary>
    /// The six child getters share CollectChildren and differ only in category and action: these
    /// four ask CHILD_ENTITIES performers, and the last two ask CHILD_REFCOLLECTIONS performers.
    /// </summary>
    internal Hashtable GetChildEntities(Entity entity) {
        return this.CollectChildren(PerformerCategory.CHILD_ENTITIES, PerformerAction.GETCHILDENTITIES, entity);
    }

    internal Hashtable GetChildEntityItems(Entity entity) {
        return this.CollectChildren(PerformerCategory.CHILD_ENTITIES, PerformerAction.GETCHILDREFERENCECOLLECTIONS, entity);
    }

    internal Hashtable GetChildEntityLinks(Entity entity) {
        return this.CollectChildren(PerformerCategory.CHILD_ENTITIES, PerformerAction.GETENTITIESBYROLE, entity);
    }

    internal Hashtable GetChildEntityNames(Entity entity) {
        return this.CollectChildren(PerformerCategory.CHILD_ENTITIES, PerformerAction.GETREFERENCECOLLECTIONSBYROLE, entity);
    }

    internal Hashtable GetChildReferenceCollections(Entity entity) {
        return this.CollectChildren(PerformerCategory.CHILD_REFCOLLECTIONS, PerformerAction.GETCHILDREFERENCES, entity);
    }

    internal Hashtable GetChildReferenceCollectionMap(Entity entity) {
        return this.CollectChildren(PerformerCategory.CHILD_REFCOLLECTIONS, PerformerAction.GETREFERENCESBYROLE, entity);
    }

    /// <summary>
    /// Every performer matching the entity metaclass and language is asked with the given action.
    /// Each non-null IUniqueNameDescriptorEnumerator becomes a key in the result, mapped to the
    /// performer that produced it, so callers can tell which performer supplied each child set.
    /// Other answers are skipped, and no match yields an empty table.
    /// </summary>
    private Hashtable CollectChildren(string p_category, PerformerAction action, Entity entity) {
        Hashtable childrenByRoles = new Hashtable();
        string entityMetaclass = entity.getUniqueName().getMetaclass();
        string sessionToken = this.GetLanguage(entity);
        ICollection performers = this.FindMatchingPerformers(p_category, entityMetaclass, sessionToken);

        if (performers != null && performers.Count > 0) {
            foreach (IPerformer p in performers) {
                IPerformer performer = p as IPerformer;
                IUniqueNameDescriptorEnumerator childEntities = performer.Perform(action, entity) as IUniqueNameDescriptorEnumerator;
                if (childEntities != null) {
                    // Hashtable.Add throws on a duplicate key, so two performers must not return
                    // the same enumerator instance.
                    childrenByRoles.Add(childEntities, performer);
                }
            }
        }

        return childrenByRoles;
    }

    /// <summary>
    /// Reports only the GET_EP_NEW_ENTITY answer; the performer and key it built are dropped.
    /// </summary>
    internal bool CanAddEntity(Entity entity, string name, Entity childEntity) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanAddEntity(entity, name, childEntity, ref p_performer, ref key);
    }

    /// <summary>
    /// p_performer is set to the creator found for the role whether or not creation is allowed. A
    /// null result means no creator, a refusal, or an answer that is not a descriptor. The key
    /// array checked by GET_EP_NEW_ENTITY is sent unchanged with CREATE_NEW_ENTITY.
    /// </summary>
    internal UniqueNameDescriptor CreateEntityDescriptor(Entity entity, string name, Entity childEntity, ref IPerformer p_performer) {
        UniqueNameDescriptor ep = null;
        object[] key = null;
        if (this.CanAddEntity(entity, name, childEntity, ref p_performer, ref key)) {
            ep = p_performer.Perform(PerformerAction.CREATE_NEW_ENTITY, key) as UniqueNameDescriptor;
        }

        return ep;
    }

    /// <summary>
    /// The five-slot key is entity, role, child, then the Source and Destination elements read from
    /// the child; it is built only when a creator exists, so key stays null otherwise.
    /// </summary>
    private bool CanAddEntity(Entity entity, string childEntityRole, Entity childEntity, ref IPerformer p_performer, ref object[] key) {
        bool ep = false;
        Element sourceElement = null;
        Element destinationElement = null;
        p_performer = this.FindEntityCreator(entity, childEntityRole, childEntity, ref sourceElement, ref destinationElement);
        if (p_performer != null) {
            key = new object[] {
                                   entity, childEntityRole, childEntity, sourceElement, destinationElement
                               };
            ep = (System.Boolean)p_performer.Perform(PerformerAction.GET_EP_NEW_ENTITY, key);
        }

        return ep;
    }

    /// <summary>
    /// POST_CREATE performers are found by destination metaclass, source metaclass and the source's
    /// language, in that order; each gets source and destination, and answers are ignored.
    /// </summary>
    internal void NotifyEntityCreated(Entity source, Entity destination) {
        string category = PerformerCategory.POST_CREATE;
        ICollection performers = this.FindPerformers(category, destination.getUniqueName().getMetaclass(), source.getUniqueName().getMetaclass(), this.GetLanguage(source));
        if (performers != null && performers.Count > 0) {
            foreach (IPerformer p in performers) {
                p.Perform(PerformerAction.CREATE_NEW_ENTITY, source, destination);
            }
        }
    }

    /// <summary>
    /// Used when only the creator matters; the Source and Destination elements found on the way are
    /// dropped.
    /// </summary>
    internal IPerformer FindEntityCreator(Entity entity, string propertyName, Entity propertyValue) {
        Element source = null;
        Element destination = null;
        return this.FindEntityCreator(entity, propertyName, propertyValue, ref source, ref destination);
    }

    /// <summary>
    /// With a propertyValue, its "Source" and "Destination" elements supply two metaclasses for the
    /// key; with none, or when either element is missing, that slot is null. The CREATE key order
    /// is propertyName, entity metaclass, Source metaclass (held in value), Destination metaclass
    /// (held in type), language.
    /// </summary>
    private IPerformer FindEntityCreator(Entity entity, string propertyName, Entity propertyValue, ref Element source, ref Element destination) {
        string type = null;
        string value = null;
        if (propertyValue != null) {
            destination = TemplateHelper.GetElement(propertyValue, "Destination");
            if (destination != null) {
                type = destination.getUniqueName().getMetaclass();
            }

            source = TemplateHelper.GetElement(propertyValue, "Source");
            if (source != null) {
                value = source.getUniqueName().getMetaclass();
            }
        }

        string sessionToken = this.GetLanguage(entity);

        IPerformer p = this.FindPerformer(PerformerCategory.CREATE, propertyName, entity.getUniqueName().getMetaclass(), value, type, sessionToken);

        return p;
    }

    /// <summary>
    /// Runs the deletion check alone: returns the DELETE performer's DELETE_ENTITY answer and sends
    /// no further action.
    /// </summary>
    internal bool DeleteEntity(Entity element) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanDeleteEntity(element, ref p_performer, ref key);
    }

    /// <summary>
    /// When the DELETE performer allows it, every PRE_DELETE performer found with the same key
    /// first gets PREPARE_ENTITY_TO_DELETE and its answer is ignored; the result is the DELETE
    /// performer's own answer to PREPARE_ENTITY_TO_DELETE. A refused or failed check returns false
    /// without calling any of them.
    /// </summary>
    internal bool TryDeleteEntity(Entity element) {
        bool ep = false;
        IPerformer p_performer = null;
        object[] key = null;
        if (this.CanDeleteEntity(element, ref p_performer, ref key)) {
            ICollection validationPerformers = this.FindPerformers(PerformerCategory.PRE_DELETE, key);
            if (validationPerformers != null && validationPerformers.Count > 0) {
                foreach (IPerformer p in validationPerformers) {
                    p.Perform(PerformerAction.PREPARE_ENTITY_TO_DELETE, element);
                }
            }

            ep = (System.Boolean)p_performer.Perform(PerformerAction.PREPARE_ENTITY_TO_DELETE, element);
        }

        return ep;
    }

    /// <summary>
    /// Rebuilds the delete key and sends PREPARE_ENTITY_TO_DELETE to every POST_DELETE performer;
    /// nothing is returned.
    /// </summary>
    internal void NotifyEntityDeleted(Entity element) {
        object[] key = null;
        this.CreateDeleteKey(element, ref key);
        ICollection postDeletePerformers = this.FindPerformers(PerformerCategory.POST_DELETE, key);
        if (postDeletePerformers != null && postDeletePerformers.Count > 0) {
            foreach (IPerformer p in postDeletePerformers) {
                p.Perform(PerformerAction.PREPARE_ENTITY_TO_DELETE, element);
            }
        }
    }

    /// <summary>
    /// Any exception from key building, lookup or the performer, including an answer that fails to
    /// unbox as bool, makes this return false. The key is filled even when no performer is found.
    /// </summary>
    private bool CanDeleteEntity(Entity element, ref IPerformer p_performer, ref object[] key) {
        bool ep = false;

        try {
            this.CreateDeleteKey(element, ref key);
            p_performer = this.FindPerformer(PerformerCategory.DELETE, key);
            if (p_performer != null) {
                ep = (System.Boolean)p_performer.Perform(PerformerAction.DELETE_ENTITY, element);
            }
        } catch (Exception) {
            return false;
        }

        return ep;
    }

    /// <summary>
    /// Key order is entity metaclass, parent metaclass (null without a parent), language, with no
    /// name slot; the delete, pre-delete and post-delete lookups all use this shape.
    /// </summary>
    private void CreateDeleteKey(Entity element, ref object[] key) {
        string parentMetaclass = null;
        Entity parent = element.getParent();
        if (parent != null) {
            parentMetaclass = parent.getUniqueName().getMetaclass();
        }

        string sessionToken = this.GetLanguage(element);

        key = new object[] {
                               element.getUniqueName().getMetaclass(), parentMetaclass, sessionToken
                           };
    }

    /// <summary>
    /// Returns the RECONNECT_ENTITY answer of the link performer chosen by childClass.
    /// </summary>
    internal bool CanSetParticipants(Entity childClass, Entity parentClass, Entity association) {
        IPerformer p_performer = null;
        return this.CanSetParticipants(childClass, parentClass, association, ref p_performer);
    }

    /// <summary>
    /// Sends POST_RECONNECT_ENTITY to the same link performer only after RECONNECT_ENTITY returned
    /// true.
    /// </summary>
    internal bool SetParticipants(Entity childClass, Entity parentClass, Entity association) {
        bool ep = false;
        IPerformer p_performer = null;
        if (this.CanSetParticipants(childClass, parentClass, association, ref p_performer)) {
            ep = (System.Boolean)p_performer.Perform(PerformerAction.POST_RECONNECT_ENTITY, childClass, parentClass, association);
        }

        return ep;
    }

    private bool CanSetParticipants(Entity childClass, Entity parentClass, Entity association, ref IPerformer p_performer) {
        bool ep = false;
        // The performer is chosen from childClass alone; parentClass and association only travel
        // as arguments.
        p_performer = this.GetLinkPerformer(childClass);
        if (p_performer != null) {
            ep = (System.Boolean)p_performer.Perform(PerformerAction.RECONNECT_ENTITY, childClass, parentClass, association);
        }

        return ep;
    }

    /// <summary>
    /// Performers are keyed by the source metaclass and language; each gets the new destination and
    /// the old one.
    /// </summary>
    internal void NotifyParticipantsSet(Entity source, Entity destination, Entity old) {
        string category = PerformerCategory.POST_SET_PARTICIPANTS;
        ICollection performers = this.FindPerformers(category, source.getUniqueName().getMetaclass(), this.GetLanguage(source));
        if (performers != null && performers.Count > 0) {
            foreach (IPerformer p in performers) {
                p.Perform(PerformerAction.POST_RECONNECT_ENTITY, source, destination, old);
            }
        }
    }

    /// <summary>
    /// Asks the link performer for a CREATE_SHORTCUT string; null when there is no holder entity,
    /// no performer, or the answer is not a string.
    /// </summary>
    internal string GetElementDisplayName(Element target) {
        string result = null;
        IPerformer performer = this.GetLinkPerformer(target);
        if (performer != null) {
            result = performer.Perform(PerformerAction.CREATE_SHORTCUT, target) as string;
        }

        return result;
    }

    /// <summary>
    /// Same lookup as GetElementDisplayName; the performer receives
    /// CREATE_ELEMENT_COPY_DESCRIPTION.
    /// </summary>
    internal string GetElementDescription(Element target) {
        string result = null;
        IPerformer performer = this.GetLinkPerformer(target);
        if (performer != null) {
            result = performer.Perform(PerformerAction.CREATE_ELEMENT_COPY_DESCRIPTION, target) as string;
        }

        return result;
    }

    /// <summary>
    /// Sends POST_RECONNECT_ENTITY directly, with no RECONNECT_ENTITY check first; a link performer
    /// must exist for source and must answer with a bool.
    /// </summary>
    internal bool ReplaceReference(Reference source, Reference destination, Reference old) {
        IPerformer performer = this.GetLinkPerformer(source);
        bool result = (System.Boolean)performer.Perform(PerformerAction.POST_RECONNECT_ENTITY, source, destination, old);
        return result;
    }

    /// <summary>
    /// The holder entity from ModelSearchHelper supplies the key, so a reference resolves through
    /// the entity that holds it. Entities use LINK and other elements LINK_REFERENCE; key order is
    /// holder metaclass, parent metaclass, language.
    /// </summary>
    private IPerformer GetLinkPerformer(Element element) {
        string parentMetaclass = null;
        Entity theHolder = ModelSearchHelper.GetEntity(element);
        if (theHolder == null)
            return null;
        Entity parent = theHolder.getParent();
        if (parent != null) {
            parentMetaclass = parent.getUniqueName().getMetaclass();
        }

        string sessionToken = this.GetLanguage(theHolder);

        string category = (element is Entity) ? PerformerCategory.LINK : PerformerCategory.LINK_REFERENCE;
        IPerformer performer = this.FindPerformer(category, theHolder.getUniqueName().getMetaclass(), parentMetaclass, sessionToken);
        return performer;
    }

    /// <summary>
    /// The three id enumerations share CollectReferenceIds over CHILD_REFERENCES performers and
    /// differ only in the action sent.
    /// </summary>
    internal IIdEnumerator EnumerateChildReferenceIds(Reference reference, IUniqueNameSource info) {
        return this.CollectReferenceIds(PerformerAction.GET_REFERENCES_IDS, reference, info);
    }

    internal IIdEnumerator EnumerateReferenceTargets(Reference reference, IUniqueNameSource info) {
        return this.CollectReferenceIds(PerformerAction.PREPARE_REFERENCES_TO_DELETE, reference, info);
    }

    internal IIdEnumerator EnumerateReferenceSources(Reference reference, IUniqueNameSource info) {
        return this.CollectReferenceIds(PerformerAction.GET_REFERENCE_COLLECTION_IDS, reference, info);
    }

    /// <summary>
    /// Matching performers are found by the metaclass of the reference's entity and of info, each
    /// null when its argument is null, with no language slot. Each performer's ids are drained into
    /// one set, returned as a new IdEnumerator; performers answering with anything else add
    /// nothing.
    /// </summary>
    private IIdEnumerator CollectReferenceIds(PerformerAction action, Reference reference, IUniqueNameSource info) {
        Elrevia.Together.InternalAPI.Util.Hashset idsHashSet = new Elrevia.Together.InternalAPI.Util.Hashset();

        string metaclass = (reference != null) ? reference.getEntity().getUniqueName().getMetaclass() : null;
        string info_value = (info != null) ? info.getUniqueName().getMetaclass() : null;

        string category = PerformerCategory.CHILD_REFERENCES;
        ICollection performers = this.FindMatchingPerformers(category, metaclass, info_value);
        if (performers != null && performers.Count > 0) {
            foreach (IPerformer p in performers) {
                IPerformer performer = p as IPerformer;
                IIdEnumerator referenceIdsEnum = performer.Perform(action, reference, info) as IIdEnumerator;
                if (referenceIdsEnum != null) {
                    while (referenceIdsEnum.MoveNext()) {
                        idsHashSet.Add(referenceIdsEnum.Current);
                    }
                }
            }
        }

        return new IdEnumerator(idsHashSet);
    }

    /// <summary>
    /// Permission and creation use the same performer and the same four arguments:
    /// GET_EP_NEW_ENTITY first, then CREATE_NEW_ENTITY. p_performer is handed back whether or not
    /// creation happened.
    /// </summary>
    internal UniqueNameDescriptor CreateReferenceDescriptor(Entity entity, Reference referenceToCreate, ReferenceCollection parent, Reference destination, ref IPerformer p_performer) {
        UniqueNameDescriptor ep = null;
        if (this.CanCreateReference(entity, referenceToCreate, parent, destination, ref p_performer)) {
            ep = p_performer.Perform(PerformerAction.CREATE_NEW_ENTITY, entity, referenceToCreate, parent, destination) as UniqueNameDescriptor;
        }

        return ep;
    }

    internal bool CanCreateReference(Entity entity, Reference referenceToCreate, ReferenceCollection parent, Reference destination) {
        IPerformer p_performer = null;
        return this.CanCreateReference(entity, referenceToCreate, parent, destination, ref p_performer);
    }

    /// <summary>
    /// Every exception is swallowed, so a missing collection or entity, or a failing performer,
    /// stops the remaining calls without reaching the caller. Key: destination entity metaclass,
    /// source entity metaclass, collection metaclass, source language.
    /// </summary>
    internal void NotifyReferenceCreated(Reference source, Reference destination, ReferenceCollection parentCollection) {
        try {
            Entity destinationEntity = destination.getEntity();
            Entity sourceEntity = source.getEntity();

            string category = PerformerCategory.POST_CREATE_REFERENCE;
            ICollection performers = this.FindPerformers(category, destinationEntity.getUniqueName().getMetaclass(), sourceEntity.getUniqueName().getMetaclass(), parentCollection.getUniqueName().getMetaclass(), this.GetLanguage(sourceEntity));
            if (performers != null && performers.Count > 0) {
                foreach (IPerformer p in performers) {
                    p.Perform(PerformerAction.CREATE_NEW_ENTITY, source, destination, parentCollection);
                }
            }
        } catch (Exception) {
            //ignore exceptions
        }
    }

    /// <summary>
    /// CREATE_REFERENCE key: owning entity metaclass, metaclass of the entity behind
    /// referenceToCreate, parent collection metaclass, language of the owning entity.
    /// </summary>
    private bool CanCreateReference(Entity entity, Reference referenceToCreate, ReferenceCollection parent, Reference destination, ref IPerformer p_performer) {
        bool ep = false;
        string sessionToken = this.GetLanguage(entity);
        p_performer = this.FindPerformer(PerformerCategory.CREATE_REFERENCE, entity.getUniqueName().getMetaclass(), referenceToCreate.getEntity().getUniqueName().getMetaclass(), parent.getUniqueName().getMetaclass(), sessionToken);
        if (p_performer != null) {
            ep = (System.Boolean)p_performer.Perform(PerformerAction.GET_EP_NEW_ENTITY, entity, referenceToCreate, parent, destination);
        }

        return ep;
    }

    /// <summary>
    /// Keyed by the parent collection metaclass and the language of the entity holding the
    /// reference. The DELETE_REFERENCE performer's PREPARE_ENTITY_TO_DELETE answer is the
    /// permission; false when none matches.
    /// </summary>
    internal bool CanDeleteReference(Reference reference, ReferenceCollection parentCollection) {
        bool ep = false;
        Entity entity = ModelSearchHelper.GetEntity(reference);
        string holderSessionId = this.GetLanguage(entity);
        IPerformer p_performer = this.FindPerformer(PerformerCategory.DELETE_REFERENCE, parentCollection.getUniqueName().getMetaclass(), holderSessionId);
        if (p_performer != null) {
            ep = (System.Boolean)p_performer.Perform(PerformerAction.PREPARE_ENTITY_TO_DELETE, reference, parentCollection);
        }

        return ep;
    }

    /// <summary>
    /// Reports only the HANDLE_SHORTCUTS_PASTE answer.
    /// </summary>
    internal bool CanPasteShortcuts(Element[] sources, Entity source, bool isStructureCut, Entity destination) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanPasteShortcuts(sources, source, isStructureCut, destination, ref p_performer, ref key);
    }

    /// <summary>
    /// The four-slot key checked by HANDLE_SHORTCUTS_PASTE is reused unchanged with
    /// PASTE_SHORTCUTS.
    /// </summary>
    internal bool PasteShortcuts(Element[] sources, Entity source, bool isStructureCut, Entity destination) {
        bool ep = false;
        object[] key = null;
        IPerformer p_performer = null;
        if (this.CanPasteShortcuts(sources, source, isStructureCut, destination, ref p_performer, ref key)) {
            ep = (System.Boolean)p_performer.Perform(PerformerAction.PASTE_SHORTCUTS, key);
        }

        return ep;
    }

    /// <summary>
    /// The performer is chosen by the source entity metaclass and language; destination only
    /// travels in the key.
    /// </summary>
    private bool CanPasteShortcuts(Element[] sources, Entity source, bool isStructureCut, Entity destination, ref IPerformer p_performer, ref object[] key) {
        bool ep = false;
        string holderSessionId = this.GetLanguage(source);
        p_performer = this.FindPerformer(PerformerCategory.PASTE_SHORTCUT, source.getUniqueName().getMetaclass(), holderSessionId);
        if (p_performer != null) {
            key = new object[] {
                                   sources, source, isStructureCut, destination
                               };
            ep = (System.Boolean)p_performer.Perform(PerformerAction.HANDLE_SHORTCUTS_PASTE, key);
        }

        return ep;
    }

    /// <summary>
    /// Keys MOVE_REFERENCE performers by entity metaclass, its parent's metaclass and reference
    /// collection metaclass, with no language. The source entity must have a parent, a performer
    /// must exist, and its PASTE answer must be a bool.
    /// </summary>
    internal bool MoveReference(Reference source, Reference destination) {
        Entity theEntity = source.getEntity();
        string type = theEntity.getUniqueName().getMetaclass();
        string notation = theEntity.getParent().getUniqueName().getMetaclass();
        string relationshipType = source.getReferenceCollection().getUniqueName().getMetaclass();

        IPerformer p = this.FindPerformer(PerformerCategory.MOVE_REFERENCE, type, notation, relationshipType);
        bool result = (System.Boolean)p.Perform(PerformerAction.PASTE, source, destination);

        return result;
    }

    /// <summary>
    /// Reports only the CAN_PASTE answer.
    /// </summary>
    internal bool CanPasteElement(Element source, Entity destination, Entity oldParent) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanPasteElement(source, destination, oldParent, ref p_performer, ref key);
    }

    /// <summary>
    /// destination is passed by ref because the key array is shared with both Perform calls, and
    /// destination is read back from its second slot afterwards. When no performer was found, key
    /// stays null and destination is unchanged. A non-null PASTE answer that is not a
    /// UniqueNameDescriptor makes the cast throw.
    /// </summary>
    internal UniqueNameDescriptor PasteElementDescriptor(Element source, ref Entity destination, Entity oldParent) {
        UniqueNameDescriptor result = null;
        object[] key = null;
        IPerformer p_performer = null;
        if (this.CanPasteElement(source, destination, oldParent, ref p_performer, ref key)) {
            result = (UniqueNameDescriptor)p_performer.Perform(PerformerAction.PASTE, key);
        }

        // Runs even when CAN_PASTE refused, so a performer that rewrites key[1] during the check
        // still redirects destination; a non-Entity value there sets it to null.
        if (key != null)
            destination = key[1] as Entity;
        return result;
    }

    /// <summary>
    /// Key layout is source, destination, null buffer, oldParent. The PASTE_ELEMENT performer is
    /// keyed by the holder entity's metaclass, the destination metaclass and the holder's language.
    /// </summary>
    private bool CanPasteElement(Element source, Entity destination, Entity oldParent, ref IPerformer p_performer, ref object[] key) {
        bool ep = false;
        Entity realEntity = ModelSearchHelper.GetEntity(source);
        string holderSessionId = this.GetLanguage(realEntity);
        p_performer = this.FindPerformer(PerformerCategory.PASTE_ELEMENT, realEntity.getUniqueName().getMetaclass(), destination.getUniqueName().getMetaclass(), holderSessionId);
        if (p_performer != null) {
            key = new object[] {
                                   source, destination, null, oldParent
                               };
            ep = (System.Boolean)p_performer.Perform(PerformerAction.CAN_PASTE, key);
        }

        return ep;
    }

    /// <summary>
    /// POST_MOVE performers are keyed by entity metaclass and language; each receives PASTE with
    /// the new name and parent, and answers are ignored.
    /// </summary>
    internal void NotifyEntityMoved(Entity entity, string newName, Entity newParent) {
        string category = PerformerCategory.POST_MOVE;
        ICollection performers = this.FindPerformers(category, entity.getUniqueName().getMetaclass(), this.GetLanguage(entity));
        if (performers != null && performers.Count > 0) {
            foreach (IPerformer p in performers) {
                p.Perform(PerformerAction.PASTE, entity, newName, newParent);
            }
        }
    }

    /// <summary>
    /// Reports only the PASTE_ELEMENT check.
    /// </summary>
    internal bool CanPasteClipboardElement(Element source, Entity destination, IClipboardBuffer iClipboardBuffer, Entity oldParent) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanPasteClipboardElement(source, destination, iClipboardBuffer, oldParent, ref p_performer, ref key);
    }

    /// <summary>
    /// After the PASTE_ELEMENT check, the same key is sent with PASTE_ELEMENT_WITH_BUFFER and the
    /// answer is cast to Element.
    /// </summary>
    internal Element PasteClipboardElement(Element source, Entity destination, IClipboardBuffer iClipboardBuffer, Entity oldParent) {
        Element result = null;
        object[] key = null;
        IPerformer p_performer = null;
        if (this.CanPasteClipboardElement(source, destination, iClipboardBuffer, oldParent, ref p_performer, ref key)) {
            result = (Element)p_performer.Perform(PerformerAction.PASTE_ELEMENT_WITH_BUFFER, key);
        }

        return result;
    }

    /// <summary>
    /// Same performer lookup as CanPasteElement; only the third key slot, which carries the
    /// clipboard buffer, and the check action differ.
    /// </summary>
    private bool CanPasteClipboardElement(Element source, Entity destination, IClipboardBuffer iClipboardBuffer, Entity oldParent, ref IPerformer p_performer, ref object[] key) {
        bool result = false;
        Entity realEntity = ModelSearchHelper.GetEntity(source);
        string holderSessionId = this.GetLanguage(realEntity);
        p_performer = this.FindPerformer(PerformerCategory.PASTE_ELEMENT, realEntity.getUniqueName().getMetaclass(), destination.getUniqueName().getMetaclass(), holderSessionId);
        if (p_performer != null) {
            key = new object[] {
                                   source, destination, iClipboardBuffer, oldParent
                               };
            result = (System.Boolean)p_performer.Perform(PerformerAction.PASTE_ELEMENT, key);
        }

        return result;
    }

    /// <summary>
    /// Reports only the PASTE_TO_CLIPBOARD check.
    /// </summary>
    internal bool CanCopyElement(Element source) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanCopyElement(source, ref p_performer, ref key);
    }

    /// <summary>
    /// Sends CAN_REMOVE_FROM_MODEL with the one-slot key to the performer that approved
    /// PASTE_TO_CLIPBOARD.
    /// </summary>
    internal bool CopyElement(Element source) {
        bool ep = false;
        object[] key = null;
        IPerformer p_performer = null;
        if (this.CanCopyElement(source, ref p_performer, ref key)) {
            ep = (System.Boolean)p_performer.Perform(PerformerAction.CAN_REMOVE_FROM_MODEL, key);
        }

        return ep;
    }

    /// <summary>
    /// Copy and cut find the same PASTE_TO_CLIPBOARD performer by holder metaclass and language;
    /// they differ only in the actions sent.
    /// </summary>
    private bool CanCopyElement(Element source, ref IPerformer p_performer, ref object[] key) {
        bool ep = false;
        Entity realEntity = ModelSearchHelper.GetEntity(source);
        string holderSessionId = this.GetLanguage(realEntity);
        p_performer = this.FindPerformer(PerformerCategory.PASTE_TO_CLIPBOARD, realEntity.getUniqueName().getMetaclass(), holderSessionId);

        if (p_performer != null) {
            key = new object[] {
                                   source
                               };
            ep = (System.Boolean)p_performer.Perform(PerformerAction.PASTE_TO_CLIPBOARD, key);
        }

        return ep;
    }

    /// <summary>
    /// Reports only the PASTE_TO_CLIPBOARD_AND_DELETE check.
    /// </summary>
    internal bool CanCutElement(Element source) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanCutElement(source, ref p_performer, ref key);
    }

    /// <summary>
    /// After PASTE_TO_CLIPBOARD_AND_DELETE approves, the same performer receives REMOVE_FROM_MODEL
    /// with the same key.
    /// </summary>
    internal bool CutElement(Element source) {
        bool ep = false;
        object[] key = null;
        IPerformer p_performer = null;
        if (this.CanCutElement(source, ref p_performer, ref key)) {
            ep = (System.Boolean)p_performer.Perform(PerformerAction.REMOVE_FROM_MODEL, key);
        }

        return ep;
    }

    private bool CanCutElement(Element source, ref IPerformer p_performer, ref object[] key) {
        bool ep = false;
        Entity realEntity = ModelSearchHelper.GetEntity(source);
        string holderSessionId = this.GetLanguage(realEntity);
        p_performer = this.FindPerformer(PerformerCategory.PASTE_TO_CLIPBOARD, realEntity.getUniqueName().getMetaclass(), holderSessionId);

        if (p_performer != null) {
            key = new object[] {
                                   source
                               };
            ep = (System.Boolean)p_performer.Perform(PerformerAction.PASTE_TO_CLIPBOARD_AND_DELETE, key);
        }

        return ep;
    }

    /// <summary>
    /// Reports only the PASTE_ELEMENT check for the batch.
    /// </summary>
    internal bool CanPasteClipboardElements(Element[] sources, Entity destination, IClipboardBuffer iClipboardBuffer, Entity oldParent) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanPasteClipboardElements(sources, destination, iClipboardBuffer, oldParent, ref p_performer, ref key);
    }

    /// <summary>
    /// Sends PASTE_ELEMENT_WITH_BUFFER with the checked key; here the answer is unboxed as bool,
    /// while the single-element variant casts it to Element.
    /// </summary>
    internal bool PasteClipboardElements(Element[] sources, Entity destination, IClipboardBuffer iClipboardBuffer, Entity oldParent) {
        bool result = false;
        object[] key = null;
        IPerformer p_performer = null;
        if (this.CanPasteClipboardElements(sources, destination, iClipboardBuffer, oldParent, ref p_performer, ref key)) {
            result = (System.Boolean)p_performer.Perform(PerformerAction.PASTE_ELEMENT_WITH_BUFFER, key);
        }

        return result;
    }

    /// <summary>
    /// The batch chooses the PASTE performer by destination metaclass and language, since the
    /// sources are not used in the lookup; key is sources, destination, buffer, oldParent.
    /// </summary>
    private bool CanPasteClipboardElements(Element[] sources, Entity destination, IClipboardBuffer iClipboardBuffer, Entity oldParent, ref IPerformer p_performer, ref object[] key) {
        bool result = false;
        string sessionToken = this.GetLanguage(destination);
        p_performer = this.FindPerformer(PerformerCategory.PASTE, destination.getUniqueName().getMetaclass(), sessionToken);
        if (p_performer != null) {
            key = new object[] {
                                   sources, destination, iClipboardBuffer, oldParent
                               };
            result = (System.Boolean)p_performer.Perform(PerformerAction.PASTE_ELEMENT, key);
        }

        return result;
    }

    /// <summary>
    /// Reports only the CAN_PASTE check for the batch.
    /// </summary>
    internal bool CanPasteElementArray(Element[] sources, Entity destination, Entity oldParent) {
        IPerformer p_performer = null;
        object[] key = null;
        return this.CanPasteElementArray(sources, destination, oldParent, ref p_performer, ref key);
    }

    /// <summary>
    /// PASTE follows only an approved CAN_PASTE, with the same key.
    /// </summary>
    internal bool PasteElementArray(Element[] sources, Entity destination, Entity oldParent) {
        bool result = false;
        object[] key = null;
        IPerformer p_performer = null;
        if (this.CanPasteElementArray(sources, destination, oldParent, ref p_performer, ref key)) {
            result = (System.Boolean)p_performer.Perform(PerformerAction.PASTE, key);
        }

        return result;
    }

    /// <summary>
    /// Same lookup as CanPasteClipboardElements, with null in the buffer slot.
    /// </summary>
    private bool CanPasteElementArray(Element[] sources, Entity destination, Entity oldParent, ref IPerformer p_performer, ref object[] key) {
        bool ep = false;
        string sessionToken = this.GetLanguage(destination);
        p_performer = this.FindPerformer(PerformerCategory.PASTE, destination.getUniqueName().getMetaclass(), sessionToken);
        if (p_performer != null) {
            key = new object[] {
                                   sources, destination, null, oldParent
                               };
            ep = (System.Boolean)p_performer.Perform(PerformerAction.CAN_PASTE, key);
        }

        return ep;
    }

    /// <summary>
    /// Apply and undo share ApplyDeltaWithAction and differ only in sending UPDATE_MODEL or
    /// GET_MODEL_DELTA.
    /// </summary>
    internal bool ApplyElementDelta(ReferenceCollection parentReferences, ElementDelta delta) {
        return this.ApplyDeltaWithAction(parentReferences, delta, PerformerAction.UPDATE_MODEL);
    }

    internal bool UndoElementDelta(ReferenceCollection parentReferences, ElementDelta delta) {
        return this.ApplyDeltaWithAction(parentReferences, delta, PerformerAction.GET_MODEL_DELTA);
    }

    /// <summary>
    /// REF_COLLECTION performers matching the collection metaclass run in turn until one returns
    /// false; the result is the last answer, so false when none match. Example: answers true then
    /// false stop at the second and return false, and a third performer is never called.
    /// </summary>
    internal bool ApplyDeltaWithAction(ReferenceCollection parentReferences, ElementDelta delta, PerformerAction p_action) {
        bool ep = false;
        string category = PerformerCategory.REF_COLLECTION;
        ICollection performers = this.FindMatchingPerformers(category, parentReferences.getUniqueName().getMetaclass());
        if (performers != null && performers.Count > 0) {
            foreach (IPerformer p in performers) {
                ep = (System.Boolean)p.Perform(p_action, parentReferences, delta);
                if (!ep)
                    break;
            }
        }

        return ep;
    }

    internal Entity FindEntityByUniqueName(string id) {
        // An id already being resolved returns null at once, which ends cycles where a
        // FIND_ELEMENT performer looks up the same id again.
        if (this.pendingLookups.Contains(id) == true)
            return null;

        Entity ep = null;

        try {
            this.pendingLookups.Add(id);

            // Only ids containing a colon are looked up; the text before the first colon selects
            // the FIND_ELEMENT performer. Example: "abc:def" uses "abc" as the key, and the whole
            // id goes to the performer.
            if (id != null && id.IndexOf(":") != -1) {
                string key = PerformerCategory.FIND_ELEMENT;
                IPerformer p = this.FindPerformer(key, id.Substring(0, id.IndexOf(":")));
                if (p != null) {
                    ep = p.Perform(PerformerAction.FIND_ELEMENT, id) as Entity;
                }
            }
        } finally {
            // Removing in finally keeps the id from staying marked after an exception, which would
            // make every later lookup of it return null.
            this.pendingLookups.Remove(id);
        }

        return ep;
    }

    /// <summary>
    /// Keyed by element metaclass and language; sends RELOAD_ELEMENT with the element and casts the
    /// answer to UniqueNameDescriptor, giving null when no performer matches.
    /// </summary>
    internal UniqueNameDescriptor ReloadElement(Entity element) {
        UniqueNameDescriptor result = null;
        string holderSessionId = this.GetLanguage(element);
        string key = PerformerCategory.RELOAD_ELEMENT;
        IPerformer p = this.FindPerformer(key, element.getUniqueName().getMetaclass(), holderSessionId);
        if (p != null) {
            object[] parameters = new object[] {
                                                   element
                                               }
            ;
            result = (UniqueNameDescriptor)p.Perform(PerformerAction.RELOAD_ELEMENT, parameters);
        }

        return result;
    }

    /// <summary>
    /// These helpers only forward to the registry, which decides how single, all and matching
    /// lookups differ. An object[] argument binds directly as the params array, so a prebuilt key
    /// is sent as its entries, not as one nested array.
    /// </summary>
    private IPerformer FindPerformer(string category, params object[] key) {
        return this.model.ModelRegistry.FindPerformer(category, key);
    }

    private ICollection FindPerformers(string category, params object[] key) {
        return this.model.ModelRegistry.FindPerformers(category, key);
    }

    private ICollection FindMatchingPerformers(string category, params object[] key) {
        return this.model.ModelRegistry.FindMatchingPerformers(category, key);
    }

    /// <summary>
    /// A null entity gives a null language, which then fills the language slot of a key. Any other
    /// entity is cast to CuttableElement, so an entity of another type throws InvalidCastException.
    /// </summary>
    private string GetLanguage(Entity entity) {
        string result = null;
        if (entity != null) {
            result = ((CuttableElement)entity).GetSource().getDescriptor().getLanguage();
        }

        return result;
    }
}
