using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>
    /// A control that shows a picture (no file held it; written from its callers, the message
    /// dialog's icon and the picture dialogs' previews): the picture drawn at the top left, or
    /// stretched to the control (keeping its proportions with Proportional), or centred; it
    /// repaints when the picture changes.
    /// </summary>
    public class TImage : TGraphicControl
    {
        internal TPicture FPicture;
        internal bool FStretch, FProportional, FCenter, FIncrementalDisplay;

        static TImage()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TImage(Component AOwner) : base(AOwner)
        {
            FPicture = new TPicture();
            FPicture.set_OnChange(new TNotifyEvent(PictureChanged));
            Width = 105;
            Height = 105;
        }

        public override void Dispose()
        {
            FPicture.Free();
            base.Dispose();
        }

        public TPicture Picture { get { return FPicture; } set { FPicture.Assign(value); } }
        public bool Stretch { get { return FStretch; } set { if (FStretch != value) { FStretch = value; Invalidate(); } } }
        public bool Proportional { get { return FProportional; } set { if (FProportional != value) { FProportional = value; Invalidate(); } } }
        public bool Center { get { return FCenter; } set { if (FCenter != value) { FCenter = value; Invalidate(); } } }
        public bool IncrementalDisplay { get { return FIncrementalDisplay; } set { FIncrementalDisplay = value; } }

        internal void PictureChanged(object Sender)
        {
            Invalidate();
        }

        /// <summary>Where the picture goes in the control's client area.</summary>
        protected internal TRect DestRect()
        {
            int W = FPicture.Width, H = FPicture.Height, CW = ClientWidth, CH = ClientHeight;
            if (FStretch || (FProportional && (W > CW || H > CH)))
            {
                if (FProportional && W > 0 && H > 0)
                {
                    // The larger ratio decides: the picture fills one side and keeps its shape.
                    if ((double)W / CW > (double)H / CH) { H = (int)((long)H * CW / W); W = CW; }
                    else { W = (int)((long)W * CH / H); H = CH; }
                }
                else { W = CW; H = CH; }
            }
            TRect R = new TRect();
            R.Left = FCenter ? (CW - W) / 2 : 0;
            R.Top = FCenter ? (CH - H) / 2 : 0;
            R.Right = R.Left + W;
            R.Bottom = R.Top + H;
            return R;
        }

        protected internal override void Paint()
        {
            if (FPicture.Graphic != null)
                Canvas.StretchDraw(DestRect(), FPicture.Graphic);
        }

        [ComVisible(false), CLSCompliant(false)]
        public class MetaTImage : TGraphicControl.ie
        {
            public static readonly MetaTImage Instance = new MetaTImage();

            public MetaTImage()
            {
                FInstanceTypeHandle = typeof(TImage).TypeHandle;
                FClassParent = TGraphicControl.ie.cne;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TImage(AOwner);
            }
        }
    }
}
