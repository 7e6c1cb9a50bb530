/*
 * Turns model edits into bookings on one ModelTransaction and then post-processes them.
 * TransactionHelper's internal methods take OpenAPI entities, references and collections, cast
 * them to their Impl types and route them to private workers. These register adds, changes, moves
 * and deletes, refresh the model's cached reference collections and keep the LinkBooster link
 * index in step. Deletions recurse through cached children, incoming links and references on all
 * diagrams. TransactionProcessor runs over the filled transaction: Process puts modified reference
 * collections through the launcher's read-only check, and Finish deletes the registry items of the
 * deleted elements that are ElementImpl.
 */
#region Using directives

using System;
using System.Collections;
using System.Diagnostics;

using Elrevia.Together.Model3.Elements;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Uniquename.Registry;

using TOpenAPI3 = Elrevia.Together.OpenAPI3;
using TInternalAPI = Elrevia.Together.InternalAPI;

#endregion

namespace Elrevia.Together.Model3.Elements.Transaction
{
	internal class TransactionHelper
	{
		#region Variables and constants

		private IModelEx _model;
		/// <summary>
		/// Every internal method books into this transaction through the Transaction property; the
		/// private workers take it as a parameter, so their recursion carries the same transaction
		/// along.
		/// </summary>
		private ModelTransaction _transaction;

		#endregion Variables and constants

		internal TransactionHelper(IModelEx model, ModelTransaction transaction)
		{
			_model = model;
			_transaction = transaction;
		}


		#region Public methods for primary actions


		internal void modifyEntity(TOpenAPI3.Model.Elements.Entity entity, bool markModified, bool markChildModified)
		{
			// The cast yields null for Entity objects that are not EntityImpl, and every private
			// worker reached from these entry points returns early on null, so such calls book
			// nothing.
			modifyEntity(Transaction, entity as EntityImpl, markModified, markChildModified);
		}

		/// <summary>
		/// No add is registered here: the entity is only offered to the initialized reference
		/// collections through markEntityUpdated.
		/// </summary>
		internal void addEntity(TOpenAPI3.Model.Elements.Entity entity)
		{
			markEntityUpdated(Transaction, entity as EntityImpl);
		}

		internal void insertEntity(TOpenAPI3.Model.Elements.Entity entity)
		{
			removeEntity(Transaction, entity as EntityImpl, true);
		}

		internal void deleteEntity(TOpenAPI3.Model.Elements.Entity entity, bool updateModel)
		{
			removeEntity(Transaction, entity as EntityImpl, updateModel);
		}

		internal void removeEntity(TOpenAPI3.Model.Elements.Entity entity)
		{
			refreshEntity(Transaction, entity as EntityImpl, true);
		}

		internal void removeAllDiagramRefs(TOpenAPI3.Model.Elements.Entity entity)
		{
			refreshEntity(Transaction, entity as EntityImpl, false);
		}

		internal void renameEntity(TOpenAPI3.Model.Elements.Entity entity, TOpenAPI3.Model.Elements.Entity oldParent)
		{
			renameEntity(Transaction, entity as EntityImpl, oldParent as EntityImpl);
		}

		internal void rebindEntity(TOpenAPI3.Model.Elements.Entity entity)
		{
			rebindEntity(Transaction, entity as EntityImpl);
		}

		internal void changeEntityUin(TOpenAPI3.Model.Elements.Entity entity)
		{
			EntityImpl e = entity as EntityImpl;
			// The entity's current unique-name id is applied again through
			// resetIdAndUpdateReferences before Update and the add booking. Unlike the other entry
			// points there is no null guard, so entity must be a non-null EntityImpl.
			e.resetIdAndUpdateReferences(e.getUniqueName().getID());
			e.Update();
			Transaction.registerElementAdd(e);
		}

		internal void modifyReferenceCollection(TOpenAPI3.Model.Elements.ReferenceCollection refCollection)
		{
			if (refCollection == null)
				return;
			Transaction.registerElementChange(refCollection as ReferenceCollectionImpl);
		}

		internal void addReferenceCollection(TOpenAPI3.Model.Elements.ReferenceCollection refCollection)
		{
			if (refCollection == null)
				return;
			Transaction.registerElementAdd(refCollection as ReferenceCollectionImpl);
		}

