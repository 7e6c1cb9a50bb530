/*
 * Tracks model edits between updates. ModelChangeTracker sorts element IDs into new, changed,
 * deleted and moved tables through its Mark methods, logs each one through RecordChange, and
 * exposes the tables as ID or element enumerators. External edits arrive from delta providers:
 * StartSavingExternalChanges opens one ExternalDelta per provider, and FinishSavingExternalChanges
 * closes them, turns their ID lists into pending model events and clears every provider.
 * ResetDelta empties all tables, events and flags for the next pass. ReferenceCollectionDelta
 * keeps the same kind of tables for a single reference collection, plus an extra updated table.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.Model3.Uniquename;

internal partial class ModelChangeTracker : ModelDelta, ElementDelta
{
	/// <summary>
	/// Maps each DeltaProvider to the ExternalDelta its startSavingChanges returned; filled by
	/// StartSavingExternalChanges, emptied after each finish pass and by ResetDelta.
	/// </summary>
	private Hashtable pendingExternalDeltas;
	private EventHandler deltaChanged;
	private ElementTable newElements;
	private ElementTable changedElements;
	private ElementTable deletedElements;
	private ElementTable movedElements;
	/// <summary>
	/// Reference table built by ReferenceCollector and reused only while deletedReferencesCached is
	/// true; null until first built, and reset to null by ResetDelta.
	/// </summary>
	private ElementTable cachedReferenceTable;
	/// <summary>
	/// Keyed by reference collection ID; the values are ElementDelta instances looked up by
	/// getReferenceCollectionDelta.
	/// </summary>
	private Hashtable referenceCollectionDeltas;
	private int passCount;
	private ModelEventSet pendingEvents;
	private bool totalUpdateRequired;
	private ArrayList changedDetails;
	private bool deletedReferencesCached;
	public ModelChangeTracker()
	{
		pendingExternalDeltas = new Hashtable();
		deltaChanged = null;
		newElements = new ElementTable();
		changedElements = new ElementTable();
		deletedElements = new ElementTable();
		movedElements = new ElementTable();
		cachedReferenceTable = null;
		referenceCollectionDeltas = new Hashtable();
		pendingEvents = new ModelEventSet();
		totalUpdateRequired = false;
		changedDetails = new ArrayList();
		deletedReferencesCached = false;
		state = DeltaState.Idle;
		passCount = 0;
	}
	public IIdEnumerator getNewElements()
	{
		return newElements.GetIdEnumerator();
	}
	public IIdEnumerator getChangedElements()
	{
		return changedElements.GetIdEnumerator();
	}
	public IIdEnumerator getDeletedElements()
	{
		return deletedElements.GetIdEnumerator();
	}
	public IIdEnumerator getMovedElements()
	{
		return movedElements.GetIdEnumerator();
	}
	public ElementDelta getReferenceCollectionDelta(int id)
	{
		// Returns null for an ID with no entry, or for a value that is not an ElementDelta.
		return referenceCollectionDeltas[id] as ElementDelta;
	}
	public IIdEnumerator getModifiedReferenceCollections()
	{
		// Copies the keys into a new list, so the enumerator does not see later changes to the
		// map.
		return new IdEnumerator(new ArrayList(referenceCollectionDeltas.Keys));
	}
	public bool isTotalUpdateRequired()
	{
		return TotalUpdateRequired();
	}
	public IIdEnumerator getDeletedReferenceCollections()
	{
		ElementTable referenceTable = null;
		// Without the cache flag the table is rebuilt on every call; with it, the table is built
		// once and reused until ResetDelta clears it.
		if(!deletedReferencesCached)
		{
			referenceTable = ReferenceCollector.BuildReferenceTable(this);
		}
		else
		{
			if(cachedReferenceTable == null)
			{
				cachedReferenceTable = ReferenceCollector.BuildReferenceTable(this);
			}
			referenceTable = cachedReferenceTable;
		}
		return referenceTable.GetIdEnumerator();
	}
	public ElementDeltaDetailEnumeration getChangedElementsDetail()
	{
		return EnumerationConverter.CreateElementDeltaDetailEnumeration(changedDetails);
	}
	internal bool HasNoPendingChanges()
	{
		// True only when all four element tables are empty; reference collection deltas, details
		// and pending events are not checked.
		return NewElementSet().Count() == 0 && DeletedElementSet().Count() == 0 && ChangedElementSet().Count() == 0 && MovedElementSet().Count() == 0;
	}
	internal void MarkElementNew(Element element)
	{
		int id = element.getUniqueName().getID();
		// An element already in the moved table stays only there and gets no added record.
		if(MovedElementSet().ContainsId(id)) 
			return;
		ChangedElementSet().RemoveById(id);
		// The element was already removed from the changed table, so a Reference whose getEntity
		// is null ends up in neither table.
		Reference ref_reference = element as Reference;
		if(ref_reference != null && ref_reference.getEntity() == null)
			return;
		NewElementSet().AddElement(element);
		RecordChange(element,null,ChangeKind.ElementAdded);
	}
	internal void MarkElementChanged(Element element)
	{
		int id = element.getUniqueName().getID();
		// Elements already new or deleted keep that state, and a later change adds nothing.
		if(NewElementSet().ContainsId(id) || DeletedElementSet().ContainsId(id))
			return;
		ChangedElementSet().AddElement(element);
		RecordChange(element,null,ChangeKind.ElementChanged);
	}
	internal void MarkElementDeleted(Element element)
	{
		int id = element.getUniqueName().getID();
		// Uses the same guard as MarkElementChanged, files the element in the changed table and
		// logs it as ElementUpdated.
		if(NewElementSet().ContainsId(id) || DeletedElementSet().ContainsId(id))
			return;
		ChangedElementSet().AddElement(element);
		RecordChange(element,null,ChangeKind.ElementUpdated);
	}
	internal void MarkElementMoved(Element element)
	{
		// Passes a null collection, so the element lands in the deleted table.
		MarkElementInCollection(element,null);
	}
	internal void MarkElementInCollection(Element element, ReferenceCollection me)
	{
		int id = element.getUniqueName().getID();
		// Takes the element out of the changed table, puts it in the deleted table and logs
		// ElementDeleted against the given collection, which may be null.
		ChangedElementSet().RemoveById(id);
		DeletedElementSet().AddElement(element);
		RecordChange(element,me,ChangeKind.ElementDeleted);
	}
	internal void MarkElementReference(Element element, Element me)
	{
		int id = element.getUniqueName().getID();
		// Drops the element from the new table, adds it to the moved table and logs ElementMoved
		// once without a collection; when me is a Reference, a second ElementMoved is logged
		// against that reference's collection.
		NewElementSet().RemoveById(id);
		MovedElementSet().AddElement(element);
		RecordChange(element,null,ChangeKind.ElementMoved);
		if(me is Reference)
			RecordChange(element,((Reference)me).getReferenceCollection(),ChangeKind.ElementMoved);
	}
	public IElementEnumerator NewElementEnumerator()
	{
		return newElements.GetElementEnumerator();
	}
	public IElementEnumerator ChangedElementEnumerator()
	{
		return changedElements.GetElementEnumerator();
	}
	public IElementEnumerator DeletedElementEnumerator()
	{
		return deletedElements.GetElementEnumerator();
	}
	public IElementEnumerator MovedElementEnumerator()
	{
		return movedElements.GetElementEnumerator();
	}
	internal ArrayList ChangedDetails()
	{
		return changedDetails;
	}
	internal ModelEventSet PendingElementSet()
	{
		return pendingEvents;
	}
	internal void ResetDelta()
	{
		// Clears every table, event and flag, and drops the cached reference table so the next
		// getDeletedReferenceCollections call rebuilds it.
		newElements.Clear();
		changedElements.Clear();
		deletedElements.Clear();
		changedDetails.Clear();
		movedElements.Clear();
		referenceCollectionDeltas.Clear();
		cachedReferenceTable = null;
		pendingExternalDeltas.Clear();
		pendingEvents.Clear();
		state = DeltaState.Idle;
		passCount = 0;
		this.SetTotalUpdateRequired(false);
		deletedReferencesCached = false;
	}
	public bool TotalUpdateRequired()
	{
		return totalUpdateRequired;
	}
	public void SetTotalUpdateRequired(bool b)
	{
		totalUpdateRequired = b;
	}
	internal DeltaState CurrentState()
	{
		return state;
	}
	private void ProcessExternalChanges()
	{
		// Repeats finish passes until one applies nothing, raising deltaChanged with null event
		// args after each pass that applied at least one change.
		passCount = 0;
		state = DeltaState.Updating;
		int i;
		for(i = 0; FinishSavingExternalChanges() > 0; i++)
		{
			if(deltaChanged != null)
				deltaChanged(this,null);
		}
	}
	private void StartSavingExternalChanges()
	{
		// Overwrites any earlier delta stored for the same provider.
		foreach(DeltaProvider dp in ((ExtendedModelAccess)ModelAccess.getInstance()).ModelRegistry.GetDeltaProviders())
		{
			ExternalDelta ed = dp.startSavingChanges();
			pendingExternalDeltas[dp] = ed;
		}
	}
	private int FinishSavingExternalChanges()
	{
		int count = 0;
		// With an empty registry no delta is finished or applied, yet providers and the pending
		// map are still cleared and 0 is returned.
		if(!((ModelAccessRegistry)ModelAccess.getInstance()).IsEmpty())
		{
			ArrayList eds = new ArrayList();
			DeltaProvider[] dps = ((ExtendedModelAccess)ModelAccess.getInstance()).ModelRegistry.GetDeltaProviders();
			int i;
			for(i = 0; i < dps.Length; i++)
			{
				try
				{
					DeltaProvider dp = dps[i];
					ExternalDelta ed = (ExternalDelta)pendingExternalDeltas[dp];
					// Providers with no started delta are skipped; an exception from one provider
					// is swallowed, so the remaining providers are still finished.
					if(ed != null)
					{
						dp.finishSavingChanges(ed);
						eds.Add(ed);
					}
				}
				catch
				{
				}
			}
			count += ApplyExternalDeltas(eds);
		}
		// Runs after applying, so every provider is cleared whether or not its delta was finished.
		foreach(DeltaProvider dp in ((ExtendedModelAccess)ModelAccess.getInstance()).ModelRegistry.GetDeltaProviders())
		{
			dp.clear();
		}
		pendingExternalDeltas.Clear();
		return count;
	}
	private int ApplyExternalDeltas(IList eds)
	{
		int result = 0;
		// Walks the deltas from the last one finished back to the first.
		int i = eds.Count - 1;
		for(; i >= 0; i--)
		{
			ExternalDelta ed = (ExternalDelta)eds[i];
			global::Elrevia.Together.InternalAPI.Util.Hashset deleted = new global::Elrevia.Together.InternalAPI.Util.Hashset();
			global::Elrevia.Together.InternalAPI.Util.Hashset added = new global::Elrevia.Together.InternalAPI.Util.Hashset();
			global::Elrevia.Together.InternalAPI.Util.Hashset movedIn = new global::Elrevia.Together.InternalAPI.Util.Hashset();
			StringEnumeration ende = ed.deletedElements();
			while(ende.hasMoreElements())
				deleted.Add(ende.next());
			StringEnumeration ena = ed.addedElements();
			// An ID both deleted and added in one delta counts as moved in, not as added or
			// deleted; for example, deleted {a,b} and added {b,c} give deleted {a}, added {c},
			// movedIn {b}.
			while(ena.hasMoreElements())
			{
				string elementId = ena.next();
				if(deleted.Contains(elementId))
				{
					deleted.Remove(elementId);
					movedIn.Add(elementId);
				}
				else
				{
					added.Add(elementId);
				}
			}
			// Added IDs are only looked up through findElement, with the result discarded, and
			// each one counts toward the total.
			foreach(string addedElementId in added)
			{
				ModelAccess.getInstance().findElement(addedElementId);
				result++;
			}
			global::Elrevia.Together.InternalAPI.Util.Hashset movedClasses = new global::Elrevia.Together.InternalAPI.Util.Hashset();
			foreach(string movedInElementId in movedIn)
			{
				Element e = ModelAccess.getInstance().findElement(movedInElementId);
				// Only moved-in elements that are entities are counted and collected for events.
				if(e is Entity)
				{
					result++;
					movedClasses.Add(e);
				}
			}
			// Iterates a clone because entries are removed inside the loop. An entity whose
			// ancestor also moved in is dropped, so if A and its child B both moved, only A gets
			// an ExternalEntityMoved event.
			foreach(Element o in movedClasses.Clone())
			{
				Entity ee = o as Entity;
				if(ee != null)
				{
					Entity parent = ee.getParent();
					while(parent != null)
					{
						if(movedClasses.Contains(parent))
						{
							movedClasses.Remove(ee);
							break;
						}
						parent = parent.getParent();
					}
				}
			}
			foreach(Element e in movedClasses)
			{
				ModelEventKey ed_element_delta = new ModelEventKey(ChangeKind.ExternalEntityMoved,e);
				PendingElementSet().Add(ed_element_delta);
			}
			StringEnumeration end = ed.changedElements();
			while(end.hasMoreElements())
			{
				string modifiedElementId = end.next();
				Element e = ModelAccess.getInstance().findElement(modifiedElementId);
				// Counted even when the ID no longer resolves; events are queued only for found
				// elements, and entities get ExternalEntityChanged instead of
				// ExternalElementChanged.
				result++;
				if(e != null)
				{
					ModelEventKey ed_element_delta;
					if(!(e is Entity))
						ed_element_delta = new ModelEventKey(ChangeKind.ExternalElementChanged,(ElementAccess)e);
					else
						ed_element_delta = new ModelEventKey(ChangeKind.ExternalEntityChanged,(ElementAccess)e);
					PendingElementSet().Add(ed_element_delta);
				}
			}
			foreach(string deletedElementId in deleted)
			{
				result++;
				Element e = null;
				// Deleted IDs are resolved through the registry rather than findElement, and each
				// one counts even if it is not found.
				IUINRegistryItem registryItem = ((ModelAccessRegistry)ModelAccess.getInstance()).Registry.Find(deletedElementId);
				if(registryItem != null)
				{
					e = registryItem.getModelElement();
				}
				// Elements already marked deleted are left alone, so one deletion yields one
				// event.
				if(e != null && !e.isDeleted())
				{
					((ElementAccess)e).MarkAsDeleted();
					ChangeKind change_type;
					// ReferenceCollection is tested before Reference, so an element of both types
					// gets the collection event.
					if(e is ReferenceCollection)
						change_type = ChangeKind.ExternalReferenceCollectionDeleted;
					else if(e is Reference)
						change_type = ChangeKind.ExternalReferenceDeleted;
					else
						change_type = ChangeKind.ExternalElementDeleted;
					ModelEventKey ed_element_delta = new ModelEventKey(change_type,(ElementAccess)e);
					PendingElementSet().Add(ed_element_delta);
				}
			}
		}
		return result;
	}
	internal bool DeletedReferencesCached()
	{
		return deletedReferencesCached;
	}
	internal void SetDeletedReferencesCached(bool val)
	{
		deletedReferencesCached = val;
	}
	protected ElementTable NewElementSet()
	{
		return newElements;
	}
	protected ElementTable ChangedElementSet()
	{
		return changedElements;
	}
	protected ElementTable DeletedElementSet()
	{
		return deletedElements;
	}
	protected ElementTable MovedElementSet()
	{
		return movedElements;
	}
	/// <summary>
	/// Synchronized locks on this instance, so adding and removing handlers cannot interleave.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddDeltaChangedHandler(EventHandler value)
	{
		deltaChanged = (EventHandler)Delegate.Combine(deltaChanged,value);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveDeltaChangedHandler(EventHandler value)
	{
		deltaChanged = (EventHandler)Delegate.Remove(deltaChanged,value);
	}
}
internal class ReferenceCollectionDelta : ElementDelta
{
	internal ReferenceCollectionDelta(ReferenceCollection refColl)
	{
		this.referenceCollection = refColl;
	}
	public IIdEnumerator getNewElements()
	{
		return this.newElements.GetIdEnumerator();
	}

	public IIdEnumerator getChangedElements()
	{
		// Merges changed and updated IDs into one set, so an ID present in both tables appears
		// once.
		global::Elrevia.Together.InternalAPI.Util.Hashset hashset = new global::Elrevia.Together.InternalAPI.Util.Hashset();
		hashset.AddRange(this.changedElements.GetKeys());
		hashset.AddRange(this.updatedElements.GetKeys());
		return new IdEnumerator(hashset);
	}

	public IIdEnumerator getDeletedElements()
	{
		return this.deletedElements.GetIdEnumerator();
	}

	public IIdEnumerator getMovedElements()
	{
		return this.movedElements.GetIdEnumerator();
	}

	internal void MarkElementNew(Element element)
	{
		// Marking an element new removes its ID from the changed and updated tables but keeps any
		// moved or deleted entry.
		this.changedElements.RemoveById(element.getUniqueName().getID());
		this.updatedElements.RemoveById(element.getUniqueName().getID());
		this.newElements.AddElement(element);
	}

	internal void MarkElementChanged(Element element)
	{
		int id = element.getUniqueName().getID();
		// Changes to IDs already moved, new or deleted are ignored.
		if (this.movedElements.ContainsId(id) || this.newElements.ContainsId(id) || this.deletedElements.ContainsId(id))
		{
			return;
		}
		this.changedElements.AddElement(element);
	}

	internal void MarkElementUpdated(Element element)
	{
		int id = element.getUniqueName().getID();
		if (this.movedElements.ContainsId(id) || this.newElements.ContainsId(id) || this.deletedElements.ContainsId(id))
		{
			return;
		}
		this.updatedElements.AddElement(element);
	}

	internal void MarkElementDeleted(Element element)
	{
		// Deletion clears changed and updated entries but keeps any new or moved entry.
		this.changedElements.RemoveById(element.getUniqueName().getID());
		this.updatedElements.RemoveById(element.getUniqueName().getID());
		this.deletedElements.AddElement(element);
	}

	internal void MarkElementMoved(Element element)
	{
		int id = element.getUniqueName().getID();
		// A move clears new, changed and updated entries, while a deleted entry remains.
		this.newElements.RemoveById(id);
		this.changedElements.RemoveById(id);
		this.updatedElements.RemoveById(id);
		this.movedElements.AddElement(element);
	}

	public int NewElementCount()
	{
		return this.newElements.Count();
	}

	public int DeletedElementCount()
	{
		return this.deletedElements.Count();
	}

	public int MovedElementCount()
	{
		return this.movedElements.Count();
	}

	public int ChangedElementCount()
	{
		return this.changedElements.Count();
	}

	public int UpdatedElementCount()
	{
		return this.updatedElements.Count();
	}

	internal int TotalChangeCount()
	{
		// Sums the new, deleted, moved and updated counts; the changed table's count is not part
		// of the sum.
		return this.NewElementCount() + this.DeletedElementCount() + this.MovedElementCount() + this.UpdatedElementCount();
	}

	public ReferenceCollection ReferenceCollection()
	{
		return this.referenceCollection;
	}

	private ElementTable newElements = new ElementTable();

	private ElementTable deletedElements = new ElementTable();

	private ElementTable changedElements = new ElementTable();

	private ElementTable movedElements = new ElementTable();

	private ElementTable updatedElements = new ElementTable();

	private ReferenceCollection referenceCollection;
}
