/*
 * Keeps an extended combo box's native item list in step with a managed item collection, and
 * exposes the item captions to COM as a string enumerator. TComboExItems sets each new item to
 * default values. It pushes item fields to the owner control's window through combo-box-ex
 * messages, asking the control for the row first to choose between insert and update, and it asks
 * the control to delete a row when an item is extracted. TComboBoxExEnumerator walks the same
 * collection's captions with one cursor, FIndex, which Next, Skip, Reset and Clone read and move.
 * The nested mp and mr class references create instances and keep an instance in a static field
 * set by their static constructors.
 */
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
using Elrevia.Vcl.ListActns;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysConst;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.HTMLHelpViewer;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
public partial class TComboExItems : Elrevia.Vcl.ListActns.TListControlItems {
    /// <summary>
    /// Casts the base entry to TComboExItem; an entry of another type yields null instead of
    /// throwing.
    /// </summary>
    internal TComboExItem Items_([In] int Index) => base[Index] as TComboExItem;
    protected override void Notify(TCollectionItem Item, TCollectionNotification Action) {
        switch (Action) {
            // A newly added item starts with every image index and the indent at -1, no data and
            // an empty caption, so callers such as AddItem overwrite only the fields they pass.
            case TCollectionNotification.cnAdded :
                TComboExItem LItem;
                LItem = Item as TComboExItem;
                LItem.FImageIndex = -1;
                LItem.FOverlayImageIndex = -1;
                LItem.FSelectedImageIndex = -1;
                LItem.FIndent = -1;
                LItem.FData = null;
                LItem.FCaption = "";
                break;
            case TCollectionNotification.cnExtracting :
                // The control is told to drop the row at the item's current index only when the
                // owner's component state lacks the bit with value 8; with that bit set the native
                // list is left untouched.
                if ( ((int) TComponentHelper.get_ComponentState((System.ComponentModel.Component) (base.Owner() as TWinControl)) & 8) == 0 )
                    Unit.SendUnpackMessage((base.Owner() as TWinControl).Handle, /* CBEM_DELETEITEM */ 324, Item.Index, 0);
                break;
        }
    }

    /// <summary>
    /// Copies the item at Index into the control's row Index. A CBEM_GETITEM probe decides whether
    /// that row already exists.
    /// </summary>
    protected internal virtual void SetItem([In] int Index) { TComboExItem LItem; LongBool LInsert; int LResult;
        tagCOMBOBOXEXITEM LDetails;
        object LBoxed;
        LDetails = new tagCOMBOBOXEXITEM();
        LDetails.iItem = Index;
        // A zero text buffer size means the probe only tests whether the row exists and reads no
        // text back.
        LDetails.cchTextMax = 0;
        LBoxed = LDetails;
        // The struct is boxed so the message helper can fill it by reference, and then it is
        // unboxed again.
        LResult = Elrevia.Vcl.Messages.Unit.SendGetStructMessage((base.Owner() as TWinControl).Handle, (uint) Unit.CBEM_GETITEM, 0, ref LBoxed, true);
        LDetails = (tagCOMBOBOXEXITEM) LBoxed;
        // A probe result of 0 becomes -1 (true), which means insert a new row; any other result
        // becomes 0, which means update the existing row.
        LInsert = (LongBool) (-((LResult == 0) ? 1 : 0));
        LItem = this[Index];
        LDetails.mask = /* CBEIF_TEXT|CBEIF_IMAGE|CBEIF_SELECTEDIMAGE|CBEIF_INDENT|CBEIF_LPARAM */ 55;
        LDetails.pszText = LItem.Caption;
        LDetails.iItem = LItem.Index;
        string LCaption;
        LCaption = LItem.Caption;
        // The text size is the caption's length, and a null caption gives 0.
        LDetails.cchTextMax = LCaption == null ? 0 : LCaption.Length;
        LDetails.iImage = LItem.ImageIndex;
        LDetails.iSelectedImage = LItem.SelectedImageIndex;
        LDetails.iOverlay = LItem.OverlayImageIndex;
        LDetails.iIndent = LItem.Indent;
        if ( LInsert != (LongBool) 0 )
            Elrevia.Vcl.Messages.Unit.SendStructMessage((base.Owner() as TWinControl).Handle, (uint) Unit.CBEM_INSERTITEM, Index, (object) LDetails);
        else
            Elrevia.Vcl.Messages.Unit.SendStructMessage((base.Owner() as TWinControl).Handle, (uint) Unit.CBEM_SETITEM, Index, (object) LDetails);
    }

