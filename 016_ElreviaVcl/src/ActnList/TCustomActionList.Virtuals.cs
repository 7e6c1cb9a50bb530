using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.ActnList
{
    /// <summary>
    /// The overridable steps of an action list that 018's action manager overrides and calls as
    /// base: the component's own steps go to TComponentHelper. Written from that caller.
    /// </summary>
    public partial class TCustomActionList
    {
        protected internal bool Disposed_;

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            // A freed image list is no longer the list's images.
            if (Operation == TOperation.opRemove && AComponent == FImages)
                FImages = null;
        }

        protected internal virtual void SetImages(TCustomImageList Value)
        {
            if (FImages != Value)
            {
                FImages = Value;
                Change();
            }
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        /// <summary>Takes another list's images and state.</summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TCustomActionList List = Source as TCustomActionList;
            if (List == null)
            {
                TPersistentHelper.Assign(this, Source);
                return;
            }
            Images = List.Images;
            State = List.State;
        }

        public virtual void Destroy()
        {
            Dispose();
        }
    }
}
