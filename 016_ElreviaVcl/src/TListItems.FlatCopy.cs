/*
 * Keeps a list view's items in the owner's native control and saves and loads them through the
 * filer. AddItem inserts a row into the owner's window tagged with the item's hash code. Count,
 * Clear and IndexOf query that window, so they depend on the owner having a handle.
 * DefineProperties registers two binary properties: the older Data layout is only read, by
 * ReadData, while ItemData is read by ReadItemData and written by WriteItemData whenever
 * ShouldStoreItemData says so. BeginUpdate and EndUpdate nest through FUpdateCount, and only the
 * outermost pair calls SetUpdateState to suspend and then restore sorting, automatic column widths
 * and drawing.
 */
using Elrevia.Delphi;



namespace Elrevia.Vcl {	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public partial class TListItems : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.IDelphiPersistent 	{
		/// <summary>
		/// Reads the older Data layout after clearing the list. The layout is a 4-byte size, a
		/// 4-byte item count, and then for each item a 32-bit record, a 1-byte caption length with
		/// that many single-byte characters, and one such length-prefixed string per sub item.
		/// After all items comes a block of 2-byte values, one per sub item, in item order.
		/// </summary>
		internal void ReadData(TStream Stream)
		{
			Clear();
			int dataSize = default;
			Stream.ReadBuffer(ref dataSize, 4);
			int itemCount = default;
			Stream.ReadBuffer(ref itemCount, 4);
			int recordSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(LegacyItemData32));
			int length = default;
			byte[] recordBuffer = null;
			byte[] textBuffer = null;
			System.Array.Resize(ref recordBuffer, recordSize);
			for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
			{
				Stream.ReadBuffer(recordBuffer, recordSize);
				TListItem item = Add();
				LegacyItemData32 itemData = (LegacyItemData32)Elrevia.Vcl.Units.WinUtils.BytesToStructure(recordBuffer, typeof(LegacyItemData32));
				item.ImageIndex = itemData.ImageIndex;
				item.OverlayIndex = itemData.OverlayIndex;
				item.StateIndex = itemData.StateIndex;
				// A zero Data value leaves item.Data unset rather than storing a boxed zero.
				if (itemData.Data != 0) {
					item.Data = (object)itemData.Data;
				}
				// The length prefix is a single byte, so a stored string holds at most 255
				// characters, and the buffer is resized to that length before each read.
				Stream.ReadBuffer(ref length, 1);
				System.Array.Resize(ref textBuffer, length);
				Stream.ReadBuffer(textBuffer, length);
				item.Caption = Elrevia.Delphi.Units.System.StringOf(textBuffer);
				int subItemCount = itemData.SubItemCount;
				for (int subItemIndex = 0; subItemIndex < subItemCount; subItemIndex++)
				{
					Stream.ReadBuffer(ref length, 1);
					System.Array.Resize(ref textBuffer, length);
					Stream.ReadBuffer(textBuffer, length);
					item.SubItems.Add(Elrevia.Delphi.Units.System.StringOf(textBuffer));
				}
			}
			// The trailing block can only be read once every item exists, because its size is the
			// total number of sub items just built; each 2-byte value is stored through the item's
			// indexer by sub item position.
			int count = Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				TListItem item = this[itemIndex];
				int subItemCount = item.SubItems.Count;
				for (int subItemIndex = 0; subItemIndex < subItemCount; subItemIndex++)
				{
					Stream.ReadBuffer(ref length, 2);
					item[subItemIndex] = length;
				}
			}
		}
		
		/// <summary>
		/// Reads the layout that WriteItemData produces, after clearing the list. The version byte
		/// records the pointer size of the writing process. Version 1 read in a 64-bit process uses
		/// the 32-bit record, version 2 read in a 32-bit process uses the 64-bit record, and a
		/// version matching the current size uses the default record. Any other version returns
		/// right after the version byte, leaving the list empty.
		/// </summary>
		internal void ReadItemData(TStream Stream)
		{
			byte version = default;
			Clear();
			Stream.ReadBuffer(ref version, 1);
			ItemDataFormat format = ItemDataFormat.idtDefault;
			System.Type recordType = typeof(LegacyItemDataDefault);
			// For example, a stream written by a 32-bit process starts with 1; read in a 64-bit
			// process, IntPtr.Size is 8, so format becomes idt32bit and recordType becomes
			// LegacyItemData32.
			switch (version)
			{
				case 1:
					if (System.IntPtr.Size == 8) { format = ItemDataFormat.idt32bit; recordType = typeof(LegacyItemData32); }
					break;
				case 2:
					if (System.IntPtr.Size == 4) { format = ItemDataFormat.idt64bit; recordType = typeof(LegacyItemData64); }
					break;
				default:
					return;
			}
			int dataSize = default, itemCount = default, length = default;
			Stream.ReadBuffer(ref dataSize, 4);
			Stream.ReadBuffer(ref itemCount, 4);
			int recordSize = System.Runtime.InteropServices.Marshal.SizeOf(recordType);
			byte[] recordBuffer = null;
			byte[] textBuffer = null;
			System.Array.Resize(ref recordBuffer, recordSize);
			for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
			{
				Stream.ReadBuffer(recordBuffer, recordSize);
				TListItem item = Add();
				// The record is decoded once with recordType and cast again in the switch on
				// format, so the two must always be chosen together.
				object record = Elrevia.Vcl.Units.WinUtils.BytesToStructure(recordBuffer, recordType);
				int subItemCount;
				switch (format)
				{
					// As in ReadData, a zero Data leaves item.Data unset in the 32- and 64-bit
					// cases, while the default record assigns Data as it is.
					case ItemDataFormat.idt32bit:
						LegacyItemData32 data32 = (LegacyItemData32)record;
						item.ImageIndex = data32.ImageIndex;
						item.OverlayIndex = data32.OverlayIndex;
						item.StateIndex = data32.StateIndex;
						if (data32.Data != 0) { item.Data = (object)data32.Data; }
						subItemCount = data32.SubItemCount;
						break;
					case ItemDataFormat.idt64bit:
						LegacyItemData64 data64 = (LegacyItemData64)record;
						item.ImageIndex = data64.ImageIndex;
						item.OverlayIndex = data64.OverlayIndex;
						item.StateIndex = data64.StateIndex;
						if (data64.Data != 0L) { item.Data = (object)data64.Data; }
						subItemCount = data64.SubItemCount;
						break;
					default:
						LegacyItemDataDefault dataDefault = (LegacyItemDataDefault)record;
						item.ImageIndex = dataDefault.ImageIndex;
						item.OverlayIndex = dataDefault.OverlayIndex;
						item.StateIndex = dataDefault.StateIndex;
						item.Data = dataDefault.Data;
						subItemCount = dataDefault.SubItemCount;
						break;
				}
				// Here the length counts two-byte characters, so a length of 3 reads 6 bytes,
				// matching the length * 2 bytes that WriteItemData writes.
				Stream.ReadBuffer(ref length, 1);
				System.Array.Resize(ref textBuffer, length * 2);
				Stream.ReadBuffer(textBuffer, textBuffer.Length);
				item.Caption = Elrevia.Delphi.Units.System.WideStringOf(textBuffer);
				for (int subItemIndex = 0; subItemIndex < subItemCount; subItemIndex++)
				{
					Stream.ReadBuffer(ref length, 1);
					System.Array.Resize(ref textBuffer, length * 2);
					Stream.ReadBuffer(textBuffer, textBuffer.Length);
					item.SubItems.Add(Elrevia.Delphi.Units.System.WideStringOf(textBuffer));
				}
			}
			// The sub item values follow all items in the order WriteItemData emits them, and each
			// is read as a 16-bit short.
			short imageIndex = default;
			int count = Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				TListItem item = this[itemIndex];
				int subItemCount = item.SubItems.Count;
				for (int subItemIndex = 0; subItemIndex < subItemCount; subItemIndex++)
				{
					Stream.ReadBuffer(ref imageIndex, 2);
					item[subItemIndex] = imageIndex;
				}
			}
		}
		
		/// <summary>
		/// Writes a version byte of 1 in a 32-bit process and 2 in a 64-bit one, then the computed
		/// total size, the item count, each item's default record with its caption and sub items,
		/// and finally one 2-byte value per sub item. Each string is cut to 255 characters and
		/// stored as a length byte followed by two bytes per character.
		/// </summary>
		internal void WriteItemData(TStream Stream)
		{
			LegacyItemDataDefault itemData = default;
			int dataSize = 0;
			int count = Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				// The size pass mirrors the write pass. Each string costs its stored bytes plus
				// one length byte, and each sub item adds two more for its trailing value. For a
				// 2-character caption and one 3-character sub item, textSize is 4 + 1 + 6 + 1 + 2
				// = 14, which is added to the record size.
				int textSize = GetStoredTextSize(this[itemIndex].Caption) + 1;
				int subItemCount = this[itemIndex].SubItems.Count;
				for (int subItemIndex = 0; subItemIndex < subItemCount; subItemIndex++)
				{
					textSize += GetStoredTextSize(this[itemIndex].SubItems.get_Strings(subItemIndex)) + 1; textSize += 2;
				}
				dataSize += System.Runtime.InteropServices.Marshal.SizeOf(typeof(LegacyItemDataDefault)) + textSize;
			}
			if (System.IntPtr.Size == 4)
			{
				Stream.WriteBuffer((sbyte) 1 , 1 );
			}
			else
			{
				Stream.WriteBuffer((sbyte) 2 , 1 );
			}
			Stream.WriteBuffer(dataSize, 4);
			Stream.WriteBuffer(Count, 4);
			count = Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				TListItem item = this[itemIndex];
				itemData.ImageIndex = item.ImageIndex; itemData.OverlayIndex = item.OverlayIndex; itemData.StateIndex = item.StateIndex; itemData.Data = item.Data; itemData.SubItemCount = item.SubItems.Count;
				byte[] recordBytes = Elrevia.Vcl.Units.WinUtils.StructureToBytes((object)itemData);
				Stream.WriteBuffer( recordBytes , (recordBytes != null) ? recordBytes.Length : 0 );
				// Only the first length characters are written, so a 300-character caption is
				// stored as length 255 followed by 510 bytes, matching the cap in
				// GetStoredTextSize.
				byte[] textBytes = Elrevia.Delphi.Units.System.WideBytesOf(item.Caption);
				string caption = item.Caption;
				int length = ((caption != null) ? caption.Length : 0);
				if (length > 255) { length = 255; }
				Stream.WriteBuffer(length, 1);
				Stream.WriteBuffer( textBytes , length * 2 );
				int subItemCount = item.SubItems.Count;
				for (int subItemIndex = 0; subItemIndex < subItemCount; subItemIndex++)
				{
					textBytes = Elrevia.Delphi.Units.System.WideBytesOf(item.SubItems.get_Strings(subItemIndex));
					string subItem = item.SubItems.get_Strings(subItemIndex);
					length = ((subItem != null) ? subItem.Length : 0);
					if (length > 255) { length = 255; }
					Stream.WriteBuffer(length, 1);
					Stream.WriteBuffer( textBytes , length * 2 );
				}
			}
			count = Count;
			for (int itemIndex = 0; itemIndex < count; itemIndex++)
			{
				TListItem item = this[itemIndex];
				int subItemCount = item.SubItems.Count;
				for (int subItemIndex = 0; subItemIndex < subItemCount; subItemIndex++)
				{
					// Each sub item's value is narrowed to a short, which is why ReadItemData
					// reads these values back as 2 bytes.
					Stream.WriteBuffer((short) item[subItemIndex] , 2 );
				}
			}
		}
		
		/// <summary>
		/// Data gets a reader only, so older streams still load but are never written in that
		/// layout again. ItemData is both read and written, with its store flag taken from
		/// ShouldStoreItemData.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			FilerContext context; context.Filer = Filer; TPersistentHelper.DefineProperties(this, context.Filer); context.Filer.DefineBinaryProperty("Data", new TStreamProc(ReadData), (TStreamProc) null, false); context.Filer.DefineBinaryProperty("ItemData", new TStreamProc(ReadItemData), new TStreamProc(WriteItemData), ShouldStoreItemData(this, ref context));
		}
		void IDelphiPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
		
		/// <summary>
		/// Builds the native row for AddItem from the given position, sub item 0, image -1, and the
		/// list item's hash code as lParam. IndexOf searches on that same lParam value, so a change
		/// to what goes into lParam here must be matched there.
		/// </summary>
		protected internal tagLVITEM CreateItem(int Index, TListItem ListItem)
		{
			tagLVITEM lvItem = default;
			lvItem.mask = 6u;
			lvItem.iItem = Index;
			lvItem.iSubItem = 0;
			lvItem.iImage = -1;
			lvItem.lParam = THandleHelper.op_Implicit(ListItem.GetHashCode());
			return lvItem;
		}
		
		/// <summary>
		/// Returns zero while the owner has no window handle, since the rows live only in the
		/// native control.
		/// </summary>
		protected internal int GetCount()
		{
			int result;
			if (Owner.HandleAllocated())
			{
				result = Elrevia.Vcl.Units.CommCtrl.ListView_GetItemCount(Handle);
			}
			else
			{
				result = 0;
			}
			return result;
		}
		
		[return: THandle]
		protected internal nint GetHandle()
		{
			nint handle = Owner.Handle;
			return handle;
		}
		
		/// <summary>
		/// Passes 1 as the third argument for a non-zero count and 0 when the count is set to zero.
		/// </summary>
		protected internal void SetCount(int Value)
		{
			if (Value != 0)
			{
				Elrevia.Vcl.Units.CommCtrl.ListView_SetItemCountEx(Handle, Value, 1u);
			}
			else
			{
				Elrevia.Vcl.Units.CommCtrl.ListView_SetItemCountEx(Handle, Value, 0u);
			}
		}
		
		protected internal void SetItem(int Index, TListItem Value)
		{
			this[Index].Assign(Value);
		}
		
		/// <summary>
		/// Called by BeginUpdate before the first increment and by EndUpdate after the last
		/// decrement. On entry it saves the owner's sort type and turns sorting off, keeps any
		/// column whose WidthType is negative, and sends message 11 with zero to the list and, when
		/// columns show, to the header. On exit it restores the sort, reapplies saved widths and
		/// resets them to 0, then sends message 11 with 1 and invalidates.
		/// </summary>
		protected internal void SetUpdateState(bool Updating)
		{
			if (Updating)
			{
				TCustomListView listView = Owner; listView.FSavedSort = listView.SortType; listView.SortType = TSortType.stNone;
				int columnCount = Owner.Columns.Count;
				for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
				{
					TListColumn column = Owner.Columns[columnIndex];
					// A negative width type is kept in FPrivateWidth along with the current width,
					// and DoChange is raised so the column holds that fixed width while updates
					// are suspended.
					if ((int)column.WidthType < 0)
					{
						column.FPrivateWidth = column.WidthType; column.FWidth = column.Width; column.DoChange();
					}
				}
				Elrevia.Vcl.Units.Windows.SendMessage(Handle, 11u, System.IntPtr.Zero, System.IntPtr.Zero);
				if (Owner.ColumnsShowing() && Owner.ValidHeaderHandle())
				{
					Elrevia.Vcl.Units.Windows.SendMessage(Owner.FHeaderHandle, 11u, System.IntPtr.Zero, System.IntPtr.Zero);
				}
			}
			else
			if (FUpdateCount == 0)
			{
				Owner.SortType = Owner.FSavedSort;
				int columnCount = Owner.Columns.Count;
				for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
				{
					TListColumn column = Owner.Columns[columnIndex];
					if ((int)column.FPrivateWidth < 0)
					{
						column.Width = column.FPrivateWidth; column.FPrivateWidth = (TWidth) 0;
					}
				}
				// FNoRedraw is set only while the redraw message and Invalidate run, and the
				// finally block clears it even if either one throws.
				FNoRedraw = true;
				try {
					Elrevia.Vcl.Units.Windows.SendMessage(Handle, 11u, (nint) ((byte) 1) , System.IntPtr.Zero);
					((TWinControl)Owner).Invalidate();
				}
				finally {
					FNoRedraw = false;
				}
				if (Owner.ColumnsShowing() && Owner.ValidHeaderHandle())
				{
					Elrevia.Vcl.Units.Windows.SendMessage(Owner.FHeaderHandle, 11u, (nint) ((byte) 1) , System.IntPtr.Zero);
				}
			}
		}
		
		/// <summary>
		/// The owner is fixed here; Owner has no setter, and Count, Clear and Handle all go through
		/// it.
		/// </summary>
		public TListItems(TCustomListView AOwner)
		{
			TPersistentHelper.Create(this); FOwner = AOwner; FItemHashTable = new System.Collections.Hashtable();
		}
		
		/// <summary>
		/// Disposed_ makes every call after the first do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Clear(); TObjectHelper.Free(FItemHashTable); Disposed_ = true;
			}
		}
		
		public TListItem Add()
		{
			TListItem item = AddItem(null, -1);
			return item;
		}
		
		/// <summary>
		/// A null Item lets the owner create the item, and a negative Index appends at the current
		/// Count; with 5 rows, an Index of -1 becomes 5.
		/// </summary>
		public TListItem AddItem(TListItem Item, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
		{
			TListItem listItem;
			if (Item == null)
			{
				listItem = Owner.CreateListItem();
			}
			else
			{
				listItem = Item;
			}
			if (Index < 0)
			{
				Index = Count;
			}
			Elrevia.Vcl.Units.CommCtrl.ListView_InsertItem(Handle, CreateItem(Index, listItem));
			return listItem;
		}
		
		/// <summary>
		/// Copying from another TListItems clears this list and adds one new item per source item,
		/// assigning each in order; any other source goes to the shared persistent helper.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			if ((object) Source is TListItems)
			{
				Clear();
				TListItems sourceItems = (object) Source as TListItems;
				int count = sourceItems.Count;
				for (int index = 0; index < count; index++)
				{
					Add().Assign(sourceItems[index]);
				}
			}
			else
			{
				TPersistentHelper.Assign(this, Source);
			}
		}
		
		/// <summary>
		/// Only the call that raises FUpdateCount from zero suspends updating, so Begin, Begin,
		/// End, End calls SetUpdateState once in each direction.
		/// </summary>
		public void BeginUpdate()
		{
			if (FUpdateCount == 0)
			{
				SetUpdateState(true);
			}
			FUpdateCount++;
		}
		
		/// <summary>
		/// Does nothing while the owner has no window handle.
		/// </summary>
		public void Clear()
		{
			if (Owner.HandleAllocated())
			{
				Elrevia.Vcl.Units.CommCtrl.ListView_DeleteAllItems(Handle);
			}
		}
		
		public void Delete(int Index)
		{
			this[Index].Delete();
		}
		
		public void EndUpdate()
		{
			FUpdateCount--;
			if (FUpdateCount == 0)
			{
				SetUpdateState(false);
			}
		}
		
		public TListItemsEnumerator GetEnumerator()
		{
			TListItemsEnumerator enumerator = new TListItemsEnumerator(this);
			return enumerator;
		}
		
		/// <summary>
		/// Searches from the start (-1) for the row whose lParam equals the value's hash code, as
		/// set in CreateItem, and returns the native control's index for that row.
		/// </summary>
		public int IndexOf(TListItem Value)
		{
			int index;
			tagLVFINDINFO findInfo = default;
			findInfo.flags = 1u;
			findInfo.lParam = THandleHelper.op_Implicit(Value.GetHashCode());
			index = Elrevia.Vcl.Units.CommCtrl.ListView_FindItem(Handle, -1, findInfo);
			return index;
		}
		
		public TListItem Insert(int Index)
		{
			TListItem item = AddItem(null, Index);
			return item;
		}
		
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				int count = GetCount();
				return count;
			}
			set
			{
				SetCount(value);
			}
		}
		
		[THandle]
		[System.ComponentModel.Browsable(false)]
		public nint Handle
		{
			[return: THandle]
			get
			{
				nint handle = GetHandle();
				return handle;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TListItem this[int Index]
		{
			get
			{
				TListItem item = GetItem(Index);
				return item;
			}
			set
			{
				SetItem(Index, value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TCustomListView Owner
		{
			get
			{
				TCustomListView owner = FOwner;
				return owner;
			}
			
		}
		
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		void IDelphiPersistent.AssignTo(System.MarshalByRefObject Dest) { AssignTo(Dest); }
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		System.MarshalByRefObject IDelphiPersistent.GetOwner() { return GetOwner(); }
		
		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void
		Free()
		{
			
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassInfoHandle))]
		public Elrevia.Delphi.ClassInfoHandle
		ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Each static Class method takes the metaclass as Self and passes it to TObjectHelper as a
		/// ClassInfoHandle.
		/// </summary>
		[TMethod(4)]
		public static string
		ClassName(TListItems.ListItemsMetaclass Self)
		{
			return TObjectHelper.ClassName((ClassInfoHandle) Self);
		}
		
		[TMethod(4)]
		public static bool
		ClassNameIs(TListItems.ListItemsMetaclass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassInfoHandle) Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassInfoHandle))]
		public static Elrevia.Delphi.ClassInfoHandle
		ClassParent(TListItems.ListItemsMetaclass Self)
		{
			return TObjectHelper.ClassParent((ClassInfoHandle) Self);
		}
		
		[TMethod(4)]
		public static System.Type
		ClassInfo(TListItems.ListItemsMetaclass Self)
		{
			return TObjectHelper.ClassInfo((ClassInfoHandle) Self);
		}
		
		[TMethod(4)]
		public static bool
		InheritsFrom(TListItems.ListItemsMetaclass Self, Elrevia.Delphi.ClassInfoHandle AClass)
		{
			return TObjectHelper.InheritsFrom((ClassInfoHandle) Self, AClass);
		}
		
		[TMethod(4)]
		public static System.Reflection.MemberInfo
		MethodAddress(TListItems.ListItemsMetaclass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassInfoHandle) Self, AName);
		}
		
		[TMethod(4)]
		public static string
		MethodName(TListItems.ListItemsMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassInfoHandle) Self, ACode);
		}
		
		public object
		FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void
		Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the ComCtrls unit's static constructor before TListItems is first used.
		/// </summary>
		static TListItems()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls) . TypeHandle);
		}
		/// <summary>
		/// Decides whether ItemData is written. Without an ancestor, it is stored when the list has
		/// any items. With an ancestor, a different count stores it; otherwise items are compared
		/// pairwise with IsEqual up to the first difference. For example, three items against an
		/// ancestor of three where only the second differs stops at index 1 with true.
		/// </summary>
		private static bool ShouldStoreItemData([System.Runtime.InteropServices.In] TListItems items, [System.Runtime.InteropServices.In] ref FilerContext context)
		{
			TListItems ancestor = (object)context.Filer.Ancestor as TListItems; bool result;
			if (ancestor == null)
			{
				result = items.Count > 0;
			}
			else
			if (ancestor.Count != items.Count)
			{
				result = true;
			}
			else
			{
				result = false;
				int count = items.Count;
				for (int index = 0; index < count; index++)
				{
					result = !items[index].IsEqual(ancestor[index]);
					if (result)
					{
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Counts two bytes per character and caps the result at 510 to match the 255-character cut
		/// in WriteItemData; null counts as zero.
		/// </summary>
		private static int GetStoredTextSize([System.Runtime.InteropServices.In] string S)
		{
			int size = ((S != null) ? S.Length : 0) * 2;
			if (size > 510)
			{
				size = 510;
			}
			return size;
		}
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ListItemsMetaclass : ClassInfoHandle 		{
			/// <summary>
			/// Binds this metaclass to the TListItems type handle.
			/// </summary>
			public ListItemsMetaclass() { FInstanceTypeHandle = typeof(TListItems).TypeHandle; }
			/// <summary>
			/// Creates the shared instance and then runs the TListItems static constructor, so the
			/// unit's static constructor has also run.
			/// </summary>
			static ListItemsMetaclass()
			{
				SharedInstance = new TListItems.ListItemsMetaclass(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListItems) . TypeHandle);
			}
			/// <summary>
			/// Creates a list bound to the given owner through the public constructor.
			/// </summary>
			public virtual object
			CreateInstance(TCustomListView AOwner)
			{
				object instance = new TListItems(AOwner);
				return instance;
			}
		}
	}
}
