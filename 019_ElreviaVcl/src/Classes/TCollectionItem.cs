/*
 * Represents one entry of a TCollection and knows its collection, its ID and, through the
 * collection's list, its index. Membership changes go through SetCollection, which calls the old
 * collection's InternalRemove and the new one's InternalAdd, so construction adds the item and
 * Dispose takes it out again. Index changes move the item inside the collection's list. Changed
 * reports to the collection's Update unless an update batch is open.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.RTLConsts;

using bs = Elrevia.Vcl.Classes.IPersistentHelper;
namespace Elrevia.Vcl.Classes {

	public partial class TCollectionItem : System.MarshalByRefObject, IDesignCollectionItem, System.IDisposable, bs {
		/// <summary>
		/// Back reference kept by TCollection.InternalAdd and InternalRemove; null while the item
		/// belongs to no collection.
		/// </summary>
		internal TCollection FCollection;
		/// <summary>
		/// Assigned by InternalAdd from the collection's counter; unlike Index, it does not change
		/// when items move.
		/// </summary>
		internal int FID;

		internal int GetIndex()  //GetIndex
{
			// Found by a linear IndexOf on the collection's list, so the cost grows with the
			// collection; -1 when the item is unowned.
			if (FCollection != null) return (FCollection.FItems.IndexOf(this));  else return (-1);
		}

		/// <summary>
		/// AllItems true passes null, meaning every item may have changed; false passes this item
		/// alone. Does nothing when the item is unowned or while the collection's update count is
		/// above zero.
		/// </summary>
		protected internal void Changed(bool AllItems)  //Changed
{
			if (FCollection != null && FCollection.FUpdateCount == 0) {
				TCollectionItem Item;
				if (AllItems) Item = null;
				 else Item = this;
				FCollection.Update(Item);
			}
		}

		protected internal virtual System.MarshalByRefObject GetOwner()  //GetOwner
{
			return FCollection;
		}

		System.MarshalByRefObject IDesignCollectionItem.GetOwner()  //GetOwner
{
			return GetOwner();
		}

		System.MarshalByRefObject bs.GetOwner()  //VclInterfaceProxyGetOwner
{
			return GetOwner();
		}

		/// <summary>
		/// Defaults to the item's class name.
		/// </summary>
		protected internal virtual string GetDisplayName()  //GetDisplayName
{
			return (TCollectionItem.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TCollectionItem.MetaTCollectionItem));
		}

		/// <summary>
		/// Moving from collection A to B removes the item from A first, then adds it to B, where it
		/// gets a new ID from B's counter. Assigning the current collection does nothing.
		/// </summary>
		protected internal virtual void SetCollection(TCollection Value)  //SetCollection
{
			TCollection Temp;
			if (!object.Equals(FCollection, Value)) {
				Temp = FCollection; 
				if (Temp != null) Temp.InternalRemove(this);
				if (Value != null) Value.InternalAdd(this);
			}
		}

		/// <summary>
		/// Example: in a 4-item collection, setting Index 3 on item 0 moves it to the end and
		/// shifts the others down. Changed(true) follows because several indices change. Unowned
		/// items and unchanged indices are ignored.
		/// </summary>
		protected internal virtual void SetIndex(int Value)  //SetIndex
{
			int Temp;
			Temp = GetIndex();
			if (Temp >= 0 && Temp != Value) {
				FCollection.FItems.Move(Temp, Value);
				Changed(true);
			}
		}

		/// <summary>
		/// The base item stores no name: the value is dropped and only a change of this item is
		/// reported.
		/// </summary>
		protected internal virtual void SetDisplayName(string Value)  //SetDisplayName
{
			Changed(false);
		}

		public TCollectionItem(TCollection Collection)  //Create
{
			TPersistentHelper.Create(this);
			SetCollection(Collection);
		}

		/// <summary>
		/// Detaching through SetCollection(null) takes the item out of its collection's list, which
		/// is what lets TCollection.Clear's loop make progress.
		/// </summary>
		public virtual void Dispose() {  //Destroy
			if (!Disposed_) {
				SetCollection(null);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// An owned item appends its index in brackets to the collection's path, so Grid.Columns
		/// with index 2 gives Grid.Columns[2]; an unowned item gives its class name.
		/// </summary>
		public virtual string GetNamePath()  //GetNamePath
{
			if (FCollection != null) return (Elrevia.Vcl.Units.SysUtils.Format("%s[%d]", new object[] {FCollection.GetNamePath(), Index}));
			 else return (TCollectionItem.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TCollectionItem.MetaTCollectionItem));
		}

		[Browsable(false)] public TCollection Collection {
			get {
				return FCollection;
			}
			set {
				SetCollection(value);
			}
		}

		[Browsable(false)] public int ID {
			get {
				return FID;
			}
		}

		[Browsable(false)] public int Index {
			get {
				return GetIndex();
			}
			set {
				SetIndex(value);
			}
		}

		[Browsable(false)] public string DisplayName {
			get {
				return GetDisplayName();
			}
			set {
				SetDisplayName(value);
			}
		}

		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)  //AssignTo
{
			TPersistentHelper.AssignTo(this, Dest);
		}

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

		public virtual void Assign(System.MarshalByRefObject Source)  //Assign
{
			TPersistentHelper.Assign(this, Source);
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

		public static string ClassName(TCollectionItem.MetaTCollectionItem Self) {
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TCollectionItem.MetaTCollectionItem Self, string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TCollectionItem.MetaTCollectionItem Self) {
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TCollectionItem.MetaTCollectionItem Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TCollectionItem.MetaTCollectionItem Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(TCollectionItem.MetaTCollectionItem Self, string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TCollectionItem.MetaTCollectionItem Self, MemberInfo ACode) {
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
		static TCollectionItem() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
		}

		protected internal bool Disposed_;
	}
}
