/*
 * Keeps an ordered list of owned items of one item class, gives each added item the next ID, and
 * turns changes into Update calls that can be batched. Items join and leave through InternalAdd
 * and InternalRemove, which TCollectionItem.SetCollection calls, so the list, each item's back
 * reference and the designer notifications stay in step. BeginUpdate and EndUpdate count nesting,
 * and Changed calls Update(null) only when the count is zero. Added, Deleting, SetItemName and
 * Update are empty hooks for descendants, reached through Notify and Changed.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.RTLConsts;

using bs = Elrevia.Vcl.Classes.IPersistentHelper;
namespace Elrevia.Vcl.Classes {
	public partial class TCollection : System.MarshalByRefObject, IDesignCollection, System.IDisposable, bs {
		/// <summary>
		/// Holds the items in index order; an item's Index is its position in this list.
		/// </summary>
		internal TList FItems;
		/// <summary>
		/// Nesting depth of BeginUpdate; while it is above zero, neither Changed nor
		/// TCollectionItem.Changed calls Update.
		/// </summary>
		internal int FUpdateCount;
		/// <summary>
		/// ID for the next added item, incremented after each use; it starts at 0.
		/// </summary>
		internal int FNextID;
		/// <summary>
		/// Cached name of the owner property that holds this collection, filled lazily by
		/// GetPropName or set through PropName.
		/// </summary>
		internal string FPropName;

		internal int GetCount()  //Count
{
			return (FItems.Count);
		}

		/// <summary>
		/// Returns the cached name. When that name is empty and an owner exists, it scans the owner
		/// class's properties for one whose object value is this collection and caches that
		/// property's name. If no property matches, the result stays empty and the scan runs again
		/// on the next call.
		/// </summary>
		internal string GetPropName() {
			string Result;
			int i, Final;
			object Owner_ = null;
			MemberInfo[] PropList = null;
			MemberInfo PropInfo = null;
			Result = FPropName;
			Owner_ = GetOwner();
			if (string.IsNullOrEmpty(Result) && Owner_ != null) {
				PropList = TypInfo.Unit.GetPropInfos(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Owner_)));
				i = 0;
				// Final becomes the last index, or -1 for a null or empty list, so the do-while
				// loop runs only when there is at least one property.
				Final = ((PropList == null) ? 0 : PropList.Length) - 1;
				if (Final >= i) {
					Final++;
					do {
						PropInfo = PropList[i];
						if (object.Equals(TypInfo.Unit.GetObjectProp(Owner_, PropList[i], null), this)) {
							FPropName = PropInfo.Name;
							break;
						}
						i++;
					} while (i != Final);
				}
				Result = FPropName;
			}
			return (Result);
		}

		/// <summary>
		/// Rejects an item that is not an instance of the item class with an SInvalidProperty
		/// error. It then appends the item, links it back and gives it the next ID (0, then 1, and
		/// so on), lets SetItemName and the Added hook run, and reports the change.
		/// </summary>
		internal void InternalAdd(TCollectionItem c)  //InternalAdd
{
			if (!FItemClass.InstanceType().IsInstanceOfType(c)) TList.Error(TList.MetaTList.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidProperty"), 0);
			FItems.Add(c);
			c.FCollection = this;
			c.FID = FNextID;
			FNextID++;
			SetItemName(c);
			Notify(c, TCollectionNotification.cnAdded);
			Changed();
			Unit.NotifyDesigner(this, c, TOperation.opInsert);
		}

		/// <summary>
		/// Fires cnExtracting, which the base Notify passes to no hook, then unlinks the item.
		/// Dropping the last item by index avoids the search that Remove does, which suits Clear
		/// freeing items from the end.
		/// </summary>
		internal void InternalRemove(TCollectionItem c)  //InternalRemove
{
			Notify(c, TCollectionNotification.cnExtracting);
			if (object.Equals(c, FItems.Last())) FItems.Delete(FItems.Count - 1);	else FItems.Remove(c);
			c.FCollection = null;
			Unit.NotifyDesigner(this, c, TOperation.opRemove);
			Changed();
		}

		protected internal virtual void Added(ref TCollectionItem Item) {  //Added
		}

		protected internal virtual void Deleting(TCollectionItem Item) {  //Deleting
		}

		protected internal int NextID  //NextID
{
			get {
				return (FNextID);
			}
		}

		/// <summary>
		/// Maps cnAdded to Added and cnDeleting to Deleting; any other action, such as
		/// cnExtracting, calls no hook.
		/// </summary>
		protected internal virtual void Notify(TCollectionItem Item, TCollectionNotification Action) {  //Notify
			switch (Action) {
				case TCollectionNotification.cnAdded: {
					Added(ref Item);
					break;
				}

				case TCollectionNotification.cnDeleting: {
					Deleting(Item);
					break;
				}
			}
		}

		/// <summary>
		/// No design attributes by default. The explicit IDesignCollection members forward to these
		/// virtuals, so overrides also take effect through the interface.
		/// </summary>
		protected internal virtual int GetAttrCount()  //GetAttrCount
{
			return (0);
		}

		
		int IDesignCollection.GetAttrCount()  //GetAttrCount
{
			return GetAttrCount();
		}

		protected internal virtual string GetAttr(int Index)  //GetAttr
{
			return ("");
		}

		
		string IDesignCollection.GetAttr(int Index)  //GetAttr
{
			return GetAttr(Index);
		}

		/// <summary>
		/// Ignores the attribute index and returns the DisplayName of the item at ItemIndex.
		/// </summary>
		protected internal virtual string GetItemAttr(int Index, int ItemIndex)  //GetItemAttr
{
			return (this[ItemIndex].DisplayName);
		}

		
		string IDesignCollection.GetItemAttr(int Index, int ItemIndex)  //GetItemAttr
{
			return GetItemAttr(Index, ItemIndex);
		}

		/// <summary>
		/// Example: after BeginUpdate twice and EndUpdate once the count is 1, so nothing fires.
		/// The second EndUpdate brings it to 0, and Update(null) runs once for the whole batch.
		/// </summary>
		protected internal void Changed()  //Changed
{
			if (FUpdateCount == 0) Update(null);
		}

		protected internal TCollectionItem GetItem(int Index)  //GetItem
{
			return(FItems[Index] as TCollectionItem);
		}

		/// <summary>
		/// Copies Value's state into the existing item with Assign; the stored object and its ID
		/// stay the same.
		/// </summary>
		protected internal void SetItem(int Index, TCollectionItem Value)  //SetItem
{
			(FItems[Index] as TCollectionItem).Assign(Value);
		}

		protected internal virtual void SetItemName(TCollectionItem Item) {  //SetItemName
		}

		protected internal virtual void Update(TCollectionItem Item) {  //Update
		}

		protected internal string PropName  //PropName
{
			get {
				return (GetPropName());
			}
			set {
				FPropName = value;
			}
		}

		protected internal int UpdateCount  //UpdateCount
{
			get {
				return (FUpdateCount);
			}
		}

		/// <summary>
		/// Stores the item class, which InternalAdd checks against and Add instantiates, creates
		/// the empty list and tells the designer about the new collection.
		/// </summary>
		public TCollection([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Classes.TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass)  //Create
{
			TPersistentHelper.Create(this);
			FItemClass = ItemClass;
			FItems = new TList();
			Unit.NotifyDesigner(this, this, TOperation.opInsert);
		}

		/// <summary>
		/// For a descendant that names no item class: its items are plain TCollectionItems.
		/// </summary>
		protected TCollection() : this(TCollectionItem.MetaTCollectionItem.Instance) {
		}

		/// <summary>
		/// Setting the count to 1 before Clear keeps it from reaching zero: Clear raises it to 2
		/// and lowers it back to 1, so no Update fires during teardown. Disposed_ makes later calls
		/// do nothing.
		/// </summary>
		public virtual void Dispose() {  //Destroy
			if (!Disposed_) {
				FUpdateCount = 1;
				Clear();
				Unit.NotifyDesigner(this, this, TOperation.opRemove);
				Disposed_ = true;
			}
		}

		public System.MarshalByRefObject Owner() {  //Owner
			return(GetOwner());
		}

		/// <summary>
		/// Creates an item of the item class through __Create, passing this collection, and runs
		/// the Added hook on it before returning it.
		/// </summary>
		public TCollectionItem Add() {
			TCollectionItem Result;
			Result = FItemClass.__Create(this) as TCollectionItem;
			Added(ref Result);
			return Result;
		}

		/// <summary>
		/// Replaces the items with copies of a source collection's items inside one
		/// BeginUpdate/EndUpdate pair. Because EndUpdate sits in the finally block, Update runs
		/// once at the end even if copying throws. Any other source goes to
		/// TPersistentHelper.Assign.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)  //Assign
{
			if (Source is TCollection) {
				BeginUpdate();
				try {
					Clear();
					int ForEnd = (((TCollection) Source)).Count - 1;
					int ICV = 0;
					if (ForEnd >= ICV) {
						ForEnd++;
						do {
							Add().Assign(((TCollection) Source)[ICV]);
						} while (++ICV != ForEnd);
					}
				}
				finally {EndUpdate();}
			}
			else TPersistentHelper.Assign(this, Source);
		}

		public virtual void BeginUpdate()  //BeginUpdate
{
			FUpdateCount++;
		}

		/// <summary>
		/// Does nothing on an empty collection, not even an Update. The loop relies on freeing an
		/// item to remove it from FItems, as TCollectionItem.Dispose does through
		/// SetCollection(null).
		/// </summary>
		public void Clear()  //Clear
{
			if (FItems.Count > 0) {
				BeginUpdate();
				try {
					while (FItems.Count > 0) (FItems.Last() as TCollectionItem).Free();
				}
				finally {EndUpdate();}
			}
		}

		/// <summary>
		/// The Deleting hook runs while the item is still listed, before it is freed.
		/// </summary>
		public void Delete(int Index)  //Delete
{
			Notify(FItems[Index] as TCollectionItem, TCollectionNotification.cnDeleting);
			(FItems[Index] as TCollectionItem).Free();
		}

		public virtual void EndUpdate()  //EndUpdate
{
			FUpdateCount--;
			Changed();
		}

		/// <summary>
		/// Linear search over the items; returns null when no item has the ID, including for an
		/// empty collection.
		/// </summary>
		public TCollectionItem FindItemID(int ID)  //FindItemID
{
			TCollectionItem Result;
			int ForEnd = FItems.Count - 1;
			int ICV = 0;
			if (ForEnd >= ICV) {
				ForEnd++;
				do {
					Result = FItems[ICV] as TCollectionItem;
					if (Result.ID == ID) return(Result);
				} while (++ICV != ForEnd);
			}
			return(null);
		}

		/// <summary>
		/// Gives the class name unless the owner has a non-empty name path and the owning property
		/// name is known. In that case, for example, owner path Grid and property Columns give
		/// Grid.Columns.
		/// </summary>
		public virtual string GetNamePath()  //GetNamePath
{
			string Result;
			Result = TCollection.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TCollection.MetaTCollection);
			if (GetOwner() != null) {
				string S;
				S = (Elrevia.Delphi.Units.System.GetClassHelper(GetOwner(), typeof(TPersistentHelper)) as bs).GetNamePath();
				if (!string.IsNullOrEmpty(S)) {
					string PropName_;
					PropName_ = PropName;
					if (!string.IsNullOrEmpty(PropName_)) Result = S + "." + PropName_;
				}
			}
			return (Result);
		}

		/// <summary>
		/// Appends through Add, then moves the new item to Index with the Index setter; items from
		/// Index onward shift up by one.
		/// </summary>
		public TCollectionItem Insert(int Index) {
			TCollectionItem Result;
			Result = Add();
			Result.Index = Index;
			return Result;
		}

		[Browsable(false)] public int Count {
			get {
				return GetCount();
			}
		}

		[Browsable(false)] [TAliasTypeAttribute(typeof(TCollectionItemClass))] public Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem ItemClass {
			[return: TAliasTypeAttribute(typeof(TCollectionItemClass))] get {
				return FItemClass;
			}
		}

		[IndexerName("Items")] [Browsable(false)] public TCollectionItem this[int Index] {
			get {
				return GetItem(Index);
			}
			set {
				SetItem(Index, value);
			}
		}

		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)  //AssignTo
{
			TPersistentHelper.AssignTo(this, Dest);
		}

		/// <summary>
		/// These explicit IPersistentHelper members forward to the virtuals, so overrides are
		/// reached through the interface as well.
		/// </summary>
		void bs.AssignTo(System.MarshalByRefObject Dest)  //VclInterfaceProxyAssignTo
{
			AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(TFiler Filer)  //DefineProperties
{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void bs.DefineProperties(TFiler Filer)  //VclInterfaceProxyDefineProperties
{
			DefineProperties(Filer);
		}

		/// <summary>
		/// GetPropName and GetNamePath only add the owner part when this returns non-null.
		/// </summary>
		protected internal virtual System.MarshalByRefObject GetOwner()  //GetOwner
{
			return (TPersistentHelper.GetOwner(this));
		}

		System.MarshalByRefObject bs.GetOwner()  //VclInterfaceProxyGetOwner
{
			return GetOwner();
		}

		public virtual IDesignerNotify GetRootDesigner()  //GetRootDesigner
{
			return (TPersistentHelper.GetRootDesigner(this));
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TCollection.MetaTCollection Self) {
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TCollection.MetaTCollection Self, string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TCollection.MetaTCollection Self) {
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TCollection.MetaTCollection Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TCollection.MetaTCollection Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(TCollection.MetaTCollection Self, string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TCollection.MetaTCollection Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the unit's class constructor to run before this type is used.
		/// </summary>
		static TCollection() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
		}

		/// <summary>
		/// Set by Dispose so that teardown happens only once.
		/// </summary>
		protected internal bool Disposed_;
	}
}
