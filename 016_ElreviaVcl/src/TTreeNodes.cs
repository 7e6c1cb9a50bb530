/*
 * Keeps the nodes of a tree-view control in step with the native control's items, and handles
 * adding, reading, writing and looking them up. Every insertion goes through AddNode, which calls
 * AddItem to create the native item and stores the new node in FNodeHashTable under the item
 * handle. AddItem also writes that handle into the item's lParam, so GetNode can get back from any
 * native handle to its node. Node data is streamed as a one-byte format tag and a top-level count,
 * followed by each top-level node. Callers that change many items can bracket the work with
 * BeginUpdate and EndUpdate so redrawing is suspended only once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
using Windows = Elrevia.Vcl.Units.Windows;
using Messages = Elrevia.Vcl.Units.Messages;
using ComCtrls = Elrevia.Vcl.Units.ComCtrls;
using CommCtrl = Elrevia.Vcl.Units.CommCtrl;
using ComStrs = Elrevia.Vcl.Units.ComStrs;
using ImgList = Elrevia.Vcl.Units.ImgList;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TTreeNodes : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.__IDynamic
	{
		/// <summary>
		/// Called with the parent of a new node; that parent is marked as having children and
		/// repainted. A null parent, meaning a top-level insert, needs neither.
		/// </summary>
		internal void AddedNode(TTreeNode Value) {
			if (Value != null) {
				Value.HasChildren = true;
				Repaint(Value);
			}
		}

		[return: THandle]
		internal IntPtr GetHandle() {
			IntPtr result = default(IntPtr);
			// Casts FOwner to TWinControl, so every call that uses Handle depends on the owner
			// being a windowed control.
			result = ((TWinControl) FOwner).Handle;
			return result;
		}

		internal void ReadData(TStream Stream) {
			TTreeNode Node = null;
			int i = 0;
			int t2 = 0;
			int Count = 0;
			bool OldState = false;
			// The update bracket is used only when a native handle already exists, and the same
			// flag decides whether EndUpdate is called in the finally block.
			OldState = ((TWinControl) FOwner).HandleAllocated();
			if (OldState) {
				BeginUpdate();
			}

			// While FReading is set, AddNode skips Owner.Added, because the node is still empty;
			// the loop below calls Added itself once the node's data has been read.
			FReading = true;
			try {
				Clear();
				TNodeInfo32 Info = default(TNodeInfo32);
				Stream.ReadBuffer(ref Count, sizeof(int /*LongInt*/));
				t2 = 0;
				// The count is turned into a countdown that runs the body exactly Count times. For
				// example, Count 3 gives TempVar2 2, then 3, then 2, 1, 0, which is three passes;
				// a Count of zero or less adds nothing.
				int TempVar2 = Count - 1;
				i = t2;
				if (TempVar2 >= i) {
					TempVar2++;
					do {
						// Each record becomes a new last top-level node; Node.ReadData then fills
						// it from the stream.
						Node = Add(null, "");
						Node.ReadData(Stream, Info);
						((this)).Owner.Added(Node);
						--TempVar2;
					} while (!(TempVar2 == 0));
				}
			}
			finally {
				FReading = false;
				if (OldState) {
					EndUpdate();
				}
			}
		}

		internal void ReadNodeData(TStream Stream) {
			byte DataType = 0;
			int Count = 0;
			TTreeNode Node = null;
			int t4 = 0;
			int i = 0;
			TNodeDataType StreamNodeDataType = TNodeDataType.ndt232bit;
			bool OldState = false;
			OldState = ((TWinControl) FOwner).HandleAllocated();
			if (OldState) {
				BeginUpdate();
			}

			FReading = true;
			try {
				Clear();
				// The leading tag byte records how the stream was written, and the tag together
				// with this process's pointer size chooses how Node.ReadNodeData decodes it.
				Stream.ReadBuffer(ref DataType, sizeof(byte));
				// Tag 1 read by a 32-bit process, or tag 2 read by a 64-bit process, keeps
				// ndtDefault.
				StreamNodeDataType = TNodeDataType.ndtDefault;
				switch (DataType) {
					case 1: 
						{
							if (IntPtr.Size == 8) {
								StreamNodeDataType = TNodeDataType.ndt32bit;
							}

							break;
						}

					case 2: 
						{
							if (IntPtr.Size == 4) {
								StreamNodeDataType = TNodeDataType.ndt64bit;
							}

							break;
						}

					case 3: 
						{
							if (IntPtr.Size == 8) {
								StreamNodeDataType = TNodeDataType.ndt232bit;
							}
							else {
								StreamNodeDataType = TNodeDataType.ndtDefault2;
							}

							break;
						}

					case 4: 
						{
							if (IntPtr.Size == 4) {
								// Example: a tag of 4, which WriteNodeData writes in a 64-bit
								// process, read in a 32-bit process gives ndt264bit; read in a
								// 64-bit process it gives ndtDefault2.
								StreamNodeDataType = TNodeDataType.ndt264bit;
							}
							else {
								StreamNodeDataType = TNodeDataType.ndtDefault2;
							}

							break;
						}

					default: 
						{
							// An unknown tag stops reading here. The finally block still runs, so
							// the tree is left cleared and empty.
							return;
						}

				}
				Stream.ReadBuffer(ref Count, sizeof(int /*LongInt*/));
				t4 = 0;
				// Runs once per top-level record, using the same countdown as ReadData.
				int TempVar4 = Count - 1;
				i = t4;
				if (TempVar4 >= i) {
					TempVar4++;
					do {
						Node = Add(null, "");
						Node.ReadNodeData(Stream, StreamNodeDataType);
						((this)).Owner.Added(Node);
						--TempVar4;
					} while (!(TempVar4 == 0));
				}
			}
			finally {
				FReading = false;
				if (OldState) {
					EndUpdate();
				}
			}
		}

		internal void Repaint(TTreeNode Node) {
			// Skipped while an update is pending, because EndUpdate refreshes the whole control
			// anyway.
			if (FUpdateCount < 1) {
				// A hidden node has no row on screen, so the nearest visible ancestor is
				// invalidated in its place; if no ancestor is visible, nothing is repainted.
				while ((Node != null) && (!((Node).IsVisible))) {
					Node = (Node).Parent;
				}

				if (Node != null) {
					TRect ItemRect = default(TRect);
					ItemRect = (Node).DisplayRect(false);
					// Queues a repaint of just that row, with the erase flag set to a nonzero
					// value.
					Windows.InvalidateRect(((TWinControl) FOwner).Handle, ref ItemRect, unchecked((LongBool) (-1)));
				}
			}
		}

		internal void WriteNodeData(TStream Stream) {
			TTreeNode Node = null;
			int Count = 0;
			// Only top-level siblings are counted here. The Count property returns the control's
			// total number of items instead.
			Node = GetFirstNode();
			while (Node != null) {
				Count++;
				Node = Node.getNextSibling();
			}

			byte DataType = 0;
			// Writes tag 3 from a 32-bit process and tag 4 from a 64-bit process; ReadNodeData
			// reads either one in a process of the same size as ndtDefault2.
			if (IntPtr.Size == 4) {
				DataType = 3;
			}
			else {
				DataType = 4;
			}

			Stream.WriteBuffer(DataType, sizeof(byte));
			Stream.WriteBuffer(Count, sizeof(int /*LongInt*/));
			Node = GetFirstNode();
			while (Node != null) {
				Node.WriteNodeData(Stream);
				Node = Node.getNextSibling();
			}
		}

		internal void ClearCache() {
			FNodeCache.CacheNode = null;
		}

		internal void WriteExpandedState(TStream Stream) {
			TTreeNode Node = null;
			bool Value = false;
			int Size = 0;
			// sizeof(bool) is 1 in C#, so this byte total is also the number of entries.
			// ReadExpandedState reads it back as a count; for example, 5 nodes give a header of 5
			// followed by five one-byte flags.
			Size = sizeof(bool) * (this).Count;
			Stream.WriteBuffer(Size, sizeof(int /*LongInt*/));
			Node = (this).GetFirstNode();
			while ((Node != null)) {
				Value = ((Node).Expanded);
				Stream.WriteBuffer(Value, sizeof(bool));
				// GetNext walks every node depth-first, not only the top-level ones, which matches
				// the total item count used for the header.
				Node = Node.GetNext();
			}
		}

		internal void ReadExpandedState(TStream Stream) {
			int Count = 0;
			TTreeNode Node = null;
			int i = 0;
			byte Value = 0;
			// A stream with nothing left to read leaves every node's expanded state as it is.
			if (Stream.Position < Stream.Size) {
				Stream.ReadBuffer(ref Count, sizeof(int /*LongInt*/));
				// Stops at whichever runs out first, the stored count or the nodes, so a stream
				// and a tree of different sizes never index past either one.
				for (i = 0, Node = (this).GetFirstNode(); (i < Count) && ((Node) != null); (i)++, Node = (Node).GetNext()) {
					Stream.ReadBuffer(ref Value, sizeof(bool));
					Node.Expanded = Value != 0;
				}
			}
		}

		[return: THandle]
		protected internal IntPtr AddItem([THandle] IntPtr Parent, [THandle] IntPtr Target, [In] tagTVITEM Item, TAddMode AddMode) {
			IntPtr result = default(IntPtr);
			// The node cache is dropped before the item set changes.
			ClearCache();
			tagTVINSERTSTRUCT InsertRec = new tagTVINSERTSTRUCT();
			InsertRec.hParent = Parent;
			switch (AddMode) {
				case TAddMode.taAddFirst: 
					{
						// AddNode's naInsert case falls back to taAddFirst when the target has no
						// previous sibling.
						InsertRec.hInsertAfter = THandleHelper.op_Implicit(-65535);
						break;
					}

				case TAddMode.taAdd: 
					{
						InsertRec.hInsertAfter = THandleHelper.op_Implicit(-65534);
						break;
					}

				case TAddMode.taInsert: 
					{
						// With taInsert the new item goes after Target, which AddNode sets to the
						// previous sibling's handle.
						InsertRec.hInsertAfter = Target;
						break;
					}

				default: 
					{
						// Any other mode leaves hInsertAfter at its zero default.
						break;
					}

			}
			InsertRec.item = Item;
			((this).FOwner).FChangeTimer.Enabled = false;
			result = CommCtrl.TreeView_InsertItem(this.Handle, InsertRec);
			tagTVITEM tIUpd = new tagTVITEM();
			// Second step: the new item's lParam is set to its own handle. GetNode reads lParam
			// and uses it as the key that AddNode stores in FNodeHashTable, so without this
			// lookups from a handle would fail.
			tIUpd.mask = unchecked((uint) CommCtrl.TVIF_PARAM);
			tIUpd.hItem = result;
			tIUpd.lParam = result;
			CommCtrl.TreeView_SetItem(this.Handle, tIUpd);
			return result;
		}

		protected internal virtual void DefineProperties(TFiler Filer) {
			hc _hc = new hc();
			_hc.Filer = Filer;
			TPersistentHelper.DefineProperties(this, _hc.Filer);
			// "Data" has no writer, so it is only ever loaded; saving always uses "NodeData",
			// which is written only when IsNodeDataStored says it differs from the ancestor.
			_hc.Filer.DefineBinaryProperty("Data", new TStreamProc(ReadData), ((TStreamProc) null), false);
			_hc.Filer.DefineBinaryProperty("NodeData", new TStreamProc(ReadNodeData), new TStreamProc(WriteNodeData), IsNodeDataStored(this, ref _hc));
		}

		void Elrevia.Vcl.__IDynamic.DefineProperties(TFiler Filer) {
			DefineProperties(Filer);
		}

		protected internal tagTVITEM CreateItem(TTreeNode Node) {
			(Node).FInTree = true;
			tagTVITEM result = new tagTVITEM();
			result.mask = unchecked((uint) (CommCtrl.TVIF_TEXT | CommCtrl.TVIF_IMAGE | CommCtrl.TVIF_PARAM | CommCtrl.TVIF_SELECTEDIMAGE));
			result.pszText = ((IntPtr) (-1));
			result.iImage = -1;
			result.iSelectedImage = -1;
			return result;
		}

		protected internal int GetCount() {
			int result = default(int);
			if (((TWinControl) FOwner).HandleAllocated()) {
				// The control's total item count, nested items included; with no native handle it
				// is 0 instead.
				result = (int) CommCtrl.TreeView_GetCount(this.Handle);
			}
			else {
				result = 0;
			}

			return result;
		}

		protected internal void SetItem(int Index, TTreeNode Value) {
			TTreeNode Node = null;
			Node = (this).GetNodeFromIndex(Index);
			Node.Assign(Value);
		}

		protected internal void SetUpdateState(bool Updating) {
			// Redraw is turned off when an update starts and on again when it ends; re-enabling is
			// followed by a full Refresh so that changes made while drawing was off appear.
			Windows.SendMessage(this.Handle, Messages.WM_SETREDRAW, THandleHelper.op_Implicit(!Updating ? 1 : 0), IntPtr.Zero);
			if (!Updating) {
				((TWinControl) FOwner).Refresh();
			}
		}

		protected internal bool Reading {
			get {
				bool result = default(bool);
				result = FReading;
				return result;
			}
		}

		public TTreeNodes(TCustomTreeView AOwner) {
			TPersistentHelper.Create(this);
			FOwner = AOwner;
			FNodeHashTable = new Hashtable();
		}

		public virtual void Dispose() {
			// Disposed_ makes a second call do nothing. The native items are cleared before the
			// hash table is freed.
			if (!Disposed_) {
				Clear();
				TObjectHelper.Free(FNodeHashTable);
				FNodeHashTable = null;
				Disposed_ = true;
			}
		}

		public TTreeNode AddChildFirst(TTreeNode Parent, [In] string S) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Parent, S, null, TNodeAttachMode.naAddChildFirst);
			return result;
		}

		public TTreeNode AddChild(TTreeNode Parent, [In] string S) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Parent, S, null, TNodeAttachMode.naAddChild);
			return result;
		}

		public TTreeNode AddChildObjectFirst(TTreeNode Parent, [In] string S, object Ptr) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Parent, S, Ptr, TNodeAttachMode.naAddChildFirst);
			return result;
		}

		public TTreeNode AddChildObject(TTreeNode Parent, [In] string S, object Ptr) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Parent, S, Ptr, TNodeAttachMode.naAddChild);
			return result;
		}

		public TTreeNode AddObjectFirst(TTreeNode Sibling, [In] string S, object Ptr) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Sibling, S, Ptr, TNodeAttachMode.naAddFirst);
			return result;
		}

		public TTreeNode AddObject(TTreeNode Sibling, [In] string S, object Ptr) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Sibling, S, Ptr, TNodeAttachMode.naAdd);
			return result;
		}

		public TTreeNode AddNode(TTreeNode Node, TTreeNode Relative, [In] string S, object Ptr, TNodeAttachMode Method) {
			TTreeNode result = default(TTreeNode);
			// A null Node makes the owner create a new one; otherwise the caller's node is
			// attached. In both cases it is freed if insertion fails.
			if (Node == null) {
				result = ((TCustomTreeView) FOwner).CreateNode();
			}
			else {
				result = Node;
			}

			try {
				IntPtr ParentNode = default(IntPtr);
				IntPtr PrevNode = default(IntPtr);
				TAddMode AddMode = default(TAddMode);
				TTreeNode ParentTreeNode = null;
				ParentNode = IntPtr.Zero;
				PrevNode = IntPtr.Zero;
				ParentTreeNode = null;
				// The default add mode for each attach method comes from a lookup table. With a
				// null Relative that mode is used at the top level, because ParentNode stays zero.
				AddMode = gz.cAddMode[(byte) Method];
				if (!(Relative == null)) {
					switch (Method) {
						case TNodeAttachMode.naAddChildFirst: 
						case TNodeAttachMode.naAddChild: 

						{
							// The child modes use Relative itself as the parent.
							ParentTreeNode = Relative;
							ParentNode = (ParentTreeNode).ItemId;
							break;
						}

						case TNodeAttachMode.naAdd: 
						case TNodeAttachMode.naAddFirst: 

						{
							// The sibling modes use Relative's parent; a top-level Relative leaves
							// ParentNode zero.
							ParentTreeNode = (Relative).Parent;
							if (!(ParentTreeNode == null)) {
								ParentNode = ParentTreeNode.ItemId;
							}

							break;
						}

						case TNodeAttachMode.naInsert: 
						{
							ParentTreeNode = (Relative).Parent;
							if (!(ParentTreeNode == null)) {
								ParentNode = ParentTreeNode.ItemId;
							}

							// To insert before Relative, the new item goes after Relative's
							// previous sibling. Example: with siblings A, B and C, inserting at C
							// places the new item after B; inserting at A, which has no previous
							// sibling, switches to taAddFirst.
							Relative = (Relative).getPrevSibling();
							if (!(Relative == null)) {
								PrevNode = (Relative).ItemId;
							}
							else {
								AddMode = TAddMode.taAddFirst;
							}

							break;
						}

						default: 
						{
							break;
						}

					}
				}

				result.Data = Ptr;
				(result).Text = S;
				// ParentNode is reused to hold the new item handle; zero means the control refused
				// the insert.
				ParentNode = AddItem(ParentNode, PrevNode, CreateItem(result), AddMode);
				if (ParentNode == IntPtr.Zero) {
					throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComStrs), "Elrevia.Vcl.ComStrs:sInsertError"));
				}

				result.FItemId = ParentNode;
				// Hashtable.Add throws on a key that is already present; like any failure in this
				// block, that frees the node and rethrows the exception.
				FNodeHashTable.Add(ParentNode, result);
				// Redraw is re-enabled for the first node added when no update bracket is open.
				if (((FUpdateCount == 0) && ((result).IsFirstNode()))) {
					Windows.SendMessage(this.Handle, Messages.WM_SETREDRAW, THandleHelper.op_Implicit((byte) 1), IntPtr.Zero);
				}

				AddedNode(ParentTreeNode);
				// While streaming in, the notification is left to ReadData or ReadNodeData, which
				// send it after the node's contents are loaded.
				if (!Reading) {
					((this)).Owner.Added(result);
				}
			}
			catch (Exception) {
				(result).Free();
				throw;
			}
			return result;
		}

		public TTreeNode AddFirst(TTreeNode Sibling, [In] string S) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Sibling, S, null, TNodeAttachMode.naAddFirst);
			return result;
		}

		public TTreeNode Add(TTreeNode Sibling, [In] string S) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Sibling, S, null, TNodeAttachMode.naAdd);
			return result;
		}

		public bool AlphaSort(bool ARecurse = false) {
			bool result = default(bool);
			result = FOwner.AlphaSort(ARecurse);
			return result;
		}

		public virtual void Assign(System.MarshalByRefObject Source) {
			TMemoryStream Stream = null;
			ClearCache();
			if (Source is TTreeNodes) {
				TTreeNodes Src = null;
				Src = (Source as TTreeNodes);
				Clear();
				Stream = new TMemoryStream();
				try {
					// A copy is made by streaming the source's nodes into memory and reading them
					// back. The stream must be rewound in between, or ReadNodeData would start at
					// its end.
					Src.WriteNodeData(Stream);
					((TStream) Stream).Position = 0;
					ReadNodeData(Stream);
				}
				finally {
					((TStream) Stream).Free();
				}
			}
			else {
				TPersistentHelper.Assign(this, Source);
			}
		}

		public void BeginUpdate() {
			// Calls nest, and only the outermost pair switches redraw. For example, Begin, Begin,
			// End, End sends WM_SETREDRAW off once and on once, with a Refresh after the last End.
			if (FUpdateCount == 0) {
				SetUpdateState(true);
			}

			FUpdateCount += 1;
		}

		public void Clear() {
			bool Assigned = false;
			Assigned = ((TWinControl) FOwner).HandleAllocated();
			// The update bracket is used only if the handle exists before clearing; the second
			// check protects the call that deletes the native items.
			if (Assigned) {
				BeginUpdate();
			}

			try {
				ClearCache();
				if (((TWinControl) FOwner).HandleAllocated()) {
					CommCtrl.TreeView_DeleteAllItems(((TWinControl) FOwner).Handle);
				}
			}
			finally {
				if (Assigned) {
					EndUpdate();
				}
			}
		}

		public void Delete(TTreeNode Node) {
			(Node).Delete();
		}

		public void EndUpdate() {
			FUpdateCount -= 1;
			if (FUpdateCount == 0) {
				SetUpdateState(false);
			}
		}

		public TTreeNode GetFirstNode() {
			TTreeNode result = default(TTreeNode);
			// GetNode returns null when the control can't return the item for the root handle.
			result = (this).GetNode(CommCtrl.TreeView_GetRoot(this.Handle));
			return result;
		}

		public TTreeNodesEnumerator GetEnumerator() {
			TTreeNodesEnumerator result = default(TTreeNodesEnumerator);
			result = new TTreeNodesEnumerator(this);
			return result;
		}

		public TTreeNode GetNode([THandle] IntPtr ItemId) {
			TTreeNode result = default(TTreeNode);
			tagTVITEM TVItem = new tagTVITEM();
			TVItem.hItem = ItemId;
			TVItem.mask = unchecked((uint) CommCtrl.TVIF_PARAM);
			if (CommCtrl.TreeView_GetItem(this.Handle, ref TVItem) != (LongBool) 0) {
				// Looks up the node stored under the item's lParam; a key that isn't in the table
				// gives null.
				result = (FNodeHashTable[TVItem.lParam] as TTreeNode);
			}
			else {
				result = null;
			}

			return result;
		}

		public TTreeNode Insert(TTreeNode Sibling, [In] string S) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Sibling, S, null, TNodeAttachMode.naInsert);
			return result;
		}

		public TTreeNode InsertObject(TTreeNode Sibling, [In] string S, object Ptr) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(null, Sibling, S, Ptr, TNodeAttachMode.naInsert);
			return result;
		}

		public TTreeNode InsertNode(TTreeNode Node, TTreeNode Sibling, [In] string S, object Ptr) {
			TTreeNode result = default(TTreeNode);
			result = AddNode(Node, Sibling, S, Ptr, TNodeAttachMode.naInsert);
			return result;
		}

		public bool CustomSort(TTVCompareProc SortProc, [Variant] object Data, bool ARecurse = false) {
			bool result = default(bool);
			result = FOwner.CustomSort(SortProc, Data, ARecurse);
			return result;
		}

		[Browsable(false)]
		public int Count {
			get {
				int result = default(int);
				result = GetCount();
				return result;
			}
		}

		[THandle]
		[Browsable(false)]
		public IntPtr Handle {
			[return: THandle]
			get {
				IntPtr result = default(IntPtr);
				result = GetHandle();
				return result;
			}
		}

		[Browsable(false)]
		public TTreeNode this[int Index] {
			get {
				TTreeNode result = default(TTreeNode);
				result = GetNodeFromIndex(Index);
				return result;
			}
		}

		[Browsable(false)]
		public TCustomTreeView Owner {
			get {
				TCustomTreeView result = default(TCustomTreeView);
				result = FOwner;
				return result;
			}
		}

		protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo(this, Dest);
		}

		void __IDynamic.AssignTo(System.MarshalByRefObject Dest) {
			AssignTo(Dest);
		}

		protected internal virtual System.MarshalByRefObject GetOwner() {
			System.MarshalByRefObject result = default(System.MarshalByRefObject);
			result = TPersistentHelper.GetOwner(this);
			return result;
		}

		System.MarshalByRefObject __IDynamic.GetOwner() {
			System.MarshalByRefObject result = default(System.MarshalByRefObject);
			result = GetOwner();
			return result;
		}

		public virtual string GetNamePath() {
			string result = default(string);
			result = TPersistentHelper.GetNamePath(this);
			return result;
		}

		public virtual IDesignerNotify GetRootDesigner() {
			IDesignerNotify result = null;
			result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__TClass))]
		public __TClass ClassType() {
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static members forward class-level queries for TTreeNodesMeta to TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TTreeNodesMeta Self) {
			string result = default(string);
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TTreeNodesMeta Self, [In] string Name) {
			bool result = default(bool);
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(__TClass))]
		public static __TClass ClassParent(TTreeNodesMeta Self) {
			__TClass result = default(__TClass);
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethod(4u)]
		public static Type ClassInfo(TTreeNodesMeta Self) {
			Type result = null;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TTreeNodesMeta Self, __TClass AClass) {
			bool result = default(bool);
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TTreeNodesMeta Self, [In] string AName) {
			MemberInfo result = null;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethod(4u)]
		public static string MethodName(TTreeNodesMeta Self, MemberInfo ACode) {
			string result = default(string);
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName) {
			object result = null;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TTreeNodes() {
			// Runs the ComCtrls class constructor before TTreeNodes is first used.
			RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
		}

		private static bool IsNodeDataStored([In] TTreeNodes Self, [In] ref hc _hc) {
			bool result = default(bool);
			TTreeNodes Ancestor = null;
			int i = 0;
			// With no ancestor, node data is stored only if there are nodes. With an ancestor, it
			// is stored when the item counts differ or when any item at the same index differs.
			// Example: both trees have 3 items and item 1 differs, so the loop returns true at i =
			// 1.
			Ancestor = (_hc.Filer.Ancestor as TTreeNodes);
			if (Ancestor == null) {
				result = Self.Count > 0;
			}
			else if (Ancestor.Count != Self.Count) {
				result = true;
			}
			else {
				result = false;
				int Last = Self.Count - 1;
				for (i = 0; i <= Last; i++) {
					result = !Self[i].IsEqual(Ancestor[i]);
					if (result) {
						break;
					}
				}
			}

			return result;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TTreeNodesMeta : __TClass
		{
			public TTreeNodesMeta() {
				FInstanceTypeHandle = typeof(TTreeNodes).TypeHandle;
			}

			static TTreeNodesMeta() {
				// Creates the shared metaclass instance and makes sure TTreeNodes' own static
				// setup has run.
				bcr = new TTreeNodes.TTreeNodesMeta();
				RuntimeHelpers.RunClassConstructor(typeof(TTreeNodes).TypeHandle);
			}

			public virtual object Create(TCustomTreeView AOwner) {
				object result = default(object);
				// Builds a new node collection bound to the given tree-view owner.
				result = new TTreeNodes(AOwner);
				return result;
			}
		}
	}
}
