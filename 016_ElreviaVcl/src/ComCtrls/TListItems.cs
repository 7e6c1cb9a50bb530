/*
 * Keeps the items of a TCustomListView in the native list view control and maps each native row
 * back to its TListItem object. Each row is inserted with the item's hash code as its lParam.
 * GetItem reads that value back from the control and resolves it through FItemHashTable, and
 * IndexOf asks the control to search for it. Count, the indexer and Clear check that the owner's
 * handle is allocated, and without it they return 0 or null or do nothing. The ItemData binary
 * property is written by WriteItemData and read by ReadItemData, while the older Data property is
 * only read, by ReadData.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
namespace Elrevia.Vcl.ComCtrls
{
	public partial class TListItems : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.Classes.IPersistentHelper
	{
		// Methods
		internal void ReadData(Elrevia.Vcl.Classes.TStream Stream)
		{
			// Loads the legacy Data layout: a 4-byte size, a 4-byte item count, then per item a
			// TItemInfo record, its caption and its sub-item strings, and finally a 2-byte value
			// for every sub-item of every item. Each string is a one-byte length followed by that
			// many bytes, converted with StringOf. Existing rows are cleared first, so the stream
			// replaces the list rather than adding to it.
			this.Clear();
			int size = 0;
			// The size field is read only to move past it; the loop depends on itemCount alone.
			Stream.ReadBuffer(ref size, 4);
			int itemCount = 0;
			Stream.ReadBuffer(ref itemCount, 4);
			// Each record is read as exactly the marshalled size of TItemInfo, so writer and
			// reader must agree on that struct's layout.
			int infoSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TItemInfo));
			byte[] infoBuffer = new byte[infoSize];
			byte[] textBuffer;
			int value = 0;
			for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
			{
				Stream.ReadBuffer(infoBuffer, infoSize);
				// Add appends, so rows are created in stream order, which the second pass below
				// relies on.
				TListItem item = this.Add();
				TItemInfo info = (TItemInfo)Elrevia.Vcl.WinUtils.Unit.BytesToStructure(infoBuffer, typeof(TItemInfo));
				item.ImageIndex = info.ImageIndex;
				item.OverlayIndex = info.OverlayIndex;
				item.StateIndex = info.StateIndex;
				item.Data = info.Data;
				// A single length byte limits each stored string to 255 bytes.
				Stream.ReadBuffer(ref value, 1);
				textBuffer = new byte[value];
				Stream.ReadBuffer(textBuffer, value);
				item.Caption = Elrevia.Delphi.Units.System.StringOf(textBuffer);
				// SubItemCount from the record decides how many strings follow the caption.
				for (int subIndex = 0; subIndex < info.SubItemCount; subIndex++)
				{
					Stream.ReadBuffer(ref value, 1);
					textBuffer = new byte[value];
					Stream.ReadBuffer(textBuffer, value);
					item.SubItems.Add(Elrevia.Delphi.Units.System.StringOf(textBuffer));
				}
			}
			// The 2-byte values follow all the items, so this pass walks the list just built in
			// the same order. Example: two items with 1 and 2 sub-items consume 3 values, which is
			// 6 bytes.
			int count = this.Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				TListItem item = this[itemIndex];
				int subCount = item.SubItems.Count;
				for (int subIndex = 0; subIndex < subCount; subIndex++)
				{
					Stream.ReadBuffer(ref value, 2);
					// Stores the value through the item's int indexer at the sub-item's position.
					item[subIndex] = value;
				}
			}
		}
		internal void ReadItemData(Elrevia.Vcl.Classes.TStream Stream)
		{
			// Same layout as ReadData, but preceded by a version byte and with UTF-16 text: each
			// length byte counts characters and the text takes twice as many bytes, decoded with
			// WideStringOf. Only version 1 is understood; for any other version the list stays
			// cleared and nothing more is read.
			this.Clear();
			byte version = 0;
			Stream.ReadBuffer(ref version, 1);
			if (version == 1)
			{
				int size = 0;
				int itemCount = 0;
				int value = 0;
				Stream.ReadBuffer(ref size, 4);
				Stream.ReadBuffer(ref itemCount, 4);
				int infoSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TItemInfo));
				byte[] infoBuffer = new byte[infoSize];
				byte[] textBuffer;
				for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
				{
					Stream.ReadBuffer(infoBuffer, infoSize);
					TListItem item = this.Add();
					TItemInfo info = (TItemInfo)Elrevia.Vcl.WinUtils.Unit.BytesToStructure(infoBuffer, typeof(TItemInfo));
					item.ImageIndex = info.ImageIndex;
					item.OverlayIndex = info.OverlayIndex;
					item.StateIndex = info.StateIndex;
					item.Data = info.Data;
					Stream.ReadBuffer(ref value, 1);
					// Example: a length byte of 5 reads 10 bytes, for a five-character caption.
					textBuffer = new byte[value << 1];
					Stream.ReadBuffer(textBuffer, textBuffer.Length);
					item.Caption = Elrevia.Delphi.Units.System.WideStringOf(textBuffer);
					for (int subIndex = 0; subIndex < info.SubItemCount; subIndex++)
					{
						Stream.ReadBuffer(ref value, 1);
						textBuffer = new byte[value << 1];
						Stream.ReadBuffer(textBuffer, textBuffer.Length);
						item.SubItems.Add(Elrevia.Delphi.Units.System.WideStringOf(textBuffer));
					}
				}
				// Trailing 2-byte sub-item values, in the same item and sub-item order that
				// WriteItemData uses.
				int count = this.Count;
				for (int itemIndex = 0; itemIndex < count; itemIndex++)
				{
					TListItem item = this[itemIndex];
					int subCount = item.SubItems.Count;
					for (int subIndex = 0; subIndex < subCount; subIndex++)
					{
						Stream.ReadBuffer(ref value, 2);
						item[subIndex] = value;
					}
				}
			}
		}
		internal void WriteItemData(Elrevia.Vcl.Classes.TStream Stream)
		{
			// The first pass computes the size field. Per item it counts the TItemInfo size and
			// the caption bytes plus their length byte, and per sub-item its bytes, its length
			// byte and the 2-byte trailing value. Example: caption "Hello" with one sub-item "ab"
			// gives 10+1 + 4+1+2 = 18 bytes plus SizeOf(TItemInfo). The version byte, the size
			// field and the count field are not included.
			int size = 0;
			int count = this.Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				int itemSize = StringByteLength(this[itemIndex].Caption) + 1;
				int subCount = this[itemIndex].SubItems.Count;
				for (int subIndex = 0; subIndex < subCount; subIndex++)
				{
					itemSize += StringByteLength(this[itemIndex].SubItems.get_Strings(subIndex)) + 1;
					itemSize += 2;
				}
				size += System.Runtime.InteropServices.Marshal.SizeOf(typeof(TItemInfo)) + itemSize;
			}
			// Version 1 is the only value ReadItemData accepts.
			Stream.WriteBuffer((sbyte)1, 1);
			Stream.WriteBuffer(size, 4);
			Stream.WriteBuffer(this.Count, 4);
			// One TItemInfo value is reused for every item; all five of its fields are overwritten
			// each time.
			TItemInfo info = default(TItemInfo);
			byte[] infoBytes;
			byte[] textBytes;
			int length;
			count = this.Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				TListItem item = this[itemIndex];
				info.ImageIndex = item.ImageIndex;
				info.OverlayIndex = item.OverlayIndex;
				info.StateIndex = item.StateIndex;
				info.Data = item.Data;
				info.SubItemCount = item.SubItems.Count;
				infoBytes = Elrevia.Vcl.WinUtils.Unit.StructureToBytes((object)info);
				Stream.WriteBuffer(infoBytes, infoBytes != null ? infoBytes.Length : 0);
				// The full UTF-16 encoding is produced, but only length << 1 bytes of it are
				// written. Characters past the 255th are therefore dropped, which matches the
				// 510-byte cap StringByteLength applied to the size field.
				textBytes = Elrevia.Delphi.Units.System.WideBytesOf(item.Caption);
				string caption = item.Caption;
				length = caption != null ? caption.Length : 0;
				if (length > 255)
				{
					length = 255;
				}
				// The length goes out as one byte, which the 255 clamp makes fit.
				Stream.WriteBuffer(length, 1);
				Stream.WriteBuffer(textBytes, length << 1);
				int subCount = item.SubItems.Count;
				for (int subIndex = 0; subIndex < subCount; subIndex++)
				{
					textBytes = Elrevia.Delphi.Units.System.WideBytesOf(item.SubItems.get_Strings(subIndex));
					string subItem = item.SubItems.get_Strings(subIndex);
					length = subItem != null ? subItem.Length : 0;
					if (length > 255)
					{
						length = 255;
					}
					Stream.WriteBuffer(length, 1);
					Stream.WriteBuffer(textBytes, length << 1);
				}
			}
			// The third pass writes the 2-byte value for each sub-item after all the text, the
			// order ReadItemData's second loop expects.
			count = this.Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				TListItem item = this[itemIndex];
				int subCount = item.SubItems.Count;
				for (int subIndex = 0; subIndex < subCount; subIndex++)
				{
					Stream.WriteBuffer(item[subIndex], 2);
				}
			}
		}
		protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
		{
			// frame carries the filer so that ItemDataChanged can read its Ancestor through a
			// reference.
			cq frame = default(cq);
			frame.Filer = Filer;
			// Lets the persistence helper define its own properties first.
			Elrevia.Vcl.Classes.TPersistentHelper.DefineProperties((System.MarshalByRefObject)this, frame.Filer);
			// Data has a reader, no writer and HasData false, so older streams holding it still
			// load but it is never written again.
			frame.Filer.DefineBinaryProperty("Data", new Elrevia.Vcl.Classes.TStreamProc(this.ReadData), (Elrevia.Vcl.Classes.TStreamProc)null, false);
			// ItemData is written only when ItemDataChanged reports a difference from the
			// ancestor, or, when there is no ancestor, when the list has items.
			frame.Filer.DefineBinaryProperty("ItemData", new Elrevia.Vcl.Classes.TStreamProc(this.ReadItemData), new Elrevia.Vcl.Classes.TStreamProc(this.WriteItemData), TListItems.ItemDataChanged(this, ref frame));
		}
		void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
		{
			// Forwards the interface call to the virtual method so that overrides take effect.
			this.DefineProperties(Filer);
		}
		protected internal Elrevia.Vcl.CommCtrl.tagLVITEM CreateItem(int Index, TListItem ListItem)
		{
			// Builds the insert record for a new native row at Index, with sub-item 0, image -1
			// and the item's hash code as lParam.
			Elrevia.Vcl.CommCtrl.tagLVITEM lvItem = default(Elrevia.Vcl.CommCtrl.tagLVITEM);
			lvItem.mask = (uint)6;
			lvItem.iItem = Index;
			lvItem.iSubItem = 0;
			lvItem.iImage = -1;
			// This hash code is the key GetItem looks up in FItemHashTable and the value IndexOf
			// searches for, so an item must keep the same hash code while it is in the list.
			lvItem.lParam = ((object)ListItem).GetHashCode();
			return lvItem;
		}
		protected internal int GetCount()
		{
			// Without an allocated handle the count is reported as 0 instead of querying the
			// control.
			if (this.Owner.HandleAllocated())
			{
				return Elrevia.Vcl.CommCtrl.Unit.ListView_GetItemCount(Handle);
			}
			else
			{
				return 0;
			}
		}
		[return: Elrevia.Vcl.Windows.HWND()]
		protected internal uint GetHandle()
		{
			return this.Owner.Handle;
		}
		protected internal TListItem GetItem(int Index)
		{
			// Returns null when the handle is missing, when the control does not return the row,
			// or when its lParam is not a key in FItemHashTable.
			TListItem item = null;
			Elrevia.Vcl.CommCtrl.tagLVITEM lvItem = default(Elrevia.Vcl.CommCtrl.tagLVITEM);
			if (this.Owner.HandleAllocated())
			{
				// In OwnerData mode the owner supplies the item for the index, and the lParam
				// lookup is not used.
				if (this.Owner.OwnerData)
				{
					lvItem.mask = (uint)0;
					lvItem.iItem = Index;
					lvItem.iSubItem = 0;
					item = this.Owner.GetItem(lvItem);
				}
				else
				{
					lvItem.mask = (uint)4;
					lvItem.iItem = Index;
					lvItem.iSubItem = 0;
					if (Elrevia.Vcl.CommCtrl.Unit.ListView_GetItem(Handle, ref lvItem) != ((Elrevia.Delphi.LongBool)0))
					{
						// A key not in the table gives null through the as cast.
						item = this.FItemHashTable[(object)lvItem.lParam] as TListItem;
					}
				}
			}
			return item;
		}
		protected internal void SetCount(int Value)
		{
			// Unlike GetCount, this does not check HandleAllocated first.
			Elrevia.Vcl.CommCtrl.Unit.ListView_SetItemCountEx(Handle, Value, 1);
		}
		protected internal void SetItem(int Index, TListItem Value)
		{
			// Keeps the object already at Index and assigns Value's contents into it.
			this[Index].Assign((System.MarshalByRefObject)Value);
		}
		protected internal void SetUpdateState(bool Updating)
		{
			// On entering an update, the current sort type is saved in the owner's beh and sorting
			// is set to stNone until the update ends.
			if (Updating)
			{
				TCustomListView listView = this.Owner;
				listView.beh = listView.SortType;
				listView.SortType = TSortType.stNone;
				int columnCount = this.Owner.Columns.Count;
				for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
				{
					TListColumn column = this.Owner.Columns[columnIndex];
					// For columns with a negative WidthType, the type is saved in bfy and the
					// current Width in d before DoChange; the end of the update sets Width back
					// from bfy.
					if (((int)column.WidthType) < 0)
					{
						column.bfy = column.WidthType;
						column.d = column.Width;
						column.DoChange();
					}
				}
				Unit.a(Handle, (uint)11, 0, 0);
				// The same call is sent to the header window bdr, but only when columns are shown
				// and the header exists.
				if (this.Owner.ColumnsShowing() && this.Owner.HeaderAllocated())
				{
					Unit.a(this.Owner.bdr, (uint)11, 0, 0);
				}
			}
			else
			{
				// EndUpdate lowers bcp before calling this, so the restore runs only once the
				// outermost update has ended.
				if (this.bcp == 0)
				{
					this.Owner.SortType = this.Owner.beh;
					int columnCount = this.Owner.Columns.Count;
					for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
					{
						TListColumn column = this.Owner.Columns[columnIndex];
						// Only columns saved at the start of the update have a negative bfy;
						// setting it back to 0 marks them as restored.
						if (((int)column.bfy) < 0)
						{
							column.Width = column.bfy;
							column.bfy = (TWidth)0;
						}
					}
					// bcq is true only while these two calls run; the finally block clears it even
					// if either one throws.
					this.bcq = true;
					try
					{
						Unit.a(Handle, (uint)11, 1, 0);
						((Elrevia.Vcl.Controls.TWinControl)this.Owner).Invalidate();
					}
					finally
					{
						this.bcq = false;
					}
					if (this.Owner.ColumnsShowing() && this.Owner.HeaderAllocated())
					{
						Unit.a(this.Owner.bdr, (uint)11, 1, 0);
					}
				}
			}
		}
		// Constructors
		public TListItems(TCustomListView AOwner)
		{
			// Sets up the persistent base before storing the owner and creating the table that
			// GetItem reads.
			Elrevia.Vcl.Classes.TPersistentHelper.Create((System.MarshalByRefObject)this);
			this.bco = AOwner;
			this.FItemHashTable = new System.Collections.Hashtable();
		}
		// Destructors
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// The guard makes repeated Dispose calls harmless: rows are cleared and the table
				// freed only on the first call.
				Clear();
				Elrevia.Delphi.TObjectHelper.Free((object)this.FItemHashTable);
				Disposed_ = true;
			}
		}
		// Methods
		public TListItem Add()
		{
			return this.AddItem((TListItem)null, -1);
		}
		public TListItem AddItem(TListItem Item, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
		{
			TListItem item;
			// A null Item makes the owner create a new one through CreateListItem.
			if (((object)Item) == null)
			{
				item = this.Owner.CreateListItem();
			}
			else
			{
				item = Item;
			}
			// Any negative Index appends: Index becomes Count, the position after the last row.
			if (Index < 0)
			{
				Index = Count;
			}
			Elrevia.Vcl.CommCtrl.Unit.ListView_InsertItem(Handle, this.CreateItem(Index, item));
			return item;
		}
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			// Copying from another TListItems clears this list and then appends a copy of each
			// source item in order; any other source goes to the persistence helper.
			if (((object)Source) is TListItems)
			{
				Clear();
				TListItems source = ((object)Source) as TListItems;
				int count = source.Count;
				for (int index = 0; index < count; index++)
				{
					Add().Assign((System.MarshalByRefObject)source[index]);
				}
			}
			else
			{
				Elrevia.Vcl.Classes.TPersistentHelper.Assign((System.MarshalByRefObject)this, Source);
			}
		}
		public void BeginUpdate()
		{
			// Only the outermost BeginUpdate changes state, and nested calls only raise bcp.
			// Example: Begin, Begin, End, End enters the update state once and leaves it once.
			if (this.bcp == 0)
			{
				this.SetUpdateState(true);
			}
			this.bcp++;
		}
		public void Clear()
		{
			// Does nothing if the handle is not allocated.
			if (this.Owner.HandleAllocated())
			{
				Elrevia.Vcl.CommCtrl.Unit.ListView_DeleteAllItems(Handle);
			}
		}
		public void Delete(int Index)
		{
			// The item deletes itself. An index that yields no item gives null here, and calling
			// Delete on null throws.
			this[Index].Delete();
		}
		public void EndUpdate()
		{
			// bcp is lowered before the check, so each EndUpdate must pair with an earlier
			// BeginUpdate.
			this.bcp--;
			if (this.bcp == 0)
			{
				this.SetUpdateState(false);
			}
		}
		public int IndexOf(TListItem Value)
		{
			Elrevia.Vcl.CommCtrl.tagLVFINDINFO findInfo = default(Elrevia.Vcl.CommCtrl.tagLVFINDINFO);
			// Asks the control for the row whose lParam equals Value's hash code, searching from
			// the start. Value must not be null, since GetHashCode is called on it.
			findInfo.flags = (uint)1;
			findInfo.lParam = ((object)Value).GetHashCode();
			return Elrevia.Vcl.CommCtrl.Unit.ListView_FindItem(Handle, -1, findInfo);
		}
		public TListItem Insert(int Index)
		{
			// Inserts at Index through AddItem; a negative Index appends instead.
			return this.AddItem((TListItem)null, Index);
		}
		// Properties
		[Browsable(false)]
		public int Count
		{
			get
			{
				// Each read queries the native control; no count is kept here.
				return this.GetCount();
			}
			set
			{
				this.SetCount(value);
			}
		}
		[Browsable(false)]
		public uint Handle
		{
			[return: Elrevia.Vcl.Windows.HWND()]
			get
			{
				return this.GetHandle();
			}
		}
		[Browsable(false)]
		public TListItem this[int Index]
		{
			get
			{
				return this.GetItem(Index);
			}
			set
			{
				this.SetItem(Index, value);
			}
		}
		[Browsable(false)]
		public TCustomListView Owner
		{
			get
			{
				return this.bco;
			}
		}
		//Methods
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			// Defers to TPersistentHelper, as do GetOwner, GetNamePath and GetRootDesigner below.
			Elrevia.Vcl.Classes.TPersistentHelper.AssignTo((System.MarshalByRefObject)this, Dest);
		}
		void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Elrevia.Vcl.Classes.TPersistentHelper.GetOwner((System.MarshalByRefObject)this);
		}
		System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}
		public virtual string GetNamePath()
		{
			return Elrevia.Vcl.Classes.TPersistentHelper.GetNamePath((System.MarshalByRefObject)this);
		}
		public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
		{
			return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner((System.MarshalByRefObject)this);
		}
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free((object)this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType((object)this);
		}
		public static string ClassName(TListItems.mv Self)
		{
			// These static class methods cast Self to ClassReference and defer to TObjectHelper.
			return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}
		public static bool ClassNameIs(TListItems.mv Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TListItems.mv Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}
		public static System.Type ClassInfo(TListItems.mv Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}
		public static bool InheritsFrom(TListItems.mv Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}
		public static System.Reflection.MemberInfo MethodAddress(TListItems.mv Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}
		public static string MethodName(TListItems.mv Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress((object)this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch((object)this, ref Message);
		}
		static TListItems()
		{
			// Runs the ComCtrls Unit class constructor first, so its static state is ready before
			// TListItems is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
		}
		private static bool ItemDataChanged([System.Runtime.InteropServices.In] TListItems Items, [System.Runtime.InteropServices.In] ref cq Frame)
		{
			// Decides whether ItemData must be written by comparing this list with the filer's
			// ancestor.
			TListItems ancestor = (object)Frame.Filer.Ancestor as TListItems;
			bool changed;
			if (((object)ancestor) == null)
			{
				// With no TListItems ancestor, only a non-empty list counts as changed.
				changed = Items.Count > 0;
			}
			else
			{
				if (ancestor.Count != Items.Count)
				{
					changed = true;
				}
				else
				{
					changed = false;
					int count = Items.Count;
					for (int index = 0; index < count; index++)
					{
						// Items are compared pair by pair at the same index, and the loop stops at
						// the first unequal pair. Two empty lists give false.
						changed = !Items[index].IsEqual(ancestor[index]);
						if (changed)
						{
							break;
						}
					}
				}
			}
			return changed;
		}
		private static int StringByteLength([System.Runtime.InteropServices.In] string Value)
		{
			// Two bytes per UTF-16 character, capped at 510 to agree with the 255-character clamp
			// in WriteItemData. Example: 300 characters give 600, cut to 510.
			int length = (Value != null ? Value.Length : 0) << 1;
			if (length > 510)
			{
				length = 510;
			}
			return length;
		}
		// Nested Types
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[global::System.CLSCompliantAttribute(false)]
		public partial class mv : Elrevia.Delphi.ClassReference
		{
			public mv()
			{
				// Binds this class reference to the TListItems type.
				FInstanceTypeHandle = typeof(TListItems).TypeHandle;
			}
			public virtual object __n44d8890f883820620ec58307(TCustomListView AOwner)
			{
				// Creates a TListItems for the given owner through the class reference.
				return (object)new TListItems(AOwner);
			}
			static mv()
			{
				// Stores one mv instance in crr, then forces the TListItems static constructor to
				// run.
				crr = new global::Elrevia.Vcl.ComCtrls.TListItems.mv();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListItems).TypeHandle);
			}
		}
	}
}