		internal void deleteReferenceCollection(TOpenAPI3.Model.Elements.ReferenceCollection refCollection)
		{
			deleteReferenceCollection(Transaction, refCollection as ReferenceCollectionImpl);
		}

		internal void addReference(TOpenAPI3.Model.Elements.Reference reference, TOpenAPI3.Model.Elements.ReferenceCollection refCollection)
		{
			// refCollection keeps its OpenAPI interface type, which selects the addReference
			// overload that registers the reference with its parent collection; a
			// ReferenceCollectionImpl argument would select the other overload.
			addReference(Transaction, reference as ReferenceImpl, refCollection);
		}

		internal void deleteReference(TOpenAPI3.Model.Elements.Reference reference, TOpenAPI3.Model.Elements.ReferenceCollection refCollection)
		{
			addReference(Transaction, reference as ReferenceImpl, refCollection as ReferenceCollectionImpl);
		}

		internal void deleteReference(TOpenAPI3.Model.Elements.Reference reference)
		{
			deleteReference(Transaction, reference as ReferenceImpl);
		}

		internal void deleteLink(TOpenAPI3.Model.Elements.Entity entity)
		{
			deleteLink(Transaction, entity as EntityImpl);
		}

		internal void modifyProperty(TOpenAPI3.Model.Elements.Element element, object property)
		{
			modifyProperty(Transaction, element, property);
		}

		internal void modifyProject(TOpenAPI3.Model.Elements.Entity entity)
		{
			modifyProject(Transaction, entity as EntityImpl);
		}

		internal void modifyReferences(TOpenAPI3.Model.Elements.Reference reference)
		{
			modifyReferences(Transaction, reference);
		}

		/// <summary>
		/// Includes an entity in this transaction's update: the reference collections look at it
		/// again; with report it is booked too, as deleted when it is marked deleted, else as
		/// added; with markParent its parent is booked as changed, its children having changed.
		/// </summary>
		internal void SetIncludeUpdate(TOpenAPI3.Model.Elements.Entity entity)
		{
			SetIncludeUpdate(entity, false, false);
		}

		internal void SetIncludeUpdate(TOpenAPI3.Model.Elements.Entity entity, bool report)
		{
			SetIncludeUpdate(entity, report, false);
		}

		internal void SetIncludeUpdate(TOpenAPI3.Model.Elements.Entity entity, bool report, bool markParent)
		{
			EntityImpl e = entity as EntityImpl;
			if (e == null)
				return;
			// A deleted entity goes through the full deletion path (links, diagram references,
			// children) rather than a plain delete booking, and the markEntityUpdated step below
			// is skipped for it.
			if (report && e.isDeleted())
				removeEntity(Transaction, e, true);
			else if (report)
				Transaction.registerElementAdd(e);
			if (!e.isDeleted())
				markEntityUpdated(Transaction, e);
			// The parent is booked through modifyEntity with markModified only, so a null or
			// deleted parent is skipped.
			if (markParent)
				modifyEntity(Transaction, e.getParent() as EntityImpl, true, false);
		}

		/// <summary>
		/// Books an entity as changed, or as deleted when it is marked so, without the reference
		/// collections looking at it again.
		/// </summary>
		internal void SetExcludeUpdate(TOpenAPI3.Model.Elements.Entity entity)
		{
			if (entity == null)
				return;
			if (entity.isDeleted())
				Transaction.registerElementDelete(entity);
			else
				Transaction.registerElementChange(entity);
		}

		/// <summary>
		/// Books a child dropped from its parent's list of children: the child as deleted, the
		/// parent as changed.
		/// </summary>
		internal void SetUpdateChildrenList(TOpenAPI3.Model.Elements.Entity child)
		{
			SetExcludeUpdate(child);
			// child must be non-null here. Its parent is registered as changed, without the
			// reference collections revisiting the parent.
			modifyEntity(Transaction, child.getParent() as EntityImpl, true, false);
		}

		/// <summary>
		/// Books a reference moved out of oldCollection, against both its collections.
		/// </summary>
		internal void RefreshTreeItem(TOpenAPI3.Model.Elements.Reference reference, TOpenAPI3.Model.Elements.ReferenceCollection oldCollection)
		{
			Transaction.registerElementMove(reference, oldCollection);
		}

