namespace Elrevia.Vcl.ComCtrls { using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysConst;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
public partial class TListItem : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.Classes.IPersistentHelper {
    /// <summary>
    /// The native check state is read only when the control holds its own items and has a window
    /// handle. Otherwise the cached FChecked value is returned.
    /// </summary>
    internal bool GetChecked() { TCustomListView LOwner;
        LOwner = this.Owner.Owner;
        if ( ( ! LOwner.OwnerData ) && LOwner.HandleAllocated() )
            return Elrevia.Vcl.CommCtrl.Unit.ListView_GetCheckState( LOwner.Handle, this.Index ) != 0;
        else
            return this.FChecked;
    }
    [return: HWND]
    internal uint GetHandle() => this.ListView.Handle;
    /// <summary>
    /// In owner-data mode the item is not in the Owner list, so its stored index is used instead.
    /// </summary>
    internal int GetIndex() { 
        if ( this.Owner.Owner.OwnerData )
            return this.FIndex;
        else
            return this.Owner.IndexOf( this );
    }
    internal TCustomListView GetListView() => this.Owner.Owner;
    internal int GetLeft() => this.Position.X;
    /// <summary>
    /// StateKind values 0 to 4 map to cut, drop-highlight, focused, selected and glow. Any other
    /// value gives a mask of 0, so the item reads as not set.
    /// </summary>
    internal bool GetState(int StateKind) { int LMask;
        switch (StateKind) {
            case 0 :
                LMask = /* LVIS_CUT */ 4;
                break;
            case 1 :
                LMask = /* LVIS_DROPHILITED */ 8;
                break;
            case 2 :
                LMask = /* LVIS_FOCUSED */ 1;
                break;
            case 3 :
                LMask = /* LVIS_SELECTED */ 2;
                break;
            case 4 :
                LMask = /* LVIS_GLOW */ 32;
                break;
            default :
                LMask = 0;
                break;
        }
        return ( Elrevia.Vcl.CommCtrl.Unit.ListView_GetItemState(this.Handle, this.Index, LMask) & LMask ) != 0;
    }
    internal int GetTop() => this.Position.Y;
    /// <summary>
    /// Two items match when their captions compare equal and their Data objects are equal.
    /// </summary>
    internal bool IsEqual(TListItem Item) { return ( Elrevia.Delphi.Units.System.CompareStr( this.Caption, Item.Caption ) == 0 ) && object.Equals( this.Data, Item.Data ); }
    /// <summary>
    /// FChecked is always updated, so the value survives until the handle is created or while
    /// owner-data mode is on.
    /// </summary>
    internal void SetChecked(bool Value) {
        if ( Value != this.Checked )
        {
            this.FChecked = Value;
            {
                TCustomListView LListView;
                LListView = this.Owner.Owner;
                if ( ( ! LListView.OwnerData ) && LListView.HandleAllocated() )
                    Elrevia.Vcl.CommCtrl.Unit.ListView_SetCheckState( LListView.Handle, this.Index, Value );
            }
        }
    }
    /// <summary>
    /// The new caption is stored in the managed field, and the native item gets LPSTR_TEXTCALLBACK
    /// (-1), so the control asks for the text when it draws. In owner-data mode nothing is sent,
    /// because the control holds no items of its own.
    /// </summary>
    internal void SetCaption([In] string Value) {
        if ( Elrevia.Delphi.Units.System.CompareStr( Value, this.Caption ) != 0 )
        {
            this.FCaption = Value;
            if ( ! this.Owner.Owner.OwnerData )
                Elrevia.Vcl.CommCtrl.Unit.ListView_SetItemText(this.Handle, this.Index, 0, (System.IntPtr)(-1));
            // Columns whose width type is negative are resized after the caption changes, because
            // their width depends on the content.
            if ( this.ListView.ColumnsShowing() && ( this.ListView.Columns.Count > 0 ) && ( (int) this.ListView[0].WidthType <= -1 ) )
                this.ListView.UpdateColumns();
            TSortType SortType;
            SortType = this.ListView.SortType;
            // A caption change re-sorts the list only when the sort uses the text.
            if ( SortType == TSortType.stText || SortType == TSortType.stBoth )
                this.ListView.AlphaSort();
        }
    }
    internal void SetData(object Value) {
        if ( ! object.Equals( Value, this.Data ) )
        {
            this.FData = Value;
            TSortType SortType;
            SortType = this.ListView.SortType;
            // A data change re-sorts the list only when the sort uses the data.
            if ( SortType == TSortType.stData || SortType == TSortType.stBoth )
                this.ListView.AlphaSort();
        }
    }
    /// <summary>
    /// ImageKind 0 is the main image, 1 the overlay and 2 the state image. The native control is
    /// told only when the value really changes. The main image is sent as I_IMAGECALLBACK (-1), so
    /// the control asks for the index when it draws.
    /// </summary>
    internal void SetImage(int ImageKind, [TImageIndex] int Value) { bool LUpdate;
        LUpdate = false;
        switch (ImageKind) {
            case 0 :
                if ( Value != this.FImageIndex )
                {
                    LUpdate = true;
                    this.FImageIndex = Value;
                    
                    if ( ! this.Owner.Owner.OwnerData )
                    {
                        tagLVITEM item;
                        item = new tagLVITEM();
                        item.mask = /* LVIF_IMAGE */ 2;
                        item.iImage = -1;
                        item.iItem = this.Index;
                        item.iSubItem = 0;
                        Elrevia.Vcl.CommCtrl.Unit.ListView_SetItem( this.Handle, item );
                    }
                }
                break;
            case 1 :
                if ( Value != this.FOverlayImageIndex )
                {
                    LUpdate = true;
                    this.FOverlayImageIndex = Value;
                    if ( ! this.Owner.Owner.OwnerData )
                        Elrevia.Vcl.CommCtrl.Unit.ListView_SetItemState( this.Handle, this.Index, (uint) Elrevia.Vcl.CommCtrl.Unit.IndexToOverlayMask(this.OverlayIndex + 1), /* LVIS_OVERLAYMASK */ 0xF00 );
                }
                break;
            case 2 :
                if ( Value != this.FStateIndex )
                {
                    LUpdate = true;
                    this.FStateIndex = Value;
                    // With checkboxes on, a state index of -1 would hide the box. It is mapped to
                    // 0, which gives slot 1, the first state image. The managed field still keeps
                    // -1.
                    if ( this.Owner.Owner.Checkboxes && Value == -1 )
                        Value = 0;
                    if ( ! this.Owner.Owner.OwnerData )
                        Elrevia.Vcl.CommCtrl.Unit.ListView_SetItemState( this.Handle, this.Index, (uint) Elrevia.Vcl.CommCtrl.Unit.IndexToStateImageMask(Value + 1), /* LVIS_STATEIMAGEMASK */ 0xF000 );
                }
                break;
        }
        
        // The changed row is redrawn only when the control holds its own items.
        if ( LUpdate && ! this.Owner.Owner.OwnerData )
            this.ListView.UpdateItems( this.Index, this.Index );
    }
    internal void SetIndent(int Value) {
        
        if ( this.FIndent != Value )
        {
            this.FIndent = Value;
            
            if ( ! this.Owner.Owner.OwnerData )
            {
                tagLVITEM item;
                item = new tagLVITEM();
                item.mask = /* LVIF_INDENT */ 16;
                item.iIndent = Value;
                item.iItem = this.Index;
                item.iSubItem = 0;
                Elrevia.Vcl.CommCtrl.Unit.ListView_SetItem( this.Handle, item );
                this.ListView.UpdateItems( this.Index, this.Index );
            }
        }
    }
    internal void SetLeft(int Value) {
        this.SetPosition( Elrevia.Vcl.Types.Unit.Point( Value, this.Top ) );
    }
    /// <summary>
    /// Uses the same StateKind mapping as GetState. An unknown kind sends a mask of 0, so no state
    /// bit is changed.
    /// </summary>
    internal void SetState(int StateKind, bool Value) {int LCommand;
        switch (StateKind) {
            case 0 :
                LCommand = /* LVIS_CUT */ 4;
                break;
            case 1 :
                LCommand = /* LVIS_DROPHILITED */ 8;
                break;
            case 2 :
                LCommand = /* LVIS_FOCUSED */ 1;
                break;
            case 3 :
                LCommand = /* LVIS_SELECTED */ 2;
                break;
            case 4 :
                LCommand = /* LVIS_GLOW */ 32;
                break;
            default :
                LCommand = 0;
                break;
        }
        Elrevia.Vcl.CommCtrl.Unit.ListView_SetItemState( this.Handle, this.Index, (uint)(Value ? LCommand : 0), (uint)LCommand );
    }
    internal void SetSubItems(Elrevia.Vcl.Classes.TStrings Value) {
        // Assigning null is ignored, and the existing sub-items are kept.
        if ( Value != null )
            this.SubItems.Assign( Value );
    }
    internal void SetTop(int Value) => this.SetPosition( Elrevia.Vcl.Types.Unit.Point( this.Left, Value ) );
    internal int GetSubItemImages(int SubIndex) => (this.FSubItems as TSubItems)[SubIndex];
    /// <summary>
    /// The native sub-item column is one past SubIndex, because column 0 is the caption. For
    /// example, SubIndex 0 goes to iSubItem 1. The image is sent as a callback.
    /// </summary>
    internal void SetSubItemImages(int SubIndex, [In] int Value) { tagLVITEM item;
        if ( (this.FSubItems as TSubItems)[SubIndex] != Value )
        {
            (this.FSubItems as TSubItems)[SubIndex] = Value;
            
            if ( ! this.Owner.Owner.OwnerData )
            {
                item = new tagLVITEM();
                item.mask = /* LVIF_IMAGE */ 2;
                item.iImage = -1;
                item.iItem = this.Index;
                item.iSubItem = SubIndex + 1;
                Elrevia.Vcl.CommCtrl.Unit.ListView_SetItem( this.Handle, item );
            }
        }
    }
    /// <summary>
    /// Overlay and state start at -1, which means none. The item is registered in the owner's hash
    /// table under its hash code, and Dispose removes it from there.
    /// </summary>
    public TListItem(TListItems AOwner) : base() { 
        Elrevia.Vcl.Classes.TPersistentHelper.Create( this );
        this.FOwner = AOwner;
        this.FSubItems = new TSubItems(this);
        this.FOverlayImageIndex = -1;
        this.FStateIndex = -1;
        this.FOwner.FItemHashTable.Add((System.Object) this.GetHashCode(), (System.Object) this);
    }
    /// <summary>
    /// The native row is deleted while Index can still be worked out, before the item leaves the
    /// hash table. FDeleting is set first so that Delete cannot free the item a second time.
    /// </summary>
    public virtual void Dispose() {
        if ( ! this.Disposed_ )
        {
            this.FDeleting = true;
            if ( object.Equals( this.Owner.Owner.FDropTarget, this ) )
                this.Owner.Owner.FDropTarget = null;
            if ( this.ListView.HandleAllocated() )
                Elrevia.Vcl.CommCtrl.Unit.ListView_DeleteItem( this.ListView.Handle, this.Index );
            this.FOwner.FItemHashTable.Remove((System.Object) this.GetHashCode());
            this.FSubItems.Free();
            this.Disposed_ = true;
        }
    }
    /// <summary>
    /// The properties are copied through their setters, so each change also reaches the native
    /// control, the same as a direct assignment would.
    /// </summary>
    public virtual void Assign(MarshalByRefObject Source) {
        {
            TListItem LItem;
            LItem = Source as TListItem;
            if ( LItem != null )
            {
                this.Caption = LItem.Caption;
                this.Data = LItem.Data;
                this.ImageIndex = LItem.ImageIndex;
                this.Indent = LItem.Indent;
                this.OverlayIndex = LItem.OverlayIndex;
                this.StateIndex = LItem.StateIndex;
                this.SubItems = LItem.SubItems;
                this.Checked = LItem.Checked;
            }
            else
                Elrevia.Vcl.Classes.TPersistentHelper.Assign( this, Source );
        }
    }
    public void CancelEdit() => Elrevia.Vcl.CommCtrl.Unit.ListView_EditLabel( this.Handle, -1 );
    /// <summary>
    /// Does nothing while the item is already being deleted, or when it is the list view's
    /// temporary item.
    /// </summary>
    public void Delete() { if ( ! this.FDeleting && ! object.Equals( this, this.ListView.FTempItem ) ) this.Free(); }
    public TRect DisplayRect(TDisplayCode Code) { TRect RECT;
        RECT = new TRect();
        Elrevia.Vcl.CommCtrl.Unit.ListView_GetItemRect( this.Handle, this.Index, ref RECT, Unit.DisplayCodes[(int) Code] );
        return RECT;
    }
    public bool EditCaption() { this.ListView.SetFocus(); return Elrevia.Vcl.CommCtrl.Unit.ListView_EditLabel( this.Handle, this.Index ) != 0; }
    public TPoint GetPosition() { TPoint POINT;
        POINT = new TPoint();
        Elrevia.Vcl.CommCtrl.Unit.ListView_GetItemPosition( this.Handle, this.Index, ref POINT );
        return POINT;
    }
    public void MakeVisible(bool PartialOK) => Elrevia.Vcl.CommCtrl.Unit.ListView_EnsureVisible( this.Handle, this.Index, (LongBool) (-(PartialOK ? 1 : 0)) );
    public void Update() => Elrevia.Vcl.CommCtrl.Unit.ListView_Update( this.Handle, this.Index );
    /// <summary>
    /// The native position is set only in icon and small-icon views. In other views a new position
    /// is ignored.
    /// </summary>
    public void SetPosition([In] TPoint Value) {
        TPoint LPoint;
        LPoint = this.Position;
        if ( ( LPoint.X != Value.X ) || ( LPoint.Y != Value.Y ) )
        {
            TViewStyle ViewStyle;
            ViewStyle = this.ListView.ViewStyle;
            if ( ViewStyle == TViewStyle.vsIcon || ViewStyle == TViewStyle.vsSmallIcon )
                Elrevia.Vcl.CommCtrl.Unit.ListView_SetItemPosition32( this.Handle, this.Index, Value.X, Value.Y );
        }
    }
    /// <summary>
    /// Scans the work areas from last to first, so if two areas overlap, the one with the higher
    /// index wins. It returns -1 when the item lies in no area.
    /// </summary>
    public int WorkArea() { int Result; int i; TWorkAreas Areas;
        {
            Areas = this.Owner.Owner.WorkAreas;
            i = ((TCollection) Areas).Count - 1;
            while ( i >= 0 )
            {
                if ( Elrevia.Vcl.Types.Unit.PtInRect( Areas[i].Rect, this.GetPosition() ) )
                {
                    Result = i;
                    return Result;
                }
                i = i - 1;
            }
        }
        Result = -1;
        return Result;
    }
    [Browsable(false)]
    public string Caption {
        get => this.FCaption;
        [param: In]
        set => SetCaption(value);
    }
    [Browsable(false)]
    public bool Checked {
        get => GetChecked();
        set => SetChecked(value);
    }
    [Browsable(false)]
    public bool Cut {
        get => GetState(0);
        set => SetState(0, value);
    }
    [Browsable(false)]
    public object Data {
        get => this.FData;
        set => SetData(value);
    }
    [Browsable(false)]
    public bool Deleting {
        get => this.FDeleting;
    }
    [Browsable(false)]
    public bool DropTarget {
        get => GetState(1);
        set => SetState(1, value);
    }
    [Browsable(false)]
    public bool Focused {
        get => GetState(2);
        set => SetState(2, value);
    }
    [Browsable(false)]
    public uint Handle {
        [return: HWND]
        get => GetHandle();
    }
    [Browsable(false)]
    public int ImageIndex {
        [return: TImageIndex]
        get => this.FImageIndex;
        [param: TImageIndex]
        set => SetImage(0, value);
    }
    [Browsable(false)]
    public int Indent {
        get => this.FIndent;
        set => SetIndent(value);
    }
    [Browsable(false)]
    public int Index {
        get => GetIndex();
    }
    [Browsable(false)]
    public int Left {
        get => GetLeft();
        set => SetLeft(value);
    }
    [Browsable(false)]
    public TCustomListView ListView {
        get => GetListView();
    }
    [Browsable(false)]
    public TListItems Owner {
        get => this.FOwner;
    }
    [Browsable(false)]
    public int OverlayIndex {
        [return: TImageIndex]
        get => this.FOverlayImageIndex;
        [param: TImageIndex]
        set => SetImage(1, value);
    }
    [Browsable(false)]
    public TPoint Position {
        get => GetPosition();
        [param: In]
        set => SetPosition(value);
    }
    [Browsable(false)]
    public bool Selected {
        get => GetState(3);
        set => SetState(3, value);
    }
    [Browsable(false)]
    public int StateIndex {
        [return: TImageIndex]
        get => this.FStateIndex;
        [param: TImageIndex]
        set => SetImage(2, value);
    }
    [Browsable(false)]
    public Elrevia.Vcl.Classes.TStrings SubItems {
        get => this.FSubItems;
        set => SetSubItems(value);
    }
    [IndexerName("SubItemImages")]
    [Browsable(false)]
    public int this[int Index] {
        get => GetSubItemImages(Index);
        [param: In]
        set => SetSubItemImages(Index, value);
    }
    [Browsable(false)]
    public int Top {
        get => GetTop();
        set => SetTop(value);
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest) => Elrevia.Vcl.Classes.TPersistentHelper.AssignTo( this, Dest );
    void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(MarshalByRefObject Dest) {
        this.AssignTo( Dest );
    }
    protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) => Elrevia.Vcl.Classes.TPersistentHelper.DefineProperties( this, Filer );
    void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
        this.DefineProperties( Filer );
    }
    protected internal virtual MarshalByRefObject GetOwner() => Elrevia.Vcl.Classes.TPersistentHelper.GetOwner( this );
    MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner() {
        return this.GetOwner();
    }
    public virtual string GetNamePath() => Elrevia.Vcl.Classes.TPersistentHelper.GetNamePath( this );
    public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner() => Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner( this );
    public void Free() => TObjectHelper.Free((object) this);

    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public Elrevia.Delphi.ClassReference ClassType() => TObjectHelper.ClassType((object) this);
    public static string ClassName(TListItem.mu Self) => TObjectHelper.ClassName(Self);
    public static bool ClassNameIs(TListItem.mu Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public static Elrevia.Delphi.ClassReference ClassParent(TListItem.mu Self) => TObjectHelper.ClassParent(Self);

    public static Type ClassInfo(TListItem.mu Self) => TObjectHelper.ClassInfo(Self);
    public static bool InheritsFrom(TListItem.mu Self, Elrevia.Delphi.ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

    public static MemberInfo MethodAddress(TListItem.mu Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
    public static string MethodName(TListItem.mu Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
    static TListItem() {
        RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class mu : Elrevia.Delphi.ClassReference {
        public mu() : base() {
            this.FInstanceTypeHandle = typeof(TListItem).TypeHandle;
        }
        static mu() {
            crq = new Elrevia.Vcl.ComCtrls.TListItem.mu();
            RuntimeHelpers.RunClassConstructor(typeof(TListItem).TypeHandle);
        }
        public virtual System.Object __n44d8890f883820620ec58307(TListItems AOwner) {
            return new Elrevia.Vcl.ComCtrls.TListItem(AOwner);
        }
    }
}
}