    public new TComboExItem Add() => base.Add() as TComboExItem;
    /// <summary>
    /// Fills the new item's fields first and then calls SetItem once, so the control receives the
    /// final values.
    /// </summary>
    public TComboExItem AddItem([In] string Caption, [In] int ImageIndex, [In] int SelectedImageIndex, [In] int OverlayImageIndex, [In] int Indent, object Data) { TComboExItem LItem;
        LItem = Add();
        LItem.Caption = Caption;
        LItem.ImageIndex = ImageIndex;
        LItem.SelectedImageIndex = SelectedImageIndex;
        LItem.OverlayImageIndex = OverlayImageIndex;
        LItem.Indent = Indent;
        LItem.Data = Data;
        SetItem( LItem.Index );
        return LItem;
    }

    /// <summary>
    /// Inserting in the collection shifts later items up by one, so every row from Index to the end
    /// is re-sent. Example: inserting at 2 into 4 items gives Count 5 and loop indexes 2, 3 and 4.
    /// Rows the control already holds are updated by SetItem, and the last one, not yet present, is
    /// inserted.
    /// </summary>
    public TComboExItem Insert(int Index) { int i; int LLast;
        TComboExItem LItem;
        LItem = base.Insert(Index) as TComboExItem;
        i = Index;
        LLast = base.Count - 1;
        // The do-while ends only when i reaches LLast exactly, so it runs only when LLast is at
        // least i, which keeps it from running past the end.
        if ( LLast >= i )
        {
            ++LLast;
            do {
                SetItem( i );
                i = i + 1;
            } while ( LLast != i );
        }
        return LItem;
    }

    /// <summary>
    /// The indexer is exposed under the name ComboItems and hidden from the designer; it gives
    /// typed access through Items_.
    /// </summary>
    [IndexerName("ComboItems")]
    [Browsable(false)]
    public new TComboExItem this[[In] int Index] {
        get => Items_(Index);}
    /// <summary>
    /// Runs Unit's static constructor before this class is first used.
    /// </summary>
    static TComboExItems() {
        RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    public TComboExItems(MarshalByRefObject AOwner, [TAliasType(typeof(Elrevia.Vcl.Classes.TCollectionItemClass))] Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass) { }
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class mp : Elrevia.Vcl.ListActns.TListControlItems.mf {
        /// <summary>
        /// Records the instance type and the parent class reference used for class queries.
        /// </summary>
        public mp() : base() {
            this.FInstanceTypeHandle = typeof(TComboExItems).TypeHandle;
            this.FClassParent = Elrevia.Vcl.ListActns.TListControlItems.mf.crc;
        }
        /// <summary>
        /// Creating the instance in crl here makes one class reference available as soon as the
        /// type is touched.
        /// </summary>
        static mp() {
            crl = new Elrevia.Vcl.ComCtrls.TComboExItems.mp();
            RuntimeHelpers.RunClassConstructor(typeof(TComboExItems).TypeHandle);
        }
        /// <summary>
        /// Factory used through the class reference so that callers holding only the metaclass can
        /// construct a TComboExItems.
        /// </summary>
        public override System.Object Create(MarshalByRefObject AOwner, [TAliasType(typeof(Elrevia.Vcl.Classes.TCollectionItemClass))] Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem ItemClass) {
            return new Elrevia.Vcl.ComCtrls.TComboExItems(AOwner, ItemClass);
        }
    }
}
internal partial class TComboBoxExEnumerator : System.Runtime.InteropServices.UCOMIEnumString {
    /// <summary>
    /// The clone shares the same item collection and starts at this enumerator's cursor, so after
    /// this both cursors move on their own.
    /// </summary>
    protected internal void Clone(out System.Runtime.InteropServices.UCOMIEnumString ppenum) { TComboBoxExEnumerator LEnumerator;
        LEnumerator = new TComboBoxExEnumerator(FItems);
        ppenum = LEnumerator as System.Runtime.InteropServices.UCOMIEnumString;
        LEnumerator.FIndex = this.FIndex;
    }
    void System.Runtime.InteropServices.UCOMIEnumString.Clone(out System.Runtime.InteropServices.UCOMIEnumString ppenum) {
        Clone(out ppenum);
    }

