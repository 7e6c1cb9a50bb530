/*
 * Extends a list-control item with a selected image index, an overlay image index and an indent
 * for the extended combo box. Each setter stores its value, then calls SetItem on the owning
 * TComboExItems with the item's index. Caption and data changes also re-sort the collection when
 * its SortType covers that field. Every setter casts Collection to TComboExItems, so the item must
 * belong to that collection type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ListActns;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TComboExItem : TListControlItem
    {
        /// <summary>
        /// Written by the property setters and, directly, by Assign.
        /// </summary>
        internal Int32 FSelectedImageIndex, FOverlayImageIndex;
        internal Int32 FIndent;

        #region Protected methods.

        protected internal virtual void SetOverlayImageIndex([In] [TImageIndex]Int32 Value)
        {
            FOverlayImageIndex = Value;
            ((TComboExItems) Collection).SetItem(Index);
        }

        protected internal virtual void SetSelectedImageIndex([In] [TImageIndex]Int32 Value)
        {
            FSelectedImageIndex = Value;
            ((TComboExItems) Collection).SetItem(Index);
        }

        protected internal override void SetCaption([In] String Value)
        {
            base.SetCaption(Value);
            ((TComboExItems) Collection).SetItem(Index);
            // Caption changes trigger a re-sort only for stText or stBoth.
            if ((((TComboExItems) Collection).SortType == TListItemsSortType.stText) || (((TComboExItems) Collection).SortType == TListItemsSortType.stBoth))
                ((TComboExItems) Collection).Sort();
        }

        protected internal override void SetData([In] Object Value)
        {
            base.SetData(Value);
            ((TComboExItems) Collection).SetItem(Index);
            // Data changes trigger a re-sort only for stData or stBoth, mirroring SetCaption.
            if ((((TComboExItems) Collection).SortType == TListItemsSortType.stData) || (((TComboExItems) Collection).SortType == TListItemsSortType.stBoth))
                ((TComboExItems) Collection).Sort();
        }

        protected override void SetDisplayName([In] String Value)
        {
            base.SetDisplayName(Value);
            ((TComboExItems) Collection).SetItem(Index);
        }

        /// <summary>
        /// The selected image follows the normal image while it is unset (-1) or equal to it. This
        /// check must run before base.SetImageIndex changes ImageIndex. Example: image 2 and
        /// selected 2, set 5, gives both 5; image 2 and selected 3, set 5, keeps selected at 3.
        /// </summary>
        protected internal override void SetImageIndex([In] [TImageIndex]Int32 Value)
        {
            if ((FSelectedImageIndex == -1) || (FSelectedImageIndex == ImageIndex))
                FSelectedImageIndex = Value;
            base.SetImageIndex(Value);
            ((TComboExItems) Collection).SetItem(Index);
        }

        /// <summary>
        /// SetItem gets the new position Value, after the base class has moved the item there.
        /// </summary>
        protected override void SetIndex(Int32 Value)
        {
            base.SetIndex(Value);
            ((TComboExItems) Collection).SetItem(Value);
        }

        #endregion

        #region Constructors and destructors.

        public TComboExItem(TCollection Collection) : base(Collection)
        {
        }

        #endregion

        #region Public methods.

        /// <summary>
        /// Copies values straight into the backing fields, so unlike the property setters no
        /// SetItem call or re-sort happens per field. Sources of any other type go to the base
        /// Assign.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TComboExItem)
            {
                FSelectedImageIndex = ((TComboExItem) Source).SelectedImageIndex; FIndent = ((TComboExItem) Source).Indent;
                FOverlayImageIndex = ((TComboExItem) Source).OverlayImageIndex;
                FImageIndex = ((TComboExItem) Source).ImageIndex;
                FCaption = ((TComboExItem) Source).Caption;
            }
            else
                base.Assign(Source);
        }

        #endregion

        #region Published read-write properties with default values.

        /// <summary>
        /// Indent is a plain field with no SetItem call, so changing it does not notify the
        /// collection.
        /// </summary>
        [BrowsableAttribute(true)][DefaultValueAttribute(-1)]
        public Int32 Indent
        {
            get
            {
                return FIndent;
            }

            set
            {
                FIndent = value;
            }
        }

        [TImageIndex][DefaultValueAttribute(-1)][BrowsableAttribute(true)]
        public Int32 OverlayImageIndex
        {
            [return: TImageIndex]
            get
            {
                return FOverlayImageIndex;
            }

            [param: In][param: TImageIndex]
            set
            {
                SetOverlayImageIndex(value);
            }
        }

        [TImageIndex][DefaultValueAttribute(-1)][BrowsableAttribute(true)]
        public Int32 SelectedImageIndex
        {
            [return: TImageIndex]
            get
            {
                return FSelectedImageIndex;
            }

            [param: In][param: TImageIndex]
            set
            {
                SetSelectedImageIndex(value);
            }
        }

        #endregion
    }
}
