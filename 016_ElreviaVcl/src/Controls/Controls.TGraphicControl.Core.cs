/*
 * Builds and tears down a graphic control: the constructor creates a control canvas linked back to
 * this control, and Dispose goes through the virtual Destroy, which runs its cleanup only once,
 * guarded by Disposed_.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Controls
{
    public partial class TGraphicControl
    {
        public TGraphicControl(Component AOwner)
            : base(AOwner)
        {
            // The canvas is created before any painting can happen, so Canvas is never null on a
            // constructed control.
            FCanvas = new Elrevia.Vcl.Controls.TControlCanvas();
            (FCanvas as TControlCanvas).Control = this;
        }
        public override void Dispose()
        {
            Destroy();
        }

        /// <summary>
        /// The destructor under its own name, which descendants (the form container's sizer)
        /// override; Dispose calls it.
        /// </summary>
        public virtual void Destroy()
        {
            if (!Disposed_)
            {
                // If Unit.dev refers to this control, the capture control is cleared so it does
                // not point at a disposed control.
                if (Object.Equals(Unit.dev, this))
                    Unit.SetCaptureControl(null);
                FCanvas.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        static TGraphicControl()
        {
            // Makes sure Unit's static setup has run before any TGraphicControl is used.
            RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
        }

    }
}