    /// <summary>
    /// Copies up to celt captions into rgelt from the cursor onward, so rgelt must hold at least
    /// celt slots. Example: with 3 items, the cursor at 2 and celt 2, one caption is copied,
    /// pceltFetched is 1 and the result is 1.
    /// </summary>
    protected internal int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPWStr, SizeParamIndex=0)] string[] rgelt, out int pceltFetched) { int I; int Count;
        I = 0;
        Count = this.GetCount();
        while ( ( I < celt ) && ( this.FIndex < Count ) )
        {
            rgelt[ I ] = this.GetString( this.FIndex );
            I++;
            this.FIndex++;
        }
        
        pceltFetched = I;
        // Returns 0 only when all celt strings were delivered; a short read returns 1.
        return (I == celt) ? 0 : 1;
    }
    int System.Runtime.InteropServices.UCOMIEnumString.Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPWStr, SizeParamIndex=0)] string[] rgelt, out int pceltFetched) {
        return Next(celt, rgelt, out pceltFetched);
    }

    protected internal int Reset() { 
        this.FIndex = 0;
        return /* S_OK */ 0;
    }
    int System.Runtime.InteropServices.UCOMIEnumString.Reset() {
        return Reset();
    }

    /// <summary>
    /// Moves the cursor by celt. Landing on or past the end wraps the cursor to 0 and returns 1.
    /// Example: with 3 items and the cursor at 1, Skip(2) gives 3, which is not below 3, so the
    /// cursor becomes 0.
    /// </summary>
    protected internal int Skip(int celt) { int Count;
        Count = this.GetCount();
        this.FIndex += celt;
        if ( this.FIndex < Count )
            return /* S_OK */ 0;
        else
        {
            this.FIndex = 0;
            return /* S_FALSE */ 1;
        }
    }
    int System.Runtime.InteropServices.UCOMIEnumString.Skip(int celt) {
        return Skip(celt);
    }
    /// <summary>
    /// Reads the caption live from the collection, so changes made between calls are visible.
    /// </summary>
    protected internal string GetString(int Index) => FItems[Index].Caption;
    /// <summary>
    /// The count is read on each call, so Next and Skip see items added or removed after the
    /// enumerator was made.
    /// </summary>
    protected internal int GetCount() => ((TCollection) FItems).Count;
    public TComboBoxExEnumerator(TComboExItems Items) : base () { FItems = Items; }
    /// <summary>
    /// Free and the class queries below hand off to TObjectHelper for this instance or its class
    /// reference.
    /// </summary>
    public void Free() => TObjectHelper.Free((object) this);

    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public Elrevia.Delphi.ClassReference ClassType() => TObjectHelper.ClassType((object) this);
    public static string ClassName(TComboBoxExEnumerator.mr Self) => TObjectHelper.ClassName(Self);
    public static bool ClassNameIs(TComboBoxExEnumerator.mr Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public static Elrevia.Delphi.ClassReference ClassParent(TComboBoxExEnumerator.mr Self) => TObjectHelper.ClassParent(Self);

    public static Type ClassInfo(TComboBoxExEnumerator.mr Self) => TObjectHelper.ClassInfo(Self);
    public static bool InheritsFrom(TComboBoxExEnumerator.mr Self, Elrevia.Delphi.ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

    public static MemberInfo MethodAddress(TComboBoxExEnumerator.mr Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
    public static string MethodName(TComboBoxExEnumerator.mr Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
    /// <summary>
    /// Runs Unit's static constructor before the enumerator type is first used.
    /// </summary>
    static TComboBoxExEnumerator() {
        RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class mr : Elrevia.Delphi.ClassReference {
        public mr() : base() {
            this.FInstanceTypeHandle = typeof(TComboBoxExEnumerator).TypeHandle;
        }
        /// <summary>
        /// The static constructor keeps an instance in crn, so this class reference is set up when
        /// the type is first touched.
        /// </summary>
        static mr() {
            crn = new Elrevia.Vcl.ComCtrls.TComboBoxExEnumerator.mr();
            RuntimeHelpers.RunClassConstructor(typeof(TComboBoxExEnumerator).TypeHandle);
        }
        /// <summary>
        /// Factory method reached through the class reference; it builds an enumerator over the
        /// given items.
        /// </summary>
        public virtual System.Object __n44d8890f883820620ec58307(TComboExItems Items) {
            return new Elrevia.Vcl.ComCtrls.TComboBoxExEnumerator(Items);
        }
    }
}
}
