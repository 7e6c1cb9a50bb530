/*
 * Root element of the model, which owns the unique-name registry, the transaction and the helpers
 * that locate and build elements. Lookups go to the registry first. A uin that is not registered
 * is resolved through the performer launcher's descriptor-performer pairs, which can create the
 * parent and then the element itself as a child entity or reference collection. Element changes
 * reach the transaction through Notify, and BeginTransaction and CommitTransaction bracket them,
 * sending model notifications only while the transaction is at Ready. Ending the transaction
 * raises OnEndTransaction, which runs post-processing and then finishes the transaction against
 * the registry.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Model3.Elements.Batch;
using Elrevia.Together.Model3.Elements.Clipboard;
using Elrevia.Together.Model3.Elements.Transaction;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Uniquename.Registry;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Notify;
namespace Elrevia.Together.Model3.Elements
{
	//====================================//
	/// <summary>
	///  Root element of the hierarchical model.
	///  It differs from other elements because it is not child of any other element.<br/>
	/// </summary>
	//====================================//
	internal class ModelImpl : EntityImpl, IModelEx 
	{	
		/// <summary>
		/// Reference collections cached on the model. CreateRelatedReferenceCollections creates the
		/// set lazily, so it stays null until the first read, add or remove.
		/// </summary>
		private Hashset _relatedReferenceCollections = null;
		/// <summary>
		/// Uins that findElementFast is resolving right now. A nested lookup of a uin already in
		/// this set returns null instead of recursing.
		/// </summary>
		private Hashset _findRecursionCheck = null;
		private LinkBooster _linkBooster = null;
		private IUINRegistry _uinRegistry = null;
		/// <summary>
		/// The constructor does not set this. setModelRegistry must run before getMetaInfo,
		/// MetaInfos, releaseDeltaProviders or attachDeltaProviders, because each of them
		/// dereferences it.
		/// </summary>
		private ModelRegistry _modelRegistry = null;
		private ModelResourceOptimizer _resourceOptimizer = null;
		private PerformerLauncher _performerLauncher = null;
		/// <summary>
		/// Also serves as the ModelDelta that getModelDelta returns. Its state gates TotalUpdate,
		/// ClearContent and synchronizeExternalChanges.
		/// </summary>
		private ModelTransaction _transaction = null;
		private TransactionProcessor _transactionProcessor = null;
		private TransactionHelper _transactionHelper = null;
		/// <summary>
		/// True only while a TotalUpdate that began on a model with no children is running Update.
		/// IsEmpty reports this flag.
		/// </summary>
		private bool _editingEmptyModel = false;
		private ModelClipboard _modelClipboard = null;
		private ICopyHelper _copyHelper = null;

		internal ModelImpl()
		{
			Hashset validationHashSet = new Hashset();
			_findRecursionCheck = validationHashSet;
			_editingEmptyModel = false;
			_uinRegistry = new UINRegistry(this);
			_performerLauncher = new PerformerLauncher(this);
			// The transaction is created before TransactionHelper, which takes it. Its end handler
			// is hooked up here so that every later commit or rollback triggers post-processing.
			_transaction = new ModelTransaction(this);
			_transaction.OnEndTransaction += new ModelEndTransactionHandler(StartPostTransactionProcessing);
			_transactionProcessor = new TransactionProcessor(this);
			_transactionHelper = new TransactionHelper(this, _transaction);
			_resourceOptimizer = new ModelResourceOptimizer();

			UniqueNameDescriptorAdapter descriptor = new UniqueNameDescriptorAdapter("Model", "model");
			IUINRegistry registry = this._uinRegistry;
			IUINRegistryItem registryItem;

			// The model registers itself in its own registry under a single Model descriptor.
			// RegistryItem and ModelRef then point back to the model.
			registryItem = registry.Create(null, new UniqueNameDescriptor[] { descriptor }, this, null, false);
			RegistryItem = registryItem;
			ModelRef = this;
			RegistryItem.setModelElement(this);
			_modelClipboard = new ModelClipboard(this);
			_copyHelper = new CopyHelper(this);

			_linkBooster = new LinkBooster(this);
			myMetaInfo = new MetaInfoImpl(new ModelMetaData());
		}

		/// <summary>
		/// Metadata for the root itself, wrapped by MetaInfoImpl at the end of the constructor.
		/// </summary>
		private class ModelMetaData : MetaData 
		{
			internal ModelMetaData() : base("Model", "Unknown", "Model"){}
		}

		#region IModel Members

		public Element findElement(UniqueName uniqueName)
		{
			// Delegates to the int-ID lookup. It sees only registered elements and never creates
			// one.
			return findElement(uniqueName.getID());
		}

		public Entity findEntity(UniqueName uniqueName)
		{
			Entity entity = this.findElement(uniqueName) as Entity;
			return entity;
		}

		public ReferenceCollection findReferenceCollection(UniqueName uniqueName)
		{
			// The as cast gives null both when nothing is registered under the ID and when the
			// element is of another kind.
			Element element = findElement(uniqueName.getID()) as ReferenceCollection;
			return element as ReferenceCollection;
		}

		public Reference findReference(ReferenceUniqueName uniqueName)
		{
			Element element = this.findElement(uniqueName.getID()) as Reference;
			return element as Reference;
		}

		public Entity createEntityTemplate()
		{
			// Templates built with a null original start empty. The overloads below seed them from
			// an existing element instead.
			return new Elrevia.Together.Model3.Elements.Templates.EntityTemplate(null);
		}

		public ReferenceCollection createReferenceCollectionTemplate()
		{
			return new Elrevia.Together.Model3.Elements.Templates.ReferenceCollectionTemplate(null);
		}

		public Reference createReferenceTemplate()
		{
			return new Elrevia.Together.Model3.Elements.Templates.ReferenceTemplate(null);
		}

		public Entity createEntityTemplate(Entity original)
		{
			return new Elrevia.Together.Model3.Elements.Templates.EntityTemplate(original);
		}

		public ReferenceCollection createReferenceCollectionTemplate(ReferenceCollection original)
		{
			return new Elrevia.Together.Model3.Elements.Templates.ReferenceCollectionTemplate(original);
		}

		public Reference createReferenceTemplate(Reference original)
		{
			return new Elrevia.Together.Model3.Elements.Templates.ReferenceTemplate(original);
		}

		#endregion

		/// <summary>
		/// Holds element IDs, not elements, in insertion order without duplicates. The getters
		/// enumerate a clone, so adding or removing during enumeration does not disturb them.
		/// </summary>
		private ArrayList _initializers = new ArrayList();
		private ArrayList _destructors = new ArrayList();
		private Elrevia.Together.OpenAPI3.Config.IDesignerConfig _config = null;

		public IIdEnumerator getInitializers() { return new IdEnumerator(_initializers.Clone() as ArrayList); }
		public IIdEnumerator getDestructors() { return new IdEnumerator(_destructors.Clone() as ArrayList); }
		public void addInitializer(Element element) { AddId(_initializers, element); }
		/// <summary>
		/// ArrayList.Remove does nothing when the ID is not listed.
		/// </summary>
		public void removeInitializer(Element element) { _initializers.Remove(((ElementImpl)element).Id); }
		public void addDestructor(Element element) { AddId(_destructors, element); }
		public void removeDestructor(Element element) { _destructors.Remove(((ElementImpl)element).Id); }

		private static void AddId(ArrayList ids, Element element)
		{
			// The cast throws for any Element that is not an ElementImpl. For example, adding IDs
			// 5, 7 and then 5 again leaves [5, 7].
			int id = ((ElementImpl)element).Id;
			if (!ids.Contains(id))
				ids.Add(id);
		}

		/// <summary>ElementDelta has no setters and nothing calls this: the model's own delta is getModelDelta().</summary>
		public void getDelta(Elrevia.Together.OpenAPI3.Model.Elements.Model otherModel, ElementDelta delta)
		{
			throw new NotSupportedException("getDelta: use getModelDelta()");
		}

		public void rename(string elementName) { setPropertyValue("$name", elementName); }

		public void setTogetherConfig(Elrevia.Together.OpenAPI3.Config.IDesignerConfig config) { _config = config; }

		public MetaInfo getMetaInfo(string metaclass)
		{
			return this.ModelRegistry.getMetaInfo(metaclass);
		}

		public MetaInfo[] MetaInfos
		{
			get
			{
				return this.ModelRegistry.MetaInfos;
			}
		}

		//========================================================================//
		/// <summary>
		///  Find an Element given its nID.
		///  Use this with care, because it is not Java api.
		///  returns null if element does not exist. 
		/// </summary>
		/// <param name="nId">the ID of an Element in the Model</param>
		/// <returns>the Element, if it exists</returns>
		//========================================================================//
		public Element findElement(int nId)
		{
			Element ret = null;
			// Registry lookup only. Unlike the string overload, there is no fallback that creates
			// elements.
			IUINRegistryItem item = _uinRegistry.Find(nId);
			if (item != null)
			{
				ret = item.getModelElement();
			}
			return ret;
		}



		//========================================================================//
		/// <summary>
		///  Notifies the system model to make a total update, that is view will be totally reloaded.
		///  PRIVATE Use, do not use !
		///  Warning: use with extreme care, because may fire complete reload of the views, that means lost of undo/redo stack in the views.
		///  It is not in OpenAPI.
		/// </summary>
		//========================================================================//
		internal void TotalUpdate()
		{
			//check if transaction pending, silent no-op
			if (_transaction.CurrentState == ModelTransactionState.Ready)
			{
				ModelTracer.TraceModel(this, "TotalUpdate", "Start");
				// A total update makes post-processing skip the model-tree refresh notification.
				this._transaction.TotalUpdate = true;
				// IsEmpty returns true during Update only if the model had no children when
				// TotalUpdate started.
				this._editingEmptyModel = (this.children().getCount() == 0);
				Update();
				this._editingEmptyModel = false;
				ModelTracer.TraceModel(this, "TotalUpdate", "End");
				DebugUtil.RefreshModelView(this);
			}
		}



		//========================================//
		/// <summary>
		///  Get the ModelDelta
		/// </summary>
		/// <returns>The modification record for the transaction.</returns>
		//========================================//
		public ModelDelta getModelDelta()
		{
			// Returns the transaction object itself, not a copy, so it keeps reflecting whatever
			// the transaction records next.
			return _transaction;
		}

		public Element findElement(string uin)
		{
			// The public string lookup passes false and so never runs the link and reference
			// handling.
			return findElement(uin, false);
		}

		//========================================//
		/// <summary>
		///  Find an element given its uin.
		///  If it is not registered yet, it is created through the descriptor-performer pairs.
		///  If createReferences is set and the element is a link entity, its caches are cleared
		///  and the link reference is checked.
		/// </summary>
		//========================================//
		internal Element findElement(string e, bool createReferences)
		{
			Element ret = null;
			// A registered element is returned as it is unless createReferences is set and the
			// element is not deleted. In that case a link entity is removed from the LinkBooster
			// and its participant and property caches are cleared, and every entity, link or not,
			// gets its reference collections notified. An unregistered uin goes to
			// findElementFast, which may create the element.
			IUINRegistryItem item = Registry.Find(e);
			if (item != null)
			{
				ret = item.getModelElement();

				// if link and created, resolve as well (add reference to navigation header)
				if (createReferences && !ret.isDeleted())
				{
					Entity ent = ret as Entity;
					if (ent != null)
					{
						if (LinkHelper.IsLink(ent))
						{
							ModelRef.LinkBooster.RemoveLink(ent);

							EntityImpl entImpl = (EntityImpl)ent;


							entImpl.ClearParticipantsCache();
							entImpl.ClearPropertyCache(null, true);
						}

						TransactionHelper.notifyReferenceCollections(ent);
					}
				}
			}
			else
				ret = findElementFast(e, createReferences);

			return ret;
		}

		public void updateElement(Element element)
		{
			// Null and elements that are not ElementImpl are ignored without error.
			if (element != null && element is ElementImpl)
			{
				((ElementImpl)element).Update();
			}
		}

		public void updateEntity(Entity entity)
		{
			// The is test is false for null, so null and other Entity implementations are ignored.
			if (entity is EntityImpl)
			{
				((EntityImpl)entity).UpdateRecursively();
			}
		}

		public ModelTransactionHelper getTransactionHelper()
		{
			// Each call builds a new helper object.
			return new ModelTransactionHelperImpl(this);
		}

		/// <summary>
		/// See <code>ClearContent</code> in openapi interface <code>Elrevia.Together.OpenAPI3.Model.Elements.ITransactionHelper</code>
		/// </summary>
		public bool ClearContent()
		{
			// Returns false when the transaction is not Ready or an exception is thrown. The debug
			// hooks run in every case, and the delta providers stay released on return.
			bool cleared = false;
			//check if transaction pending, silent no-op
			if (_transaction.CurrentState == ModelTransactionState.Ready)
			{
				try
				{
					//detach notifier to save memory and cpu
					releaseDeltaProviders();

					ModelTracer.TraceModel(this, "ClearContent", "Started");
					// Clear the model the dirty way

					IEnumerator childEnumerator = RegistryItem.ChildrenEnumerator;
					while(childEnumerator.MoveNext())
					{
						IUINRegistryItem sub = (IUINRegistryItem)childEnumerator.Current;
						sub.Delete();
					}

					// With TotalUpdate set, the next post-processing sends no model-tree refresh
					// notification.
					_transaction.TotalUpdate = true;
					cleared = true;
					ModelTracer.TraceModel(this, "ClearContent", "Ended");
				}
				catch (Exception e)
				{
					// Children deleted before the exception stay deleted. Only the return value
					// reports the failure.
					cleared = false;

					Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.TraceException("Model", this, e);
					Elrevia.Together.InternalAPI.Diagnostics.ModelTracer.TraceModel(this, "ClearContent", "Aborted due to exception");
				}
			}

			DebugUtil.Clear();
			DebugUtil.RefreshModelView(this);
			return cleared;
		}

		internal void ClearAllProvidersAfterClear()
		{
			//detach notifier to save memory and cpu
			releaseDeltaProviders();

			DebugUtil.Clear();
			DebugUtil.RefreshModelView(null);
		}

		internal void setModelRegistry(ModelRegistry registry)
		{
			_modelRegistry = registry;
		}
		#region IModelEx Members

		public IModelClipboard getModelClipboard()
		{
            return _modelClipboard;
		}
		public ICopyHelper getCopyHelper()
		{
            return _copyHelper;
		}
		public IModelResourceOptimizer getOptimizer()
		{
			return _resourceOptimizer;
		}
		public Entity[] GetIncomingLinks(Entity destination)
		{
			// Copies the LinkBooster's result into an ArrayList and then into an Entity array.
			// ToArray throws if any item is not an Entity.
			return (Entity[])new ArrayList(LinkBooster.GetIncomingLinks(destination)).ToArray(typeof(Entity));
		}

		public IUINRegistry Registry
		{
			get { return _uinRegistry; }
		}

		public ModelRegistry ModelRegistry
		{
			get { return _modelRegistry; }
		}

		public PerformerLauncher Launcher
		{
			get { return _performerLauncher; }
		}

		/// <summary>
		/// <code>synchronizeExternalChanges</code> in openapi interface <code>Elrevia.Together.Model3.Elements.IModelEx</code>
		/// </summary>
		public void synchronizeExternalChanges()
		{
			// Nothing happens while a transaction is open, so external changes are picked up only
			// between transactions.
			if(_transaction.CurrentState != ModelTransactionState.Ready)
				return;

			try
			{
				// this will do the registry updates and the MODEL notification
				BeginTransaction();
				CommitTransaction();
			}
			catch (Exception e)
			{
				RollbackTransaction();

				Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.TraceException("Model", this, e);
			}
		}
							
		#endregion

		/// <summary>
		/// <code>ProcessExternalPropertyChange</code> of the openapi <code>Model</code>: the element's
		/// cached value of the property is dropped, with the change notified.
		/// </summary>
		public void ProcessExternalPropertyChange(int id, string propertyName, string newValue)
		{
			// An unknown ID, or an element without a property cache, is ignored. Otherwise the
			// named property's cached value is dropped.
			Elrevia.Together.OpenAPI3.Model.Extension.Cache.PropertyCache element = findElement(id) as Elrevia.Together.OpenAPI3.Model.Extension.Cache.PropertyCache;
			if (element != null)
				element.ClearPropertyCache(propertyName, true);
		}

		public void releaseDeltaProviders()
		{
			// Unregister all the attachers
			foreach(Elrevia.Together.OpenAPI3.Model.Extension.Update.DeltaProvider p in ModelRegistry.getDeltaProviders())
			{
				p.release();
			}
		}

		public void attachDeltaProviders()
		{
			// Register all the delta providers
			foreach(Elrevia.Together.OpenAPI3.Model.Extension.Update.DeltaProvider p in ModelRegistry.getDeltaProviders())
			{
				p.attach();
			}
		}

		public bool BeginTransaction()
		{
			return BeginTransaction(true);
		}

		public bool BeginTransaction(bool sendNotification)
		{
			// The begin notification is sent only while the state is still Ready, that is, before
			// startTransaction opens the transaction. The method always returns true.
			if(sendNotification && _transaction.CurrentState == ModelTransactionState.Ready)
				SendModelEventNotification(MODEL_EVENTS.BEGIN_TRANSACTION);

			_transaction.startTransaction();

			return true;
		}

		public void CommitTransaction()
		{
			CommitTransaction(true);
		}

		public void CommitTransaction(bool sendNotification)
		{
			// endTransaction runs first. The end notification goes out only if the state is Ready
			// afterwards and sendNotification is true.
			_transaction.endTransaction(sendNotification);
						
			if(sendNotification && _transaction.CurrentState == ModelTransactionState.Ready) 
				SendModelEventNotification(MODEL_EVENTS.END_TRANSACTION);
		}

		public void RollbackTransaction()
		{
			// Makes the same calls as CommitTransaction(true).
			_transaction.endTransaction(true);

			if(_transaction.CurrentState == ModelTransactionState.Ready)
				SendModelEventNotification(MODEL_EVENTS.END_TRANSACTION);
		}

		/// <summary>
		/// Added and deleted elements are booked as such into the transaction; any other event as a
		/// change.
		/// </summary>
		public void Notify(ModelEventType eventType, ElementImpl element)
		{
			switch (eventType)
			{
				case ModelEventType.SynchroAdded:
				case ModelEventType.EntityAdded:
				case ModelEventType.ParticipantAdded:
				case ModelEventType.RefCollectionAdded:
				case ModelEventType.ReferenceAdded:
					_transaction.registerElementAdd(element);
					break;
				case ModelEventType.SynchroDeleted:
				case ModelEventType.EntityDeleted:
				case ModelEventType.ParticipantDeleted:
				case ModelEventType.RefCollectionDeleted:
				case ModelEventType.ReferenceDeleted:
					_transaction.registerElementDelete(element);
					break;
				// Every event type not listed above is booked as a change of the element.
				default:
					_transaction.registerElementChange(element);
					break;
			}
		}

		public ModelTransactionState TransactionState
		{
			get { return _transaction.CurrentState; }
		}

		public bool IsEmpty()
		{
			// Reports true only inside a TotalUpdate of a model that had no children. At any other
			// time it is false, even for a model with no children.
			return _editingEmptyModel;
		}

		public System.Collections.ICollection GetCachedReferenceCollections()
		{
			// Creates the empty set first if needed and returns a copy, so callers can iterate
			// while the cache changes.
			CreateRelatedReferenceCollections(false);
			return new ArrayList(_relatedReferenceCollections);
		}

		internal void AddCachedReferenceCollection(ReferenceCollection referenceCollection)
		{
			CreateRelatedReferenceCollections(false);

			_relatedReferenceCollections.Add(referenceCollection);
		}
		
		internal void RemoveCachedReferenceCollection(ReferenceCollection referenceCollection)
		{
			CreateRelatedReferenceCollections(false);

			_relatedReferenceCollections.Remove(referenceCollection);
		}

		private void CreateRelatedReferenceCollections(bool recreate)
		{
			// Every call here passes false, so an existing set is kept. Passing true would drop
			// the set and start an empty one.
			if(recreate)
			{
				_relatedReferenceCollections = null;
			}

			if(_relatedReferenceCollections == null)
			{
				_relatedReferenceCollections = new Hashset();
			}
		}

		private void StartPostTransactionProcessing(bool sendNotification)
		{
			ModelTracer.TraceModel(this, "Transaction", "PostProcess started");
			// Runs when the transaction ends. The processor works through the recorded changes,
			// the refresh notification is sent only for a non-total update with notification
			// requested, and Finish then runs against the registry. For example, after
			// ClearContent sets TotalUpdate, a commit sends no refresh notification.
			this._transactionProcessor.Process(_transaction);
			ModelTracer.TraceModel(this, "Transaction", "PostProcess ended");

			if(!_transaction.TotalUpdate)
			{
				if(sendNotification)
					SendModelEventNotification(MODEL_EVENTS.REFRESH_MODELTREE_VIEWS);
			}
			this._transactionProcessor.Finish(_transaction, _uinRegistry);

			ModelTracer.TraceModel(this, "Transaction", "Finished (sendNotification=" + sendNotification + ")");

			DebugUtil.RefreshModelView(this);
		}

		private void SendModelEventNotification(MODEL_EVENTS eventToNotify)
		{
			// Sent through the global dispatcher in the Model category, with no payload.
			NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model, eventToNotify, null));
		}

		private Element findElementFast(string elementUin, bool createReferences)
		{
			Element ret = null;

			// Resolving an element can look up its parent, and creating it can look up the same
			// uin again. A repeat lookup while the first is still running gets null. For example,
			// when A leads back to A, the inner call finds A in the set and returns null.
			if(!_findRecursionCheck.Contains(elementUin))
			{
				_findRecursionCheck.Add(elementUin);

				try 
				{
					DescriptorPerformerPair[] perfs = this._performerLauncher.FindContainer(elementUin);
					ret = findElement(perfs, elementUin, createReferences);
				}
				finally
				{
					// Removing the uin even when resolution throws keeps a failed lookup from
					// blocking later ones.
					_findRecursionCheck.Remove(elementUin);
				}
			}

			return ret;
		}

		public Element findElement(string fqn, params Element[] scopes)
		{
			Element ret = null;
			// Uses the uin of the first descriptor the launcher finds, and returns null when it
			// finds none.
			DescriptorPerformerPair[] dppairs = _performerLauncher.FindElement(fqn, scopes);
			if(dppairs != null && dppairs.Length > 0)
				ret = findElement(dppairs, dppairs[0].Descriptor.getUin(), false);
			return ret;
		}

		public Element findElement(DescriptorPerformerPair[] dppairs, string uin, bool createReferences)
		{
			Element ret = null;

			// Checks the registry first. Otherwise the first pair's descriptor supplies the parent
			// uin and the element kind.
			IUINRegistryItem item = this.Registry.Find(uin);
			if (item != null)
			{
				ret = item.getModelElement();
			}
			if (ret == null && dppairs == null)
				return null;

			// An empty array returns null, just as a null array does.
			if (ret == null && dppairs.Length > 0)
			{
				string parentUin = dppairs[0].Descriptor.getParentUin();
				ModelTracer.TraceModel(this, "Find","parentUin=" + parentUin);
				ModelTracer.TraceModel(this, "Find","|descriptor-performer pairs|=" + dppairs.Length);
				for(int i=0; i<dppairs.Length; i++)
				{
					ModelTracer.TraceModel(this, "Find","descr uin=" + dppairs[i].Descriptor.getUin() + " perf=" + dppairs[i].Performer);
				}
				// Recurses through findElement(string, bool), so ancestors are resolved and
				// created the same way, under the same recursion guard.
				EntityImpl parent = findElement(parentUin, createReferences) as EntityImpl;
				if (parent == null)
				{
					// An unresolved parent makes the element a direct child of the model root.
					parent = this;
				}

				// Checks the registry again, because resolving the parent may already have created
				// and registered this element.
				item = this.Registry.Find(uin);
				if (item != null)
				{
					ret = item.getModelElement();
				}

				if (ret == null)
				{
					ModelTracer.TraceModel(this, "Find","entity parent = " + parent);
					// Only the kinds entity and refcol are created. Any other kind leaves the
					// result null.
					switch (dppairs[0].Descriptor.getElementKind())
					{
						case "entity":
							ret = parent.createChildEntity(dppairs, null, createReferences);
							break;
						case "refcol":
							ret = parent.createChildReferenceCollection(dppairs, null, createReferences);
							break;
					}
				}
			}
			return ret;
		}
		#region Properties

		public LinkBooster LinkBooster
		{
			get
			{
				return _linkBooster;
			}
		}

		public TransactionHelper TransactionHelper
		{
			get
			{
				return _transactionHelper;
			}
		}
		#endregion
	}
}
