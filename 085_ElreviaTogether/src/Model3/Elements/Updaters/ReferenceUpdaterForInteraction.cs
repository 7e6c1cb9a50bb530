/*
 * Updates the dependencies of a reference that lives in an interaction view. It builds on
 * AbstractAutoRefUpdater and replaces how child origins are collected. Update opens a transaction,
 * runs Process, updates every reference of the client, and commits. Shortcut handling is always
 * enabled. When the reference is not marked as a shortcut, the parent collection's "ViewType"
 * selects the rule for walking child entities. Sequence views take direct children except three
 * link metaclasses. Collaboration views take direct children, but replace each Activation with the
 * Message Links found beneath it.
 */
using System;

using System.Collections;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Utils;

namespace Elrevia.Together.Model3.Elements.Updaters {
		
	/// <summary>
	/// Abhängigkeiten eines Reference Clients in Interaktionen aktualisieren
	/// </summary>
	internal class ReferenceUpdaterForInteraction : AbstractAutoRefUpdater {
			
		/// <summary>
		/// The reference being updated; its "Shortcut" property and its parent collection's
		/// "ViewType" decide how origins are collected.
		/// </summary>
		private ReferenceImpl m_Ref;
			
		/// <summary>
		/// Aktualisiere einen ReferenceClient
		/// </summary>
		/// <param name="objClient"></param>
		public static void Update(ReferenceImpl objClient){
			bool started = false;
			try {
				// Wirklich nur bei Erfolg
				if (objClient.ModelRef.BeginTransaction()) {
					started = true;
					ReferenceUpdaterForInteraction updater = new ReferenceUpdaterForInteraction(objClient);
					updater.Process();

					// Aktualisieren
					ReferenceEnumeration enumRef = objClient.references();
					// The client's own references are updated after Process within the same
					// transaction, so a failure in any of them ends in a rollback.
					while (enumRef.hasMoreElements()) {
						ElementImpl reference = enumRef.next() as ElementImpl;
						if (reference != null) {
							reference.Update();
						}
					}

					// Cleared before the commit so that an exception raised by CommitTransaction
					// does not lead to a rollback call.
					started = false;
					objClient.ModelRef.CommitTransaction();
				}
			}  catch (Exception)  {
				if (started) {
					objClient.ModelRef.RollbackTransaction();
				}
			}
		}	
			
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="objClient"></param>
		public ReferenceUpdaterForInteraction(ReferenceImpl objClient)  : base(objClient.getColMetaClient(), objClient.ModelRef) {
			m_Ref = objClient;
		}
			
		protected override EntityEnumeration GetAutoOrigins() {
			ArrayList arrOrigins = new ArrayList();
			arrOrigins.Add(m_Ref.getEntity() as EntityImpl);					            
			return EnumerationConverter.CreateEntityEnumeration(arrOrigins); 			
		}

		/// <summary>
		/// Unlike the collection updaters, this updater never checks the meta category before
		/// turning on shortcuts.
		/// </summary>
		protected override bool IsUseShortcuts() {
			return true;
		}

		protected override void CollectChildOrigins(EntityImpl objParent, IndexedHashtable ihtOut) {
			if (objParent == null) {
				return;
			}

			// Only the exact string bool.TrueString ("True") selects the base collection rule; any
			// other value, including null, falls through to the view-type rules.
			if (bool.TrueString.Equals(m_Ref.getPropertyValue("Shortcut"))) {
				base.CollectChildOrigins(objParent, ihtOut);
				return;
			}
			
			String viewType = m_Ref.getParentReferenceCollection().getPropertyValue("ViewType");
			// A missing "ViewType" is treated as "Collaboration"; any value other than these two
			// collects nothing.
			if (viewType == null) viewType = "Collaboration";
			switch (viewType) {
				case "Sequence":
					CollectChildOriginsForSequence(objParent, ihtOut);
					break;
				case "Collaboration":
					CollectChildOriginsForCollaboration(objParent, ihtOut);
					break;
			}
		}

		private void CollectChildOriginsForSequence(EntityImpl objParent, IndexedHashtable ihtOut) {
			EntityEnumeration enumChild = objParent.childEntities();
			while (enumChild.hasMoreElements()) {
				EntityImpl objChild = enumChild.next() as EntityImpl;
				if (objChild == null) {
					continue;
				}
				string metaclass = objChild.MetaclassName;
				// Deleted children are skipped together with their subtrees, because this walk
				// does not recurse.
				if (objChild.isDeleted()) {
					continue;
				}
				// These three link metaclasses are excluded in sequence views; every other live
				// direct child is stored under its Id.
				switch (metaclass) {
					case "Collaboration Link":
					case "Aggregates Link":
					case "Association Link":
						continue;
				}
					
				ihtOut.Set(objChild.Id, objChild);
			}
		}

		private void CollectChildOriginsForCollaboration(EntityImpl objParent, IndexedHashtable ihtOut) {
			string metaclass = objParent.MetaclassName;
			// When the parent is itself an Activation, it contributes no children.
			switch (metaclass) {
				case "Activation":
					return;
			}

			EntityEnumeration enumChild = objParent.childEntities();
			while (enumChild.hasMoreElements()) {
				EntityImpl objChild = enumChild.next() as EntityImpl;
				if (objChild == null) {
					continue;
				}
				string childMetaclass = objChild.MetaclassName;
				if (objChild.isDeleted()) {
					continue;
				}
				switch (childMetaclass) {
					case "Activation":
						// An Activation child is not stored itself; the walk descends into it to
						// collect message links, and the loop then moves to the next child.
						CollectActivationChildOrigins(objChild, ihtOut);
						continue;
				}
					
				ihtOut.Set(objChild.Id, objChild);
			}
		}

		private void CollectActivationChildOrigins(EntityImpl objParent, IndexedHashtable ihtOut) {
			EntityEnumeration enumChild = objParent.childEntities();
			while (enumChild.hasMoreElements()) {
				EntityImpl objChild = enumChild.next() as EntityImpl;
				if (objChild == null) {
					continue;
				}
				string metaclass = objChild.MetaclassName;
				if (objChild.isDeleted()) {
					continue;
				}
				// A Message Link is stored and not descended into. Every other live child is
				// searched recursively. For example, Activation → Activation → Message Link yields
				// only that link, while entities in between are never stored.
				switch (metaclass) {
					case "Message Link":
						ihtOut.Set(objChild.Id, objChild);
						continue;
				}
				CollectActivationChildOrigins(objChild, ihtOut);
			}
		}
	}
}
