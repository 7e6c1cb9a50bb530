namespace Elrevia.Vcl.Controls
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Types;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public partial class Unit
    {
        /// <summary>
        /// Converts client coordinates to coordinates relative to the window's outer top-left,
        /// which includes the non-client area.
        /// </summary>
        internal static TPoint ClientToWindowPoint([Elrevia.Vcl.Windows.HWND()] uint Handle, int X, int Y)
        {
            TPoint Result;
            TRect WindowRect;
            TPoint LPoint;
            LPoint.X = X;
            LPoint.Y = Y;
            Elrevia.Vcl.Windows.Unit.ClientToScreen(Handle, ref  LPoint);
            Elrevia.Vcl.Windows.Unit.GetWindowRect(Handle, out  WindowRect);
            Result.X = LPoint.X - WindowRect.Left;
            Result.Y = LPoint.Y - WindowRect.Top;
            return Result;
        }
        
        internal static TDragObject DragObject = null;
        
        internal static bool DragFreeObject = false;
        
        internal static uint DragCapture = 0;
        
        internal static TPoint DragStartPos;
        
        internal static uint DragSaveCursor = 0;
        
        internal static int DragThreshold = 0;
        
        internal static TDragOperation ActiveDrag = TDragOperation.dopNone;
        
        internal static TList DockSiteList = null;
        
        internal static TSiteList CandidateSites = null;
        
        internal static TDragObject DragObjectCopy = null;
        
        /// <summary>The control being dragged; a start handler clears it to refuse the drag.</summary>
        internal static TControl dew = null;
        
        /// <summary>The drag object's images while they are shown (null when it has none).</summary>
        internal static TDragImageList dfe = null;
        
        /// <summary>
        /// Compares class names walking up the ancestor chain, not type identity, so a class named
        /// like TDragObject from another type tree also counts.
        /// </summary>
        public static bool IsDragObject(object Sender)
        {
            ClassReference Temp = default(Elrevia.Delphi.ClassReference);
            bool Result = false;
            Temp = Elrevia.Delphi.TObjectHelper.ClassType(Sender);
            while (Temp != null)
            {
                if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.TObjectHelper.ClassName(Temp), Elrevia.Delphi.TObjectHelper.ClassName(TDragObject.gw.clw)) == 0)
                {
                    Result = true;
                    break;
                }
                Temp = Elrevia.Delphi.TObjectHelper.ClassParent(Temp);
            }
            return Result;
        }
        
        /// <summary>
        /// Returns false when a top-level window of this thread lies in front of the target's
        /// top-level window and covers the dock rectangle at the mouse. This stops a drop onto a
        /// site hidden behind another window.
        /// </summary>
        internal static bool CheckTargetWindow([In()] ref TDragTargetRec DragRec, TWinControl Target)
        {
            TRect LRect = default(Elrevia.Vcl.Types.TRect);
            TWinControl AControl;
            TCheckTargetInfo Info;
            bool Result = true;
            Info = new TCheckTargetInfo();
            Info.CurrentWnd = DragFindWindow(DragRec.MousePos);
            // GetWindow with GW_OWNER (4): a window not owned by the application window is
            // replaced by its outermost control's window. When it is not a control, the drop is
            // allowed.
            if (Elrevia.Vcl.Windows.Unit.GetWindow(Info.CurrentWnd, 4) != Elrevia.Vcl.Forms.Unit.Application.Handle)
            {
                AControl = FindControl(Info.CurrentWnd);
                if (AControl == null)
                {
                    return Result;
                }
                while (AControl.Parent != null)
                {
                    AControl = AControl.Parent;
                }
                Info.CurrentWnd = AControl.Handle;
            }
            if (Info.CurrentWnd != 0)
            {
                AControl = Target;
                while (AControl.Parent != null)
                {
                    AControl = AControl.Parent;
                }
                Info.TargetWnd = AControl.Handle;
                if (Info.CurrentWnd != Info.TargetWnd)
                {
                    if (DragRec.Client.Parent != null)
                    {
                        AControl = DragRec.Client.Parent;
                        while (AControl.Parent != null)
                        {
                            AControl = AControl.Parent;
                        }
                        Info.ClientWnd = AControl.Handle;
                    }
                    else
                    {
                        if (DragRec.Client is TWinControl)
                        {
                            Info.ClientWnd = ((DragRec.Client as TWinControl)).Handle;
                        }
                        else
                        {
                            Info.ClientWnd = 0;
                        }
                    }
                    Info.Found = false;
                    Info.MousePos = DragRec.MousePos;
                    // Info.IsBeforeTargetWindow walks this thread's top-level windows in z-order
                    // and sets Found. ClientWnd and TargetWnd must be set before this call.
                    Elrevia.Vcl.Windows.Unit.EnumThreadWindows(Elrevia.Vcl.Windows.Unit.GetCurrentThreadId(), Info.IsBeforeTargetWindow, 0);
                    if (Info.Found)
                    {
                        TRect WindowRect = default(Elrevia.Vcl.Types.TRect);
                        Elrevia.Vcl.Windows.Unit.GetWindowRect(Info.CurrentWnd, out  WindowRect);
                        Target.GetSiteInfo(DragRec.Client, ref LRect, DragRec.MousePos, ref DragRec.CanDock);
                        // An overlap with the window that already hosts the dragged control does
                        // not block the drop.
                        if (!(DragObject is TDragDockObject) || (DragObject as TDragDockObject).Control.HostDockSite == null || (DragObject as TDragDockObject).Control.HostDockSite.Handle != Info.CurrentWnd)
                        {
                            if (Elrevia.Vcl.Types.Unit.IntersectRect(out  WindowRect, WindowRect, LRect))
                            {
                                Result = false;
                            }
                        }
                    }
                }
            }
            return Result;
        }
        
        internal static bool IsSiteChildOfClient([In()] ref TDragTargetRec DragRec)
        {
            if (DragRec.Client is TWinControl)
            {
                return Elrevia.Vcl.Windows.Unit.IsChild((DragRec.Client as TWinControl).Handle, DragRec.Site.Handle);
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Returns null unless docking is active. AutoDragDocking is inverted while Ctrl
        /// (VK_CONTROL, 17) is held, with the high bit set meaning pressed. CandidateSites must
        /// already exist when DockSiteList is non-null.
        /// </summary>
        internal static TWinControl GetDockSiteAtPos(TPoint MousePos, TControl Client)
        {
            TDragTargetRec rec = default(Elrevia.Vcl.Controls.TDragTargetRec);
            rec.Client = Client;
            rec.MousePos = MousePos;
            int i, imax;
            TWinControl result = null;
            TRect R = default(Elrevia.Vcl.Types.TRect);
            if ((DockSiteList != null) && (Elrevia.Vcl.Forms.Unit.Application.AutoDragDocking ^ (Elrevia.Vcl.Windows.Unit.GetKeyState(17) & 0xFFFF8000) != 0))
            {
                CandidateSites.Clear();
                {
                    imax = DockSiteList.Count - 1;
                    i = 0;
                    if (imax >= i)
                    {
                        imax++;
                        do
                        {
                            rec.Site = DockSiteList[i] as TWinControl;
                            // A site is skipped when it is the client itself, hidden, disabled, or
                            // inside the client. Docking into the client's own subtree is not
                            // allowed.
                            if (!object.Equals(rec.Site, rec.Client) && (rec.Site.Showing) && (rec.Site.Enabled) && (Elrevia.Vcl.Windows.Unit.IsWindowVisible(rec.Site.Handle) != (LongBool)0) && !IsSiteChildOfClient(ref rec))
                            {
                                // A control's current host is still a candidate only when it holds
                                // other visible clients as well. Re-docking a lone client into its
                                // own host would change nothing.
                                if (!object.Equals(rec.Client.HostDockSite, rec.Site) || (rec.Site.VisibleDockClientCount > 1))
                                {
                                    rec.CanDock = true;
                                    rec.Site.GetSiteInfo(rec.Client, ref R, rec.MousePos, ref rec.CanDock);
                                    if (rec.CanDock && Elrevia.Vcl.Types.Unit.PtInRect(R, rec.MousePos))
                                    {
                                        CandidateSites.AddSite(rec.Site);
                                    }
                                }
                            }
                            i++;
                        }
                        while(i != imax);
                    }
                }
                if (CandidateSites.Count > 0)
                {
                    result = CandidateSites.GetTopSite();
                }
                if ((result != null) && !CheckTargetWindow(ref rec, result))
                {
                    result = null;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Registration is idempotent: registering twice adds one entry, and unregistering an
        /// absent site does nothing. A null site is ignored.
        /// </summary>
        internal static void RegisterDockSite(TWinControl Site, bool DoRegister)
        {
            int ix;
            if (Site != null)
            {
                if (DockSiteList == null)
                {
                    DockSiteList = new TList();
                }
                ix = DockSiteList.IndexOf(Site);
                if (DoRegister)
                {
                    if (ix == -1)
                    {
                        DockSiteList.Add(Site);
                    }
                }
                else
                {
                    if (ix != -1)
                    {
                        DockSiteList.Delete(ix);
                    }
                }
            }
        }
        
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint="GetCursor")]
        [SuppressUnmanagedCodeSecurity()]
        internal static extern uint GetCursor();
        
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint="SendMessage")]
        [SuppressUnmanagedCodeSecurity()]
        internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND()] uint p0, uint p1, int p2, int p3);
        
        /// <summary>
        /// Packs the drag record into a CM_DRAG (45359) message. A zero handle sends nothing and
        /// returns 0.
        /// </summary>
        internal static int SendDragMessage([Elrevia.Vcl.Windows.HWND()] uint Handle, TDragMessage Msg, TDragObject Source, object Target, [In()] TPoint Pos)
        {
            TDragRec rec;
            TCMDrag msg;
            int Result = 0;
            if (Handle != 0)
            {
                rec = new Elrevia.Vcl.Controls.TDragRec();
                rec.Pos = Pos;
                rec.Target = Target;
                rec.Source = Source;
                rec.Docking = ActiveDrag == TDragOperation.dopDock;
                msg = new TCMDrag();
                msg.DragMessage = Msg;
                msg.DragRec = rec;
                Result = SendMessage(Handle, 45359, msg.OriginalMessage.WParam, msg.OriginalMessage.LParam);
            }
            return Result;
        }
        
        internal static object DragFindTarget([Elrevia.Vcl.Windows.HWND()] uint Handle, TDragMessage Msg, TDragObject Source, [In()] TPoint Pos)
        {
            TDragRec Rec;
            TCMDrag msg;
            object Result = null;
            if (Handle != 0)
            {
                Rec = new Elrevia.Vcl.Controls.TDragRec();
                Rec.Pos = Pos;
                Rec.Target = null;
                Rec.Source = Source;
                Rec.Docking = ActiveDrag == TDragOperation.dopDock;
                msg = new TCMDrag();
                msg.DragMessage = Msg;
                msg.DragRec = Rec;
                // The target is read back from Rec after the send, because the receiving control
                // writes the found target into the same record object.
                SendMessage(Handle, 45359, msg.OriginalMessage.WParam, msg.OriginalMessage.LParam);
                Result = Rec.Target;
            }
            return Result;
        }
        
        /// <summary>
        /// A handle counts only when it belongs to this process and is registered in
        /// WindowControls.
        /// </summary>
        internal static bool IsDelphiHandle([Elrevia.Vcl.Windows.HWND()] uint Handle)
        {
            bool Result = false;
            uint ProcessId;
            if ((Handle != 0) && (Elrevia.Vcl.Windows.Unit.GetWindowThreadProcessId(Handle, out  ProcessId) != 0) && (ProcessId == Elrevia.Vcl.Windows.Unit.GetCurrentProcessId()))
            {
                Result = FindControl(Handle) != null;
            }
            return Result;
        }
        
        /// <summary>
        /// Walks up from the window under the point to the first ancestor that is a control of this
        /// program. Returns 0 when there is none.
        /// </summary>
        [return: Elrevia.Vcl.Windows.HWND()]
        internal static uint DragFindWindow([In()] TPoint Pos)
        {
            uint Result = Elrevia.Vcl.Windows.Unit.WindowFromPoint(Pos);
            if (Result != 0)
            {
                do
                {
                    if (IsDelphiHandle(Result))
                    {
                        break;
                    }
                    Result = Elrevia.Vcl.Windows.Unit.GetParent(Result);
                }
                while(Result != 0);
            }
            return Result;
        }
        
        internal static object DragFindTargetAt([In()] TPoint Pos, [Elrevia.Vcl.Windows.HWND()] ref uint Handle, TDragKind DragKind, TControl Client)
        {
            object Result;
            if (DragKind == TDragKind.dkDrag)
            {
                Handle = DragFindWindow(Pos);
                Result = DragFindTarget(Handle, TDragMessage.dmFindTarget, DragObject, Pos);
            }
            else
            {
                Result = GetDockSiteAtPos(Pos, Client);
                if (Result != null)
                {
                    Handle = (Result as TWinControl).Handle;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Does nothing and returns false when there is no drag target. A nonzero reply from the
        /// target means the target accepted.
        /// </summary>
        internal static bool DoDragMessage(TDragMessage DragMsg)
        {
            bool Result = false;
            if (DragObject.DragTarget != null)
            {
                Result = (SendDragMessage(DragObject.DragHandle, DragMsg, DragObject, DragObject.DragTarget, DragObject.DragPos) != 0) != false;
            }
            return Result;
        }
        
        /// <summary>
        /// On a dock-managed target, returns the docked client under the cursor. Returns null when
        /// the only client is the control being dragged.
        /// </summary>
        internal static TControl GetDockClientAtCursor()
        {
            TControl LControl;
            TWinControl LWinControl;
            int LIndex;
            TControl Result = null;
            LWinControl = DragObject.DragTarget as TWinControl;
            if (((LWinControl?.UseDockManager) == true) && (LWinControl.FDockClients != null) && (LWinControl.DockClientCount != 0))
            {
                if ((LWinControl.DockClientCount != 1) || !object.Equals(LWinControl.FDockClients[0], (DragObject as TDragDockObject).Control))
                {
                    LControl = FindDragTarget(DragObject.DragPos, false);
                    // Climbs from the control under the cursor toward the dock site until it
                    // reaches one of the site's direct dock clients.
                    while ((LControl != null) && !object.Equals(LControl, LWinControl))
                    {
                        LIndex = LWinControl.FDockClients.IndexOf(LControl);
                        if (LIndex != -1)
                        {
                            Result = LWinControl.get_DockClients(LIndex);
                            break;
                        }
                        LControl = LControl.Parent;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Nothing happens until the pointer has moved DragThreshold pixels on either axis from
        /// DragStartPos, unless a drag is already active. For example, with a threshold of 5, a
        /// move of (3,4) is ignored and a move of (5,0) starts the drag.
        /// </summary>
        internal static void DragTo([In()] TPoint Pos)
        {
            TControl LControl;
            TCursor LCursor;
            TDragDockObject ddo;
            TDragDockObject obj;
            uint LWindow = default(UInt32);
            if ((((byte)(ActiveDrag)) != 0) || (System.Math.Abs(DragStartPos.X - Pos.X) >= DragThreshold) || (System.Math.Abs(DragStartPos.Y - Pos.Y) >= DragThreshold))
            {
                LControl = ((TControl)(DragFindTargetAt(Pos, ref  LWindow, dew.DragKind, dew)));
                if (ActiveDrag == TDragOperation.dopNone)
                {
                    if (dfe != null)
                    {
                        dfe.BeginDrag(Elrevia.Vcl.Windows.Unit.GetDesktopWindow(), DragStartPos.X, DragStartPos.Y);
                    }
                }
                bool LastDock;
                if (dew.DragKind == TDragKind.dkDrag)
                {
                    ActiveDrag = TDragOperation.dopDrag;
                    LastDock = false;
                }
                else
                {
                    // LastDock records whether an outline was drawn on an earlier step, so that it
                    // is erased before the new one is drawn.
                    LastDock = ActiveDrag != TDragOperation.dopNone;
                    ActiveDrag = TDragOperation.dopDock;
                }
                if (!object.Equals(LControl, DragObject.DragTarget))
                {
                    // The leave and enter handlers may cancel the drag and clear DragObject. The
                    // code checks for that after each call and stops.
                    DoDragMessage(TDragMessage.dmDragLeave);
                    if (DragObject == null)
                    {
                        return;
                    }
                    DragObject.DragTarget = LControl;
                    DragObject.DragHandle = LWindow;
                    DragObject.DragPos = Pos;
                    DoDragMessage(TDragMessage.dmDragEnter);
                    if (DragObject == null)
                    {
                        return;
                    }
                }
                DragObject.DragPos = Pos;
                if (DragObject.DragTarget != null)
                {
                    DragObject.DragTargetPos = (DragObject.DragTarget as TControl).ScreenToClient(Pos);
                }
                LCursor = DragObject.GetDragCursor(DoDragMessage(TDragMessage.dmDragMove), Pos.X, Pos.Y);
                if (dfe != null)
                {
                    // The drag image is shown only over no target, over a csDisplayDragImage
                    // control, or when AlwaysShowDragImages is set. Otherwise the image is hidden
                    // and only the cursor changes.
                    if ((LControl == null) || ((LControl.ControlStyle & TControlStyle.csDisplayDragImage) != 0) || (DragObject.AlwaysShowDragImages))
                    {
                        dfe.DragCursor = LCursor;
                        if (dfe.Dragging == false)
                        {
                            dfe.BeginDrag(Elrevia.Vcl.Windows.Unit.GetDesktopWindow(), Pos.X, Pos.Y);
                        }
                        else
                        {
                            dfe.DragMove(Pos.X, Pos.Y);
                        }
                    }
                    else
                    {
                        dfe.EndDrag();
                        Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(((short)(LCursor))));
                    }
                }
                Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(((short)(LCursor))));
                if (ActiveDrag == TDragOperation.dopDock)
                {
                    ddo = DragObject as TDragDockObject;
                    if (LControl == null)
                    {
                        ddo.Control.DockTrackNoTarget(DragObject as TDragDockObject, Pos.X, Pos.Y);
                    }
                    else
                    {
                        ddo.FDropOnControl = GetDockClientAtCursor();
                        if (ddo.FDropOnControl == null)
                        {
                            ddo.FDropAlign = (DragObject.DragTarget as TWinControl).GetDockEdge(DragObject.DragTargetPos);
                        }
                        else
                        {
                            ddo.FDropAlign = ddo.FDropOnControl.GetDockEdge(ddo.FDropOnControl.ScreenToClient(Pos));
                        }
                    }
                    if (DragObject != null)
                    {
                        obj = DragObject as TDragDockObject;
                        // The dock outline is redrawn only when the rectangle changed. b keeps the
                        // last drawn rectangle so that the XOR-style erase can hit it exactly.
                        if (!object.Equals(obj.FDockRect, obj.FEraseDockRect))
                        {
                            if (LastDock)
                            {
                                obj.EraseDragDockImage();
                            }
                            obj.DrawDragDockImage();
                            obj.FEraseDockRect = obj.FDockRect;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds the drag or dock object for Control and starts the drag. A handler may clear dew
        /// to refuse the drag. An object that is created here as a default is flagged to be freed
        /// later (DragFreeObject).
        /// </summary>
        internal static void DragInitControl(TControl Control, bool Immediate, int Threshold)
        {
            TDragObject LDragObject = null;
            dew = Control;
            try
            {
                LDragObject = null;
                DragFreeObject = false;
                if (((byte)(Control.DragKind)) == 0)
                {
                    Control.DoStartDrag(ref  LDragObject);
                    if (dew == null)
                    {
                        Elrevia.Delphi.Units.System.CurrentException = null;
                        return;
                    }
                    if (LDragObject == null)
                    {
                        LDragObject = new TDragControlObject(Control);
                        DragFreeObject = true;
                    }
                }
                else
                {
                    Control.DoStartDock(ref  LDragObject);
                    if (dew == null)
                    {
                        Elrevia.Delphi.Units.System.CurrentException = null;
                        return;
                    }
                    if (LDragObject == null)
                    {
                        LDragObject = new TDragDockObject(Control);
                        DragFreeObject = true;
                    }
                    TPoint CursorPos = default(Elrevia.Vcl.Types.TPoint);
                    TDragDockObject LDockObject = LDragObject as TDragDockObject;
                    if (LDockObject.Control is TWinControl)
                    {
                        // The starting dock rectangle is the window rectangle for windowed
                        // controls. Other controls use their screen position plus Width and
                        // Height, or the cursor position when they have no parent.
                        Elrevia.Vcl.Windows.Unit.GetWindowRect((LDockObject.Control as TWinControl).Handle, out  LDockObject.FDockRect);
                    }
                    else
                    {
                        if ((LDockObject.Control.Parent == null) && !(LDockObject.Control is TWinControl))
                        {
                            Elrevia.Vcl.Windows.Unit.GetCursorPos(out  CursorPos);
                            LDockObject.FDockRect.TopLeft = CursorPos;
                        }
                        else
                        {
                            LDockObject.FDockRect.TopLeft = LDockObject.Control.ClientToScreen(Elrevia.Vcl.Types.Unit.Point(0, 0));
                        }
                        LDockObject.FDockRect.BottomRight = Elrevia.Vcl.Types.Unit.Point(LDockObject.FDockRect.Left + LDockObject.Control.Width, LDockObject.FDockRect.Top + LDockObject.Control.Height);
                    }
                    LDockObject.FEraseDockRect = LDockObject.FDockRect;
                }
                a(LDragObject, Immediate, Threshold);
            }
            catch (Exception E)
            {
                // Non-CLS exceptions are unwrapped so the stored exception object is the original
                // one. The drag state is reset and the exception is rethrown.
                object LE = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = LE;
                dew = null;
                throw;
            }
        }
        
        /// <summary>
        /// Makes ADragObject the drag in progress: it takes the mouse capture and starts at the
        /// cursor. The drag moves only once the mouse has gone Threshold pixels, at once when
        /// Immediate.
        /// </summary>
        internal static void a(TDragObject ADragObject, bool Immediate, int Threshold)
        {
            DragObject = ADragObject;
            DragObject.DragTarget = null;
            Elrevia.Vcl.Windows.Unit.GetCursorPos(out DragStartPos);
            DragObject.DragPos = DragStartPos;
            DragSaveCursor = GetCursor();
            DragCapture = DragObject.Capture();
            DragThreshold = Immediate ? 0 : Threshold;
            CandidateSites = new TSiteList();
            dfe = DragObject.GetDragImages();
            ActiveDrag = TDragOperation.dopNone;
            if (Immediate)
            {
                DragTo(DragStartPos);
            }
        }
        
        /// <summary>
        /// A drop while docking from a floating or unhosted control always undocks. Otherwise the
        /// current host's DoUnDock decides. Other drops need a target.
        /// </summary>
        internal static bool CanUndock([In()] ref TStartDragRec DragRec)
        {
            bool Result = DragObject.DragTarget != null;
            if (DragRec.Drop && ActiveDrag == TDragOperation.dopDock)
            {
                if (dew.Floating || (dew.HostDockSite == null))
                {
                    Result = true;
                }
                else if (dew.HostDockSite != null)
                {
                    Result = dew.HostDockSite.DoUnDock(DragObject.DragTarget as TWinControl, dew);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Ends the current drag. The Cancelling flag makes nested calls, for example from a
        /// handler, return without doing anything.
        /// </summary>
        public static void DragDone(bool Drop)
        {
            TStartDragRec LStartDragRec;
            LStartDragRec.Drop = Drop;
            TDragDockObject LStartDockObject = null;
            bool LStartDocking = false;
            TDragMessage LDragMessage = default(TDragMessage);
            TPoint LPoint = default(Elrevia.Vcl.Types.TPoint);
            if (DragObject != null)
            {
                if (!DragObject.Cancelling)
                {
                    try
                    {
                        // DragObjectCopy keeps the object alive so drop and cancel messages can be
                        // sent after the global DragObject is cleared. Clearing it first stops
                        // re-entry during those messages.
                        DragObjectCopy = DragObject;
                        try
                        {
                            DragObject.Cancelling = true;
                            DragObject.FDropped = LStartDragRec.Drop;
                            DragObject.ReleaseCapture(DragCapture);
                            if (ActiveDrag == TDragOperation.dopDock)
                            {
                                LStartDockObject = ((TDragDockObject)(DragObject));
                                LStartDockObject.EraseDragDockImage();
                                LStartDockObject.Floating = LStartDockObject.DragTarget == null;
                            }
                            if ((DragObject.DragTarget != null) && DragObject.DragTarget is TControl)
                            {
                                LPoint = DragObject.DragTargetPos;
                            }
                            else
                            {
                                LPoint = DragObject.DragPos;
                            }
                            int Accepted;
                            // A drop is accepted only when undocking is allowed, the drop flag is
                            // set, and the dock ends floating or the target answered dmDragLeave
                            // with nonzero.
                            if (CanUndock(ref  LStartDragRec) && (((ActiveDrag == TDragOperation.dopDock) && LStartDockObject.Floating) || ((ActiveDrag != TDragOperation.dopNone) && DoDragMessage(TDragMessage.dmDragLeave))) && LStartDragRec.Drop)
                            {
                                Accepted = 1;
                            }
                            else
                            {
                                Accepted = 0;
                            }
                            LStartDocking = Accepted != 0;
                            if (ActiveDrag == TDragOperation.dopDock)
                            {
                                if (LStartDocking && LStartDockObject.Floating)
                                {
                                    TCustomForm LForm = Elrevia.Vcl.Forms.Unit.GetParentForm(LStartDockObject.Control, true);
                                    // Focus is taken off a control before it floats, so the old
                                    // form does not keep an active control that is moving to a new
                                    // window.
                                    if ((LForm != null) && object.Equals(LForm.ActiveControl, LStartDockObject.Control))
                                    {
                                        LForm.ActiveControl = null;
                                    }
                                    dew.FloatControl(((TDragDockObject)(DragObject)));
                                }
                            }
                            else
                            {
                                if (dfe != null)
                                {
                                    dfe.EndDrag();
                                }
                                else
                                {
                                    Elrevia.Vcl.Windows.Unit.SetCursor(DragSaveCursor);
                                }
                            }
                            dew = null;
                            DragObject = null;
                            if (DragObjectCopy != null)
                            {
                                if (DragObjectCopy.DragTarget != null)
                                {
                                    LDragMessage = TDragMessage.dmDragDrop;
                                    if (!LStartDocking)
                                    {
                                        // On rejection, the target receives dmDragCancel with
                                        // positions reset to (0,0) instead of a drop.
                                        LDragMessage = TDragMessage.dmDragCancel;
                                        DragObjectCopy.FDragPos.X = 0;
                                        DragObjectCopy.FDragPos.Y = 0;
                                        LPoint.X = 0;
                                        LPoint.Y = 0;
                                    }
                                    SendDragMessage(DragObjectCopy.DragHandle, LDragMessage, DragObjectCopy, DragObjectCopy.DragTarget, DragObjectCopy.DragPos);
                                }
                            }
                        }
                        finally
                        {
                            // Finished is always called, even if a message handler throws, so the
                            // source sees the drag end exactly once. CandidateSites is freed here,
                            // so it must be recreated for the next dock drag.
                            CandidateSites.Free();
                            CandidateSites = null;
                            if (DragObjectCopy != null)
                            {
                                DragObjectCopy.Cancelling = false;
                                DragObjectCopy.Finished(DragObjectCopy.DragTarget, LPoint.X, LPoint.Y, LStartDocking);
                            }
                            DragObject = null;
                        }
                    }
                    finally
                    {
                        dew = null;
                        ActiveDrag = TDragOperation.dopNone;
                    }
                }
            }
        }
        
        /// <summary>
        /// Safe to call with no drag active. It only clears dew in that case.
        /// </summary>
        public static void CancelDrag()
        {
            if (DragObject != null)
            {
                DragDone(false);
            }
            dew = null;
        }
        
        /// <summary>
        /// Prefers a child control (including non-windowed ones) at the point over its owning
        /// window. AllowDisabled lets disabled children match.
        /// </summary>
        public static TControl FindDragTarget([In()] TPoint Pos, bool AllowDisabled)
        {
            TWinControl LWinControl;
            TControl Result = null;
            LWinControl = FindVCLWindow(Pos);
            if (LWinControl != null)
            {
                Result = LWinControl;
                TControl LControl = LWinControl.ControlAtPos(LWinControl.ScreenToClient(Pos), AllowDisabled, false);
                if (LControl != null)
                {
                    Result = LControl;
                }
            }
            return Result;
        }
    }
}
