/*
 * Presents a TComboExItems collection, held in bcb, through the string-list interface of
 * TCustomComboBoxStrings. Text, object and ordering calls become operations on combo items:
 * captions are the strings and each item's Data is the object. The constructor builds the
 * collection from the two virtual class getters, the setters in TComboExItem keep it in step, and
 * Dispose frees it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ListActns;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TComboBoxExStrings : TCustomComboBoxStrings
    {
        internal TListItemsSortType GetSortType()
        {
            return (bcb.SortType);
        }

        /// <summary>
        /// TCollection.Assign copies the given collection's items into the existing one. bcb itself
        /// is kept, and the caller's collection is not adopted.
        /// </summary>
        internal void SetItemsEx([In] TComboExItems Value)
        {
            ((TCollection) bcb).Assign(Value);
        }

        internal void SetSortType([In] TListItemsSortType Value)
        {
            bcb.SortType = Value;
        }

        #region Protected methods.

        /// <summary>
        /// Overridable factory hook; the constructor uses the returned value to create the items
        /// collection.
        /// </summary>
        [return: TAliasType(typeof(TComboExItemsClass))]
        protected internal virtual TComboExItems.mp GetItemsClass()
        {
            return (TComboExItems.mp.crl);
        }

        [return: TAliasType(typeof(TComboExItemClass))]
        protected internal virtual TComboExItem.mq GetItemClass()
        {
            return (TComboExItem.mq.crm);
        }

        public override void Put(Int32 Index, [In] String S)
        {
            bcb[Index].Caption = S;
        }

        public override void PutObject(Int32 Index, Object AObject)
        {
            bcb[Index].Data = AObject;
        }

        /// <summary>
        /// Redraw is switched off while updating and back on when done. WM_SETREDRAW gets 0 when
        /// Updating is true and 1 when it is false, and only re-enabling triggers a Refresh.
        /// Nothing is sent before the window handle exists.
        /// </summary>
        protected override void SetUpdateState(Boolean Updating)
        {
            if (ComboBox.HandleAllocated())
            {
                BorCLX.Windows.Unit.SendMessage(ComboBox.Handle, BorCLX.Messages.Unit.WM_SETREDRAW, (!Updating ? 1 : 0), 0);
                if (!Updating)
                    ComboBox.Refresh();
            }
        }

        #endregion

        #region Constructors and destructors.

        /// <summary>
        /// GetItemsClass and GetItemClass are virtual, so an override in a subclass runs here,
        /// before that subclass's own constructor body.
        /// </summary>
        public TComboBoxExStrings(TCustomComboBoxEx Owner)
        {
            bcb = GetItemsClass().Create(Owner, GetItemClass()) as TComboExItems;
        }

        #endregion

        #region Public methods.

        /// <summary>
        /// Disposed_ makes a second call do nothing. FreeAndNil needs an Object variable by
        /// reference, hence the Temp round trip, which leaves bcb null.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                Object Temp = bcb as Object;
                BorCLX.Units.SysUtils.FreeAndNil(ref Temp);
                bcb = Temp as TComboExItems;
                
                base.Dispose();
                Disposed_ = true;
            }
            return;
        }

        /// <summary>
        /// Caption is set before Index is read. With a text sort, the returned index is therefore
        /// the item's position after re-sorting.
        /// </summary>
        public override Int32 Add([In] String S)
        {
            TComboExItem cbb = bcb.Add();
            cbb.Caption = S;
            return cbb.Index;
        }

        public TComboExItem AddItem([In] String Caption, [In] Int32 ImageIndex, [In] Int32 SelectedImageIndex, [In] Int32 OverlayImageIndex, [In] Int32 Indent, Object Data)
        {
            return (bcb.AddItem(Caption, ImageIndex, SelectedImageIndex, OverlayImageIndex, Indent, Data));
        }

        public override Int32 AddObject([In] String S, Object AObject)
        {
            TComboExItem cbb = bcb.Add(); cbb.Caption = S; cbb.Data = AObject;
            return cbb.Index;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate in try/finally group the clear into one update, even if it
        /// throws. The message goes to the control only when its handle exists.
        /// </summary>
        public override void Clear()
        {
            ((TCollection) bcb).BeginUpdate();
            try
            {
                ((TCollection) bcb).Clear();
                if (ComboBox.HandleAllocated())
                    ComboBox.Perform(45107, 0, 0);
            }
            finally
            {
                ((TCollection) bcb).EndUpdate();
            }
            return;
        }

        public override void Delete(Int32 Index)
        {
            ((TCollection) bcb).Delete(Index);
        }

        /// <summary>
        /// Swaps item contents field by field instead of moving items. Caption, image, selected
        /// image and overlay image trade places, while each item object stays at its index.
        /// </summary>
        public override void Exchange(Int32 Index1, Int32 Index2)
        {
            Int32 Temp = 0;
            String S = ItemsEx[Index2].Caption;
            ItemsEx[Index2].Caption = ItemsEx[Index1].Caption;
            ItemsEx[Index1].Caption = S;
            Temp = ItemsEx[Index2].ImageIndex;
            ItemsEx[Index2].ImageIndex = ItemsEx[Index1].ImageIndex;
            ItemsEx[Index1].ImageIndex = Temp;
            Temp = ((TComboExItem) ItemsEx[Index2]).SelectedImageIndex;
            ((TComboExItem) ItemsEx[Index2]).SelectedImageIndex = ((TComboExItem) ItemsEx[Index1]).SelectedImageIndex;
            ((TComboExItem) ItemsEx[Index1]).SelectedImageIndex = Temp;
            Temp = ((TComboExItem) ItemsEx[Index2]).OverlayImageIndex;
            ((TComboExItem) ItemsEx[Index2]).OverlayImageIndex = ((TComboExItem) ItemsEx[Index1]).OverlayImageIndex;
            ((TComboExItem) ItemsEx[Index1]).OverlayImageIndex = Temp;
        }

        public override String Get(Int32 Index)
        {
            return (bcb[Index].Caption);
        }

        public Int32 GetCapacity()
        {
            return (((TCollection) bcb).Count);
        }

        public new Int32 GetCount()
        {
            return (((TCollection) bcb).Count);
        }

        public override Object GetObject(Int32 Index)
        {
            return (bcb[Index].Data);
        }

        /// <summary>
        /// Linear scan that returns the first caption WideCompareText treats as equal, ignoring
        /// case. Returns -1 when nothing matches or the list is empty. Example: with captions Apple
        /// and apple, IndexOf("APPLE") gives 0.
        /// </summary>
        public override Int32 IndexOf([In] String S)
        {
            for (Int32 I = 0; I <= ((TCollection) bcb).Count - 1; I ++)
            {
                if (BorCLX.Units.SysUtils.WideCompareText(bcb[I].Caption, S) == 0)
                {
                    return (I);
                }
            }
            return (-1);
        }

        /// <summary>
        /// No name=value splitting is done; the whole caption is matched exactly as in IndexOf.
        /// </summary>
        public new Int32 IndexOfName([In] String Name)
        {
            return (IndexOf(Name));
        }

        public override void Insert(Int32 Index, [In] String S)
        {
            TComboExItem cbb = bcb.Insert(Index); cbb.Caption = S;
            return;
        }

        /// <summary>
        /// Setting the item's Index makes the collection move it, which shifts the items between
        /// CurIndex and NewIndex by one place.
        /// </summary>
        public override void Move(Int32 CurIndex, Int32 NewIndex)
        {
            bcb[CurIndex].Index = NewIndex;
            return;
        }

        #endregion

        #region Published properties.

        [BrowsableAttribute(false)]
        public TListItemsSortType SortType
        {
            get
            {
                return (GetSortType());
            }

            [param: In]
            set
            {
                SetSortType(value);
            }
        }

        [BrowsableAttribute(false)]
        public TComboExItems ItemsEx
        {
            get
            {
                return (bcb);
            }

            [param: In]
            set
            {
                SetItemsEx(value);
            }
        }

        #endregion
    }
}
