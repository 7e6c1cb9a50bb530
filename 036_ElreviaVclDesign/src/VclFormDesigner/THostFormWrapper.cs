// THostFormWrapper: the form designer's IHostForm over a plain form that hosts a root (the root
// form itself, or the window a custom module or the data module and win-control modules make for
// it). No file declares it; written from its callers in the VclFormDesigner unit and IHostForm.
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignerTypes;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.VclFormDesigner
{
    internal class THostFormWrapper : IHostForm
    {
        internal TCustomForm FForm;
        internal IDesignEnvironment FEnvironment;
        /// <summary>The form's bounds when last saved or checked.</summary>
        internal TRect FBounds;

        public THostFormWrapper(TCustomForm AForm, IDesignEnvironment Environment)
        {
            FForm = AForm;
            FEnvironment = Environment;
            FBounds = AForm.BoundsRect;
        }

        public void BringToFront() => FForm.BringToFront();

        /// <summary>A form moved or sized by hand marks its root modified.</summary>
        public void CheckPosChanged()
        {
            TRect R = FForm.BoundsRect;
            if (R.Left == FBounds.Left && R.Top == FBounds.Top && R.Right == FBounds.Right && R.Bottom == FBounds.Bottom)
                return;
            FBounds = R;
            if (FForm.Designer != null)
                FForm.Designer.Modified();
        }

        public void DeinitializeDesigner(System.ComponentModel.Component ARoot)
        {
            FForm.Designer = null;
            TComponentHelper.SetDesigning(ARoot, false, true);
        }

        public bool GetCanPrint() => true;

        public string Caption
        {
            get { return FForm.Caption; }
            [param: In] set { FForm.Caption = value; }
        }

        public TDesignerState GetDesignerState()
        {
            TDesignerState Result = 0;
            if (FForm.Visible) Result |= TDesignerState.dsVisible;
            if (FForm.WindowState == TWindowState.wsMinimized) Result |= TDesignerState.dsIconic;
            if (FForm.WindowState == TWindowState.wsMaximized) Result |= TDesignerState.dsZoomed;
            return Result;
        }

        public System.MarshalByRefObject GetFont() => FForm.Font;

        public System.ComponentModel.Component GetForm() => FForm;

        /// <summary>The form's client area painted into a bitmap, as it is printed.</summary>
        public object GetFormImage()
        {
            TBitmap Result = new TBitmap();
            Result.Width = FForm.ClientWidth;
            Result.Height = FForm.ClientHeight;
            FForm.PaintTo(Result.Canvas, 0, 0);
            return Result;
        }

        public int GetScrollPos(bool Horiz) => Horiz ? FForm.HorzScrollBar.Position : FForm.VertScrollBar.Position;

        public bool Visible => FForm.Visible;

        public TShowState GetWindowState()
        {
            switch (FForm.WindowState)
            {
                case TWindowState.wsMinimized: return TShowState.ssMinimized;
                case TWindowState.wsMaximized: return TShowState.ssMaximized;
                default: return TShowState.ssNormal;
            }
        }

        public void HideWindow() => FForm.Hide();

        /// <summary>The form takes the designer as its hook: its messages go to the designer.</summary>
        public void SetDesigner([In] object ADesigner) => FForm.Designer = ADesigner as IDesignerHook;

        public void SetDesigning(bool DesignMode) => TComponentHelper.SetDesigning(FForm, DesignMode, true);

        public void Show() => FForm.Show();

        public void ShowWindow(TShowState AShowState)
        {
            switch (AShowState)
            {
                case TShowState.ssMinimized: FForm.WindowState = TWindowState.wsMinimized; break;
                case TShowState.ssMaximized: FForm.WindowState = TWindowState.wsMaximized; break;
                default: FForm.WindowState = TWindowState.wsNormal; break;
            }
            FForm.Show();
        }

        /// <summary>
        /// A new root's host: its name as caption, at the IDE's workspace origin, X by Y (scaled
        /// from 96 to the screen's pixels per inch when Scale is set).
        /// </summary>
        public void SetFormDefaults(System.ComponentModel.Component ARoot, [In] string ARootName, int X, int Y, bool Scale)
        {
            FForm.Caption = ARootName;
            if (Scale)
            {
                X = X * Elrevia.Vcl.Forms.Unit.Screen.PixelsPerInch / 96;
                Y = Y * Elrevia.Vcl.Forms.Unit.Screen.PixelsPerInch / 96;
            }
            TPoint Origin = FEnvironment.GetWorkspaceOrigin();
            FForm.SetBounds(Origin.X, Origin.Y, X, Y);
            FBounds = FForm.BoundsRect;
        }

        /// <summary>The form as saved: its place and size are the ones CheckPosChanged compares with.</summary>
        public void Unmodify() => FBounds = FForm.BoundsRect;
    }
}
