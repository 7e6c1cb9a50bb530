/*
 * Keeps the items of a list view in the native control itself. Adding, inserting, counting,
 * finding and clearing all go through CommCtrl calls on the owner's window handle. Each native
 * item carries its TListItem's hash code as lParam, which is how IndexOf finds it again. Streaming
 * reads two binary formats, a byte-string one under "Data" and a wide-string one under "ItemData",
 * and writes only the latter. Both formats store a fixed-size record per item, then
 * length-prefixed caption and sub-item texts, then a trailing block of 2-byte sub-item images.
 * BeginUpdate and EndUpdate share FUpdateCount so that only the outermost pair suspends sorting,
 * column auto-sizing and redraw.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Units;

using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public partial class TListItems : MarshalByRefObject, IDisposable, __neb70b04d85fa9a24b0641a1a
    {
        /// <summary>
        /// Class-reference object for TListItems, passed as Self to the static TObjectHelper
        /// wrappers below; its static constructor creates the shared instance bbo.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class ut : ClassReference
        {
            public ut()
                : base()
            {
                FInstanceTypeHandle = typeof(TListItems).TypeHandle;
            }
            static ut()
            {
                bbo = new ut();
                // Runs TListItems' static constructor, which in turn runs the ComCtrls unit's, so
                // touching the reference is enough to initialize both.
                RuntimeHelpers.RunClassConstructor(typeof(TListItems).TypeHandle);
            }

            /// <summary>
            /// Factory reached through the class reference; it builds a list for the given owner
            /// view with the public constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TCustomListView AOwner)
            {
                object Result = new TListItems(AOwner);
                return Result;
            }
        }
        /// <summary>
        /// Reads the "Data" format: a 4-byte size, then a 4-byte item count. Each item has a
        /// gh-sized record, then a one-byte length and that many caption bytes, then the same pair
        /// for each sub-item. A 2-byte image value for every sub-item of every item follows at the
        /// end. Existing items are cleared first, so the stream replaces the list rather than
        /// appending to it.
        /// </summary>
        internal void ReadData(TStream Stream)
        {
            Clear();
            byte[] LData1 = null;
            byte[] LData2 = null;
            int LSize = default(int), vCount = default(int);
            Stream.ReadBuffer(ref LSize, 4);
            Stream.ReadBuffer(ref vCount, 4);
            // Every record has the marshaled size of gh, so one buffer of that size is reused for
            // all items.
            int nSize = Marshal.SizeOf(typeof(gh));
            int Rslt = default(int);
            Array.Resize(ref LData1, Math.Max(nSize, 0));
            for (int I_ = 0; I_ < vCount; I_++)
            {
                Stream.ReadBuffer(LData1, nSize);
                TListItem LItem = this.Add();
                gh dstData = (gh)WinUtils.BytesToStructure(LData1, typeof(gh));
                LItem.ImageIndex = dstData.ImageIndex;
                LItem.OverlayIndex = dstData.OverlayIndex;
                LItem.StateIndex = dstData.StateIndex;
                // A stored zero leaves the item's Data untouched.
                if (dstData.Data != 0) {
                    LItem.Data = (object)dstData.Data;
                }
                // The length here is a single byte counting bytes, so a caption holds at most 255
                // bytes before StringOf turns it into text.
                Stream.ReadBuffer(ref Rslt, 1);
                Array.Resize(ref LData2, Math.Max(Rslt, 0));
                Stream.ReadBuffer(LData2, Rslt);
                LItem.Caption = Elrevia.Delphi.Units.System.StringOf(LData2);
                // SubItemCount from the record is the only thing that tells how many
                // length-prefixed strings follow the caption before the next record starts.
                int LCount = dstData.SubItemCount;
                for (int nIdx = 0; nIdx < LCount; nIdx++)
                {
                    Stream.ReadBuffer(ref Rslt, 1);
                    Array.Resize(ref LData2, Math.Max(Rslt, 0));
                    Stream.ReadBuffer(LData2, Rslt);
                    LItem.SubItems.Add(Elrevia.Delphi.Units.System.StringOf(LData2));
                }
            }
            // Images are a separate pass after all text, so every sub-item already exists. Items
            // and sub-items are walked in the order they were added, one 2-byte value each.
            int lTotal = Count;
            for (int I_ = 0; I_ < lTotal; I_++)
            {
                TListItem LItem = this[I_];
                int LCount = LItem.SubItems.Count;
                for (int nIdx = 0; nIdx < LCount; nIdx++)
                {
                    Stream.ReadBuffer(ref Rslt, 2);
                    LItem[nIdx] = Rslt;
                }
            }
        }
        /// <summary>
        /// Reads the "ItemData" format, whose first byte selects the record layout; an unknown byte
        /// returns right after Clear, leaving the list empty. Otherwise it follows ReadData, except
        /// texts are UTF-16 with the length byte counting characters, and some layouts carry a
        /// group ID.
        /// </summary>
        internal void ReadItemData(TStream Stream)
        {
            byte vType = default(byte);
            byte[] lVal = null, lSubVal = null;
            int lSize = default(int), nSize = default(int), lTmpSize = default(int);
            short lImage = default(short);
            Clear();
            Stream.ReadBuffer(ref vType, 1);
            aes LOSType = aes.idtDefault;
            Type LRecType = typeof(gi);
            // The record type depends on both the stored byte and this process's IntPtr.Size.
            // WriteItemData stores 3 in a 32-bit process and 4 in a 64-bit one, so reading back at
            // the same bitness picks gk. Reading 3 in a 64-bit process picks gl, and 4 in a 32-bit
            // one picks gm. Byte 1 read in a 64-bit process picks gh, byte 2 read in a 32-bit one
            // picks gj, and otherwise both stay on gi.
            switch (vType)
            {
                case 1:
                    if (IntPtr.Size == 8)
                    {
                        LOSType = aes.idt32bit;
                        LRecType = typeof(gh);
                    }
                    break;
                case 2:
                    if (IntPtr.Size == 4) {
                        LOSType = aes.idt64bit;
                        LRecType = typeof(gj);
                    }
                    break;
                case 3:
                    if (IntPtr.Size == 8)
                    {
                        LOSType = aes.idt232bit;
                        LRecType = typeof(gl);
                    }
                    else
                    {
                        LOSType = aes.idt2Default;
                        LRecType = typeof(gk);
                    }
                    break;
                case 4:
                    if (IntPtr.Size == 4)
                    {
                        LOSType = aes.idt264bit;
                        LRecType = typeof(gm);
                    }
                    else
                    {
                        LOSType = aes.idt2Default;
                        LRecType = typeof(gk);
                    }
                    break;
                default:
                    return;
            }
            Stream.ReadBuffer(ref lSize, 4);
            Stream.ReadBuffer(ref nSize, 4);
            // The per-item record size comes from the chosen type, so the layout implied by the
            // first byte fixes every later offset in the stream.
            int ast = Marshal.SizeOf(LRecType);
            Array.Resize(ref lVal, Math.Max(ast, 0));
            for (int I_ = 0; I_ < nSize; I_++)
            {
                Stream.ReadBuffer(lVal, ast);
                TListItem LItem = this.Add();
                object LVData = WinUtils.BytesToStructure(lVal, LRecType);
                int LSubCount;
                // Every branch copies the three image indexes and the sub-item count. Layouts
                // without a group ID set GroupID to -1. The gk and gi branches copy Data directly,
                // zero included.
                switch (LOSType)
                {
                    case aes.idt32bit:
                        {
                            gh LData = (gh)LVData;
                            LItem.ImageIndex = LData.ImageIndex;
                            LItem.OverlayIndex = LData.OverlayIndex;
                            LItem.StateIndex = LData.StateIndex;
                            LItem.GroupID = -1;
                            if (LData.Data != 0)
                            {
                                LItem.Data = (object)LData.Data;
                            }
                            LSubCount = LData.SubItemCount;
                            break;
                        }
                    case aes.idt64bit:
                        {
                            gj LData = (gj)LVData;
                            LItem.ImageIndex = LData.ImageIndex;
                            LItem.OverlayIndex = LData.OverlayIndex;
                            LItem.StateIndex = LData.StateIndex;
                            LItem.GroupID = -1;
                            if (LData.Data != 0)
                            {
                                LItem.Data = (object)LData.Data;
                            }
                            LSubCount = LData.SubItemCount;
                            break;
                        }
                    case aes.idt232bit:
                        {
                            gl LData = (gl)(LVData);
                            LItem.ImageIndex = LData.ImageIndex;
                            LItem.OverlayIndex = LData.OverlayIndex;
                            LItem.StateIndex = LData.StateIndex;
                            LItem.GroupID = LData.GroupID;
                            if (LData.Data != 0)
                            {
                                LItem.Data = (object)LData.Data;
                            }
                            LSubCount = LData.SubItemCount;
                            break;
                        }
                    case aes.idt264bit:
                        {
                            gm LData = (gm)(LVData);
                            LItem.ImageIndex = LData.ImageIndex;
                            LItem.OverlayIndex = LData.OverlayIndex;
                            LItem.StateIndex = LData.StateIndex;
                            LItem.GroupID = LData.GroupID;
                            if (LData.Data != 0)
                            {
                                LItem.Data = (object)LData.Data;
                            }

                            LSubCount = LData.SubItemCount;
                            break;
                        }
                    case aes.idt2Default:
                        {
                            gk LData = (gk)LVData;
                            LItem.ImageIndex = LData.ImageIndex;
                            LItem.OverlayIndex = LData.OverlayIndex;
                            LItem.StateIndex = LData.StateIndex;
                            LItem.GroupID = LData.GroupID;
                            LItem.Data = LData.Data;
                            LSubCount = LData.SubItemCount;
                            break;
                        }
                    case aes.idtDefault:
                    default:
                        {
                            gi LData = (gi)LVData;
                            LItem.ImageIndex = LData.ImageIndex;
                            LItem.OverlayIndex = LData.OverlayIndex;
                            LItem.StateIndex = LData.StateIndex;
                            LItem.GroupID = -1;
                            LItem.Data = LData.Data;
                            LSubCount = LData.SubItemCount;
                            break;
                        }
                }

                // One byte gives the character count, followed by twice that many bytes of UTF-16;
                // a count of 3 reads 6 bytes, and a count of 0 resizes to an empty buffer and
                // reads nothing.
                Stream.ReadBuffer(ref lTmpSize, 1);
                Array.Resize(ref lSubVal, Math.Max(lTmpSize << 1, 0));
                Stream.ReadBuffer(lSubVal, lSubVal != null ? lSubVal.Length : 0);
                LItem.Caption = Elrevia.Delphi.Units.System.WideStringOf(lSubVal);
                for (int nIdx = 0; nIdx < LSubCount; nIdx++)
                {
                    Stream.ReadBuffer(ref lTmpSize, 1);
                    Array.Resize(ref lSubVal, Math.Max(lTmpSize << 1, 0));
                    Stream.ReadBuffer(lSubVal, lSubVal != null ? lSubVal.Length : 0);
                    LItem.SubItems.Add(Elrevia.Delphi.Units.System.WideStringOf(lSubVal));
                }
            }
            // Same trailing image block as ReadData, read into a short so each value takes exactly
            // the 2 bytes written.
            int lCount = Count;
            for (int I_ = 0; I_ < lCount; I_++)
            {
                TListItem LItem = this[I_];
                int LSubCount = LItem.SubItems.Count;
                for (int nIdx = 0; nIdx < LSubCount; nIdx++)
                {
                    Stream.ReadBuffer(ref lImage, 2);
                    LItem[nIdx] = lImage;
                }
            }
        }
        /// <summary>
        /// Byte length of a string as UTF-16, capped at 510 to match the 255-character cap used
        /// when writing; null counts as 0. For example, 300 characters give 600, returned as 510.
        /// </summary>
        private static int CappedTextSize([In] string S)
        {
            int Rslt = (S?.Length ?? 0) << 1;
            if (Rslt > 510) {
                Rslt = 510;
            }
            return Rslt;
        }
        /// <summary>
        /// Writes the "ItemData" format read by ReadItemData: a layout byte, a 4-byte size total
        /// and the item count. Then come each item's gk record and capped texts, followed by the
        /// 2-byte sub-item images.
        /// </summary>
        internal void WriteItemData(TStream Stream)
        {
            int nSize = 0, ast, lCount;
            byte[] lVal, lSubVal;
            gk lTmp = default(gk);
            lCount = Count;
            // This first pass only computes the size total. Per item it adds the gi record size,
            // the text bytes, one length byte per string and two image bytes per sub-item. For
            // example, caption "Hi" (4+1) with one sub-item "ab" (4+1+2) adds 12 to the record
            // size.
            for (int nIdx = 0; nIdx < lCount; nIdx++)
            {
                int LItemSize = CappedTextSize(this[nIdx].Caption) + 1;
                int LSubCount = this[nIdx].SubItems.Count;
                for (int subItem = 0; subItem < LSubCount; subItem++)
                {
                    LItemSize = LItemSize + (CappedTextSize(this[nIdx].SubItems[subItem]) + 1);
                    LItemSize = LItemSize + 2;
                }
                nSize = nSize + (Marshal.SizeOf(typeof(gi)) + LItemSize);
            }
            // The layout byte records the writing process's bitness; ReadItemData combines it with
            // its own bitness to pick the record type.
            if (IntPtr.Size == 4) {
                Stream.WriteBuffer((sbyte)3, 1);
            }
            else {
                Stream.WriteBuffer((sbyte)4, 1);
            }
            Stream.WriteBuffer(nSize, 4);
            Stream.WriteBuffer(Count, 4);
            lCount = Count;
            for (int nIdx = 0; nIdx < lCount; nIdx++)
            {
                TListItem bq = this[nIdx];
                lTmp.ImageIndex = bq.ImageIndex;
                lTmp.OverlayIndex = bq.OverlayIndex;
                lTmp.StateIndex = bq.StateIndex;
                lTmp.Data = bq.Data;
                lTmp.GroupID = bq.GroupID;
                lTmp.SubItemCount = bq.SubItems.Count;
                lVal = WinUtils.StructureToBytes(lTmp);
                Stream.WriteBuffer(lVal, lVal != null? lVal.Length: 0);
                lSubVal = Elrevia.Delphi.Units.System.WideBytesOf(bq.Caption);
                string Tmp1 = bq.Caption;
                // Texts longer than 255 characters are truncated: the length byte holds the capped
                // count, and only that many characters (twice as many bytes) are taken from the
                // full byte array.
                ast = Tmp1?.Length ?? 0;
                if (ast > 255) {
                    ast = 255;
                }
                Stream.WriteBuffer(ast, 1);
                Stream.WriteBuffer(lSubVal, ast << 1);
                int LSubCount = bq.SubItems.Count;
                for (int subItem = 0; subItem < LSubCount; subItem++)
                {
                    lSubVal = Elrevia.Delphi.Units.System.WideBytesOf(bq.SubItems[subItem]);
                    string Tmp2 = bq.SubItems[subItem];
                    ast = Tmp2?.Length ?? 0;
                    if (ast > 255) {
                        ast = 255;
                    }
                    Stream.WriteBuffer(ast, 1);
                    Stream.WriteBuffer(lSubVal, ast << 1);
                }
            }
            // Images follow all texts, one 2-byte value per sub-item in item order, matching the
            // reading loops.
            lCount = Count;
            for (int nIdx = 0; nIdx < lCount; nIdx++)
            {
                TListItem bq = this[nIdx];
                int LSubCount = bq.SubItems.Count;
                for (int subItem = 0; subItem < LSubCount; subItem++)
                {
                    Stream.WriteBuffer((short)bq[subItem], 2);
                }
            }
        }
        /// <summary>
        /// Registers two binary properties after the base definitions. "Data" only has a reader, so
        /// streams in that format still load. "ItemData" is read and written, and written only when
        /// ItemDataChanged reports a difference from the ancestor.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            gn LLocals = default(gn);
            LLocals.Filer = Filer;
            TPersistentHelper.DefineProperties(this, LLocals.Filer);
            LLocals.Filer.DefineBinaryProperty("Data", new TStreamProc(ReadData), (TStreamProc)null, false);
            LLocals.Filer.DefineBinaryProperty("ItemData", new TStreamProc(ReadItemData), new TStreamProc(WriteItemData), ItemDataChanged(this, ref LLocals));
        }
        /// <summary>
        /// With no TListItems ancestor, the result is true whenever there are items, and a
        /// different count is enough for true. Otherwise items are compared in order up to the
        /// first unequal one. For example, with three items each and only item 1 differing, the
        /// loop stops at index 1 and returns true.
        /// </summary>
        private static bool ItemDataChanged([In] TListItems Self, [In] ref gn LLocals)
        {
            TListItems LItems = LLocals.Filer.Ancestor as TListItems;
            bool Rslt;
            if (LItems == null)
            {
                Rslt = Self.Count > 0;
            }
            else if (LItems.Count != Self.Count)
            {
                Rslt = true;
            }
            else
            {
                Rslt = false;
                int C_ = Self.Count;
                for (int I_ = 0; I_ < C_; I_++)
                {
                    Rslt = !Self[I_].IsEqual(LItems[I_]);
                    if (Rslt) {
                        break;
                    }
                }
            }
            return Rslt;
        }
        /// <summary>
        /// Routes the interface call to the virtual method so overrides take part.
        /// </summary>
        void __neb70b04d85fa9a24b0641a1a.DefineProperties(TFiler Filer)
        { // TPersistent
            this.DefineProperties(Filer);
        }
        /// <summary>
        /// Builds the native record for inserting at Index. The item's hash code goes into lParam,
        /// the same value IndexOf searches for, so the native item and its TListItem are linked
        /// only through that value.
        /// </summary>
        protected internal tagLVITEM CreateItem(int Index, TListItem ListItem)
        {
            tagLVITEM Result = default(tagLVITEM);
            Result.mask = 262;
            Result.iItem = Index;
            Result.iSubItem = 0;
            Result.iImage = -1; //I_IMAGECALLBACK;
            Result.iGroupId = -1; // I_GROUPIDCALLBACK;
            Result.lParam = (IntPtr)ListItem.GetHashCode();

            return Result;
        }
        /// <summary>
        /// Asks the native control for its item count; with no handle allocated it reports 0.
        /// </summary>
        protected internal int GetCount()
        {
            int Result;
            if (this.Owner.HandleAllocated())
            {
                Result = CommCtrl.ListView_GetItemCount(Handle);
            }
            else
            {
                Result = 0;
            }
            return Result;
        }
        [return: THandle]
        protected internal IntPtr GetHandle()
        {
            IntPtr Result = this.Owner.Handle;
            return Result;
        }
        /// <summary>
        /// Passes flag 1 only for a nonzero count; setting the count to 0 passes flag 0.
        /// </summary>
        protected internal void SetCount(int Value)
        {
            if (Value != 0)
            {
                CommCtrl.ListView_SetItemCountEx(Handle, Value, 1); // #define LVSICF_NOINVALIDATEALL 0x00000001
            }
            else
            {
                CommCtrl.ListView_SetItemCountEx(Handle, Value, 0);
            }
        }
        /// <summary>
        /// Copies Value into the existing item through Assign instead of replacing the object, so
        /// the native item and its lParam stay in place.
        /// </summary>
        protected internal void SetItem(int Index, TListItem Value)
        {
            this[Index].Assign(Value);
        }
        /// <summary>
        /// Only BeginUpdate and EndUpdate call this, at the outermost level, and the closing branch
        /// checks FUpdateCount again, so it does nothing while updates are still nested.
        /// </summary>
        protected internal void SetUpdateState(bool Updating)
        {
            TListColumn LColumn;
            int I_, C_;
            TListColumn lColumn2;
            if (Updating)
            {
                TCustomListView withVar = this.Owner;
                // The current sort type is kept in the owner's FSavedSort and sorting is set to
                // stNone until the closing branch restores it.
                withVar.FSavedSort = withVar.SortType;
                withVar.SortType = TSortType.stNone;
                C_ = this.Owner.Columns.Count;
                for (I_ = 0; I_ < C_; I_++)
                {
                    LColumn = this.Owner.Columns[I_];
                    // A negative WidthType is saved in FPrivateWidth while the column is pinned to
                    // its current width. The closing branch gives back every negative
                    // FPrivateWidth as the width and resets the field to 0.
                    if (LColumn.WidthType < 0)
                    {
                        LColumn.FPrivateWidth = LColumn.WidthType;
                        LColumn.FWidth = LColumn.Width;
                        LColumn.DoChange();
                    }
                }
                // Redraw is switched off for the list and, when a valid header is showing, for the
                // header too; the closing branch switches both back on the same way.
                Windows.SendMessage(Handle, 11 /* wm_SetReDraw */ , IntPtr.Zero, IntPtr.Zero);
                if (this.Owner.ColumnsShowing() && this.Owner.ValidHeaderHandle())
                {
                    Windows.SendMessage(this.Owner.FHeaderHandle, 11 /* wm_SetReDraw */ , IntPtr.Zero, IntPtr.Zero);
                }
            }
            else if (this.FUpdateCount == 0)
            {
                this.Owner.SortType = this.Owner.FSavedSort;
                C_ = this.Owner.Columns.Count;
                for (I_ = 0; I_ < C_; I_++)
                {
                    lColumn2 = this.Owner.Columns[I_];
                    if (lColumn2.FPrivateWidth < 0)
                    {
                        lColumn2.Width = lColumn2.FPrivateWidth;
                        lColumn2.FPrivateWidth = (TWidth)0;
                    }
                }
                // FNoRedraw is set only while redraw is re-enabled and the owner invalidated; the
                // finally block clears it even if either call throws.
                this.FNoRedraw = true;
                try
                {
                    Windows.SendMessage(Handle, 11 /* wm_SetReDraw */ , (IntPtr)1, IntPtr.Zero);
                    this.Owner.Invalidate();
                }
                finally
                {
                    this.FNoRedraw = false;
                }
                if (this.Owner.ColumnsShowing() && this.Owner.ValidHeaderHandle())
                {
                    Windows.SendMessage(this.Owner.FHeaderHandle, 11 /* wm_SetReDraw */ , (IntPtr)1, IntPtr.Zero);
                }
            }
        }
        /// <summary>
        /// A TListItems source clears this list and adds one item per source item, copied with
        /// TListItem.Assign. Any other source goes to the TPersistentHelper default.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TListItems)
            {
                this.Clear();
                TListItems LItems = Source as TListItems;
                int C_ = LItems.Count;
                for (int I_ = 0; I_ < C_; I_++)
                {
                    this.Add().Assign(LItems[I_]);
                }
            }
            else
            {
                TPersistentHelper.Assign(this, Source);
            }
        }
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        void __neb70b04d85fa9a24b0641a1a.AssignTo(MarshalByRefObject Dest)
        { // TPersistent
            this.AssignTo(Dest);
        }
        /// <summary>
        /// Stores the owner view, whose handle every native call here uses, and creates
        /// FItemHashTable, which Dispose frees.
        /// </summary>
        public TListItems(TCustomListView AOwner)
            : base()
        {
            TPersistentHelper.Create(this);
            this.FOwner = AOwner;
            this.FItemHashTable = new Hashtable();
        }
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }
        MarshalByRefObject __neb70b04d85fa9a24b0641a1a.GetOwner()
        { // TPersistent
            return this.GetOwner();
        }
        /// <summary>
        /// Disposed_ makes later calls do nothing; the first call clears the native items and frees
        /// the hash table.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                this.Clear();
                TObjectHelper.Free((object)this.FItemHashTable);
                this.Disposed_ = true;
            }
        }
        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        public void Free()
        {
            TObjectHelper.Free((object)this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType((object)this);
        }
        [TMethod(4)]
        public static string ClassName(TListItems.ut Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4)]
        public static bool ClassNameIs(TListItems.ut Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TListItems.ut Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4)]
        public static Type ClassInfo(TListItems.ut Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4)]
        public static bool InheritsFrom(TListItems.ut Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4)]
        public static MemberInfo MethodAddress(TListItems.ut Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4)]
        public static string MethodName(TListItems.ut Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress((object)this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch((object)this, ref Message);
        }
        /// <summary>
        /// SetUpdateState(true) runs before the counter rises, so only the first of nested calls
        /// changes the control. For example, Begin, Begin, End, End moves the count 1, 2, 1, 0, and
        /// only the first Begin and the last End touch the control.
        /// </summary>
        public void BeginUpdate()
        {
            if (this.FUpdateCount == 0)
            {
                this.SetUpdateState(true);
            }
            this.FUpdateCount = this.FUpdateCount + 1;
        }
        /// <summary>
        /// Items live in the native control, so clearing needs an allocated handle; without one
        /// nothing is deleted.
        /// </summary>
        public void Clear()
        {
            if (this.Owner.HandleAllocated())
            {
                CommCtrl.ListView_DeleteAllItems(Handle);
            }
        }
        /// <summary>
        /// Deletion goes through the item's own Delete.
        /// </summary>
        public void Delete(int Index)
        {
            this[Index].Delete();
        }
        /// <summary>
        /// The counter is lowered first, so SetUpdateState(false) sees zero only on the outermost
        /// call; each call should match an earlier BeginUpdate.
        /// </summary>
        public void EndUpdate()
        {
            this.FUpdateCount = this.FUpdateCount - 1;
            if (this.FUpdateCount == 0)
            {
                this.SetUpdateState(false);
            }
        }
        public TListItemsEnumerator GetEnumerator()
        {
            TListItemsEnumerator Result = new TListItemsEnumerator(this);
            return Result;
        }
        /// <summary>
        /// Searches from the start (-1) for the native item whose lParam equals Value's hash code,
        /// as stored by CreateItem; the native result is returned unchanged, -1 when nothing
        /// matches.
        /// </summary>
        public int IndexOf(TListItem Value)
        {
            int Result;
            tagLVFINDINFO FindInfo = default(tagLVFINDINFO);
            FindInfo.flags = 1; // LVFI_PARAM
            FindInfo.lParam = (IntPtr)Value.GetHashCode();
            Result = CommCtrl.ListView_FindItem(Handle, -1, FindInfo);
            return Result;
        }
        /// <summary>
        /// Inserts a new item at Index; a negative Index appends, as in AddItem.
        /// </summary>
        public TListItem Insert(int Index)
        {
            TListItem Result = AddItem(null, Index);
            return Result;
        }
        /// <summary>
        /// A null Item means a fresh item from the owner's CreateListItem, and a negative Index
        /// appends at Count. For example, with 5 items and Index -1, the item goes in at position
        /// 5.
        /// </summary>
        public TListItem AddItem(TListItem Item, [DefaultParameterValue(-1)]int Index)
        {
            TListItem Result;
            if (Item == null)
            {
                Result = Owner.CreateListItem();
            }
            else
            {
                Result = Item;
            }
            if (Index < 0)
            {
                Index = Count;
            }
            CommCtrl.ListView_InsertItem(Handle, CreateItem(Index, Result));
            return Result;
        }
        public TListItem Add()
        {
            TListItem Result = AddItem(null, -1);
            return Result;
        }
        /// <summary>
        /// Live value from the native control; setting it changes the native count through
        /// SetCount.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Count
        {
            get
            {
                int Result = GetCount();
                return Result;
            }
            set
            {
                SetCount(value);
            }
        }
        /// <summary>
        /// Reads go through GetItem; writes copy into the existing item via SetItem.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TListItem this[int Index]
        {
            get
            {
                TListItem Result = GetItem(Index);
                return Result;
            }
            set
            {
                SetItem(Index, value);
            }
        }
        /// <summary>
        /// Always the owner view's handle; the list keeps none of its own.
        /// </summary>
        [THandle]
        [System.ComponentModel.Browsable(false)]
        public IntPtr Handle
        {
            [return: THandle()]
            get
            {
                IntPtr Result = GetHandle();
                return Result;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public TCustomListView Owner
        {
            get
            {
                TCustomListView Result = this.FOwner;
                return Result;
            }
        }
        /// <summary>
        /// Runs the ComCtrls unit's static constructor before TListItems is first used.
        /// </summary>
        static TListItems()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.ComCtrls).TypeHandle);
        }
    }
}
