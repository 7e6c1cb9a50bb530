/*
 * Draws a container's component name in a small caption window on the design surface and places
 * that window centred just below the container. Painting and measuring both attach a borrowed
 * device context to the shared FCanvas and detach it again in a finally block. Position derives
 * the window rectangle from the container bounds and the measured text. Update compares the
 * current name with the last painted one and resyncs when they differ.
 */
namespace Elrevia.Vcl.Design.VCLSurface
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Windows;

    internal partial class TContainerCaption : TComponentToolWindow
    {
        protected override void WndProc(ref TMessage Message)
        {
            tagPAINTSTRUCT LPaintStruct = new tagPAINTSTRUCT();

            switch (Message.Msg)
            {
                case Elrevia.Vcl.Messages.Unit.WM_PAINT:
                    {
                        uint LDC;
                        TRect LClientRect;

                        // The canvas colours are read again on every paint. The brush follows the
                        // surface background and the text follows the root form's font colour, so
                        // a change to either shows up on the next repaint.
                        LDC = Elrevia.Vcl.Windows.Unit.BeginPaint(Handle, out LPaintStruct);
                        try
                        {
                            FCanvas.Handle = LDC;
                            FCanvas.Brush.Color = FSurface.FBackground.Color;
                            FCanvas.Font.Color = (FSurface.FRoot.GetForm() as TWinControl).Font.Color;
                            Elrevia.Vcl.Windows.Unit.GetClientRect(Handle, out LClientRect);
                            // FCaption keeps the name that was actually drawn. Update compares
                            // against it to decide whether a repaint is needed.
                            FCaption = Elrevia.Vcl.Classes.TComponentHelper.get_Name(FContainer);
                            FCanvas.TextRect(LClientRect, 0, 0, FCaption);
                        }
                        finally
                        {
                            // The canvas is detached before EndPaint releases the DC. This also
                            // runs if drawing throws, so FCanvas never keeps a released handle.
                            FCanvas.Handle = 0;
                            Elrevia.Vcl.Windows.Unit.EndPaint(Handle, ref LPaintStruct);
                        }
                    }
                    break;
                default:
                    base.WndProc(ref Message);
                    break;
            }
        }

        protected internal override TContainer GetContainer() => FContainer;

        public override void Dispose()
        {
            // Disposed_ makes repeated calls do nothing. The base window is disposed first, then
            // the canvas.
            if (!Disposed_)
            {
                base.Dispose();
                FCanvas.Free();
                Disposed_ = true;
            }
        }

        public override TRect Position()
        {
            uint LDc;
            int LWidth = default, LHeight = default;

            // The DC is borrowed only to measure the name with the canvas font. It is released in
            // finally even if measuring throws.
            LDc = Elrevia.Vcl.Windows.Unit.GetDC(Handle);
            try
            {
                FCanvas.Handle = LDc;
                LWidth = FCanvas.TextWidth(Elrevia.Vcl.Classes.TComponentHelper.get_Name(FContainer));
                LHeight = FCanvas.TextHeight(Elrevia.Vcl.Classes.TComponentHelper.get_Name(FContainer));
            }
            finally
            {
                FCanvas.Handle = 0;
                Elrevia.Vcl.Windows.Unit.ReleaseDC(Handle, LDc);
            }

            // Example: container Left 10, Right 110, Bottom 50, with text 40 wide and 13 high.
            // This gives Top 52 (a 2-pixel gap), Bottom 66, Left (10+110-40)/2 = 40 and Right 80.
            // Integer division truncates an odd sum.
            TRect Result = Container.BoundsRect;
            Result.Top = Result.Bottom + 2;
            Result.Bottom = Result.Top + LHeight + 1;
            Result.Left = (Result.Left + Result.Right - LWidth) / 2;
            Result.Right = Result.Left + LWidth;
            return Result;
        }

        public override void Sync()
        {
            base.Sync();
            Invalidate();
        }

        /// <summary>
        /// The handle is created first so the window exists before any repaint is requested. The
        /// comparison is ordinal, so a rename that changes only letter case still counts. FCaption
        /// changes only during WM_PAINT, so the names keep differing until the window actually
        /// repaints.
        /// </summary>
        public void Update()
        {
            EnsureHandle();
            if (string.CompareOrdinal(Elrevia.Vcl.Classes.TComponentHelper.get_Name(FContainer), FCaption) != 0)
            {
                Sync();
                Invalidate();
            }
        }
        [System.ComponentModel.Browsable(false)]
        public TContainer Container {get { return FContainer; }}

        static TContainerCaption() => RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.Unit).TypeHandle);

        [ComVisible(false), CLSCompliant(false)]
        protected internal partial class TContainerCaptionClass : Elrevia.Vcl.Design.VCLSurface.TComponentToolWindow.TComponentToolWindowClass
        {
            public TContainerCaptionClass() : base()
            {
                FInstanceTypeHandle = typeof(TContainerCaption).TypeHandle;
                FClassParent = TComponentToolWindow.TComponentToolWindowClass.Instance;
            }

            static TContainerCaptionClass()
            {
                // Instance is the shared metaclass object. It is created before
                // TContainerCaption's own static constructor is run.
                Instance = new TContainerCaptionClass();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.TContainerCaption).TypeHandle);
            }

            public override object Create(TVclDesignSurface Surface, TWinControl Parent, TContainer Container) => new TContainerCaption(Surface, Parent, Container);
        }
    }
}
