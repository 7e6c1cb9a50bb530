/*
 * Gives a floating tool-dock form its sizing and frame behaviour. At non-client creation outside
 * design mode it removes the maximize, minimize, restore and task-list commands from the system
 * menu. Hit testing turns client-area clicks into caption drags and remaps several border codes. A
 * border click records whether sizing is horizontal or vertical, and CanResize then resizes the
 * single docked client first and sizes the form to fit. WMSize and CanResize share
 * FPrevWidth/FPrevHeight and the FSizingAdjust fields to carry size differences between resize
 * steps.
 */
namespace Elrevia.Vcl {

    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using ToolWin = Elrevia.Vcl.Units.ToolWin;
    using Windows = Elrevia.Vcl.Units.Windows;

    [Elrevia.Delphi.TUnitName(@"Elrevia.Vcl.ToolWin")]
    public partial class TToolDockForm: TCustomDockForm {
        [Elrevia.Delphi.MessageMethod(0x0081)]
        public virtual void WMNCCreate(ref TWMNCCreate Message)
        {
            // The base handler runs first, so the form's border style and icons are final before
            // RemoveSizeCommands checks them.
            base.WMNCCreate(ref Message);
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) {
                Elrevia.Vcl.TToolDockForm.RemoveSizeCommands(this);
            }
        }
        [Elrevia.Delphi.MessageMethod(0x0084)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
            // The base result is taken first and then rewritten below. Codes not listed in the
            // switch pass through unchanged.
            base.WMNCHitTest(ref Message);
            int SizeX = 0;
            int SizeY = 0;
            TRect R = this.BoundsRect;
            SizeX = Windows.GetSystemMetrics(Windows.SM_CXFRAME);
            SizeY = Windows.GetSystemMetrics(Windows.SM_CYFRAME);
            // R is the bounds shrunk by the system frame thickness on each side, so YPos above
            // R.Top or below R.Bottom means the point lies in the top or bottom frame band.
            Windows.InflateRect(ref R, -SizeX, -SizeY);
            switch (Message.Result.ToInt32()) {
                case 1:
                    // Client-area hits (1) are reported as caption hits (2), so dragging anywhere
                    // inside the form moves it.
                    Message.Result = THandleHelper.op_Implicit(2);
                    break;
                case 4:
                    if (Message.YPos > R.Bottom) {
                        Message.Result = THandleHelper.op_Implicit(16 - 1);
                    }
                    else {
                        Message.Result = THandleHelper.op_Implicit(12 - 1);
                    }
                    break;
                case 13:
                    if (Message.YPos < R.Top) {
                        Message.Result = THandleHelper.op_Implicit(13 - 1);
                    }
                    else {
                        Message.Result = THandleHelper.op_Implicit(11 - 1);
                    }
                    break;
                case 14:
                    if (Message.YPos < R.Top) {
                        Message.Result = THandleHelper.op_Implicit(13 - 1);
                    }
                    else {
                        Message.Result = THandleHelper.op_Implicit(12 - 1);
                    }
                    break;
                case 16:
                    if (Message.YPos > R.Bottom) {
                        Message.Result = THandleHelper.op_Implicit(16 - 1);
                    }
                    else {
                        Message.Result = THandleHelper.op_Implicit(11 - 1);
                    }
                    break;
                case 17:
                    if (Message.YPos > R.Bottom) {
                        Message.Result = THandleHelper.op_Implicit(16 - 1);
                    }
                    else {
                        Message.Result = THandleHelper.op_Implicit(12 - 1);
                    }
                    break;
            }
        }
        [Elrevia.Delphi.MessageMethod(0x00a1)]
        public virtual void WMNCLButtonDown(ref TWMNCHitMessage Message)
        {
            // Reset first, so a click on any other non-client area leaves sizing off and CanResize
            // does nothing.
            this.FSizingOrientation = TSizingOrientation.soNone;
            switch (Message.HitTest.ToInt32()) {
                // Left and right border hits (10, 11) are tracked as horizontal sizing.
                case 10:
                case 11:
                    this.FSizingOrientation = TSizingOrientation.soHorizontal;
                    break;
                // Top and bottom border hits (12, 15) are tracked as vertical sizing.
                case 12:
                case 15:
                    this.FSizingOrientation = TSizingOrientation.soVertical;
                    break;
            }
            base.WMNCLButtonDown(ref Message);
        }
        [Elrevia.Delphi.MessageMethod(0x0005)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            // Horizontal sizing keeps a running height difference since the last CanResize step,
            // and vertical sizing keeps a width difference. CanResize adds that difference to the
            // cross dimension.
            if (this.FSizingOrientation == TSizingOrientation.soHorizontal) {
                this.FSizingAdjustH += Height - FPrevHeight;
            }
            else {
                if (this.FSizingOrientation == TSizingOrientation.soVertical) {
                    this.FSizingAdjustW += Width - FPrevWidth;
                }
            }
        }
        protected internal override bool CanResize(ref int NewWidth, ref int NewHeight)
        {
            bool Result = true;
            TControl C = null;
            int HorzDelta = 0;
            int VertDelta = 0;
            // Runs only during a tracked border drag, with at least one docked client and a real
            // size change. FUpdatingSize blocks re-entry while the client's SetBounds is in
            // progress.
            if ((this.FUpdatingSize == false) && (this.FSizingOrientation != TSizingOrientation.soNone) && (this.DockClientCount > 0) && ((NewWidth != Width) || (NewHeight != Height))) {
                int W = NewWidth;
                int H = NewHeight;
                switch (this.FSizingOrientation) {
                    case TSizingOrientation.soHorizontal:
                        H += this.FSizingAdjustH;
                        break;
                    case TSizingOrientation.soVertical:
                        W += this.FSizingAdjustW;
                        break;
                    // Not reachable because soNone is excluded above. If it ran, the resize would
                    // be refused.
                    default:
                        Result = false;
                        break;
                }
                if (Result) {
                    this.FPrevWidth = Width;
                    this.FPrevHeight = Height;
                    // Only the first docked client is sized. The deltas keep the frame and border
                    // space around it constant.
                    C = this[0];
                    HorzDelta = Width - C.Width;
                    VertDelta = Height - C.Height;
                    this.FUpdatingSize = true;
                    try {
                        // Example: Width 200, client 190 wide gives HorzDelta 10. A request for
                        // 250 sets the client to 240, and NewWidth becomes the client's actual
                        // width plus 10, so any limit the client enforces also limits the form.
                        C.SetBounds(C.Left, C.Top, W - HorzDelta, H - VertDelta);
                    }
                    finally {
                        this.FUpdatingSize = false;
                    }
                    NewWidth = C.Width + HorzDelta;
                    NewHeight = C.Height + VertDelta;
                    // The resize is allowed only when the size the client settled on differs from
                    // the current size.
                    Result = Width != NewWidth || Height != NewHeight;
                }
            }
            return Result;
        }
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            // Sets the top style bit, WS_POPUP, so the window is created as a popup.
            Params.Style |= 2147483648u;
        }
        protected internal override void DoAddDockClient(TControl Client, [In] TRect ARect)
        {
            base.DoAddDockClient(Client, ARect);
            // The client keeps its own size instead of filling the form, and AutoSize then fits
            // the form around it.
            Client.Align = TAlign.alNone;
            base.AutoSize = true;
        }
        public TToolDockForm(Component AOwner) : base(AOwner)
        {
            // BorderWidth 1 keeps a one-pixel margin between the frame and the docked client.
            BorderWidth = 1;
            Position = TPosition.poDesigned;
        }
        static TToolDockForm()
        {
            // Forces the ToolWin unit's static initialization to run before this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
        }
        [Elrevia.Delphi.TIdentifier("CreateNew")]
        public TToolDockForm(Component AOwner, [Optional, DefaultParameterValue(0)] int Dummy, [In, Optional, DefaultParameterValue(TCustomForm.aeh.CreateNew)] TCustomForm.aeh Marker) : base(AOwner, Dummy, Marker)
        {
        }
        private static void RemoveSizeCommands([In] TToolDockForm Self)
        {
            // Skipped for borderless forms, forms without a system menu, and MDI children. The
            // first two have no system menu to edit.
            if ((Self.BorderStyle != TFormBorderStyle.bsNone) && ((Self.BorderIcons & TBorderIcons.biSystemMenu) != 0) && (Self.FormStyle != TFormStyle.fsMDIChild)) {
                // Passing false returns the window's own system menu, which is then edited in
                // place.
                IntPtr Menu = Windows.GetSystemMenu(Self.Handle, false);
                Windows.DeleteMenu(Menu, Windows.SC_TASKLIST, Windows.MF_BYCOMMAND);
                Windows.DeleteMenu(Menu, Windows.SC_MAXIMIZE, Windows.MF_BYCOMMAND);
                Windows.DeleteMenu(Menu, Windows.SC_MINIMIZE, Windows.MF_BYCOMMAND);
                Windows.DeleteMenu(Menu, Windows.SC_RESTORE, Windows.MF_BYCOMMAND);
            }
        }
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class oi: TCustomDockForm.qj {
            /// <summary>
            /// Creates the shared avl instance and then makes sure TToolDockForm's own static
            /// constructor has run.
            /// </summary>
            static oi() { 
                avl = new TToolDockForm.oi();
                RuntimeHelpers.RunClassConstructor(typeof(TToolDockForm).TypeHandle);
            }
            public oi() {
                // Records TToolDockForm as the type this object creates and links it to the parent
                // class's shared instance.
                FInstanceTypeHandle = typeof(TToolDockForm).TypeHandle;
                FClassParent = TCustomDockForm.qj.axh;
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object Result = null;
                // Creates a form with the plain owner constructor.
                Result = new TToolDockForm(AOwner);
                return Result;
            }
            public override object CreateNew(Component AOwner, [Optional, DefaultParameterValue(0)] int Dummy, [In, Optional, DefaultParameterValue(TCustomForm.aeh.CreateNew)] TCustomForm.aeh Marker)
            {
                object Result = null;
                // Forwards to the CreateNew constructor, passing Dummy and Marker through
                // unchanged.
                Result = new TToolDockForm(AOwner, Dummy, Marker);
                return Result;
            }
        }
    }
}
