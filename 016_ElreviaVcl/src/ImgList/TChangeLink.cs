using System;
using System.Runtime.InteropServices;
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
        protected internal bool Disposed_;

        public TCustomImageList Sender { get { return FSender; } set { FSender = value; } }

        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>Unregisters the link from its list; a descendant unregisters from its own first.</summary>
        public virtual void Destroy()
        {
            if (FSender != null)
                FSender.UnRegisterChanges(this);
        }

        /// <summary>The class reference 087's image list listener derives from.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTChangeLink : ClassReference
        {
            public static readonly MetaTChangeLink Instance = new MetaTChangeLink();
            public MetaTChangeLink() { FInstanceTypeHandle = typeof(TChangeLink).TypeHandle; }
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