		#endregion Public methods for primary actions



		#region private

		private void modifyEntity(ModelTransaction transaction, EntityImpl entity, bool markModified, bool markChildModified)
		{
			// Deleted entities are never booked here. markModified registers a change, and
			// markChildModified refreshes the initialized reference collections for the entity.
			if (entity == null || entity.isDeleted())
				return;
			if (markModified)
				transaction.registerElementChange(entity);
			if (markChildModified)
			{
				// mark an entity and all its ancestors as changed
				markEntityUpdated(transaction, entity);
			}
		}

		private void renameEntity(ModelTransaction transaction, EntityImpl entity, EntityImpl oldParent)
		{
			if (entity == null)
				return;

			// Every cached reference collection, initialized or not, re-resolves the renamed
			// entity first. Only the initialized ones are then refreshed for it and for each
			// cached child.
			notifyReferenceCollections(entity);

			markEntityUpdated(transaction, entity);
			entity.Update();

			// operate all children of the entity to be renamed
			foreach (EntityImpl child in entity.GetAllCachedChildEntities())
				markEntityUpdated(transaction, child);

			// delete all links coming into this entity

			if (!TOpenAPI3.Model.Utils.LinkHelper.IsLink(entity))
			{
				// A link being renamed keeps its incoming links. For any other entity they are
				// removed through deleteLink, which books them deleted and strips their references
				// from every cached reference collection.
				foreach (EntityImpl link in _model.LinkBooster.GetIncomingLinks(entity))
					deleteLink(transaction, link);
			}

			// ---------------------
			modifyEntity(transaction, entity, false, true);
			// ---------------------

			// send notification
			transaction.registerElementMove(entity, oldParent);
		}

		/// <summary>
		/// Replaces an entity with a freshly looked-up instance of the same uin while keeping its
		/// numeric id. Example: an entity with id 42 is marked deleted, its live diagram references
		/// are booked deleted, and its registry item is dropped from its parent and from the
		/// registry by id 42. findElement(uin) then returns the new instance, which receives the
		/// old property values and id 42 and is booked added. If the lookup returns null, the old
		/// entity stays deleted and its children are not rebound.
		/// </summary>
		private void rebindEntity(ModelTransaction transaction, EntityImpl entity)
		{
			if (entity == null)
				return;

			string uin = entity.getUniqueName().getUin();
			int oldid = entity.getUniqueName().getID();
			// Uin, id and parent are read before MarkAsDeleted and the registry removals below,
			// and the later steps still use them.
			EntityImpl oldParent = (EntityImpl)entity.getParent();

// save all children
ICollection xchildren = entity.GetAllCachedChildren();

// mark the entity as deleted
			entity.MarkAsDeleted();

			ICollection discoverRefs = DeltaHelper.FindReferencesOnAllDiagrams(_model, entity);
			IEnumerator discoverEnum = discoverRefs.GetEnumerator();
			while (discoverEnum.MoveNext())
			{
				ReferenceImpl myTempRef = discoverEnum.Current as ReferenceImpl;
				// Only references not yet deleted are booked, as deletes in this transaction.
				if (!myTempRef.isDeleted())
				{
					transaction.registerElementDelete(myTempRef);
				}
			}

// get UINRegistryItem for oldParent and notify it ModelElement is deleted
((UINRegistryItem)oldParent.RegistryItem).RemoveChildItem((UINRegistryItem)entity.RegistryItem);

			// remove this element from UINRegistry
			((UINRegistry)_model.Registry).RemoveById(oldid);


// find the entity again by its uin
EntityImpl myNewEntity = ((TOpenAPI3.Model.Elements.Model)_model).findElement(uin) as EntityImpl;
if (myNewEntity == null)
{
	return;
}

// copy properties
((ElementImpl)myNewEntity).CopyObjectPropertyValuesFrom((ElementImpl)entity);

// set new uin id 
myNewEntity.resetIdAndUpdateReferences(oldid);

// add new element

transaction.registerElementAdd(myNewEntity);


			// add all children
			foreach (EntityImpl child in xchildren)
			{
				// Children saved before the deletion are rebound recursively, each under its own
				// uin. The new parent instance is updated and refreshed in the reference
				// collections only after all of them.
				rebindEntity(transaction, child);
			}

			// update new element
			myNewEntity.Update();
			notifyReferenceCollections(myNewEntity);
			markEntityUpdated(transaction, myNewEntity);
		}

