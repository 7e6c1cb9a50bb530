/*
 * Wraps a SysAnimate32 window that plays AVI clips from a file, a named or numbered resource, or
 * one of the TCommonAVI built-in clips. Each source setter clears the sources it competes with and
 * then calls Reset or SetOpen(false). The clip is reopened on demand through CheckOpen, SetOpen
 * and InternalOpen, which sends the source to the window and then reads the frame count and size
 * from the clip's stream in GetFrameInfo. Play, Seek and Stop all drive the window with message
 * 1125, and CNCommand turns the window's notifications into OnStart and OnStop. DestroyWnd keeps
 * FOpen and FActive across window recreation, and CreateWnd restores playback through
 * UpdateActiveState.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// The fields, not the window, hold the chosen source, the frame range and the flags, so they
    /// are what survives a RecreateWnd.
    /// </summary>
    public class TAnimate : TWinControl 
    {
        /// <summary>
        /// Class-reference object for TAnimate: it names the instance type and its parent class
        /// reference, and its factory method builds new controls.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
        public class TAnimateMetaclass : TWinControl.ga
        {
            public static TAnimateMetaclass Instance;

            public TAnimateMetaclass()
            {
                FInstanceTypeHandle = typeof(TAnimate).TypeHandle;
                FClassParent = TWinControl.ga.cla;
            }

            /// <summary>
            /// Creates the shared Instance and then forces TAnimate's static constructor to run, so
            /// that class setup happens before any control is built.
            /// </summary>
            static TAnimateMetaclass()
            {
                Instance = new TAnimate.TAnimateMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAnimate).TypeHandle);
            }

            /// <summary>
            /// Returns a new TAnimate owned by AOwner, typed as object, so callers cast the result.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return (object)new TAnimate(AOwner);
            }
        }

        /// <summary>
        /// True from an accepted Play until Stop, DoStop or a refused Play clears it. DestroyWnd
        /// keeps its value across recreation.
        /// </summary>
        private bool FActive;
        private string FFileName;
        private bool FCenter;
        /// <summary>
        /// When this is not aviNone it takes priority over every other source in GetActualResId and
        /// GetActualResHandle.
        /// </summary>
        private TCommonAVI FCommonAVI;
        /// <summary>
        /// Filled only by GetFrameInfo after a successful open, as are FFrameWidth and
        /// FFrameHeight. Closing does not clear them, and CanAutoSize sizes the control from the
        /// width and height.
        /// </summary>
        private int FFrameCount;
        private int FFrameHeight;
        private int FFrameWidth;
        private bool FOpen;
        /// <summary>
        /// Set by the source setters when GetComCtlVersion is below 262215. InternalOpen then
        /// rebuilds the window before opening, and CreateWnd clears the flag.
        /// </summary>
        private bool FRecreateNeeded;
        private int FRepetitions;
        /// <summary>
        /// Module handle to load resources from. A value of 0 makes GetActualResHandle fall back to
        /// MainInstance, or to HInstance when that is zero.
        /// </summary>
        private int FResHandle;
        private int FResId;
        private string FResName;
        /// <summary>
        /// Holds an Active=true request made while component-state bit 2 is set; Loaded applies it
        /// later.
        /// </summary>
        private bool FStreamedActive;
        private bool FTimers;
        private bool FTransparent;
        /// <summary>
        /// Frame numbers are one-based; Play, Seek and Stop subtract 1 before packing them into the
        /// message.
        /// </summary>
        private short FStartFrame;
        private short FStopFrame;
        /// <summary>
        /// Counts Stop calls whose stop notification has not yet arrived. CNCommand absorbs one
        /// notification per count, so OnStop is not raised twice for one stop.
        /// </summary>
        private int FStopCount;
        private Elrevia.Vcl.Classes.TNotifyEvent FOnOpen;
        private Elrevia.Vcl.Classes.TNotifyEvent FOnClose;
        private Elrevia.Vcl.Classes.TNotifyEvent FOnStart;
        private Elrevia.Vcl.Classes.TNotifyEvent FOnStop;
        
        /// <summary>
        /// Opens the clip if it is not open yet, and throws the SCannotOpenAVI resource string when
        /// that fails. Play and Seek call it first, so their messages always go to a window with a
        /// clip loaded.
        /// </summary>
        internal void CheckOpen(
            )
        {
            this.SetOpen(true);
            if (!this.Open)
                throw (new System.Exception(Elrevia.Delphi.Units.System.LoadResString  (typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SCannotOpenAVI")));
        }
        
        /// <summary>
        /// Stops playback first, so FActive is cleared and OnStop fires before the close. The
        /// result is whether the close call returned nonzero, and SetOpen stores its negation in
        /// FOpen.
        /// </summary>
        internal bool InternalClose(
            )
        {
            if (this.FActive)
                this.Stop();
            bool closed = Elrevia.Vcl.ComCtrls.Unit.a(this.Handle, (uint)Elrevia.Vcl.ComCtrls.Unit.o, 0, 0) != 0;
            // OnClose is raised and the control repainted whether or not the close call succeeded.
            this.DoClose();
            this.Invalidate();
            return closed;
        }
        
        internal bool InternalOpen(
            )
        {
            // Rebuilds the window first when a source change flagged it. On older versions
            // CreateParams copies GetActualResHandle into the window class, and it does so only
            // when the window is created.
            if (this.FRecreateNeeded)
                this.RecreateWnd();
            // The open is a message to the window, so a handle must exist before it is sent.
            this.HandleNeeded();
            object resource;
            bool opened;
            TRect bounds = new TRect();
            // Without Center, the current bounds are saved here and written back after the open,
            // so any size change made by the open is undone. With Center on, whatever the open did
            // is kept.
            if (!this.Center)
                bounds = this.BoundsRect;
            // The id is a boxed int (a numeric id or the Unit.dda entry for a common clip) or a
            // string (a file or resource name). The two Perform overloads pass it on as a number
            // or as a string.
            resource = this.GetActualResId();
            if (resource is int)
                opened = this.Perform((uint)Elrevia.Vcl.ComCtrls.Unit.o, this.GetActualResHandle(), (int)resource) != 0;
            else
                opened = this.Perform((uint)Elrevia.Vcl.ComCtrls.Unit.o, this.GetActualResHandle(), resource as string) != 0;
            if (!this.Center)
                this.BoundsRect = bounds;
            // On success the frame range is reset to the whole clip, replacing any earlier range.
            // For example, a 20-frame clip gives StartFrame 1 and StopFrame 20.
            if (opened)
            {
                this.GetFrameInfo();
                this.FStartFrame = 1;
                this.FStopFrame = (short)this.FFrameCount;
                this.DoOpen();
            }
            return opened;
        }
        
        /// <summary>
        /// Copies the five source fields into a boxed TAnimateParams, so SetFileName can roll them
        /// back with SetAnimateParams. The frame range and the flags are not included.
        /// </summary>
        internal void GetAnimateParams(
                        ref object animateParams
            )
        {
            TAnimateParams savedParams;
            savedParams.FileName = this.FFileName;
            savedParams.CommonAVI = this.FCommonAVI;
            savedParams.ResHandle = this.FResHandle;
            savedParams.ResName = this.FResName;
            savedParams.ResId = this.FResId;
            animateParams = (object)savedParams;
        }
        
        /// <summary>
        /// Picks the module that holds the clip: the handle from Unit.a() for common clips, then an
        /// explicit FResHandle, then MainInstance when it is nonzero, and HInstance last.
        /// </summary>
        internal int GetActualResHandle(
            )
        {
            if (this.FCommonAVI != TCommonAVI.aviNone)
                return Elrevia.Vcl.ComCtrls.Unit.a();
            else if (this.FResHandle != 0)
                return this.FResHandle;
            else if (Elrevia.Vcl.WinUtils.Unit.MainInstance() != 0)
                return Elrevia.Vcl.WinUtils.Unit.MainInstance();
            else
                return Elrevia.Vcl.WinUtils.Unit.HInstance();
        }
        
        /// <summary>
        /// Precedence is a common clip (its Unit.dda entry), then a non-empty file name, then a
        /// non-empty resource name, then FResId, which is 0 when no source has been set.
        /// </summary>
        internal object GetActualResId(
            )
        {
            if (this.FCommonAVI != TCommonAVI.aviNone)
                return (object)Elrevia.Vcl.ComCtrls.Unit.dda[(int)this.FCommonAVI];
            else if (Elrevia.Delphi.Units.System.CompareStr (this.FFileName, "") != 0)
                return (object)this.FFileName;
            else if (Elrevia.Delphi.Units.System.CompareStr (this.FResName, "") != 0)
                return (object)this.FResName;
            else
                return (object)this.FResId;
        }
        
        /// <summary>
        /// Reads three 32-bit values from fixed offsets in the clip stream: the frame count at byte
        /// 48, the width at 64 and the height at 68. A value is skipped when Seek does not return
        /// the requested position, and that field then keeps its previous value.
        /// </summary>
        internal void GetFrameInfo(
            )
        {
            TStream stream = Elrevia.Vcl.ComCtrls.TAnimate.CreateAnimStream(this);
            try
            {
                if (stream.Seek(48L, TSeekOrigin.soBeginning) == 48L)
                    stream.ReadBuffer(ref this.FFrameCount, 4);
                if (stream.Seek(64L, TSeekOrigin.soBeginning) == 64L)
                    stream.ReadBuffer(ref this.FFrameWidth, 4);
                if (stream.Seek(68L, TSeekOrigin.soBeginning) == 68L)
                    stream.ReadBuffer(ref this.FFrameHeight, 4);
            }
            finally
            {
                // The stream is freed even when a read throws; the exception still reaches the
                // caller of InternalOpen.
                stream.Free();
            }
        }
        
        /// <summary>
        /// Restores only the five source fields; it does not reopen the clip or touch FOpen.
        /// </summary>
        internal void SetAnimateParams(
                        [System.Runtime.InteropServices.In] object animateParams
            )
        {
            TAnimateParams savedParams = (TAnimateParams)animateParams;
            this.FFileName = savedParams.FileName;
            this.FCommonAVI = savedParams.CommonAVI;
            this.FResHandle = savedParams.ResHandle;
            this.FResName = savedParams.ResName;
            this.FResId = savedParams.ResId;
        }
        
        internal void SetActive(
                        bool value
            )
        {
            // While component-state bit 2 is set, a true request is only recorded for Loaded, and
            // a false request is ignored. Otherwise only a change of state acts: true calls Play
            // with the stored range and repetitions, and false calls Stop.
            if (((int)TComponentHelper.get_ComponentState(this) & 2) != 0)
            {
                if (value)
                    this.FStreamedActive = true;
            }
            else if (this.FActive != value)
                if (value)
                    this.Play((ushort)this.FStartFrame, (ushort)this.FStopFrame, this.FRepetitions);
                else
                    this.Stop();
        }
        
        /// <summary>
        /// The comparison ignores case, so changing only the letter case does nothing. A new file
        /// name clears the common clip, the resource handle, the resource name and the resource id.
        /// </summary>
        internal void SetFileName(
                        string value
            )
        {
            TAnimateParams savedParams;
            object boxedParams = null;
            if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(this.FFileName, value) != 0)
            {
                // Keeps the old sources so that a failed open can be undone.
                this.GetAnimateParams(ref boxedParams);
                savedParams = (TAnimateParams)boxedParams;
                try
                {
                    this.FFileName = value;
                    this.FCommonAVI = TCommonAVI.aviNone;
                    this.FResHandle = 0;
                    this.FResName = "";
                    this.FResId = 0;
                    // An empty name just closes. Otherwise Reset closes and seeks to frame 1,
                    // which reopens through CheckOpen and throws if the file cannot be opened.
                    if (Elrevia.Delphi.Units.System.CompareStr (this.FFileName, "") == 0)
                        this.SetOpen(false);
                    else
                        this.Reset();
                }
                catch (System.Exception caught)
                {
                    // Non-Exception throwables are unwrapped, and the object is stored in
                    // CurrentException before the rollback. The original exception is then
                    // rethrown unchanged.
                    object exceptionObject = caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : caught;
                    Elrevia.Delphi.Units.System.CurrentException = exceptionObject;
    
                    // Only the source fields are put back; the open state stays whatever the
                    // failed step left.
                    this.SetAnimateParams((object)savedParams);
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Center, Timers and Transparent become window styles in CreateParams, so each change is
        /// applied through RecreateWnd.
        /// </summary>
        internal void SetCenter(
                        bool value
            )
        {
            if (this.FCenter != value)
            {
                this.FCenter = value;
                this.RecreateWnd();
            }
        }
        
        internal void SetCommonAVI(
                        Elrevia.Vcl.ComCtrls.TCommonAVI value
            )
        {
            if (this.FCommonAVI != value)
            {
                // A recreate is flagged only when leaving aviNone while GetComCtlVersion is below
                // 262215, because GetActualResHandle then switches to the handle from Unit.a().
                this.FRecreateNeeded = this.FCommonAVI == TCommonAVI.aviNone && Elrevia.Vcl.ComCtrls.Unit.GetComCtlVersion() < 262215;
                this.FCommonAVI = value;
                this.FFileName = "";
                this.FResHandle = 0;
                this.FResName = "";
                this.FResId = 0;
                // aviNone closes the clip; any other clip goes through Reset, which closes and
                // then reopens at frame 1.
                if (value == TCommonAVI.aviNone)
                    this.SetOpen(false);
                else
                    this.Reset();
            }
        }
        
        /// <summary>
        /// FOpen records the outcome of the attempt: a failed open leaves it false and a failed
        /// close leaves it true. After any open attempt with AutoSize on, AdjustSize lets
        /// CanAutoSize apply the frame size.
        /// </summary>
        internal void SetOpen(
                        bool value
            )
        {
            if (this.FOpen != value)
                if (value)
                {
                    this.FOpen = this.InternalOpen();
                    if (this.AutoSize)
                        this.AdjustSize();
                }
                else
                    this.FOpen = !this.InternalClose();
        }
        
        /// <summary>
        /// Outside component-state bit 1, a change stops playback; the new count takes effect on
        /// the next Play.
        /// </summary>
        internal void SetRepetitions(
                        int value
            )
        {
            if (this.FRepetitions != value)
            {
                this.FRepetitions = value;
                if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
                    this.Stop();
            }
        }
        
        /// <summary>
        /// Clears the common clip and the file name but keeps ResName and ResId, which are then
        /// looked up in the new module. A handle of 0 closes the clip.
        /// </summary>
        internal void SetResHandle(
                        int value
            )
        {
            if (this.FResHandle != value)
            {
                this.FResHandle = value;
                this.FRecreateNeeded = Elrevia.Vcl.ComCtrls.Unit.GetComCtlVersion() < 262215;
                this.FCommonAVI = TCommonAVI.aviNone;
                this.FFileName = "";
                if (this.FResHandle == 0)
                    this.SetOpen(false);
                else
                    this.Reset();
            }
        }
        
        /// <summary>
        /// Clears the common clip, the file name and the resource name; an id of 0 closes the clip.
        /// </summary>
        internal void SetResId(
                        int value
            )
        {
            if (this.FResId != value)
            {
                this.FResId = value;
                // This is true only when GetComCtlVersion is below 262215 and the previous source
                // was a common clip or a file name.
                this.FRecreateNeeded = !(this.FCommonAVI == TCommonAVI.aviNone && Elrevia.Delphi.Units.System.CompareStr (this.FFileName, "") == 0 || Elrevia.Vcl.ComCtrls.Unit.GetComCtlVersion() >= 262215);
                this.FCommonAVI = TCommonAVI.aviNone;
                this.FFileName = "";
                this.FResName = "";
                if (value == 0)
                    this.SetOpen(false);
                else
                    this.Reset();
            }
        }
        
        internal void SetResName(
                        string value
            )
        {
            // The comparison is case-sensitive, unlike the one in SetFileName.
            if (Elrevia.Delphi.Units.System.CompareStr (this.FResName, value) != 0)
            {
                this.FResName = value;
                // This is true when a common clip was set, on any version. With only a file name
                // set, it is true only below 262215. When neither was set, it is false.
                this.FRecreateNeeded = !(this.FCommonAVI == TCommonAVI.aviNone && (Elrevia.Delphi.Units.System.CompareStr (this.FFileName, "") == 0 || Elrevia.Vcl.ComCtrls.Unit.GetComCtlVersion() >= 262215));
                this.FCommonAVI = TCommonAVI.aviNone;
                this.FFileName = "";
                this.FResId = 0;
                if (Elrevia.Delphi.Units.System.CompareStr (value, "") == 0)
                    this.SetOpen(false);
                else
                    this.Reset();
            }
        }
        
        /// <summary>
        /// Follows the same pattern as SetCenter: Timers selects between two entries of Unit.F in
        /// CreateParams.
        /// </summary>
        internal void SetTimers(
                        bool value
            )
        {
            if (this.FTimers != value)
            {
                this.FTimers = value;
                this.RecreateWnd();
            }
        }
        
        /// <summary>
        /// Follows the same pattern as SetCenter: Transparent selects between two entries of Unit.G
        /// in CreateParams.
        /// </summary>
        internal void SetTransparent(
                        bool value
            )
        {
            if (this.FTransparent != value)
            {
                this.FTransparent = value;
                this.RecreateWnd();
            }
        }
        
        /// <summary>
        /// Outside component-state bit 1, a change stops playback and then seeks to the new frame.
        /// Seek goes through CheckOpen, so it may open the clip or throw.
        /// </summary>
        internal void SetStartFrame(
                        short value
            )
        {
            if (this.FStartFrame != value)
            {
                this.FStartFrame = value;
                if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
                {
                    this.Stop();
                    this.Seek(value);
                }
            }
        }
        
        /// <summary>
        /// Only stops playback; the new end frame is used the next time SetActive calls Play.
        /// </summary>
        internal void SetStopFrame(
                        short value
            )
        {
            if (this.FStopFrame != value)
            {
                this.FStopFrame = value;
                if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
                    this.Stop();
            }
        }
        
        /// <summary>
        /// Runs after CreateWnd and reopens the clip. When FActive survived DestroyWnd it is
        /// cleared first, because SetActive only acts on a change; Play then restarts with the
        /// stored range.
        /// </summary>
        internal void UpdateActiveState(
            )
        {
            if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
            {
                this.SetOpen(true);
                if (this.FActive)
                {
                    this.FActive = false;
                    this.SetActive(true);
                }
            }
        }
        
        /// <summary>
        /// When component-state bit 16 is set, the client rectangle is shrunk by one pixel on each
        /// side, which leaves room for the frame drawn in WMNCPaint.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(131)]
        public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
        {
            if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0)
            {
                tagNCCALCSIZE_PARAMS calcSizeParams = Message.CalcSize_Params;
                Elrevia.Vcl.Windows.Unit.InflateRect(ref calcSizeParams.rgrc0, -1, -1);
                Message.CalcSize_Params = calcSizeParams;
            }
            base.WMNCCalcSize(ref Message);
        }
        
        /// <summary>
        /// When bit 16 is clear, every hit test gets the result 1 and the inherited handler is
        /// skipped.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(132)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
            if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
                ((TWMNoParams)Message).Result = 1;
            else
                base.WMNCHitTest(ref Message);
        }
        
        /// <summary>
        /// With bit 16 set, draws a one-pixel rectangle in the border, using the control's Color as
        /// the background colour. Otherwise the inherited painter runs.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(133)]
        public virtual new void WMNCPaint(ref TWMNCPaint Message)
        {
            if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0)
            {
                uint dc = Elrevia.Vcl.Windows.Unit.GetDCEx(this.Handle, 0u, 19u);
                try
                {
                    uint pen;
                    uint oldPen;
                    TRect rect;
                    Elrevia.Vcl.Windows.Unit.GetWindowRect(this.Handle, out rect);
                    // GetWindowRect returns screen coordinates, and this shift moves the rectangle
                    // to start at 0,0. For example, a 100x80 window at (200,150) becomes
                    // (0,0,100,80).
                    Elrevia.Vcl.Types.Unit.OffsetRect(ref rect, -rect.Left, -rect.Top);
                    // Excluding the interior, one pixel in from each edge, limits Rectangle to the
                    // outer ring so the client area is not painted.
                    Elrevia.Vcl.Windows.Unit.ExcludeClipRect(dc, rect.Left + 1, rect.Top + 1, rect.Right - 1, rect.Bottom - 1);
                    pen = Elrevia.Vcl.Windows.Unit.CreatePen(1, 1, 0u);
                    oldPen = Elrevia.Vcl.Windows.Unit.SelectObject(dc, pen);
                    Elrevia.Vcl.Windows.Unit.SetBkColor(dc, (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.Color));
                    Elrevia.Vcl.Windows.Unit.Rectangle(dc, rect.Left, rect.Top, rect.Right, rect.Bottom);
                    // The old pen is selected back in before DeleteObject, so the pen being
                    // deleted is no longer selected in the DC.
                    if (oldPen != 0)
                        Elrevia.Vcl.Windows.Unit.SelectObject(dc, oldPen);
                    Elrevia.Vcl.Windows.Unit.DeleteObject(pen);
                }
                finally
                {
                    // The DC is released even if a drawing call throws.
                    Elrevia.Vcl.Windows.Unit.ReleaseDC(this.Handle, dc);
                }
            }
            else
                base.WMNCPaint(ref Message);
        }
        
        [Elrevia.Delphi.MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
        }
        
        /// <summary>
        /// After a move or resize this invalidates the whole window, then validates the frame's
        /// rectangle and calls UpdateWindow, so only the area around the frame repaints
        /// immediately. Last, it invalidates the frame rectangle without erasing it.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(71)]
        public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
        {
            base.WMWindowPosChanged(ref Message);
            Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, System.IntPtr.Zero, unchecked((Elrevia.Delphi.LongBool)(-1)));
            TRect frameRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, this.FrameWidth, this.FrameHeight);
            // Centring example: a 100x80 client with a 40x30 frame shifts the frame by
            // ((100-40)/2, (80-30)/2) = (30,25), giving (30,25,70,55).
            if (this.Center)
                Elrevia.Vcl.Types.Unit.OffsetRect(ref frameRect, (this.ClientWidth - (frameRect.Right - frameRect.Left)) / 2, (this.ClientHeight - (frameRect.Bottom - frameRect.Top)) / 2);
            Elrevia.Vcl.Windows.Unit.ValidateRect(this.Handle, ref frameRect);
            Elrevia.Vcl.Windows.Unit.UpdateWindow(this.Handle);
            Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, ref frameRect, (Elrevia.Delphi.LongBool)0);
        }
        
        /// <summary>
        /// After the inherited handling, a colour change recreates the window, except while
        /// component-state bit 1 is set.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45069)]
        public virtual void CMColorChanged(ref TMessage Message)
        {
            base.CMColorChanged(ref Message);
            if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
                this.RecreateWnd();
        }
        
        /// <summary>
        /// Lets the default handler process the notification first, then maps code 1 to OnStart and
        /// code 2 to a stop. For example, after one Stop call FStopCount is 1: the next code-2
        /// notice only lowers it to 0, and the one after that calls DoStop.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(48401)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            // DefaultHandler takes the message as a boxed reference, so it is boxed, passed in and
            // then read back.
            object boxedMessage = (object)Message;
            this.DefaultHandler(ref boxedMessage);
            Message = boxedMessage as TWMCommand;
            switch (Message.NotifyCode)
            {
                case 1:
                    this.DoStart();
                    break;
                case 2:
                    if (this.FStopCount == 0)
                        this.DoStop();
                    else
                        this.FStopCount--;
                    break;
            }
        }
        
        /// <summary>
        /// Proposes the frame size only while a clip is open; a closed control keeps its size.
        /// </summary>
        protected internal override bool CanAutoSize(
                                ref int NewWidth, 
                                ref int NewHeight
            )
        {
            bool result;
            if (this.Open)
            {
                result = true;
                NewWidth = this.FrameWidth;
                NewHeight = this.FrameHeight;
            }
            else
                result = false;
            return result;
        }
        
        protected internal override void CreateParams(
                                ref TCreateParams Params
            )
        {
            // Runs before CreateSubClass builds on the SysAnimate32 class.
            Elrevia.Vcl.ComCtrls.Unit.InitCommonControl(128);
            base.CreateParams(ref Params);
            // Below version 262215 the window class instance is set to the clip's module. This is
            // why source changes on those versions flag FRecreateNeeded.
            if (Elrevia.Vcl.ComCtrls.Unit.GetComCtlVersion() < 262215)
                Params.WindowClass.hInstance = this.GetActualResHandle();
            this.CreateSubClass(ref Params, "SysAnimate32");
            // Each flag picks entry 1 (on) or entry 0 (off) of Unit.E, Unit.F or Unit.G and ORs it
            // into the style. For example, Center on with Timers off uses E[1] and F[0].
            Params.Style = Params.Style | Elrevia.Vcl.ComCtrls.Unit.E[this.FCenter ? 1 : 0] | Elrevia.Vcl.ComCtrls.Unit.F[this.FTimers ? 1 : 0] | Elrevia.Vcl.ComCtrls.Unit.G[this.FTransparent ? 1 : 0];
            // Clears the two lowest bits of the class style.
            Params.WindowClass.style = Params.WindowClass.style & 4294967292u;
            // On older versions the class name is made unique per module and thread: the control's
            // class name, then HInstance and the thread id as 8-digit hex, giving for example
            // TAnimate.00400000:000004D2.
            if (Elrevia.Vcl.ComCtrls.Unit.GetComCtlVersion() < 262215)
            {
                string fmt = "%s.%.8X:%.8X";
                object[] argValues = new object[3];
                argValues[0] = Elrevia.Vcl.Controls.TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject((object)this) as TAnimate.TAnimateMetaclass);
                argValues[1] = (object)Elrevia.Vcl.WinUtils.Unit.HInstance();
                argValues[2] = (object)Elrevia.Vcl.Windows.Unit.GetCurrentThreadId();
                Params.WinClassName = Elrevia.Vcl.Units.SysUtils.Format(fmt, argValues);
            }
        }
        
        /// <summary>
        /// A fresh window holds no clip, so FOpen is reset before the base creates the window.
        /// UpdateActiveState then reopens the clip and resumes playback if FActive survived.
        /// </summary>
        protected internal override void CreateWnd(
            )
        {
            this.FRecreateNeeded = false;
            this.FOpen = false;
            base.CreateWnd();
            this.UpdateActiveState();
        }
        
        /// <summary>
        /// Closes the clip while the window still exists, which also runs Stop, OnStop and OnClose.
        /// FOpen and FActive are put back after destruction so the next CreateWnd restores both.
        /// </summary>
        protected internal override void DestroyWnd(
            )
        {
            bool wasActive = this.FActive;
            bool wasOpen = this.FOpen;
            this.SetOpen(false);
            base.DestroyWnd();
            this.FOpen = wasOpen;
            this.FActive = wasActive;
        }
        
        protected internal virtual void DoOpen(
            )
        {
            if (this.FOnOpen != null)
                this.FOnOpen(this);
        }
        
        protected internal virtual void DoClose(
            )
        {
            if (this.FOnClose != null)
                this.FOnClose(this);
        }
        
        protected internal virtual void DoStart(
            )
        {
            if (this.FOnStart != null)
                this.FOnStart(this);
        }
        
        /// <summary>
        /// FActive is cleared after the handler runs, so a handler called from CNCommand still sees
        /// Active as true.
        /// </summary>
        protected internal virtual void DoStop(
            )
        {
            if (this.FOnStop != null)
                this.FOnStop(this);
            this.FActive = false;
        }
        
        /// <summary>
        /// Applies an Active=true request that SetActive stored while component-state bit 2 was
        /// set.
        /// </summary>
        protected internal override void Loaded(
            )
        {
            base.Loaded();
            if (this.FStreamedActive)
                this.SetActive(true);
        }
        
        /// <summary>
        /// Defaults are 100x80, with AutoSize, Center and Transparent on and StartFrame 1.
        /// StopFrame stays 0 until a clip is opened.
        /// </summary>
        public TAnimate(
                        System.ComponentModel.Component AOwner
            ) : base(AOwner)
        {
            this.ControlStyle |= TControlStyle.csReflector;
            this.Width = 100;
            this.Height = 80;
            this.AutoSize = true;
            this.FCenter = true;
            this.FStartFrame = 1;
            this.FTransparent = true;
        }
        
        /// <summary>
        /// Forces the static constructor of Elrevia.Vcl.ComCtrls.Unit to run before any TAnimate
        /// member is used.
        /// </summary>
        static TAnimate(
            )
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
        }
        
        /// <summary>
        /// Opens the clip as a stream for GetFrameInfo; the caller owns and frees it. A non-empty
        /// file name is used first, then a named resource of type AVI, then the common clip entry
        /// or the numeric id from GetActualResId.
        /// </summary>
        private static Elrevia.Vcl.Classes.TStream CreateAnimStream(
                        [System.Runtime.InteropServices.In] TAnimate animate
            )
        {
            if (Elrevia.Delphi.Units.System.CompareStr(animate.FFileName, "") != 0)
                return new TFileStream(animate.FFileName, (ushort)64);
            else
            {
                int resHandle = animate.GetActualResHandle();
                if (Elrevia.Delphi.Units.System.CompareStr(animate.FResName, "") != 0)
                    return new TResourceStream(resHandle, animate.FResName, "AVI");
                else
                {
                    object resId = animate.GetActualResId();
                    if (resId is string)
                        return new TResourceStream(resHandle, resId as string, "AVI");
                    else
                        return new TResourceStream(resHandle, (int)resId, "AVI", new __n347171706e97699c7e9fe896());
                }
            }
        }
        
        /// <summary>
        /// FrameCount, FrameHeight and FrameWidth hold the values read at the last successful open.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int FrameCount
        {
            get
            {
                return this.FFrameCount;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int FrameHeight
        {
            get
            {
                return this.FFrameHeight;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int FrameWidth
        {
            get
            {
                return this.FFrameWidth;
            }
        }
        
        /// <summary>
        /// Reading gives FOpen, which is false after a failed open. Writing opens or closes through
        /// SetOpen.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Open
        {
            get
            {
                return this.FOpen;
            }
            set
            {
                this.SetOpen(value);
            }
        }
        
        /// <summary>
        /// Ensures a handle exists, opens the clip if needed (throwing on failure) and marks the
        /// control active. It then sends 1125 with the count and a MakeLong of the zero-based from
        /// and to frames. For example, Play(1, 20, 0) sends -1 with MakeLong(0, 19). Any reply
        /// other than 1 clears FActive.
        /// </summary>
        public void Play(
                        ushort FromFrame, 
                        ushort ToFrame, 
                        int Count
            )
        {
            this.HandleNeeded();
            this.CheckOpen();
            this.FActive = true;
            if (Count == 0)
                Count = -1;
            if (this.Perform(1125u, Count, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)(FromFrame - 1), (ushort)(ToFrame - 1))) != 1)
                this.FActive = false;
        }
        
        /// <summary>
        /// Outside component-state bit 1, this closes the clip and then seeks to frame 1. Because
        /// Seek calls CheckOpen, the clip is reopened, and Reset throws if that fails.
        /// </summary>
        public void Reset(
            )
        {
            if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
            {
                this.SetOpen(false);
                this.Seek(1);
            }
        }
        
        /// <summary>
        /// Sends the same message as Play with a count of 1 and a range whose from and to are both
        /// Frame-1. CheckOpen runs first.
        /// </summary>
        public void Seek(
                        short Frame
            )
        {
            this.CheckOpen();
            Elrevia.Vcl.ComCtrls.Unit.a(this.Handle, 1125u, 1, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)(Frame - 1), (ushort)(Frame - 1)));
        }
        
        /// <summary>
        /// Sends the one-frame play used by Seek for StartFrame, without calling CheckOpen. It then
        /// clears FActive, counts the stop for CNCommand and raises OnStop directly.
        /// </summary>
        public void Stop(
            )
        {
            Elrevia.Vcl.ComCtrls.Unit.a(this.Handle, 1125u, 1, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)(this.StartFrame - 1), (ushort)(this.StartFrame - 1)));
            this.FActive = false;
            this.FStopCount++;
            this.DoStop();
        }
        
        [System.ComponentModel.Browsable(false)]
        public int ResHandle
        {
            get
            {
                return this.FResHandle;
            }
            set
            {
                this.SetResHandle(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int ResId
        {
            get
            {
                return this.FResId;
            }
            set
            {
                this.SetResId(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string ResName
        {
            get
            {
                return this.FResName;
            }
            set
            {
                this.SetResName(value);
            }
        }
        
        /// <summary>
        /// Re-exposes the inherited Align with designer attributes; the inherited behaviour is
        /// unchanged.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0), System.ComponentModel.Browsable(true)]
        public new TAlign Align
        {
            get
            {
                return base.Align;
            }
            set
            {
                base.Align = value;
            }
        }
        
        /// <summary>
        /// Writing goes through SetActive. Reading gives FActive, which Stop, DoStop or a refused
        /// Play clear.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0), System.ComponentModel.Browsable(true)]
        public bool Active
        {
            get
            {
                return this.FActive;
            }
            set
            {
                this.SetActive(value);
            }
        }
        
        /// <summary>
        /// These explicit accessors pass straight through to the inherited Anchors; Color, ShowHint
        /// and Visible follow the same pattern below.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public new Elrevia.Vcl.Controls.TAnchors get_Anchors()
        {
            return base.Anchors;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public new void set_Anchors(
                                Elrevia.Vcl.Controls.TAnchors Value
            )
        {
            base.Anchors = Value;
        }
        
        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }
        
        [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
        public new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(0), System.ComponentModel.Browsable(true)]
        public new TBorderWidth BorderWidth
        {
            get
            {
                return base.BorderWidth;
            }
            set
            {
                base.BorderWidth = value;
            }
        }
        
        [System.ComponentModel.DefaultValue((short)(-1)), System.ComponentModel.Browsable(true)]
        public bool Center
        {
            get
            {
                return this.FCenter;
            }
            set
            {
                this.SetCenter(value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public new TColor get_Color()
        {
            return base.Color;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public new void set_Color(
                                TColor Value
            )
        {
            base.Color = Value;
        }
        
        public new bool stored_Color()
        {
            return base.stored_Color();
        }
        
        [System.ComponentModel.DefaultValue((short)0), System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.ComCtrls.TCommonAVI CommonAVI
        {
            get
            {
                return this.FCommonAVI;
            }
            set
            {
                this.SetCommonAVI(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Constraints = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string FileName
        {
            get
            {
                return this.FFileName;
            }
            set
            {
                this.SetFileName(value);
            }
        }
        
        [System.ComponentModel.DefaultValue((short)(-1)), System.ComponentModel.Browsable(true)]
        public new bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            set
            {
                base.ParentColor = value;
            }
        }
        
        [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }
        
        /// <summary>
        /// Play turns a value of 0 into the count -1.
        /// </summary>
        [System.ComponentModel.DefaultValue(0), System.ComponentModel.Browsable(true)]
        public int Repetitions
        {
            get
            {
                return this.FRepetitions;
            }
            set
            {
                this.SetRepetitions(value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public new bool get_ShowHint()
        {
            return base.ShowHint;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public new void set_ShowHint(
                                bool Value
            )
        {
            base.ShowHint = Value;
        }
        
        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        
        [System.ComponentModel.DefaultValue((short)1), System.ComponentModel.Browsable(true)]
        public short StartFrame
        {
            get
            {
                return this.FStartFrame;
            }
            set
            {
                this.SetStartFrame(value);
            }
        }
       
        /// <summary>
        /// Stays 0 until an open sets it to FrameCount.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0), System.ComponentModel.Browsable(true)]
        public short StopFrame
        {
            get
            {
                return this.FStopFrame;
            }
            set
            {
                this.SetStopFrame(value);
            }
        }
       
        [System.ComponentModel.DefaultValue((short)0), System.ComponentModel.Browsable(true)]
        public bool Timers
        {
            get
            {
                return this.FTimers;
            }
            set
            {
                this.SetTimers(value);
            }
        }
        
        [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
        public bool Transparent
        {
            get
            {
                return this.FTransparent;
            }
            set
            {
                this.SetTransparent(value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public new bool get_Visible()
        {
            return base.Visible;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public new void set_Visible(
                                bool Value
            )
        {
            base.Visible = Value;
        }
        
        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }
        
        /// <summary>
        /// The handler accessors are synchronized on the instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnOpen()
        {
            return this.FOnOpen;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnOpen(
                                Elrevia.Vcl.Classes.TNotifyEvent Value
            )
        {
            this.FOnOpen = Value;
        }
        
        /// <summary>
        /// The event holds a single handler: add replaces any earlier handler, and remove clears it
        /// only when the same delegate is passed. OnClose, OnStart and OnStop work the same way.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnOpen
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnOpen(value);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnOpen() == value)
                    set_OnOpen(null);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnClose()
        {
            return this.FOnClose;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClose(
                                Elrevia.Vcl.Classes.TNotifyEvent Value
            )
        {
            this.FOnClose = Value;
        }
        
        public event Elrevia.Vcl.Classes.TNotifyEvent OnClose
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnClose(value);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnClose() == value)
                    set_OnClose(null);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnStart()
        {
            return this.FOnStart;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStart(
                                Elrevia.Vcl.Classes.TNotifyEvent Value
            )
        {
            this.FOnStart = Value;
        }
        
        public event Elrevia.Vcl.Classes.TNotifyEvent OnStart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnStart(value);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnStart() == value)
                    set_OnStart(null);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnStop()
        {
            return this.FOnStop;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStop(
                                Elrevia.Vcl.Classes.TNotifyEvent Value
            )
        {
            this.FOnStop = Value;
        }
        
        public event Elrevia.Vcl.Classes.TNotifyEvent OnStop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnStop(value);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnStop() == value)
                    set_OnStop(null);
            }
        }
    }
}
