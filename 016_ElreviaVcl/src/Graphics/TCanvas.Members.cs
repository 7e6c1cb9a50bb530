using System;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Graphics
{
    /// <summary>
    /// The state of TCanvas that its own code uses and no file declares: the device context, the
    /// valid-state bits, the font, pen and brush with their change handlers, the copy mode, the
    /// change events and the text flags.
    /// </summary>
    public partial class TCanvas
    {
        internal uint wb;
        internal TCanvasState wc;
        internal TFont wd;
        internal TPen we;
        internal TBrush wf;
        internal int wh;
        internal TNotifyEvent wi;
        internal TNotifyEvent wj;
        internal int wk;
        protected internal bool Disposed_;

        /// <summary>
        /// Sets the device context. The font, pen and brush are taken out of the old one first, and
        /// only a nonzero handle counts as valid.
        /// </summary>
        internal void a(uint Value)
        {
            if (wb != Value)
            {
                if (wb != 0)
                {
                    DeselectHandles();
                    wc = wc & ~TCanvasState.csHandleValid;
                }
                wb = Value;
                if (Value != 0)
                    wc = wc | TCanvasState.csHandleValid;
            }
        }

        /// <summary>
        /// The brush, font and pen changed: the next drawing call selects them again.
        /// </summary>
        internal void a(object Sender) => wc = wc & ~TCanvasState.csBrushValid;

        internal void b(object Sender) => wc = wc & ~TCanvasState.csFontValid;

        internal void c(object Sender) => wc = wc & ~TCanvasState.csPenValid;

        public partial class eq
        {
            internal static eq cjq;
        }
    }
}