		#endregion


		/// <summary>
		/// Full deletion path for an entity. A link loses its place in the LinkBooster after the
		/// property caches of both its ends are cleared. Any other entity deletes the incoming
		/// links that end at it and is then dropped as source and destination. After that the
		/// entity is booked deleted, its live diagram references are deleted, and cached children
		/// are removed recursively with the same clearCaches. Its cached child reference
		/// collections go to deleteReferenceCollection, and the launcher is notified.
		/// </summary>
		private void removeEntity(ModelTransaction transaction, EntityImpl entity, bool clearCaches)
		{
			if (entity == null)
				return;

			// the entity may be a link
			if (TOpenAPI3.Model.Utils.LinkHelper.IsLink(entity))
			{
				if (entity.Source != null)
					((TOpenAPI3.Model.Extension.Cache.PropertyCache)entity.Source).ClearPropertyCache(null, true);
				if (entity.Destination != null)
					((TOpenAPI3.Model.Extension.Cache.PropertyCache)entity.Destination).ClearPropertyCache(null, true);
				_model.LinkBooster.RemoveLink(entity);
			}
			else
			{
				// remove this entity from links it link is attached to
				foreach (EntityImpl link in _model.LinkBooster.GetIncomingLinks(entity))
				{
					link.ClearParticipantsCache(true);
					// Only links whose destination is this entity are deleted; for the others only
					// the participants cache is cleared. With clearCaches the destination is first
					// detached through setParticipants(source, null), and deletion recurses
					// through deleteEntity.
					if (entity.Equals(link.Destination))
					{
						if (clearCaches)
							link.setParticipants(link.Source as TOpenAPI3.Model.Elements.Entity, null);
						link.MarkAsDeleted();
						// delete the link
						deleteEntity(link, clearCaches);
					}
				}
				_model.LinkBooster.RemoveSource(entity);
				_model.LinkBooster.RemoveDestination(entity);
			}

			// --------------------------
			transaction.registerElementDelete(entity);
			// --------------------------

			ICollection dRefs = DeltaHelper.FindReferencesOnAllDiagrams(_model, entity);
			// Here the live references to the entity on every diagram are deleted outright, unlike
			// the other removeEntity overload, which keeps and adjusts most of them.
			IEnumerator enumerator = dRefs.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ReferenceImpl r = enumerator.Current as ReferenceImpl;
				if (!r.isDeleted())
				{
					r.delete();
				}
			}

			// Get all children entites and references to them from _cached_ collections
			foreach (EntityImpl child in entity.GetAllCachedChildEntities())
				removeEntity(transaction, child, clearCaches);

			// get all children references, including property references
			TOpenAPI3.Model.Enums.ReferenceCollectionEnumeration refCols = entity.cachedChildReferenceCollections();
			while (refCols.hasMoreElements())
				deleteReferenceCollection(transaction, refCols.next() as ReferenceCollectionImpl);

			// Call files extension points to remove homeless elements
			_model.Launcher.NotifyEntityDeleted((TOpenAPI3.Model.Elements.Entity)entity);
			if (!entity.isDeleted())
				entity.delete();
		}

		private void deleteLink(ModelTransaction transaction, EntityImpl entity)
		{
			if (entity == null || entity.isDeleted())
				return;

			// The cast to the OpenAPI Entity selects the removeEntity overload that books the
			// delete and adjusts diagram references, without LinkBooster, child or launcher
			// handling. With clearCaches false, no unique-name change is reported.
			removeEntity(transaction, (TOpenAPI3.Model.Elements.Entity)entity, false);

			// Check all reference collections for dangling reference to deleted entity
			foreach (ReferenceCollectionImpl refCol in ((TOpenAPI3.Model.Elements.Model)_model).GetCachedReferenceCollections())
			{
				bool modified = false;
				TOpenAPI3.Model.Enums.ReferenceEnumeration enumr = refCol.FindReferencesForOrigin(entity, refCol.AcceptEntityReferences);
				while (enumr.hasMoreElements())
				{
					modified = true;
					(enumr.next() as ReferenceImpl).delete();
				}

				// When the enumeration limited by AcceptEntityReferences found nothing, but the
				// collection still reports references for this origin, RemoveReferenceEx removes
				// them.
				if (!modified && refCol.HasReferencesForOrigin(entity))
					refCol.RemoveReferenceEx(entity);
			}
		}


