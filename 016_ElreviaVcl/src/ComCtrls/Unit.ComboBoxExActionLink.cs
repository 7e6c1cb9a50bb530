/*
 * Lets a list action fill an extended combo box. Both AddItem overloads cast the linked client to
 * TCustomComboBoxEx and append through its ItemsEx collection. Each passes the one image index as
 * both the normal and the selected image, and -1 for overlay and indent. A client of any other
 * type makes the cast throw InvalidCastException.
 */
using System;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ListActns;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TComboBoxExActionLink : TListActionLink
    {
        #region Protected methods.

        protected internal override void AddItem(TListControlItem AnItem)
        {
            TCustomComboBoxEx cbex = ((TCustomComboBoxEx) FClient);
            cbex.ItemsEx.AddItem(AnItem.Caption, AnItem.ImageIndex, AnItem.ImageIndex, -1, -1, AnItem.Data);
        }

        protected internal override void AddItem(String ACaption, Int32 AImageIndex, Object DataPtr)
        {
            TCustomComboBoxEx cbex = ((TCustomComboBoxEx) FClient);
            cbex.ItemsEx.AddItem(ACaption, AImageIndex, AImageIndex, -1, -1, DataPtr);
        }

        #endregion

        #region Constructors and destructors.

        public TComboBoxExActionLink(Object AClient) : base(AClient)
        {
        }

        #endregion
    }
}
