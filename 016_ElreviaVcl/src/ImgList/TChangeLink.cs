using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ImgList
{
    /// <summary>
    /// A client's subscription to an image list's changes (menus, controls): the list it is
    /// registered with and the handler called when that list changes.
    /// </summary>
    public class TChangeLink
    {
        internal TCustomImageList FSender;
        internal TNotifyEvent FOnChange;

        public TCustomImageList Sender { get { return FSender; } set { FSender = value; } }

        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>Calls the handler with the list that changed.</summary>
        public virtual void Change()
        {
            if (FOnChange != null)
                FOnChange(FSender);
        }

        /// <summary>Unregisters the link from its list, then frees it.</summary>
        public void Free()
        {
            if (FSender != null)
                FSender.UnRegisterChanges(this);
            TObjectHelper.Free(this);
        }
    }
}