		private void deleteReferenceCollection(ModelTransaction transaction, ReferenceCollectionImpl refCollection)
		{
			if (refCollection == null)
				return;
			// A reference collection is handled as an entity here. Its delete only refreshes the
			// initialized reference collections for it, and no delete is registered.
			markEntityUpdated(transaction, refCollection);
		}

		private void deleteReference(ModelTransaction transaction, ReferenceImpl reference)
		{
			if (reference == null)
				return;
			transaction.registerElementChange(reference);
		}

		private void addReference(ModelTransaction transaction, ReferenceImpl reference, TOpenAPI3.Model.Elements.ReferenceCollection refCollection)
		{
			if (reference == null)
				return;
			// A reference whose registry item has a parent is first registered with its parent
			// collection.
			if (reference.RegistryItem.getParent() != null)
				reference.getParentReferenceCollection().RegisterChildReference(reference);
			transaction.registerElementAdd(reference);
		}

		private void deleteReference(ModelTransaction transaction, ReferenceImpl reference, ReferenceCollectionImpl refCollection)
		{
			if (reference == null)
				return;
			// Walks the child references depth-first. Each child is booked deleted against
			// refCollection before its own children are visited. The reference passed in is not
			// booked by this walk.
			TOpenAPI3.Model.Enums.ReferenceEnumeration enumr1 = reference.ChildReferences(true);
			while (enumr1.hasMoreElements())
			{
				ReferenceImpl ref1 = (ReferenceImpl)enumr1.next();
				transaction.registerElementDelete(ref1, refCollection);
				deleteReference(transaction, ref1, refCollection);
			}
		}

		private void addReference(ModelTransaction transaction, ReferenceImpl reference, ReferenceCollectionImpl refCollection)
		{
			if (reference == null)
				return;
			// add reference to the transaction
			transaction.registerElementAdd(reference);
			deleteReference(transaction, reference, refCollection);
		}

		/// <summary>
		/// Example: a class nested in a package whose $libraryImport value is non-null gives true;
		/// an entity with no Package ancestor gives false. Only the nearest package is checked.
		/// </summary>
		private bool IsLibPackageBeingImported(TOpenAPI3.Model.Elements.Entity entity)
		{
			// move to the nearest package
			while (entity != null && !"Package".Equals(entity.getPropertyValue("$metaclass")))
				entity = entity.getParent();
			return entity != null && entity.getPropertyValue("$libraryImport") != null;
		}


		private void copyReferenceProperties(TOpenAPI3.Model.Elements.Reference src, TOpenAPI3.Model.Elements.Reference dest)
		{
			// copy n-ary references properties
			TOpenAPI3.Model.Enums.PropertyEnumeration enumr = src.properties();
			while (enumr.hasMoreElements())
			{
				TOpenAPI3.Model.Elements.Property p = enumr.next();
				try
				{
					// Properties the destination vetoes are skipped silently; the rest are copied
					// in the source's enumeration order.
					dest.setPropertyValue(p.getName(), p.getValue());
				}
				catch (TOpenAPI3.Model.Elements.VetoException)
				{
				}
			}
		}

		internal void notifyReferenceCollections(TOpenAPI3.Model.Elements.Entity entity)
		{
			if (entity == null)
				return;
			// Unlike markEntityUpdated, this reaches every cached reference collection,
			// initialized or not, and does not exclude the model.
			foreach (ReferenceCollectionImpl refCol in ((TOpenAPI3.Model.Elements.Model)_model).GetCachedReferenceCollections())
				refCol.FindAndUpdateReferences(entity);
		}

