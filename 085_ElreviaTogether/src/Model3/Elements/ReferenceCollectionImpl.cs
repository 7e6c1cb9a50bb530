/*
 * Keeps track of the references (placements of model entities under parent references) inside one
 * reference collection. It also keeps three integer-keyed multi-value tables that tie entities,
 * link entities and references together. References are built lazily: the first references() call
 * initializes the collection inside a transaction. DoUpdate then creates references from launcher
 * descriptors and resolves child references. A link reference is created for each valid pair of
 * source and destination references. When references move, get cut, or the collection is reloaded
 * or unloaded, the tables are repaired and link references are recomputed or deleted.
 * Model-specific decisions come from updaters looked up in the model registry by meta info. The
 * nested MoveSupport works directly on these tables.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Uniquename.Registry;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using IModel = Elrevia.Together.OpenAPI3.Model.Elements.Model;

namespace Elrevia.Together.Model3.Elements
{
	internal class ReferenceCollectionImpl : EntityImpl, ReferenceCollection, Link
	{
		/// <summary>
		/// Participant table: key is a participant entity id, values are ids of link entities that
		/// have that entity as source or destination. SaveLinkParticipants fills it, and
		/// UpdateParticipantMapping reads it to re-resolve links once a participant gains a
		/// reference.
		/// </summary>
		private MultivalueHashtable _entityReferences = new MultivalueHashtable();
		/// <summary>
		/// Owner entity, set through OwnerEntity. When it is the parent entity of a node,
		/// ResolveParentReferences also tries the collection root as a parent.
		/// </summary>
		private EntityImpl _owner;
		/// <summary>
		/// Written only through IsInitialized, so that the model's cache of reference collections
		/// stays in step with this flag.
		/// </summary>
		private bool _initialized = false;
		private bool _addingReferencesToThisOne = false;
		/// <summary>
		/// Set by setPositiveStructure and read through IsLoaded; nothing else in this class
		/// changes it.
		/// </summary>
		private bool _loaded = false;
		/// <summary>
		/// Origin table: key is an origin entity id, values are ids of references to that entity in
		/// this collection. RegisterChildReference fills it, and every FindReferencesForOrigin
		/// lookup reads from it.
		/// </summary>
		private MultivalueHashtable _childReferences = new MultivalueHashtable();
		/// <summary>
		/// Link table: key is the id of a participant reference, values are ids of link references
		/// whose source or destination is that reference. For example, link reference 30 between
		/// references 10 and 20 gives 10→30 and 20→30.
		/// </summary>
		private MultivalueHashtable _linkReferences = new MultivalueHashtable();
		private MoveSupport _moveSupport;

		internal ReferenceCollectionImpl(IUINRegistryItem objRegistryItem, IModelEx objModel) 
			: base(objRegistryItem, objModel)
		{
			// MoveSupport holds this collection so that its instance helpers can edit this
			// collection's private tables.
			_moveSupport = new MoveSupport(this);
		}

		/// <summary>
		/// The collection is itself the entity of its root reference, so it acts as the top parent
		/// for references created directly under it.
		/// </summary>
		public Entity getEntity()
		{
			return this;
		}

		internal bool hasEntity()
		{
			return getEntity() != null;
		}

		/// <summary>
		/// The root has no parent reference; tree walks upward stop here.
		/// </summary>
		public Reference getParentReference()
		{
			return null;
		}

		public ReferenceCollection getReferenceCollection()
		{
			return this;
		}

		public bool canAddReference(Entity entity, Reference template)
		{
			// The collection is passed both as the candidate parent reference and as the owning
			// collection.
			return ModelRef.Launcher.CanCreateReference(entity, this, this, template);
		}

		public Reference addReference(Entity entity, Reference template)
		{
			// This collection is the starting parent; the updater inside InternalAddReference may
			// replace it.
			return InternalAddReference(entity, this, template);
		}

		public IIdEnumerator getLinkReferencesByParticipant (int id)
		{
			// Returns the ids of link references recorded for the given participant reference id
			// in the link table.
			return new OpenAPI3.Model.Enums.IdEnumerator(_linkReferences.getValueCollection(id));
		}

		public bool IsInitialized
		{
			get
			{
				return _initialized;
			}
			// Switching the flag on adds the collection to the model's cache and switching it off
			// removes it. Any path that changes initialization therefore also changes cache
			// membership.
			private set
			{
				_initialized = value;
				if (value)
				{
					((ModelImpl)ModelRef).AddCachedReferenceCollection(this);
					return;
				}
				((ModelImpl)ModelRef).RemoveCachedReferenceCollection(this);
			}
		}

		internal override void MarkAsDeleted()
		{
			base.MarkAsDeleted();
			// Dropping the flag also removes the deleted collection from the model's cache of
			// initialized collections.
			IsInitialized = false;
		}

		internal override void SetIsCut(bool blnOnOff)
		{
			// The cut state is pushed to each live direct reference whose state differs;
			// ReferenceImpl.SetIsCut is expected to carry it further down.
			base.SetIsCut(blnOnOff);
			// references() initializes the collection first if needed, so references built lazily
			// here also receive the cut state.
			ReferenceEnumeration refs = references();
			while (refs.hasMoreElements())
			{
				ReferenceImpl reference = refs.next() as ReferenceImpl;
				if (reference != null && !reference.isDeleted() && reference.IsCut() != blnOnOff)
				{
					reference.SetIsCut(blnOnOff);
				}
			}
		}

		/// <summary>
		/// Links and nodes take different paths. For a link, the link updater resolves the parent
		/// and participants, and CreateReference then requires a non-null template. For a node, the
		/// node updater may swap the parent and CreateChildReference builds the reference.
		/// intParentRef is a local copy so the resolvers can replace it by ref without changing the
		/// caller's argument.
		/// </summary>
		internal Reference InternalAddReference(Entity entity, Reference parentRef, Reference template)
		{
			Reference reference = null;
			Reference intParentRef = parentRef;
			if (LinkHelper.IsLink(entity))
			{
				ILinkReferenceUpdater p = GetLinkReferencePerformer(entity);
				p.resolveParentAndParticipantReferences(entity, this, ref intParentRef, template);
				reference = CreateReference(entity, intParentRef, template);
			}
			else
			{
                INodeReferenceUpdater nodeUpdater = GetNodeReferencePerformer(entity);
                nodeUpdater.resolveParentReference(entity, this, ref intParentRef, template);
				reference = CreateChildReference(entity, intParentRef, template);
			}
			return reference;
		}

		internal Reference InternalAddParentReference(DescriptorPerformerPair pair)
		{
			// Builds a reference from a descriptor/performer pair directly under the collection
			// root, with no template.
			Reference reference = CreateParentReference(pair, this, null);
			return reference;
		}

        /// <summary>
        /// Creates the missing child references under the given reference and returns only the ones
        /// created by this call. The root asks the reference-collection updater for child entities,
        /// and a non-link reference asks the node updater. For a link reference no entities are
        /// fetched and the list stays empty.
        /// </summary>
        internal ICollection ResolveReferences(Reference reference)
		{
			ArrayList list = new ArrayList();
			EntityEnumeration entities = null;
			if (reference == this)
			{
				IReferenceCollectionUpdater p = GetChildReferencePerformer();
                entities = p.getChildReferenceEntities(this);
			}
			else if (!LinkHelper.IsLink(reference))
			{
				INodeReferenceUpdater p = GetNodeReferencePerformer(reference.getEntity());
                entities = p.getChildReferenceEntities(reference, this);
			}
			
			if (entities != null)
			{
				while (entities.hasMoreElements())
				{
					try
					{
						Entity entity = entities.next();
						// Deleted child entities get no new references.
						if (entity.isDeleted())
						{
							continue;
						}
						if (LinkHelper.IsLink(entity))
						{
							// The current reference is passed as the template, which
							// ResolveLinkReferences uses as the starting parent for each link
							// pair.
							ICollection refs = ResolveLinkReferences(entity, reference);
							if (refs != null)
							{
                                list.AddRange(refs);
							}
						}
						else
						{
							// Despite its name, this lookup works for any origin; it skips the
							// entity when it already has a live entity reference under this
							// parent, so repeated resolving creates no duplicates.
							Reference existingReference = FindLinkReferenceForOriginAndParent(entity, reference);
							if (existingReference == null)
							{
								Reference newReference = CreateChildReference(entity, reference, null);
								if (newReference != null)
								{
									list.Add(newReference);
								}
							}
						}
					}
					catch (Exception exc)
					{
						// A failure for one entity is logged and the loop goes on with the next,
						// so one bad entity does not stop the others from resolving.
						GlobalLog.Instance.TraceException("Model", this, exc);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the references created for the entity by this call. Before initialization, an
		/// entity that the collection may hold as a direct child node gets an empty result and no
		/// references. Links resolve against all participant pairs with no template, and nodes
		/// resolve against their parent entity's references.
		/// </summary>
		internal ReferenceEnumeration GetParentReferences(Entity entity)
		{
			ICollection references = null;
			if (!IsInitialized && CanHaveParentNode(entity))
			{
				references = new ArrayList();
			}
			else if (LinkHelper.IsLink(entity))
			{
                references = ResolveLinkReferences(entity, null);
			}
			else
			{
                references = ResolveParentReferences(entity);
			}
			return EnumerationConverter.CreateReferenceEnumeration(references);
		}

		private bool CanHaveParentNode(Entity entity)
		{
			// Asks the collection's meta info whether the entity's registration class may be a
			// direct child node.
			return getMetaInfo().canHaveChildNode(entity.getMetaInfo().TheRegistrationClass);
		}

		/// <summary>
		/// Used for link references. A null template means nothing is created. On success the link
		/// is recorded against both participant references in the link table.
		/// </summary>
		private Reference CreateReference(Entity entity, Reference parentRef, Reference template)
		{
			if (template == null)
			{
				return null;
			}
			Reference reference = FindChildReferenceForEntityAndParent(entity, parentRef, template);
			if (null != reference)
			{
				SaveLinkReferenceMapping(reference);
			}
			return reference;
		}

		private Reference CreateChildReference(Entity entity, Reference parentRef, Reference template)
		{
			// Used for node references. A new node reference may complete a source/destination
			// pair, so every link recorded for this entity is re-resolved through
			// UpdateParticipantMapping.
			Reference reference = FindChildReferenceForEntityAndParent(entity, parentRef, template);
			if (null != reference)
			{
				UpdateParticipantMapping(entity);
			}
			return reference;
		}

		private Reference CreateParentReference(DescriptorPerformerPair pair, Reference parentRef, Reference template)
		{
			Reference reference = FindParentReferenceForEntityAndParent(pair, parentRef, template);

			// Property references, marked by "referenced_property", are left out of participant
			// mapping; only entity references can be link participants.
			if (null != reference && !reference.hasProperty("referenced_property"))
			{
				Entity entity = (Entity)ModelRef.findElement(pair.Descriptor.getOriginUin());
				UpdateParticipantMapping(entity);
			}
			return reference;
		}

		/// <summary>
		/// Same as CreateParentReference, except that the result is recorded in the link table
		/// instead of triggering participant re-resolution.
		/// </summary>
		private Reference CreateParentLinkReference(DescriptorPerformerPair pair, Reference parentRef, Reference template)
		{
			Reference reference = FindParentReferenceForEntityAndParent(pair, parentRef, template);
			if (null != reference)
			{
				SaveLinkReferenceMapping(reference);
			}
			return reference;
		}

		/// <summary>
		/// Yields null when the descriptor has no origin uin, when there is no parent, when the
		/// origin is not in the model, or when no transaction can begin. Creation runs in its own
		/// transaction; any exception rolls it back, is logged, and gives null.
		/// </summary>
		private Reference FindParentReferenceForEntityAndParent(DescriptorPerformerPair pair, Reference parentRef, Reference template)
		{
			ReferenceImpl reference = null;
			try
			{
				UniqueNameDescriptor descriptor = pair.Descriptor;
				IPerformer p = pair.Performer;
				if ( (descriptor.getOriginUin() == null) || (parentRef == null) )
				{
					return null;
				}
				Entity entity = ModelRef.findElement( descriptor.getOriginUin() ) as Entity;
				if ( entity == null )
				{
					return null;
				}                
			    entity.getUniqueName().getID();

                // A false BeginTransaction means no transaction was opened, so the method returns
                // without commit or rollback.
                if (!ModelRef.BeginTransaction()) return null;

				reference = CreateReference(descriptor, p, (ElementImpl)parentRef, template);
				ModelRef.CommitTransaction();
			}
			catch (Exception exc)
			{
                ModelRef.RollbackTransaction();
				reference = null;
				GlobalLog.Instance.TraceException("Model", this, exc);
			}
			return reference;
		}

		private Reference FindChildReferenceForEntityAndParent(Entity entity, Reference parentRef, Reference template)
		{
			ReferenceImpl reference = null;
            entity.getUniqueName().getID();

            if ((null == entity) || (parentRef == null))
            {
                return null;
            }
            try
            {
                if (!ModelRef.BeginTransaction()) return null;

                IPerformer perf = null;
                // The launcher builds the descriptor and hands back, through perf, the performer
                // that will complete the creation. A null descriptor means the launcher refuses,
                // and the transaction is rolled back.
                UniqueNameDescriptor uin = ModelRef.Launcher.CreateReference(entity, parentRef, this, template, ref perf);
                if (null != uin)
                {
                    reference = CreateReference(uin, perf, (ElementImpl)parentRef, template);
                    ModelRef.CommitTransaction();
                }
                else
                {
                    ModelRef.RollbackTransaction();
                }
            }
            catch (Exception exc)
            {
                ModelRef.RollbackTransaction();
                reference = null;
                GlobalLog.Instance.TraceException("Model", this, exc);
            }
  
			return reference;
		}

		/// <summary>
		/// Core creation step shared by the descriptor and entity paths. Any existing registry
		/// child with the same descriptor is deleted first, so the new item replaces it. A new
		/// registry item is then made under the parent's item, and the reference is built with the
		/// origin's id. The performer runs CREATE_REFERENCE with the template. The reference is
		/// recorded in the origin table, the launcher and transaction are notified, and the
		/// reference is returned.
		/// </summary>
		private ReferenceImpl CreateReference(UniqueNameDescriptor uin, IPerformer p, ElementImpl parent, Reference template)
		{
			ReferenceImpl reference = null;

			Entity origin = ModelRef.findElement(uin.getOriginUin()) as Entity;
			if (origin == null)
			{
				return null;
			}

		    IUINRegistryItem existingRegistryItem = parent.RegistryItem.getChildItem(uin);
			if (existingRegistryItem != null)
			{
				existingRegistryItem.Delete();
			}
			IUINRegistryItem newRegistryItem = ModelRef.Registry.Create(parent.RegistryItem, new UniqueNameDescriptor[] { uin }, null, null, false);
			reference = new ReferenceImpl(newRegistryItem, ModelRef, origin.getUniqueName().getID(), this);
			p.Perform(PerformerAction.CREATE_REFERENCE, new object[] { reference, template });
			// The reference is registered in the origin table before listeners are notified.
			RegisterChildReference(reference);
			ModelRef.Launcher.NotifyReferenceCreated(reference, parent as Reference, this);
			ModelRef.TransactionHelper.addReference(reference, this);
			// An imported reference, whose "$imported" holds bool.TrueString, created in a cut
			// collection starts out cut as well.
			if (reference != null && reference.getPropertyValue("$imported") == bool.TrueString && IsCut())
			{
				reference.SetIsCut(true);
			}
			return reference;
		}

		/// <summary>
		/// Resolves one entity's references from its parent entity, returned by the node updater.
		/// If there is no parent, or the parent is deleted, the list is empty. If the parent is the
		/// collection itself, one reference is made under the root. Otherwise one reference is made
		/// under each accepted reference of the parent entity. Example: the parent has references
		/// P1 and P2, and the entity already sits under P1; only a reference under P2 is created,
		/// if valid.
		/// </summary>
		private ICollection ResolveParentReferences(Entity entity)
		{
			ArrayList list = new ArrayList();

			INodeReferenceUpdater updater = GetNodeReferencePerformer(entity);
            Entity parentEntity = updater.getParentReferenceEntity(entity, this);

			if ( (null == parentEntity) || parentEntity.isDeleted() ) 
			{
				return list;
			}
            if (parentEntity == this)
            {
                // Skips creation when the entity already has a live reference directly under the
                // root.
                Reference existingReference = FindLinkReferenceForOriginAndParent(entity, this);
                if (existingReference == null)
                {
                    Reference reference = CreateChildReference(entity, this, null);
                    list.Add(reference);
                }
            }
            else 
            {
                // Each reference of the parent entity in this collection is a candidate parent,
                // checked by the updater without a template.
                ReferenceEnumeration refs = FindReferencesForOrigin(parentEntity, null);
                while (refs.hasMoreElements())
                {
                    Reference parentRef = refs.next();
                    bool isValid = updater.isValidParentReference(entity, this, parentRef, null);
                    if (isValid)
                    {
                        Reference existingReference = FindLinkReferenceForOriginAndParent(entity, parentRef);
                        if (existingReference == null)
                        {
                            Reference reference = CreateChildReference(entity, parentRef, null);
                            list.Add(reference);
                        }
                    }
                }
                // When the collection's owner is the parent entity, the root itself is also
                // offered as a parent.
                if (OwnerEntity == parentEntity)
                {
                    Reference parentTemplate = ModelRef.createReferenceTemplate();
                    // The "autoreference" mark is set only on the template used for the validity
                    // check; the reference itself is created without a template.
                    parentTemplate.setObjectPropertyValue("autoreference", bool.TrueString);
                    bool isValid = updater.isValidParentReference(entity, this, this, parentTemplate);
                    if (isValid)
                    {
                        Reference existingReference = FindLinkReferenceForOriginAndParent(entity, this);
                        if (existingReference == null)
                        {
                            Reference reference = CreateChildReference(entity, this, null);
                            list.Add(reference);
                        }
                    }
                }
            }
			return list;
		}

		/// <summary>
		/// Builds the link references for one link entity. The updater finds the source and
		/// destination entities, and each live pair of their entity references is then checked.
		/// Example: a source with 2 references and a destination with 3 gives 6 pairs, so up to 6
		/// link references. A link without both endpoints has no updater and yields an empty list.
		/// </summary>
		private ICollection ResolveLinkReferences(Entity link, Reference template)
		{
			ArrayList list = new ArrayList();

			Entity sourceEntity = null;
			Entity destinationEntity = null;
			ILinkReferenceUpdater linkUpdater = GetLinkReferencePerformer(link);
			
			if (linkUpdater == null)
			{
				return list;
			}

		    linkUpdater.resolveParticipantReferenceEntities(link, this, ref sourceEntity, ref destinationEntity);
			// Participants are recorded even when no pair is valid yet, so
			// UpdateParticipantMapping can retry this link once a participant gains a reference.
			SaveLinkParticipants(link, sourceEntity, destinationEntity);
			Reference linkReferenceTemplate = null;
			ReferenceEnumeration sourceReferences = FindReferencesForOrigin(sourceEntity, AcceptEntityReferences);
			while (sourceReferences.hasMoreElements())
			{
				Reference sourceReference = sourceReferences.next();
				if (sourceReference.isDeleted())
				{
					continue;
				}
				// Destination references are fetched again for each source reference, because an
				// enumeration can only be read once.
				ReferenceEnumeration destinationReferences = FindReferencesForOrigin(destinationEntity, AcceptEntityReferences);
				while (destinationReferences.hasMoreElements())
				{
					Reference destinationReference = destinationReferences.next();
					if (destinationReference.isDeleted())
					{
					    continue;
					}
                    // The template is passed as the starting value; the updater may replace it.
                    Reference resolvedParentReference = template;
                    bool valid = linkUpdater.isValidParticipantAndParentReferences(link, this, sourceReference, destinationReference, ref resolvedParentReference);
					// A pair is skipped when the updater rejects it or yields no parent reference
					// for the link.
					if (!valid || resolvedParentReference == null)
					{
						continue;
					}

					// The template carries the source and destination references; CreateReference
					// does nothing without one.
					linkReferenceTemplate = TemplateHelper.CreateTemplateForLinkReference(sourceReference, destinationReference);
					// A pair that already has a live link reference of this link is left as is.
					Reference existingReference = FindLinkReferenceForOriginAndParticipants(link, sourceReference, destinationReference);
					if (existingReference == null)
					{
						Reference reference = CreateReference(link, resolvedParentReference, linkReferenceTemplate);
						list.Add(reference);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Builds a template for checking an existing reference. It copies the reference's
		/// "$imported" value and sets "for-delete" to bool.TrueString, telling the updater that the
		/// check decides whether the reference is deleted.
		/// </summary>
		private Reference CreateTempReferenceTemplate(Reference source)
		{
			Reference result = ModelAccess.getInstance().createReferenceTemplate();
			result.setPropertyValue("$imported", source.getPropertyValue("$imported"));
			result.setPropertyValue("for-delete", bool.TrueString);
            return result;
		}

		/// <summary>
		/// Checks again every reference of the entity in this collection. Imported references are
		/// skipped. Link references are recomputed through UpdateLinkReference. A node reference
		/// whose current parent the updater no longer accepts is deleted.
		/// </summary>
		internal void FindAndUpdateReferences(Entity entity)
		{
			ReferenceEnumeration refs = FindReferencesForOrigin(entity, null);
			while (refs.hasMoreElements())
			{
				ReferenceImpl reference = refs.next() as ReferenceImpl;
				if (bool.TrueString.Equals(reference.getPropertyValue("$imported")))
				{
					continue;
				}
				if (LinkHelper.IsLink(reference))
				{
					UpdateLinkReference(reference);
				}
				else
				{
					Entity referenceEntity = reference.getEntity();
					INodeReferenceUpdater updater = GetNodeReferencePerformer(referenceEntity);
					Reference referenceParentRef = reference.getParentReference();
                    Reference template = CreateTempReferenceTemplate(reference);
					bool isValid = updater.isValidParentReference(referenceEntity, this, referenceParentRef, template);

					if (!isValid)
					{
						reference.delete();
					}
				}
			}
		}

		/// <summary>
		/// Re-homes a link reference after its participants may have changed. The reference is
		/// first taken out of both tables. The participants are then resolved again, and the pairs
		/// of participant references are scanned. A valid pair sharing the old source or the old
		/// destination reference takes over this reference. If no pair qualifies, the reference is
		/// deleted.
		/// </summary>
		internal void UpdateLinkReference(Reference reference)
		{
			if (reference.isDeleted())
			{
				return;
			}

			int referenceId = reference.getUniqueName().getID();
			Reference srcRef = reference.Source as Reference;
			if (srcRef != null)
			{
				_linkReferences.removeValue(srcRef.getUniqueName().getID(), referenceId);
			}
			Reference destRef = reference.Destination as Reference;
			if (destRef != null)
			{
				_linkReferences.removeValue(destRef.getUniqueName().getID(), referenceId);
			}
			
			Entity linkEntity = reference.getEntity();
			Entity sourceEntity = null;
			Entity destinationEntity = null;
			// Drops the link's entries from the participant table; SaveLinkParticipants records
			// them again just below.
			_entityReferences.removeValues(linkEntity.getUniqueName().getID());
			bool deleted = false;

			ILinkReferenceUpdater linkUpdater = GetLinkReferencePerformer(linkEntity);
			if (linkUpdater != null)
			{
                linkUpdater.resolveParticipantReferenceEntities(linkEntity, this, ref sourceEntity, ref destinationEntity);
				SaveLinkParticipants(linkEntity, sourceEntity, destinationEntity);
				ReferenceEnumeration sourceRefs = FindReferencesForOrigin(sourceEntity, AcceptEntityReferences);
				// The scan stops once the reference has been deleted, which can happen as a side
				// effect of the calls below.
				while (sourceRefs.hasMoreElements() && !reference.isDeleted())
				{
					Reference currentSourceReference = sourceRefs.next();
					if (currentSourceReference.isDeleted())
					{
						continue;
					}
					ReferenceEnumeration destinationRefs = FindReferencesForOrigin(destinationEntity, AcceptEntityReferences);
					while (destinationRefs.hasMoreElements())
					{
						Reference currentDestinationReference = destinationRefs.next();
						if (currentDestinationReference.isDeleted())
						{
							continue;
						}

						// Only pairs that keep the old source reference or the old destination
						// reference are candidates. A pair made of two entirely new references is
						// not picked up here.
						if (currentSourceReference == srcRef || currentDestinationReference == destRef)
						{
							Reference currentParentRef = reference.getParentReference();
							// Unlike ResolveLinkReferences, the parent starts from null here, so
							// the updater alone chooses it.
							Reference resolvedParentRef = null;
                            bool isValid = linkUpdater.isValidParticipantAndParentReferences(linkEntity, this, currentSourceReference, 
                                                                                             currentDestinationReference, 
                                                                                             ref resolvedParentRef);

							if (isValid)
							{
								// Other live link references of the same link between this pair
								// are deleted first, so the re-homed reference does not end up
								// with a duplicate.
								DeleteLinkReferences(linkEntity, currentSourceReference, currentDestinationReference, reference);
								if (currentParentRef != resolvedParentRef)
								{
									// The reparenting skips the link check, which would otherwise
									// call back into UpdateLinkReference.
									MoveSupport.SetParent(reference as ReferenceImpl, resolvedParentRef, false);
								}
								ModelRef.Launcher.MoveLinkReference(reference, currentSourceReference, currentDestinationReference);
								SaveLinkReferenceMapping(reference);
								// Despite its name, this flag marks that the reference was
								// re-homed; only when it stays false is the reference deleted
								// below.
								deleted = true;
							}
						}
					}
				}
			}

			if (!deleted)
			{
				reference.delete();
			}
		}

		/// <summary>
		/// Returns the first live link reference of the link whose source and destination are
		/// exactly these references, compared by identity, or null.
		/// </summary>
		private Reference FindLinkReferenceForOriginAndParticipants(Entity link, Reference sourceReference, Reference destinationReference)
		{
			Reference result = null;
			ReferenceEnumeration refs = FindReferencesForOrigin(link, AcceptEntityReferences);
			while (refs.hasMoreElements())
			{
				Reference curLinkRef = refs.next();
				if ((!curLinkRef.isDeleted()) && (curLinkRef.Source == sourceReference) && (curLinkRef.Destination == destinationReference))
				{
					result = curLinkRef;
					break;

				}
			}

			return result;
		}

		/// <summary>
		/// Same search, but the given link reference itself does not count as a match.
		/// </summary>
		private Reference FindLinkReferenceForOriginAndParticipants(Entity link, Reference sourceReference, Reference destinationReference, Reference linkRef)
		{
			Reference result = null;
			ReferenceEnumeration refs = FindReferencesForOrigin(link, AcceptEntityReferences);
			while (refs.hasMoreElements())
			{
				Reference curLinkRef = refs.next();
				if ((!curLinkRef.isDeleted()) && !linkRef.Equals(curLinkRef) && (curLinkRef.Source == sourceReference) && (curLinkRef.Destination == destinationReference))
				{
					result = curLinkRef;
					break;

				}
			}

			return result;
		}

		/// <summary>
		/// Deletes every live link reference of the link between this pair except linkRef itself.
		/// </summary>
		private void DeleteLinkReferences(Entity link, Reference sourceReference, Reference destinationReference, Reference linkRef)
		{
			ReferenceEnumeration refs = FindReferencesForOrigin(link, AcceptEntityReferences);
			while (refs.hasMoreElements())
			{
				Reference curLinkRef = refs.next();
				if ((!curLinkRef.isDeleted()) && !linkRef.Equals(curLinkRef) && (curLinkRef.Source == sourceReference) && (curLinkRef.Destination == destinationReference))
				{
					curLinkRef.delete();
				}
			}
		}

		/// <summary>
		/// Returns the first live entity reference of the origin directly under parentRef, or null.
		/// Callers use it for nodes as well as links.
		/// </summary>
		private Reference FindLinkReferenceForOriginAndParent(Entity link, Reference parentRef)
		{
			Reference result = null;
			ReferenceEnumeration refs = FindReferencesForOrigin(link, AcceptEntityReferences);
			while (refs.hasMoreElements())
			{
				Reference curLinkRef = refs.next();
				if ((!curLinkRef.isDeleted()) && (curLinkRef.getParentReference() == parentRef))
				{
					result = curLinkRef;
					break;

				}
			}

			return result;
		}

		/// <summary>
		/// Records the link id under each participant entity id that is present. For example, link
		/// 7 between entities 3 and 4 adds 3→7 and 4→7.
		/// </summary>
		private void SaveLinkParticipants(Entity link, Entity s, Entity d)
		{
			int linkID = link.getUniqueName().getID();
			if (s != null)
			{
				_entityReferences.addValue(s.getUniqueName().getID(), linkID);
			}
			if (d != null)
			{
				_entityReferences.addValue(d.getUniqueName().getID(), linkID);
			}
		}

		internal void SaveLinkReferenceMapping(Reference reference)
		{
			// Null participants are skipped, so a link reference with one missing end is recorded
			// under one key only.
			int referenceId = reference.getUniqueName().getID();
			if (reference.Source != null)
				_linkReferences.addValue(reference.Source.getUniqueName().getID(), referenceId);
			if (reference.Destination != null)
				_linkReferences.addValue(reference.Destination.getUniqueName().getID(), referenceId);
		}

		/// <summary>
		/// Cleans the tables when a reference leaves the collection. Note that referenceId here is
		/// the origin entity id, not the reference's own id. With no entity, that id is dropped
		/// from the participant table. A link reference is removed from the link table. A node
		/// reference has every live link reference attached to it deleted.
		/// </summary>
		internal void FixUpLinkReferenceMapping(Reference reference)
		{
			int referenceId = ((ReferenceImpl)reference).OriginId;
			Entity participant = reference.getEntity();

            // Participant is removed, delete entry in Entity references table
			if( participant == null )
			{
				_entityReferences.removeValues(referenceId);
				_entityReferences.removeKey(referenceId);
				return;
			}

			// participant has changed - remove existing link references 
			// and update Entity references table
			int referenceParticipantId = reference.getUniqueName().getID();
			// For a link reference, its own id sits among the link table's values, so removing it
			// there breaks the ties to both participant references.
			if (LinkHelper.IsLink(reference))
			{
				// remove old mappings for this link (link participants table)
				_linkReferences.removeValues( referenceParticipantId );

				if (participant == null || participant.isDeleted() )
				{
					// remove old mappings to this link (entity references table)
					_entityReferences.removeValues( referenceId );
				}
			}
			else
			{
				// remove all link references to this participant
				IEnumerator refEnum = _linkReferences.getValueEnumerator( referenceParticipantId );
				while( refEnum != null && refEnum.MoveNext() )
				{
					int linkId = (int)refEnum.Current;
					_linkReferences.removeValues( linkId );
					Reference linkReference = ModelRef.findElement(linkId) as Reference;
					if( linkReference != null && !linkReference.isDeleted() )
					{
						linkReference.delete();
					}
				}

				// Once the participant entity is deleted, its key in the participant table is
				// dropped as well.
				if (participant.isDeleted())
				{
					// remove old mappings to this participant (entity references table)
					_entityReferences.removeKey( referenceId );
				}
			}
		}

		/// <summary>
		/// For each link recorded for the entity in the participant table: a link that is missing
		/// or deleted is dropped from the table, and any other link has its participant cache
		/// cleared and its link references resolved again. A table with no entry for the entity
		/// gives a null enumerator and nothing happens.
		/// </summary>
		private void UpdateParticipantMapping(Entity entity)
		{
			int entityId = entity.getUniqueName().getID();

			IEnumerator refEnum = _entityReferences.getValueEnumerator(entityId);
			if (refEnum == null)
			{
				return;
			}
			while (refEnum.MoveNext())
			{
				int linkId = (int)refEnum.Current;
                Entity link = ModelRef.findElement(linkId) as Entity;
				if (link == null || link.isDeleted())
				{
					_entityReferences.removeValues( linkId );
					continue;
				}
				((link as EntityImpl)).ClearParticipantsCache();
				ResolveLinkReferences(link, null);
			}
		}

        private INodeReferenceUpdater GetNodeReferencePerformer(Entity entity)
        {
            // The node updater is chosen by the entity's meta info together with this collection's
            // meta info.
            return ModelRef.ModelRegistry.getNodeReferenceUpdater(entity.getMetaInfo(), getMetaInfo());
        }

        private ILinkReferenceUpdater GetLinkReferencePerformer(Entity entity)
        {
            ILinkReferenceUpdater performer = null;
            Entity source = entity.Source as Entity;
            Entity dest = entity.Destination as Entity;
            // A link updater is found only when both the source and the destination are entities;
            // otherwise null is returned and the callers that check for null do nothing.
            if (source != null && dest != null)
            {
                performer = ModelRef.ModelRegistry.getLinkReferenceUpdater(entity.getMetaInfo(), source.getMetaInfo(), dest.getMetaInfo(), getMetaInfo());
            }
            return performer;
        }

        private IReferenceCollectionUpdater GetChildReferencePerformer()
        {
            // The reference-collection updater depends only on this collection's meta info.
            return ModelRef.ModelRegistry.getReferenceCollectionUpdater(getMetaInfo());
        }

		/// <summary>
		/// Rebuilds the collection in one transaction. Every live direct reference is marked
		/// deleted and logged as deleted, the flag is dropped, the launcher reloads the collection,
		/// and the change is recorded. After the commit, references() builds the collection again
		/// from scratch. Failures roll back and are logged.
		/// </summary>
		public void Reload()
		{
			try
			{
				if (ModelRef.BeginTransaction())
				{
					ReferenceEnumeration refs = GetReferences();
					while (refs.hasMoreElements())
					{
						ReferenceImpl reference = refs.next() as ReferenceImpl;
						reference.MarkAsDeleted();
						ModelRef.TransactionHelper.deleteReference(reference, this);
					}
					IsInitialized = false;
					ModelRef.Launcher.ReloadElement(this);
					ModelRef.TransactionHelper.modifyReferenceCollection(this);
					ModelRef.CommitTransaction();
					// Called after the commit; with the flag off, this starts a fresh
					// initialization in its own transaction.
					references();
				}
			}
			catch (Exception exc)
			{
				ModelRef.RollbackTransaction();
				GlobalLog.Instance.TraceException("Model", this, exc);
			}
		}

		/// <summary>
		/// Same teardown as Reload, but without rebuilding. The collection stays uninitialized
		/// until the next references() call, and the read-only check runs with PA_UNLOAD_POST.
		/// </summary>
		public void Unload()
		{
			try
			{
				if (ModelRef.BeginTransaction())
				{
					ReferenceEnumeration refs = GetReferences();
					while (refs.hasMoreElements())
					{
						ReferenceImpl reference = refs.next() as ReferenceImpl;
						reference.MarkAsDeleted();
						ModelRef.TransactionHelper.deleteReference(reference, this);
					}
					IsInitialized = false;
					ModelRef.Launcher.CheckReadOnly(this, null, PerformerAction.PA_UNLOAD_POST);
					ModelRef.TransactionHelper.modifyReferenceCollection(this);
					ModelRef.CommitTransaction();
				}
			}
			catch (Exception exc)
			{
				ModelRef.RollbackTransaction();
				GlobalLog.Instance.TraceException("Model", this, exc);
			}
		}

		public ReferenceEnumeration references()
		{
			return references(null);
		}
		
		/// <summary>
		/// Initializes on first use inside a transaction, and then always returns a freshly built
		/// enumeration of entity references.
		/// </summary>
		public ReferenceEnumeration references(RCEventHandler rcEH)
		{
			ReferenceEnumeration refEnum = null;
			if (! IsInitialized)
			{
				try
				{
					if (ModelRef.BeginTransaction())
					{
						// The flag must be set before Update, because DoUpdate does nothing unless
						// the collection is initialized.
						IsInitialized = true;
						Update();
						ReferenceEnumeration refs = GetChildEntityReferences(this, true, AcceptEntityReferences);
						while (refs.hasMoreElements())
						{
							Reference reference = refs.next();
							if (rcEH != null)
							{
								// The callback receives each reference together with the
								// enumeration's count, for example for progress reporting.
								rcEH(reference, refs.getCount());
							}
							UpdateReadOnlyState(reference);
						}
						ModelRef.Launcher.CheckReadOnly(this, null, PerformerAction.PA_UPDATE_INIT);
						ModelRef.CommitTransaction();
					}
				}
				catch (Exception exc)
				{
					ModelRef.RollbackTransaction();
					GlobalLog.Instance.TraceException("Model", this, exc);
				}
			}
			if (refEnum == null)
			{
				// refEnum is never set above, so this line builds the enumeration on every call,
				// including right after initialization.
				refEnum = GetChildEntityReferences(this, true, AcceptEntityReferences);
			}
			return refEnum;
		}

		/// <summary>
		/// Plain stored values behind isQualified/setQualified and
		/// getQualComplRefCol/setQualComplRefCol; nothing in this class reads them.
		/// </summary>
		private bool _qualified = false;
		private ReferenceCollection _qualComplRefCol = null;

		/// <summary>
		/// getReferenceIds may trigger initialization; getSubValues uses GetReferences, which only
		/// reads the registry and initializes nothing.
		/// </summary>
		public IIdEnumerator getReferenceIds() { return IdsOf(references()); }
		public IIdEnumerator getPropertyReferenceIds() { return IdsOf(propertyReferences()); }
		public IIdEnumerator getSubValues() { return IdsOf(GetReferences()); }
		public bool isQualified() { return _qualified; }
		public void setQualified(bool bQualified) { _qualified = bQualified; }
		public ReferenceCollection getQualComplRefCol() { return _qualComplRefCol; }
		public void setQualComplRefCol(ReferenceCollection ColRef) { _qualComplRefCol = ColRef; }

		/// <summary>
		/// Reads the enumeration to its end and collects each element's Id.
		/// </summary>
		private static IIdEnumerator IdsOf(ReferenceEnumeration refs)
		{
			ArrayList ids = new ArrayList();
			while (refs.hasMoreElements())
				ids.Add(((ElementImpl)refs.next()).Id);
			return new IdEnumerator(ids);
		}

		public ReferenceEnumeration propertyReferences()
		{
			return GetPropertyReferences(this);
		}

		/// <summary>
		/// Returns the live direct children of the element that carry "referenced_property".
		/// </summary>
		internal ReferenceEnumeration GetPropertyReferences(ElementImpl element)
		{
			return GetChildEntityReferences(element, false, AcceptPropertyReferences);
		}

		/// <summary>
		/// Calls references() on every descendant, depth first, so each level of the subtree is
		/// enumerated.
		/// </summary>
		private void UpdateReadOnlyState(Reference reference)
		{
			ReferenceEnumeration refs = reference.references();
			while (refs.hasMoreElements())
			{
				Reference childRef = refs.next();
				UpdateReadOnlyState(childRef);
			}
		}

		internal ReferenceEnumeration GetReferences()
		{
			// Returns all live direct references of the root, with no filter.
			return GetChildEntityReferences(this, false, null);
		}

		/// <summary>
		/// Walks the element's registry children; children that are not ReferenceImpl are skipped.
		/// With elementInitialized true, deleted references are also considered. A reference whose
		/// entity is gone is marked deleted and left out, so this read also cleans up. accept, when
		/// given, filters the rest.
		/// </summary>
		internal ReferenceEnumeration GetChildEntityReferences(ElementImpl element, bool elementInitialized, ReferenceFilter accept)
		{
			ArrayList list = new ArrayList();
			IEnumerator uinEnum = element.RegistryItem.ChildrenEnumerator;
			while (uinEnum.MoveNext())
			{
				ReferenceImpl current = ((IUINRegistryItem)uinEnum.Current).getModelElement() as ReferenceImpl;
				if (current != null)
				{
					if (elementInitialized || !current.isDeleted())
					{
						Entity e = current.getEntity();
						if (e != null)
						{
							if ((accept == null) || accept(current))
							{
								list.Add(current);
							}
						}
						else
						{
							current.MarkAsDeleted();
						}
					}
				}
			}
			return EnumerationConverter.CreateReferenceEnumeration(list);
		}

		#region Handling created references

		/// <summary>
		/// Runs only when initialized. It creates references from launcher descriptors under the
		/// root and then resolves the root's missing child references.
		/// </summary>
		protected override void DoUpdate()
		{
			if (IsInitialized)
			{
				base.DoUpdate ();
				FindAndCreateReferencesToDescriptor( this );
				ResolveReferences( this );
			}
		}

		/// <summary>
		/// Only the first descriptor pair of each uin is used. Link entities are skipped unless
		/// their element kind is "property-reference". The template carries the descriptor's
		/// element kind.
		/// </summary>
		internal void FindAndCreateReferencesToDescriptor(ElementImpl descriptor)
		{
            UinDescriptorTable uinReferences = ModelRef.Launcher.GetChildReferenceDescriptors((Reference)descriptor, this);
			
			ICollection uinList = uinReferences.getUinCollection();

			foreach (string uin in uinList)
			{
				DescriptorPerformerPair[] pair = uinReferences.getDescriptors(uin);

				UniqueNameDescriptor descriptor0 = pair[0].Descriptor;
				string originUin = descriptor0.getOriginUin();
				Entity entity = ModelRef.findElement(originUin) as Entity;

                string elementKind = descriptor0.getElementKind();
				if (entity != null && (!LinkHelper.IsLink(entity) || elementKind == "property-reference"))
				{
					Reference template = ModelAccess.getInstance().createReferenceTemplate();
					template.setObjectPropertyValue("element-kind", elementKind);
					CreateParentReference(pair[0], (Reference)descriptor, template);
				}
			}
		}

		/// <summary>
		/// Every origin found in the model gets a property reference, links included. A uin is
		/// skipped when the reference's registry item already has a child for its first descriptor.
		/// </summary>
		internal void FindAndCreateReferencesToReference(ElementImpl reference)
		{
            UinDescriptorTable uinReferences = ModelRef.Launcher.GetChildReferenceDescriptors((Reference)reference, this);
			
			ICollection uinList = uinReferences.getUinCollection();

			foreach (string uin in uinList)
			{
				DescriptorPerformerPair[] pair = uinReferences.getDescriptors(uin);

				UniqueNameDescriptor descriptor0 = pair[0].Descriptor;
				string originUin = descriptor0.getOriginUin();
				Entity entity = ModelRef.findElement(originUin) as Entity;

				if (entity != null && reference.RegistryItem.getChildItem(descriptor0) == null)
				{
					Reference template = ModelRef.createReferenceTemplate();
					template.setObjectPropertyValue("element-kind", "property-reference");
					CreateParentReference(pair[0], (Reference)reference, template);
				}
			}
		}

		#endregion

		#region Handling references to this references collection

		internal bool AddingReferencesToThisOne
		{
			get
			{
				return _addingReferencesToThisOne;
			}
			set
			{
				_addingReferencesToThisOne = value;
			}
		}

		internal void RegisterChildReference(Reference reference)
		{
			// reference.getEntity() yields the origin entity, so the origin table is keyed by
			// entity id.
			Entity refparent = reference.getEntity();
			if (null != refparent)
			{
				int parentId = refparent.getUniqueName().getID();
				_childReferences.addValue(parentId, reference.getUniqueName().getID());
			}
		}

		internal void UnRegisterChildReference(ReferenceImpl reference)
		{
			// When the entity is already gone there is no key to use, so the reference id is
			// removed from every key instead.
			Entity refparent = reference.getEntity();
			if (null != refparent)
			{
				int parentId = refparent.getUniqueName().getID();
				_childReferences.removeValue(parentId, reference.getUniqueName().getID());
			}
			else
			{
				_childReferences.removeValues(reference.getUniqueName().getID());
			}
			// Runs for every unregistration, so link ties to this reference are cleaned up even
			// when its entity is missing.
			FixUpLinkReferenceMapping(reference);
		}

		/// <summary>
		/// Drops a link's entries from the participant table.
		/// </summary>
		internal void RemoveReferenceEx(Entity link)
		{
			_entityReferences.removeValues(link.getUniqueName().getID());
		}

		/// <summary>
		/// A visible or hidden reference is shown anew: it is booked as changed.
		/// </summary>
		internal void UpdateVisibility(ReferenceImpl reference)
		{
			ModelRef.TransactionHelper.modifyReferences(reference);
		}

		/// <summary>
		/// Whether the collection's content stands in full (positively structured); one that does
		/// not is written only with what it gained.
		/// </summary>
		internal bool IsLoaded
		{
			get { return _loaded; }
		}

		internal void setPositiveStructure(bool loaded)
		{
			_loaded = loaded;
		}

		internal bool HasReferencesForOrigin(Entity origin)
		{
			// Looks for the entity's id among the participant table's values, which
			// SaveLinkParticipants fills with link ids.
			return _entityReferences.containsValue(origin.getUniqueName().getID());
		}

		/// <summary>
		/// Deletes every link reference recorded against this reference in the link table. When
		/// deleteChildRefs is set, it does the same for each descendant reference, depth first.
		/// </summary>
		internal void DeleteAllReferencesForReference(ReferenceImpl reference, bool deleteChildRefs)
		{
			IEnumerator links = _linkReferences.getValueEnumerator(reference.getUniqueName().getID());
			if (links != null)
			{
				while (links.MoveNext())
				{
					int linkId = (int)links.Current;
					ReferenceImpl link = ModelRef.findElement(linkId) as ReferenceImpl;
					if (link != null)
					{
						link.delete();
					}
				}
			}
 
			if (deleteChildRefs)
			{
				ReferenceEnumeration refs = reference.ChildReferences();
				while (refs.hasMoreElements())
				{
					ReferenceImpl refImpl = refs.next() as ReferenceImpl;
					DeleteAllReferencesForReference(refImpl, deleteChildRefs);
				}
			}
		}

		internal bool IsChildInOwner
		{
			// True exactly when an owner entity has been set.
			get { return !(this.OwnerEntity == null); }
		}

		internal EntityImpl OwnerEntity
		{
			get { return _owner; }
			set { _owner = value; }
		}

        /// <summary>
        /// Returns the first recorded reference of the origin, or null when the origin is null or
        /// has none; it does not filter out deleted references.
        /// </summary>
        public Reference FindReferenceForOrigin(Entity origin)
		{
			Reference result = null;
			if (origin != null)
			{
				int originId = origin.getUniqueName().getID(); 
				object referenceId = _childReferences.getFirstValue(originId);
                if (referenceId != null)
                {
                    int referenceIdint = (int)referenceId;
                    result = ModelRef.findElement(referenceIdint) as Reference;
                }
			}
            return result;
		}

        public ReferenceEnumeration FindReferencesForOrigin(Entity origin, ReferenceFilter accept)
		{
            if (origin != null)
            {
                return FindReferencesForOrigin(origin.getUniqueName().getID(), accept);
            }
            // A null origin gives an empty enumeration instead of an error.
            return EnumerationConverter.CreateReferenceEnumeration(new ArrayList());
		}

        /// <summary>
        /// Ids whose element can no longer be found in the model are skipped; accept, when given,
        /// filters the rest.
        /// </summary>
        public ReferenceEnumeration FindReferencesForOrigin(int originId, ReferenceFilter accept)
		{
			ArrayList list = new ArrayList();
			IEnumerator refs = _childReferences.getValueEnumerator(originId);
			while (refs.MoveNext())
			{
				int refId = (int)refs.Current;
				Reference reference = ModelRef.findElement(refId) as Reference;
				if (reference != null)
				{
					if ((accept == null) || accept(reference))
					{
						list.Add(reference);
					}
				}
			}
            return EnumerationConverter.CreateReferenceEnumeration(list);
		}

		/// <summary>
		/// Moves table entries from an entity's old id to its new id. Example: entity 5 becomes 9.
		/// In the origin table, 5→{40} becomes 9→{40}, and reference 40 gets OriginId 9. In the
		/// participant table, key 5 moves to 9. Every key that lists 5 as a link id lists 9
		/// instead.
		/// </summary>
		public void FixUpOriginIdReset(int oldId, int newId)
		{
			IEnumerator childIdEnum = _childReferences.getValueEnumerator(oldId);
			while (childIdEnum.MoveNext())
			{
				int refId = (int)childIdEnum.Current;
				ReferenceImpl reference = ModelRef.findElement(refId) as ReferenceImpl;
				if (reference != null)
				{
					reference.OriginId = newId;
					_childReferences.addValue(newId, refId);
				}
			}
			// With equal ids the entries were re-added under the same key, so removing it would
			// lose them.
			if (oldId != newId)
			{
				_childReferences.removeKey(oldId);
			}

			IEnumerator entityId = _entityReferences.getValueEnumerator(oldId);
			while (entityId.MoveNext())
			{
				int linkId = (int)entityId.Current;
				_entityReferences.addValue(newId, linkId);
			}
			if (oldId != newId)
			{
				_entityReferences.removeKey(oldId);
			}

			// This pass rewrites the places where the old id appears as a value, as opposed to as
			// a key.
			IEnumerator keyEnum = _entityReferences.getKeyEnumerator(oldId);
			while (keyEnum.MoveNext())
			{
				int destinationEntityId = (int)keyEnum.Current;
				_entityReferences.removeValue(destinationEntityId, oldId);
				_entityReferences.addValue(destinationEntityId, newId);
			}
		}

		#endregion

		#region Move reference support
		protected MoveSupport ReferenceMoveSupport
		{
			get { return _moveSupport; }
		}

		#endregion

		#region Accepted references support
		/// <summary>
		/// Entity references are the ones without "referenced_property" and property references are
		/// the ones with it; together the two filters split every reference.
		/// </summary>
		public ReferenceFilter AcceptEntityReferences
		{
			get { return acceptEntityRefrs; }
		}

		public ReferenceFilter AcceptPropertyReferences
		{
			get { return acceptPropRefs; }
		}

		/// <summary>
		/// Static delegates shared by all collections and handed out by the properties above.
		/// </summary>
		private static event ReferenceFilter acceptEntityRefrs = new ReferenceFilter(AcceptEntityReference);
		private static event ReferenceFilter acceptPropRefs = new ReferenceFilter(AcceptPropertyReference);
		private static bool AcceptEntityReference(Reference reference)
		{
            return !reference.hasProperty("referenced_property");
		}

		private static bool AcceptPropertyReference(Reference reference)
		{
            return reference.hasProperty("referenced_property");
		}

        /// <summary>
        /// Helper type whose purpose is to wrap the various logic necessary for handling
        /// the moving of references around.
        /// </summary>
        internal class MoveSupport
        {
            // ReferenceCollection that the moved references belongs to
            private ReferenceCollectionImpl _rc;

            /// <summary>
            /// Intializing constructor - creates a _MoveSupport object for the reference
            /// collection (aka the model).
            /// </summary>
            /// <param name="rc">ReferenceCollection to support moving in</param>
            public MoveSupport(ReferenceCollectionImpl rc)
            {
                _rc = rc;
            }

            /// <summary>
            /// Moves the specified reference to the specified new parent if the new 
            /// parent is a valid parent for the reference.
            /// If the new parent is not valid for the reference it is deleted.  
            /// Link references are updated instead of moved.
            /// </summary>
            /// <param name="reference">ReferenceImpl to move</param>
            /// <param name="parentRef">New parent reference</param>
            /// <returns>True if the reference was moved, else false</returns>
            public static bool MoveReference(ReferenceImpl reference, Reference parentRef)
            {
                bool moved = false;

                // Our simple, basic error condition - stop immediately and return
                // appropriate error code
                if (reference == null)
                {
                    return false;
                }

                // rc is the reference's current collection; parentRef is only checked, as the
                // candidate parent passed in template.
                Entity entity = reference.getEntity();
                Reference template = parentRef;
                ReferenceCollectionImpl rc = reference.getParentReferenceCollection();
                bool isValidParentReference = false;
                if (LinkHelper.IsLink(reference))
                {
                    rc.UpdateLinkReference(reference);
                    // A link counts as moved when UpdateLinkReference re-homed it instead of
                    // deleting it.
                    moved = !reference.isDeleted();
                }
                else
                {
                    INodeReferenceUpdater nodeUpdater = rc.GetNodeReferencePerformer(entity);
                    // The template marks the check as deciding deletion, and an invalid parent
                    // does lead to deletion right below.
                    Reference tempTemplate = rc.CreateTempReferenceTemplate(reference);
                    isValidParentReference = nodeUpdater.isValidParentReference(entity, rc, template, tempTemplate);
                    if (isValidParentReference)
                    {
                        moved = SetParent(reference, parentRef, true);
                    }
                    else
                    {
                        reference.delete();
                    }
                }

                return moved;
            }

            /// <summary>
            /// Checks if all links for referencemust be updated and does that if so.
            /// </summary>
            /// <param name="reference">ReferenceImpl to check</param>
            /// <param name="oldReferenceCollection">The reference collection that owned reference</param> 
            public static void UpdateLinksForMovedReference(ReferenceImpl reference, ReferenceCollectionImpl oldReferenceCollection)
            {
                ReferenceCollectionImpl rc = reference.getParentReferenceCollection();
                if (oldReferenceCollection != rc)
                {
                    // When the collection changed, the old collection recomputes the links
                    // attached to the reference's subtree. The new collection then checks the
                    // children and re-resolves the participant links of the entity's descendants.
                    oldReferenceCollection.ReferenceMoveSupport.UpdateReferenceParticipant(reference, true);
                    rc.ReferenceMoveSupport.UpdateChildReferences(reference);
                    rc.ReferenceMoveSupport.UpdateParticipantMappings(reference.getEntity());
                }
            }

            /// <summary>
            /// Sets the parent reference for the specified reference.  
            /// If appropriate, all references to the entity that the reference references is updated.
            /// </summary>
            /// <param name="reference">ReferenceImpl to move</param>
            /// <param name="parentRef">New parent reference</param>
            /// <param name="checkLinksReq">Specifies if link references should be updated</param>
            /// <returns>True if the reference was moved to the new parent reference</returns>
            internal static bool SetParent(ReferenceImpl reference, Reference parentRef, bool checkLinksReq)
            {
                bool moved = false;
                try
                {
                    if (!reference.ModelRef.BeginTransaction()) return false;

                    ReferenceCollectionImpl oldReferenceCollection = reference.getParentReferenceCollection();

                    // The launcher decides first; when it refuses, the transaction is rolled back
                    // and nothing else is touched.
                    moved = reference.ModelRef.Launcher.MoveReference(reference, parentRef);
                    if (!moved)
                    {
                        reference.ModelRef.RollbackTransaction();
                        return false;
                    }

                    Elrevia.Together.Model3.Uniquename.Registry.UINRegistryItem regItem = (Elrevia.Together.Model3.Uniquename.Registry.UINRegistryItem)reference.RegistryItem;
                    Reference origParent = reference.getParentReference();
                    ((ElementImpl)origParent).RegistryItem.RemoveChildItem(regItem);
                    ((ElementImpl)parentRef).RegistryItem.AddChildItem(regItem);
                    
                    UpdateMovedReference(reference, oldReferenceCollection, checkLinksReq);
                   
                    // The tree refresh and the change record are tied to the old collection.
                    reference.ModelRef.TransactionHelper.RefreshTreeItem(reference, oldReferenceCollection);
                    reference.ModelRef.TransactionHelper.modifyReferenceCollection(oldReferenceCollection);
                    reference.ModelRef.CommitTransaction();
                }
                catch (Exception exc)
                {
                    reference.ModelRef.RollbackTransaction();
                    GlobalLog.Instance.TraceException("Model", "ReferenceCollectionImpl.setParentForReference()",
                        exc, "(reference={0})", new object[] { reference });
                }
                return moved;
            }

            /// <summary>
            /// Checks the parents of the subtree first, then re-resolves the links whose
            /// participants lie under the reference's entity.
            /// </summary>
            private void UpdateReferences(ReferenceImpl rci)
            {
                UpdateParentReferences(rci);
                UpdateParticipantMappings(rci.getEntity());
            }

            /// <summary>
            /// Records the moved subtree in this collection's origin table, and the links among the
            /// entity's descendants in the participant table.
            /// </summary>
            private void RegisterReferences(ReferenceImpl rci)
            {
                RegisterLinkReferences(rci);
                RegisterChildLinkReferences(rci.getEntity());
            }

            /// <summary>
            /// Removes the reference and each descendant from this collection's origin table. Link
            /// descendants are also removed from the link table's values.
            /// </summary>
            private void FixUpLinkReferenceMapping(ReferenceImpl rci)
            {
                int referenceId = rci.getUniqueName().getID();
                int participantId = rci.getEntity().getUniqueName().getID();
                _rc._childReferences.removeValue(participantId, referenceId);

                ReferenceEnumeration refEnum = rci.ChildReferences();
                while (refEnum.hasMoreElements())
                {
                    ReferenceImpl childRci = refEnum.next() as ReferenceImpl;
                    int childId = childRci.getUniqueName().getID();
                    if (LinkHelper.IsLink(childRci))
                    {
                        _rc._linkReferences.removeValues(childId);
                    }
                    FixUpLinkReferenceMapping(childRci);
                }
            }

            /// <summary>
            /// Recursively checks each reference in the subtree against its current parent. Links
            /// are recomputed; a node with an invalid parent is deleted, and the links attached to
            /// it are recomputed. Children are visited even after their parent was deleted.
            /// </summary>
            private void UpdateParentReferences(ReferenceImpl rci)
            {
                if (LinkHelper.IsLink(rci))
                {
                    _rc.UpdateLinkReference(rci);
                }
                else
                {
                    Entity entity = rci.getEntity();
                    INodeReferenceUpdater nodeUpdater = _rc.GetNodeReferencePerformer(entity);
                    Reference template = _rc.CreateTempReferenceTemplate(rci);
                    bool isValidParentReference = nodeUpdater.isValidParentReference(entity, _rc, rci.getParentReference(), template);
                    if (!isValidParentReference)
                    {
                        rci.delete();
                    }
                    UpdateReferenceParticipant(rci, false);
                }
                ReferenceEnumeration refEnum = rci.ChildReferences();
                while (refEnum.hasMoreElements())
                {
                    ReferenceImpl childRci = refEnum.next() as ReferenceImpl;
                    UpdateParentReferences(childRci);
                }
            }

            private void UpdateParticipantMappings(Entity entity)
            {
                _rc.UpdateParticipantMapping(entity);
                // The entity is assumed to be a Container, since every child entity is visited
                // recursively.
                EntityEnumeration children = ((Container)entity).childEntities();
                while (children.hasMoreElements())
                {
                    UpdateParticipantMappings(children.next());
                }
            }

            /// <summary>
            /// Checks each descendant against its direct parent reference. Links are recomputed and
            /// invalid nodes are deleted, all within this collection.
            /// </summary>
            private void UpdateChildReferences(ReferenceImpl reference)
            {
                ReferenceEnumeration refEnum = reference.ChildReferences();
                while (refEnum.hasMoreElements())
                {
                    ReferenceImpl refe = refEnum.next() as ReferenceImpl;
                    Entity refEntity = refe.getEntity();
                    if (LinkHelper.IsLink(refe))
                    {
                        _rc.UpdateLinkReference(refe);
                    }
                    else
                    {
                        INodeReferenceUpdater nodeUpdater = _rc.GetNodeReferencePerformer(refEntity);
                        Reference template = _rc.CreateTempReferenceTemplate(refe);
                        bool isValidParentReference = nodeUpdater.isValidParentReference(refEntity, _rc, reference, template);
                        if (!isValidParentReference)
                        {
                            refe.delete();
                        }
                    }
                    UpdateChildReferences(refe);
                }
            }

            /// <summary>
            /// Recomputes every link reference attached to the reference in the link table, and
            /// records the surviving ones as modified. With registerLinks set, it repeats this for
            /// each descendant.
            /// </summary>
            private void UpdateReferenceParticipant(ReferenceImpl reference, bool registerLinks)
            {
                IEnumerator links = _rc._linkReferences.getValueEnumerator(reference.getUniqueName().getID());
                if (links != null)
                {
                    while (links.MoveNext())
                    {
                        int linkId = (int)links.Current;
                        ReferenceImpl link = _rc.ModelRef.findElement(linkId) as ReferenceImpl;
                        if (link != null)
                        {
                            _rc.UpdateLinkReference(link);
                            if (!link.isDeleted())
                            {
                                _rc.ModelRef.TransactionHelper.modifyReferences(link);
                            }
                        }
                    }
                }

                if (registerLinks)
                {
                    ReferenceEnumeration refCol = reference.ChildReferences();
                    while (refCol.hasMoreElements())
                    {
                        ReferenceImpl childRef = refCol.next() as ReferenceImpl;
                        UpdateReferenceParticipant(childRef, registerLinks);
                    }
                }
            }

            /// <summary>
            /// Despite its name, this records every reference in the subtree, links or not, in the
            /// origin table under its entity id.
            /// </summary>
            private void RegisterLinkReferences(ReferenceImpl reference)
            {
                _rc._childReferences.addValue(reference.getEntity().getUniqueName().getID(), reference.getUniqueName().getID());
                ReferenceEnumeration refenum = reference.ChildReferences();
                while (refenum.hasMoreElements())
                {
                    ReferenceImpl refe = refenum.next() as ReferenceImpl;
                    RegisterLinkReferences(refe);
                }
            }

            /// <summary>
            /// Walks the entity's descendants and records each link among them in the participant
            /// table, using its own source and destination.
            /// </summary>
            private void RegisterChildLinkReferences(Entity entity)
            {
                EntityEnumeration enumEntities = ((Container)entity).childEntities();
                while (enumEntities.hasMoreElements())
                {
                    Entity child = enumEntities.next();
                    if (LinkHelper.IsLink(child))
                    {
                        _rc.SaveLinkParticipants(child, child.Source as Entity, child.Destination as Entity);
                    }
                    RegisterChildLinkReferences(child);
                }
            }

            private static void UpdateMovedReference(ReferenceImpl reference, ReferenceCollectionImpl oldReferenceCollection, bool checkLinksReq)
            {
                // The stored collection is cleared and then read back, and the value read back is
                // compared with the old collection to detect a move between collections.
                reference.setParentReferenceCollection(null);
                if (reference.getParentReferenceCollection() != oldReferenceCollection)
                {
                    // On a move between collections, the subtree takes the new collection. It is
                    // removed from the old collection's tables and registered in the new one's,
                    // and no further checks are done here.
                    reference.PropagateReferenceCollection(reference.getParentReferenceCollection());
                    oldReferenceCollection.ReferenceMoveSupport.FixUpLinkReferenceMapping(reference);
                    reference.getParentReferenceCollection().ReferenceMoveSupport.RegisterReferences(reference);
                    return;
                }
                // Within the same collection, the subtree is checked again only when the caller
                // asked for it.
                if (checkLinksReq)
                {
                    reference.getParentReferenceCollection().ReferenceMoveSupport.UpdateReferences(reference);
                }
            }
        }
		#endregion
	}
}
