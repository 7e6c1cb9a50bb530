using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// A control with a window of its own that holds other controls: the parent/child list, the
    /// alignment of the children in its client area, and the window handle, made when it is first
    /// needed. Only the members that callers use are written.
    /// </summary>
    public partial class TWinControl : TControl
    {
        internal List<TControl> FControls = new List<TControl>();
        internal uint FHandle;
        internal bool FShowing;
        internal int FAlignLevel;

        public TWinControl(Component AOwner) : base(AOwner)
        {
        }

        public int ControlCount { get { return FControls.Count; } }

        public TControl get_Controls(int Index)
        {
            return FControls[Index];
        }

        /// <summary>Takes AControl into this control's children and aligns it.</summary>
        public virtual void InsertControl(TControl AControl)
        {
            ControlListChange(true, AControl);
            FControls.Add(AControl);
            AControl.FParent = this;
            AlignControl(AControl);
            ControlChange(true, AControl);
        }

        /// <summary>Takes AControl out of this control's children and realigns the rest.</summary>
        public virtual void RemoveControl(TControl AControl)
        {
            if (!FControls.Contains(AControl))
                return;
            ControlChange(false, AControl);
            FControls.Remove(AControl);
            AControl.FParent = null;
            Realign();
            ControlListChange(false, AControl);
        }

        public bool Showing { get { return FShowing; } }

        public void DisableAlign()
        {
            FAlignLevel++;
        }

        /// <summary>The last EnableAlign runs the alignment that was asked for meanwhile.</summary>
        public void EnableAlign()
        {
            FAlignLevel--;
            if (FAlignLevel == 0 && (FControlState & TControlState.csAlignmentNeeded) != 0)
                Realign();
        }

        public void Realign()
        {
            AlignControl(null);
        }

        /// <summary>
        /// Aligns the children in the client area, AControl first among those of its alignment.
        /// While alignment is disabled, it is only noted and runs at the last EnableAlign.
        /// </summary>
        internal void AlignControl(TControl AControl)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) != 0)
                return;
            if (FAlignLevel != 0)
                FControlState |= TControlState.csAlignmentNeeded;
            else
            {
                DisableAlign();
                try
                {
                    TRect Rect = GetClientRect();
                    AlignControls(AControl, ref Rect);
                }
                finally
                {
                    FControlState &= ~TControlState.csAlignmentNeeded;
                    EnableAlign();
                }
            }
        }

        /// <summary>A new size realigns the children in the new client area.</summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            bool Resized = AWidth != FWidth || AHeight != FHeight;
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            if (Resized)
                Realign();
        }

        protected internal virtual void AdjustClientRect(ref TRect Rect)
        {
        }

        /// <summary>
        /// Places the visible children by alignment, in the order top, bottom, left, right,
        /// client: each takes its height (top, bottom) or width (left, right) from the edge of what
        /// is left of Rect, spans the rest of it the other way, and Rect shrinks by it; client
        /// controls fill what is left. Among controls of one alignment, AControl comes first, then
        /// the others by their place (top edge for alTop, bottom edge for alBottom ...).
        /// </summary>
        protected internal virtual void AlignControls(TControl AControl, ref TRect Rect)
        {
            AdjustClientRect(ref Rect);
            DoAlign(AControl, TAlign.alTop, ref Rect);
            DoAlign(AControl, TAlign.alBottom, ref Rect);
            DoAlign(AControl, TAlign.alLeft, ref Rect);
            DoAlign(AControl, TAlign.alRight, ref Rect);
            DoAlign(AControl, TAlign.alClient, ref Rect);
        }

        private void DoAlign(TControl AControl, TAlign AAlign, ref TRect Rect)
        {
            List<TControl> AlignList = new List<TControl>();
            if (AControl != null && AControl.FAlign == AAlign && AControl.FVisible && FControls.Contains(AControl))
                AlignList.Add(AControl);
            foreach (TControl Control in FControls)
            {
                if (Control == AControl || Control.FAlign != AAlign || !Control.FVisible)
                    continue;
                int J = AlignList.Count == 0 || AlignList[0] != AControl ? 0 : 1;
                while (J < AlignList.Count && !InsertBefore(Control, AlignList[J], AAlign))
                    J++;
                AlignList.Insert(J, Control);
            }
            foreach (TControl Control in AlignList)
                DoPosition(Control, AAlign, ref Rect);
        }

        private static bool InsertBefore(TControl C1, TControl C2, TAlign AAlign)
        {
            switch (AAlign)
            {
                case TAlign.alTop: return C1.FTop < C2.FTop;
                case TAlign.alBottom: return C1.FTop + C1.FHeight >= C2.FTop + C2.FHeight;
                case TAlign.alLeft: return C1.FLeft < C2.FLeft;
                case TAlign.alRight: return C1.FLeft + C1.FWidth >= C2.FLeft + C2.FWidth;
            }
            return false;
        }

        private static void DoPosition(TControl Control, TAlign AAlign, ref TRect Rect)
        {
            int NewLeft = Rect.Left;
            int NewTop = Rect.Top;
            int NewWidth = Rect.Right - Rect.Left;
            int NewHeight = Rect.Bottom - Rect.Top;
            switch (AAlign)
            {
                case TAlign.alTop:
                    NewHeight = Control.FHeight;
                    Rect.Top += NewHeight;
                    break;
                case TAlign.alBottom:
                    NewHeight = Control.FHeight;
                    NewTop = Rect.Bottom - NewHeight;
                    Rect.Bottom -= NewHeight;
                    break;
                case TAlign.alLeft:
                    NewWidth = Control.FWidth;
                    Rect.Left += NewWidth;
                    break;
                case TAlign.alRight:
                    NewWidth = Control.FWidth;
                    NewLeft = Rect.Right - NewWidth;
                    Rect.Right -= NewWidth;
                    break;
            }
            Control.SetBounds(NewLeft, NewTop, NewWidth, NewHeight);
        }

        /// <summary>The window's client area once it has a window; before, the control's bounds.</summary>
        protected internal override TRect GetClientRect()
        {
            if (!HandleAllocated())
                return base.GetClientRect();
            TRect Result;
            Elrevia.Vcl.Windows.Unit.GetClientRect(FHandle, out Result);
            return Result;
        }

        /// <summary>The window handle; the window is made when it is first asked for.</summary>
        [Browsable(false)]
        public uint Handle
        {
            get
            {
                HandleNeeded();
                return FHandle;
            }
        }

        public bool HandleAllocated()
        {
            return FHandle != 0;
        }

        public void HandleNeeded()
        {
            if (FHandle == 0)
            {
                if (FParent != null)
                    FParent.HandleNeeded();
                CreateHandle();
            }
        }

        protected internal virtual void CreateHandle()
        {
            if (FHandle == 0)
                CreateWnd();
        }

        /// <summary>
        /// Makes the window from CreateParams, its class registered first. A child window needs its parent's window.
        /// </summary>
        protected internal virtual void CreateWnd()
        {
            TCreateParams Params = new TCreateParams();
            CreateParams(ref Params);
            if (Params.WndParent == 0 && (Params.Style & 0x40000000u) != 0)
                throw EInvalidOperation.CreateFmt(new EInvalidOperationClass(), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SParentRequired"), TComponentHelper.get_Name(this));
            // The window's class is registered the first time a window of it is made.
            Elrevia.Vcl.Windows.TWndClassInfo TempClass;
            if ((int)Elrevia.Vcl.Windows.Unit.GetClassInfo(0, Params.WinClassName, out TempClass) == 0)
            {
                Elrevia.Vcl.Windows.tagWNDCLASS WindowClass = new Elrevia.Vcl.Windows.tagWNDCLASS();
                WindowClass.style = Params.WindowClass.style;
                WindowClass.lpszClassName = Params.WinClassName;
                if (Elrevia.Vcl.Windows.Unit.RegisterClass(ref WindowClass) == 0)
                    Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
            }
            Unit.CreationControl = this;
            CreateWindowHandle(Params);
        }

        /// <summary>A child window of the parent's window, clipped by its siblings, at the control's bounds.</summary>
        protected internal virtual void CreateParams(ref TCreateParams Params)
        {
            Params.Caption = FText;
            Params.Style = 0x40000000u | 0x04000000u;
            if (FParent != null)
                Params.WndParent = FParent.Handle;
            Params.X = FLeft;
            Params.Y = FTop;
            Params.Width = FWidth;
            Params.Height = FHeight;
            Params.WinClassName = GetType().Name;
        }

        protected internal override void SetText(string Value)
        {
            base.SetText(Value);
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.SetWindowText(FHandle, FText);
        }

        /// <summary>A window on its own (a form) shows with no parent; a child only in a showing parent.</summary>
        protected internal virtual bool IsTopLevel()
        {
            return false;
        }

        protected internal override void VisibleChanging()
        {
            UpdateShowing();
        }

        /// <summary>
        /// A control shows when it is visible and its parent shows; its window is made then, and
        /// shown or hidden with its children.
        /// </summary>
        protected internal void UpdateShowing()
        {
            bool ShowControl = FVisible && (FParent == null ? IsTopLevel() : FParent.FShowing);
            if (ShowControl)
                HandleNeeded();
            if (FShowing != ShowControl)
            {
                FShowing = ShowControl;
                foreach (TControl Control in FControls)
                    if (Control is TWinControl)
                        ((TWinControl)Control).UpdateShowing();
                if (HandleAllocated())
                    Elrevia.Vcl.Windows.Unit.ShowWindow(FHandle, ShowControl ? 5 : 0);
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ga : TControl.gb
        {
            public static readonly ga cla = new ga();
            public ga()
            {
                FInstanceTypeHandle = typeof(TWinControl).TypeHandle;
                FClassParent = TControl.gb.clb;
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TWinControl(AOwner);
            }
        }
    }
}