		private void markEntityUpdated(ModelTransaction transaction, EntityImpl entity)
		{
			if (entity == null)
				return;
			// mark entity for all reference collections
			if (entity is Elrevia.Together.OpenAPI3.Model.Elements.Model)
				{
				// ref_collections contain only element (not to model)
				return;
			}
			
			foreach (ReferenceCollectionImpl refCol in ((TOpenAPI3.Model.Elements.Model)_model).GetCachedReferenceCollections())
			{
				// Mark only initiataliazed ref collections,
				// as other collections are initialized on 
				// first get, which includes entity in it
				if (refCol.IsInitialized)
					refCol.FindAndUpdateReferences(entity);
			}
		}

		/// <summary>
		/// Books the entity deleted and adjusts each live reference to it on all diagrams. Example:
		/// a reference whose referenced_property names "x" with an empty x is deleted and not
		/// booked. A reference with x set, or one without referenced_property (made a read-only
		/// target), has its property cache cleared and is booked changed. With clearCaches, the
		/// launcher also receives the entity's uin as a unique-name change for it.
		/// </summary>
		private void removeEntity(ModelTransaction transaction, TOpenAPI3.Model.Elements.Entity entity, bool clearCaches)
		{
			transaction.registerElementDelete(entity);

			// remove entity from references it is used in. 
			ICollection allRefs = DeltaHelper.FindReferencesOnAllDiagrams(_model, entity);
			IEnumerator enumerator = allRefs.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ReferenceImpl r = enumerator.Current as ReferenceImpl;
				if (r.isDeleted())
					continue;
				string refProp = r.getPropertyValue("referenced_property");
				if (refProp != null)
				{
					string refValue = r.getPropertyValue(refProp);
					if (refValue == null || refValue.Length == 0)
					{
						r.delete();
						continue;
					}
				}
				else
				{
					r.setReadOnlyReferencedTarget();
				}


				r.ClearPropertyCache(null, false);

				transaction.registerElementChange(r);

				if (clearCaches)
					_model.Launcher.NotifyUniqueNameChanged((TOpenAPI3.Model.Elements.Reference)r, entity.getUniqueName().getUin());
			}
		}

		private void refreshEntity(ModelTransaction transaction, EntityImpl entity, bool markChildModified)
		{
			if (entity == null)
				return;
			if (entity.isDeleted())
				return;

			// Dependences are unloaded first. A link then takes the deleteLink path and stops. Any
			// other entity is booked deleted and has its diagram references adjusted. With
			// markChildModified it is also updated afterwards, unless it sits in a package being
			// library-imported or the transaction is a total update.
			entity.UnloadDependences();
			if (TOpenAPI3.Model.Utils.LinkHelper.IsLink(entity))
			{
				entity.ClearParticipantsCache();
				deleteLink(transaction, entity);
				return;
			}
			removeEntity(transaction, (TOpenAPI3.Model.Elements.Entity)entity, markChildModified);
			if (markChildModified && !IsLibPackageBeingImported(entity) && !transaction.TotalUpdate)
				entity.Update();
		}

		private void modifyProperty(ModelTransaction transaction, TOpenAPI3.Model.Elements.Element element, object property)
		{
			// notify element
			if (element == null)
				return;
			if (element is ReferenceImpl)
				transaction.registerElementChange(element as TOpenAPI3.Model.Elements.Reference);
			else
				modifyEntity(transaction, element as EntityImpl, false, false);

			// notify all reference collections
			ElementDeltaDetailImpl detail = new ElementDeltaDetailImpl(
				element.getUniqueName().getID(),
				TOpenAPI3.Model.Elements.ElementDeltaDetailType.PropertyChanged,
				property);
			// The PropertyChanged detail is added for references and entities alike. For an
			// entity, modifyEntity with both flags false books nothing, so this detail is its only
			// record, even when the entity is deleted.
			transaction.Info.Add(detail);
		}

		private void modifyReferences(ModelTransaction transaction, TOpenAPI3.Model.Elements.Reference reference)
		{
			if (reference == null)
				return;
			if (!reference.isDeleted())
			{
				// update the reference in the diagrams
				transaction.registerElementChange(reference);

				// update reference's properties
				if (reference is ReferenceImpl && ((ReferenceImpl)reference).IsInitialized)
				{
					TOpenAPI3.Model.Enums.ReferenceEnumeration n = reference.propertyReferences();
					while (n.hasMoreElements())
					{
						// the element old value will be updated to new value
						TOpenAPI3.Model.Elements.Reference propRef = n.next();
						transaction.registerElementChange(propRef);
					}
				}
			}
		}

		// requires the entity be fully build, e.g. properties must be here
		private void modifyProject(ModelTransaction transaction, EntityImpl entity)
		{
			if (entity == null)
				return;
			// References are looked up through entity.ModelRef rather than the helper's own model,
			// and results that are not Reference objects are skipped.
			ICollection references = DeltaHelper.FindReferencesOnAllDiagrams(entity.ModelRef, entity);
			IEnumerator enumr = references.GetEnumerator();
			while (enumr.MoveNext())
			{
				TOpenAPI3.Model.Elements.Reference r1 = enumr.Current as TOpenAPI3.Model.Elements.Reference;
				if (r1 == null)
					continue;
				modifyReferences(transaction, r1);
			}
		}

		#region Properties

		protected ModelTransaction Transaction
		{
			get { return _transaction; }
		}

		#endregion Properties
	}

	internal class TransactionProcessor
	{
	    #region Variables and constants
	    private IModelEx _model;
	    #endregion

		public TransactionProcessor(IModelEx model) 
		{
			_model = model;
		}
	    
		public void Process(ModelTransaction transaction)
		{
		    try
		    {
		        doReferenceCollections(transaction);
		    }
		    catch (Exception e)
		    {
                TInternalAPI.Diagnostics.GlobalLog.Instance.TraceException("Model", this, e);
		        throw e;
		    }
			// This flag is set only when doReferenceCollections completed; before that, an
			// escaping exception is logged and rethrown.
			transaction.LazyDeletedReferenceCollections = true;
		}

		public void Finish(ModelTransaction transaction, IUINRegistry objRegistry)
		{
			// Iterate through deleted objects and remove them from registry
			TOpenAPI3.Model.Enums.IElementEnumerator enumerator = transaction.GetDeletedElements();
			while (enumerator.MoveNext())
			{
				ElementImpl element = enumerator.CurrentElement as ElementImpl;
				// Only elements that are ElementImpl have their registry item deleted; any other
				// element in the enumeration is skipped.
				if (element != null)
				{
					element.RegistryItem.Delete();
				}
			}
		}

		/// <summary>
		/// For each modified collection id, deltas with no cached changes are skipped. Initialized,
		/// non-deleted collections that are loaded or have added entries go through the launcher's
		/// CheckReadOnly for PA_MODIFY, and unloaded ones are then marked positively structured.
		/// Example: an unloaded collection with 2 added entries is checked and marked; an unloaded
		/// one with only other changes is marked without the check.
		/// </summary>
		private void doReferenceCollections(ModelTransaction transaction)
		{
			TOpenAPI3.Model.Enums.IIdEnumerator idEnumerator = transaction.getModifiedReferenceCollections();
			while (idEnumerator.MoveNext())
			{
				try
				{
					int id = idEnumerator.CurrentId;
					ReferenceCollectionDelta refCollectionDelta = transaction.getReferenceCollectionDelta(id) as ReferenceCollectionDelta;
					// nothing old and nothing new to write 
					if (refCollectionDelta.getCachedChangeCount() == 0)
						continue;
					ReferenceCollectionImpl referenceCol = refCollectionDelta.getReferenceCollection() as ReferenceCollectionImpl;
					// skip delete entries
					if (referenceCol != null && referenceCol.IsInitialized && !referenceCol.isDeleted())
					{
						// if ref collection is loaded or it is a part of positively structured file 
						// it is OK to write a reference collection. 
						// if not, it will be loaded without a local data section (read-only)
						if (referenceCol.IsLoaded || refCollectionDelta.getAddedDelta() > 0)
							_model.Launcher.CheckReadOnly(referenceCol, refCollectionDelta, TOpenAPI3.Model.Extension.Performers.PerformerAction.PA_MODIFY);
						// set ref collection as positively structured
						if (!referenceCol.IsLoaded)
							referenceCol.setPositiveStructure(true);
					}
				}
				catch(Exception e)
				{
					// A failure for one collection id, including a missing delta, is only logged,
					// and the loop moves on to the next id.
					TInternalAPI.Diagnostics.GlobalLog.Instance.TraceException(
						"Model", this, e);
				}
			}
		}
	}
}
