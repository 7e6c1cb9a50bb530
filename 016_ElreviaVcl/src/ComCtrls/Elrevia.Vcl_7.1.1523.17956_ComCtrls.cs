/*
 * Holds the icon-layout options, the column collection and the work-area collection of a list
 * view, and pushes every change back to the owning TCustomListView. TIconOptions recreates the
 * owner's window whenever one of its three settings actually changes. TListColumns rebuilds all
 * native columns from the collection when the owner has a window handle, and does so again after
 * each Add. TWorkAreas gathers every area's rectangle and sends the whole set to the control on
 * any change, then repaints. Each static constructor runs the unit's class constructor, and each
 * nested meta class records its instance type and runs that type's static constructor.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TIconOptions : MarshalByRefObject, IPersistentHelper
    {
        /// <summary>
        /// The list view that owns these options. It is set once in the constructor, cannot be
        /// null, and is the target of every RecreateWnd call.
        /// </summary>
        private TCustomListView FOwner;
        private TIconArrangement FArrangement;
        private bool FAutoArrange;
        private bool FWrapText;

        /// <summary>
        /// The new value is compared with the getter, so assigning the current value costs nothing.
        /// The field is written before RecreateWnd, so anything that reads Arrangement while the
        /// window is rebuilt sees the new value.
        /// </summary>
        internal void SetArrangement(TIconArrangement value)
        {
            if (value != Arrangement)
            {
                FArrangement = value;
                FOwner.RecreateWnd();
            }
        }

        /// <summary>
        /// Follows the same rule as SetArrangement: the window is recreated only on a real change,
        /// and only after the field is stored.
        /// </summary>
        internal void SetAutoArrange(bool value)
        {
            if (value != AutoArrange)
            {
                FAutoArrange = value;
                FOwner.RecreateWnd();
            }
        }

        /// <summary>
        /// Follows the same rule again: the value is stored first, then the owner's window is
        /// recreated, but only when the value differs.
        /// </summary>
        internal void SetWrapText(bool value)
        {
            if (value != WrapText)
            {
                FWrapText = value;
                FOwner.RecreateWnd();
            }
        }

        public TIconOptions(TCustomListView AOwner)
        {
            TPersistentHelper.Create(this);
            // The owner is checked before any property is assigned, because each setter below may
            // call RecreateWnd on FOwner.
            if (AOwner == null)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sInvalidOwner"));
            }

            FOwner = AOwner;
            // These go through the setters with FOwner already set. WrapText starts as false, so
            // setting it to true triggers RecreateWnd. AutoArrange is already false, so that line
            // does nothing.
            Arrangement = TIconArrangement.iaTop;
            AutoArrange = false;
            WrapText = true;
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public TIconArrangement Arrangement { get => FArrangement; set => SetArrangement(value); }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool AutoArrange { get => FAutoArrange; set => SetAutoArrange(value); }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool WrapText { get => FWrapText; set => SetWrapText(value); }

        /// <summary>
        /// The explicit interface members forward to these virtual ones, so an override in a
        /// subclass is still reached through IPersistentHelper.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);

        void IPersistentHelper.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);

        protected internal virtual void DefineProperties(TFiler Filer) => TPersistentHelper.DefineProperties(this, Filer);

        void IPersistentHelper.DefineProperties(TFiler Filer) => DefineProperties(Filer);

        protected internal virtual MarshalByRefObject GetOwner() => TPersistentHelper.GetOwner(this);

        MarshalByRefObject IPersistentHelper.GetOwner() => GetOwner();

        public virtual void Assign(MarshalByRefObject Source) => TPersistentHelper.Assign(this, Source);

        public virtual string GetNamePath() => TPersistentHelper.GetNamePath(this);

        public virtual IDesignerNotify GetRootDesigner() => TPersistentHelper.GetRootDesigner(this);

        /// <summary>
        /// The object-level helpers forward unchanged to TObjectHelper, either with this or with
        /// the given meta instance.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(mx Self) => TObjectHelper.ClassName(Self);

        public static bool ClassNameIs(mx Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(mx Self) => TObjectHelper.ClassParent(Self);

        public static Type ClassInfo(mx Self) => TObjectHelper.ClassInfo(Self);

        public static bool InheritsFrom(mx Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        public static MemberInfo MethodAddress(mx Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

        public static string MethodName(mx Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Runs the unit's class constructor before any TIconOptions member is used.
        /// </summary>
        static TIconOptions()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class mx : ClassReference
        {
            public mx() => FInstanceTypeHandle = typeof(TIconOptions).TypeHandle;

            /// <summary>
            /// Stores a single instance in crt, then forces TIconOptions's own static constructor
            /// to run.
            /// </summary>
            static mx()
            {
                crt = new mx();
                RuntimeHelpers.RunClassConstructor(typeof(TIconOptions).TypeHandle);
            }

            /// <summary>
            /// Builds a TIconOptions for the given owner, so a null owner throws here as well.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TCustomListView AOwner) => new TIconOptions(AOwner);
        }
    }

    public partial class TListColumns : TCollection
    {
        private TCustomListView FOwner;

        internal TListColumn GetColumn(int index) => GetItem(index) as TListColumn;

        internal void SetColumn(int index, TListColumn value) => SetItem(index, value);

        /// <summary>
        /// Nothing happens until the owner has a window handle. BeginUpdate and EndUpdate sit in
        /// try/finally, so the update count stays balanced even if a native call throws.
        /// </summary>
        internal void RebuildColumns()
        {
            if (Owner().HandleAllocated())
            {
                BeginUpdate();
                try
                {
                    // Columns are deleted from last to first because each deletion shifts the
                    // later columns down. With Count 3, indices 2, 1 and 0 are removed, and none
                    // is skipped.
                    for (int index = base.Count - 1; index >= 0; index--)
                    {
                        CommCtrl.Unit.ListView_DeleteColumn(Owner().Handle, index);
                    }

                    // One struct is reused for every column; mask, fmt and cx are reassigned on
                    // each pass, so no value carries over from the previous column.
                    tagLVCOLUMN lvColumn = default(tagLVCOLUMN);
                    for (int index = 0; index < base.Count; index++)
                    {
                        TListColumn tListColumn = this[index];
                        lvColumn.mask = 3u;
                        lvColumn.fmt = 0;
                        lvColumn.cx = (int)tListColumn.d;
                        CommCtrl.Unit.ListView_InsertColumn(Owner().Handle, index, lvColumn);
                        // The index just used for insertion is written back onto the item before
                        // UpdateColumns refreshes the rest of each column's state.
                        tListColumn.bfz = index;
                    }

                    Owner().UpdateColumns();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        protected override MarshalByRefObject GetOwner() => FOwner;

        /// <summary>
        /// A non-null item refreshes only that column by its index. A null item means the whole
        /// collection changed, so every column is refreshed.
        /// </summary>
        protected override void Update(TCollectionItem Item)
        {
            if (Item != null)
            {
                Owner().UpdateColumn(Item.Index);
                return;
            }

            Owner().UpdateColumns();
        }

        public TListColumns(TCustomListView AOwner)
            : base(TListColumn.mz.crv)
        {
            FOwner = AOwner;
        }

        /// <summary>
        /// The new item is returned whether or not a rebuild ran. Without a handle, RebuildColumns
        /// does nothing.
        /// </summary>
        public TListColumn Add()
        {
            TListColumn tListColumn = base.Add() as TListColumn;
            RebuildColumns();
            return tListColumn;
        }

        public TCustomListView Owner() => FOwner;

        [IndexerName("Items")]
        [Browsable(false)]
        public TListColumn this[int Index] { get => GetColumn(Index); set => SetColumn(Index, value); }

        static TListColumns()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class my : TCollection.MetaTCollection
        {
            /// <summary>
            /// Records TListColumns as the instance type and the TCollection meta instance as its
            /// parent.
            /// </summary>
            public my()
            {
                FInstanceTypeHandle = typeof(TListColumns).TypeHandle;
                FClassParent = TCollection.MetaTCollection.Instance;
            }

            static my()
            {
                cru = new my();
                RuntimeHelpers.RunClassConstructor(typeof(TListColumns).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307(TCustomListView AOwner) => new TListColumns(AOwner);
        }
    }

    public partial class TWorkAreas : TOwnedCollection
    {
        internal TWorkArea GetWorkArea(int index) => GetItem(index) as TWorkArea;

        /// <summary>
        /// After the item is replaced, all areas are resent, not just the changed one.
        /// </summary>
        internal void SetWorkArea(int index, [In] TWorkArea value)
        {
            SetItem(index, value);
            Update(null);
        }

        protected internal void Changed() => Update(null);

        /// <summary>
        /// Item is ignored, and every rectangle is collected and sent in one call. With Count 0, an
        /// empty array and a count of 0 are sent. The owner is cast with as and then dereferenced,
        /// so it must be a TCustomListView.
        /// </summary>
        protected override void Update(TCollectionItem Item)
        {
            TCustomListView tCustomListView = GetOwner() as TCustomListView;
            TRect[] rects = new TRect[System.Math.Max(Count, 0)];
            for (int index = 0; index < Count; index++)
            {
                rects[index] = this[index].Rect;
            }

            CommCtrl.Unit.ListView_SetWorkAreas(tCustomListView.Handle, Count, rects);
            tCustomListView.Invalidate();
        }

        public TWorkArea Add() => base.Add() as TWorkArea;

        /// <summary>
        /// The item is freed first, so Changed resends only the areas that remain.
        /// </summary>
        public void Delete(int Index)
        {
            this[Index].Free();
            Changed();
        }

        /// <summary>
        /// Unlike Delete, Insert calls no Changed of its own.
        /// </summary>
        public TWorkArea Insert(int Index) => base.Insert(Index) as TWorkArea;

        [IndexerName("Items")]
        [Browsable(false)]
        public TWorkArea this[int Index] { get => GetWorkArea(Index); [param: In] set => SetWorkArea(Index, value); }

        static TWorkAreas()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TWorkAreas(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass)
            : base(AOwner, ItemClass)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class nb : TOwnedCollection.MetaTOwnedCollection
        {
            /// <summary>
            /// Records TWorkAreas as the instance type and the TOwnedCollection meta instance as
            /// its parent.
            /// </summary>
            public nb()
            {
                FInstanceTypeHandle = typeof(TWorkAreas).TypeHandle;
                FClassParent = TOwnedCollection.MetaTOwnedCollection.Instance;
            }

            static nb()
            {
                crx = new nb();
                RuntimeHelpers.RunClassConstructor(typeof(TWorkAreas).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) => new TWorkAreas(AOwner, ItemClass);
        }
    }

    [StructLayout(LayoutKind.Auto)]
    internal partial struct TLVCompareWrapper
    {
        /// <summary>
        /// Runs the unit's class constructor before the struct is first used.
        /// </summary>
        static TLVCompareWrapper()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
