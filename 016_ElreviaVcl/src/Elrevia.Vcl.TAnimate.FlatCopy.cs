/*
 * Wraps the Windows animation common control so it can play a clip from a file, from a resource
 * module or from one of the shell's common clips. Every source setter clears the competing source
 * fields and then either closes the clip or calls Reset. Reset closes and then seeks to frame 1.
 * Seek goes through CheckOpen, SetOpen and InternalOpen, which sends the open request and reads
 * the frame count and frame size from the clip stream. Play, Seek and Stop each send AcmPlay with
 * a packed zero-based frame range. DestroyWnd and CreateWnd carry the open and active flags across
 * window recreation, and CNCommand turns the control's start and stop notifications into events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public partial class TAnimate : TWinControl
    {
        #region Inner Types
        [ComVisible(false), CLSCompliant(false)]
        public new partial class xf : TWinControl.lm 
        {
            
            /// <summary>
            /// Sets TAnimate's type handle as the instance type and TWinControl.lm.apf as the
            /// parent, so this object describes the TAnimate type; the factory override below
            /// builds the matching instances.
            /// </summary>
            public xf() : base()
            {
                this.FInstanceTypeHandle = typeof(TAnimate).TypeHandle;
                this.FClassParent = global::Elrevia.Vcl.TWinControl.lm.apf;
                return;
            }
            
            /// <summary>
            /// Stores one shared xf object in baq, then forces TAnimate's static constructor to
            /// run, so TAnimate's static setup is finished before that object is used.
            /// </summary>
            static xf()
            {
                baq = new TAnimate.xf();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAnimate).TypeHandle);
                return;
            }
            
            /// <summary>
            /// Factory for the type this xf describes: it builds a new TAnimate owned by AOwner and
            /// returns it untyped.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TAnimate(AOwner);
                return result;
            }
        }
        #endregion
        #region Constants
        /// <summary>
        /// Bit masks tested against ComponentState. The loading, reading and designing bits each
        /// gate different setter and message behaviour below.
        /// </summary>
        private const int ComponentStateLoading = 1;
        private const int ComponentStateReading = 2;
        private const int ComponentStateDesigning = 16;
        /// <summary>
        /// Used by Play, Seek and Stop. Its wParam is a repeat count, and its lParam holds the
        /// first and the last zero-based frame in the low and high words.
        /// </summary>
        private const uint AcmPlay = 1125u;
        /// <summary>
        /// Notification codes that CNCommand matches in order to raise OnStart and OnStop.
        /// </summary>
        private const int AnimateNotifyStart = 1;
        private const int AnimateNotifyStop = 2;
        /// <summary>
        /// Passed to InitCommonControl in CreateParams before the animation window class is used.
        /// </summary>
        private const int IccAnimateClass = 128;
        #endregion

        /// <summary>
        /// Opens the clip if it is not open yet. It throws the SCannotOpenAVI resource string when
        /// the open fails, so Play and Seek do not go on without a loaded clip.
        /// </summary>
        internal void CheckOpen()
        {
            this.SetOpen(true);
            if (!this.Open)
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), (System.String)("Elrevia.Vcl.Consts:SCannotOpenAVI")));
            }
            return;
        }

        /// <summary>
        /// Stops playback first when it is active, so FActive is cleared and OnStop fires before
        /// the clip goes away.
        /// </summary>
        internal bool InternalClose()
        {
            bool Result = false;
            if (this.FActive)
            {
                this.Stop();
            }

            // Sending the open message with no name asks the animation control to close its clip;
            // a nonzero reply means success. OnClose fires and the control is invalidated whatever
            // the reply was.
            Result = Elrevia.Vcl.Units.ComCtrls.SendMessage(this.Handle, (uint)Elrevia.Vcl.Units.ComCtrls._ACM_OPEN, 0, 0) != 0;
            this.DoClose();
            this.Invalidate();
            return Result;
        }

        internal bool InternalOpen()
        {
            bool Result = false;
            // A source setter may have flagged a recreate; rebuilding the window first lets
            // CreateParams pick up the current resource module for the window class.
            if (this.FRecreateNeeded)
            {
                this.RecreateWnd();
            }

            // The open request needs a real window handle, so one is created here if there is none
            // yet.
            this.HandleNeeded();
            object ResId = null;
            TRect SaveBounds = default(Elrevia.Vcl.TRect);
            // When the control is not centered, the bounds are saved here and restored after the
            // open request, so the control keeps its position and size across the open.
            if (!this.Center)
            {
                SaveBounds = this.BoundsRect;
            }

            // ResId is either a boxed int or a string, and each form goes to a different Perform
            // overload. The module comes from GetActualResHandle, which uses the same priority as
            // GetActualResId, so the name and the module match.
            ResId = this.GetActualResId();
            if (ResId is System.Int32) {
	            Result = this.Perform((uint)Elrevia.Vcl.Units.ComCtrls._ACM_OPEN, this.GetActualResHandle(), (int)ResId) != 0;
            } else {
	            Result = this.Perform((uint)Elrevia.Vcl.Units.ComCtrls._ACM_OPEN, this.GetActualResHandle(), ResId as string) != 0;
            }
            if (!this.Center)
            {
                this.BoundsRect = SaveBounds;
            }

            // On success the frame count and size are read from the stream, and the play range is
            // reset to the whole clip. For example, a 40-frame clip gives StartFrame 1 and
            // StopFrame 40. The frame count is narrowed to Int16 here, and only then does OnOpen
            // fire.
            if (Result)
            {
                this.GetFrameInfo();
                this.FStartFrame = 1;
                this.FStopFrame = ((System.Int16)this.FFrameCount);
                this.DoOpen();
            }

            return Result;
        }

        /// <summary>
        /// Copies all five source fields into one boxed hl value. SetFileName keeps this snapshot
        /// so it can roll back through SetAnimateParams if switching the source throws.
        /// </summary>
        internal void GetAnimateParams(ref object Params)
        {
            Elrevia.Vcl.hl AnimateParams;
            AnimateParams.FileName = this.FFileName;
            AnimateParams.CommonAVI = this.FCommonAVI;
            AnimateParams.ResHandle = this.FResHandle;
            AnimateParams.ResName = this.FResName;
            AnimateParams.ResId = this.FResId;
            Params = (object) AnimateParams;
            return;
        }

        /// <summary>
        /// Chooses the module that holds the clip, in priority order: the shell module for a common
        /// clip, then an explicit ResHandle, then MainInstance when it is nonzero, and otherwise
        /// HInstance. InternalOpen, CreateParams and GetAviStream all take the module from here.
        /// </summary>
        internal System.Int32 GetActualResHandle()
        {
            System.Int32 Result = 0;
            if (this.FCommonAVI != TCommonAVI.aviNone)
            {
                Result = Elrevia.Vcl.Units.ComCtrls.GetShellModule();
            }
            else if (this.FResHandle != 0)
            {
                Result = this.FResHandle;
            }
            else if (Elrevia.Vcl.Units.WinUtils.MainInstance() != 0)
            {
                Result = Elrevia.Vcl.Units.WinUtils.MainInstance();
            }
            else
            {
                Result = Elrevia.Vcl.Units.WinUtils.HInstance();
            }

            return Result;
        }

        /// <summary>
        /// Return Type: object
        /// </summary>
        internal object GetActualResId()
        {
            // Chooses the clip name by the same priority: the CommonAVIId entry for the
            // common-clip enum value, then a non-empty FileName, then a non-empty ResName, and
            // otherwise the boxed integer FResId. Callers test the result with is to choose
            // between the int and string overloads.
            object Result = null;
            if (this.FCommonAVI != TCommonAVI.aviNone)
            {
                Result = Elrevia.Vcl.hk.CommonAVIId[(System.Int32)(this.FCommonAVI)];
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(this.FFileName, (System.String)"") != 0)
            {
                Result = this.FFileName;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(this.FResName, (System.String)"") != 0)
            {
                Result = this.FResName;
            }
            else
            {
                Result = this.FResId;
            }

            return Result;
        }

        /// <summary>
        /// Reads three 4-byte values from the clip stream at byte offsets 48, 64 and 68, into
        /// FFrameCount, FFrameWidth and FFrameHeight. A read is skipped when Seek does not land on
        /// the requested offset, and that field then keeps its previous value.
        /// </summary>
        internal void GetFrameInfo()
        {
            TStream Stream = global::Elrevia.Vcl.TAnimate.GetAviStream(this);
            try
            {
                if (Stream.Seek(48, TSeekOrigin.soBeginning) == 48)
                {
                    Stream.ReadBuffer(ref this.FFrameCount, 4);
                }

                if (Stream.Seek(64, TSeekOrigin.soBeginning) == 64)
                {
                    Stream.ReadBuffer(ref this.FFrameWidth, 4);
                }

                if (Stream.Seek(68, TSeekOrigin.soBeginning) == 68)
                {
                    Stream.ReadBuffer(ref this.FFrameHeight, 4);
                }
            }
            finally
            {
                // The stream returned by GetAviStream is owned here and freed even when a read
                // throws.
                Stream.Free();
            }

            return;
        }

        /// <summary>
        /// The inverse of GetAnimateParams. It unboxes the snapshot and writes the five source
        /// fields back without opening or closing anything.
        /// </summary>
        internal void SetAnimateParams([global::System.Runtime.InteropServices.InAttribute()] object Params)
        {
            Elrevia.Vcl.hl AnimateParams = ((Elrevia.Vcl.hl)Params);
            this.FFileName = AnimateParams.FileName;
            this.FCommonAVI = AnimateParams.CommonAVI;
            this.FResHandle = AnimateParams.ResHandle;
            this.FResName = AnimateParams.ResName;
            this.FResId = AnimateParams.ResId;
            return;
        }

        internal void SetActive(bool Value)
        {
            // While the component is being read from a stream, only a true value is remembered in
            // FStreamedActive, and Loaded applies it afterwards. A false value read from the
            // stream is ignored.
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateReading) != 0)
            {
                if (Value)
                {
                    this.FStreamedActive = true;
                }
            }
            else if (this.FActive != Value)
            {
                if (Value)
                {
                    this.Play(((System.UInt16)this.FStartFrame), ((System.UInt16)this.FStopFrame), this.FRepetitions);
                }
                else
                {
                    this.Stop();
                }
            }
            return;
        }

        /// <param name="Value">
        /// Type: System.String
        /// </param>
        internal void SetFileName(string Value)
        {
            int Compare = 0;
            // The names are compared without regard to case, so changing only the letter case
            // leaves the clip untouched.
            Compare = Elrevia.Vcl.Units.SysUtils.WideCompareText(this.FFileName, Value);
            if (Compare != 0)
            {
                object Params = null;
                // Snapshots every source field before any of them changes, for the rollback in the
                // catch block.
                this.GetAnimateParams(ref Params);
                Elrevia.Vcl.hl AnimateParams = ((Elrevia.Vcl.hl)Params);
                try
                {
                    // A file name replaces every other source. Clearing the common clip matters
                    // most, because GetActualResId checks it before FileName.
                    this.FFileName = Value;
                    this.FCommonAVI = TCommonAVI.aviNone;
                    this.FResHandle = 0;
                    this.FResName = "";
                    this.FResId = 0;
                    // An empty name only closes the clip. Any other name goes through Reset, which
                    // closes the clip and reopens it on the new file at frame 1.
                    if (Elrevia.Delphi.Units.System.CompareStr(this.FFileName, (System.String)"") == 0)
                    {
                        this.SetOpen(false);
                    }
                    else
                    {
                        this.Reset();
                    }
                }
                catch (System.Exception Error)
                {
                    // Unwraps a wrapped non-CLS exception for CurrentException, puts back the
                    // previous source fields and then rethrows the original exception.
                    object E = Error is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Error).WrappedException : Error;
                    Elrevia.Delphi.Units.System.CurrentException = E;
                    this.SetAnimateParams(AnimateParams);
                    throw;
                }
            }

            return;
        }

        internal void SetCenter(bool Value)
        {
            // Centering is a window style that CreateParams applies, so a change needs a new
            // window. DestroyWnd and CreateWnd carry the open and active state across the rebuild.
            if (this.FCenter != Value)
            {
                this.FCenter = Value;
                this.RecreateWnd();
            }

            return;
        }

        internal void SetCommonAVI(Elrevia.Vcl.TCommonAVI Value)
        {
            if (this.FCommonAVI != Value)
            {
                // Flags a recreate only when leaving the no-clip state on a ComCtl version below
                // 262215. On those versions CreateParams sets the window class module from
                // GetActualResHandle, and a common clip switches that module to the shell module.
                this.FRecreateNeeded = this.FCommonAVI == Elrevia.Vcl.TCommonAVI.aviNone && Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215;
                this.FCommonAVI = Value;
                // A common clip replaces every other source.
                this.FFileName = "";
                this.FResHandle = 0;
                this.FResName = "";
                this.FResId = 0;
                // aviNone closes the clip. Any other value reopens through Reset at frame 1.
                if (Value == Elrevia.Vcl.TCommonAVI.aviNone)
                {
                    this.SetOpen(false);
                }
                else
                {
                    this.Reset();
                }
            }

            return;
        }

        internal void SetOpen(bool Value)
        {
            // Does nothing when the flag already matches, which is why CreateWnd clears FOpen
            // before forcing an open.
            if (this.FOpen != Value)
            {
                if (Value)
                {
                    // FOpen takes the result of InternalOpen, so a failed open leaves it false.
                    // With AutoSize on, AdjustSize then resizes the control to the frame through
                    // CanAutoSize.
                    this.FOpen = this.InternalOpen();
                    if (this.AutoSize)
                    {
                        this.AdjustSize();
                    }
                }
                else
                {
                    // FOpen holds the negation of the result InternalClose returns, so a successful
                    // close leaves it false.
                    this.FOpen = !this.InternalClose();
                }
            }

            return;
        }

        internal void SetRepetitions(System.Int32 Value)
        {
            // A new repeat count applies from the next Play. Outside loading, current playback is
            // stopped.
            if (this.FRepetitions != Value)
            {
                this.FRepetitions = Value;
                if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
                {
                    this.Stop();
                }
            }

            return;
        }

        internal void SetResHandle(System.Int32 Value)
        {
            // Switching to an explicit module clears the common clip and the file name but keeps
            // ResName and ResId, which are then looked up in the new module.
            if (this.FResHandle != Value)
            {
                this.FResHandle = Value;
                // On ComCtl versions below 262215 any change of handle flags a recreate, because
                // CreateParams uses GetActualResHandle for the window class module there.
                this.FRecreateNeeded = Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215;
                this.FCommonAVI = TCommonAVI.aviNone;
                this.FFileName = "";
                // A zero handle closes the clip. Any other handle reopens it through Reset.
                if (this.FResHandle == 0)
                {
                    this.SetOpen(false);
                }
                else
                {
                    this.Reset();
                }
            }

            return;
        }

        internal void SetResId(System.Int32 Value)
        {
            // A numeric id clears the common clip, the file name and ResName, so GetActualResId
            // falls through to FResId.
            if (this.FResId != Value)
            {
                this.FResId = Value;
                // A recreate is flagged only when the previous source was a common clip or a file
                // and ComCtl is below 262215.
                this.FRecreateNeeded = (this.FCommonAVI != Elrevia.Vcl.TCommonAVI.aviNone || Elrevia.Delphi.Units.System.CompareStr(this.FFileName, (System.String)"") != 0) && Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215;
                this.FCommonAVI = Elrevia.Vcl.TCommonAVI.aviNone;
                this.FFileName = "";
                this.FResName = "";
                // Id 0 closes the clip. Any other id reopens it through Reset.
                if (Value == 0)
                {
                    this.SetOpen(false);
                }
                else
                {
                    this.Reset();
                }
            }

            return;
        }

        internal void SetResName(string Value)
        {
            // Unlike SetFileName, this comparison is case-sensitive.
            if (Elrevia.Delphi.Units.System.CompareStr(this.FResName, Value) != 0)
            {
                this.FResName = Value;
                this.FRecreateNeeded = this.FCommonAVI != Elrevia.Vcl.TCommonAVI.aviNone || (Elrevia.Delphi.Units.System.CompareStr(this.FFileName, (System.String)"") != 0 && Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215);
                // A resource name clears the common clip, the file name and ResId, so
                // GetActualResId and GetAviStream use ResName.
                this.FCommonAVI = TCommonAVI.aviNone;
                this.FFileName = "";
                this.FResId = 0;
                // An empty name closes the clip. Otherwise Reset reopens it from ResName in the
                // module that GetActualResHandle returns.
                if (Elrevia.Delphi.Units.System.CompareStr(Value, (System.String)"") == 0)
                {
                    this.SetOpen(false);
                }
                else
                {
                    this.Reset();
                }
            }

            return;
        }

        internal void SetTimers(bool Value)
        {
            // The timer setting is a window style built in CreateParams, so the window is
            // recreated.
            if (this.FTimers != Value)
            {
                this.FTimers = Value;
                this.RecreateWnd();
            }

            return;
        }

        internal void SetTransparent(bool Value)
        {
            // Transparency is a window style built in CreateParams, so the window is recreated.
            if (this.FTransparent != Value)
            {
                this.FTransparent = Value;
                this.RecreateWnd();
            }

            return;
        }

        internal void SetStartFrame(System.Int16 Value)
        {
            // Outside loading, stops playback and shows the new start frame at once. Seek opens
            // the clip if needed and throws if it cannot be opened.
            if (this.FStartFrame != Value)
            {
                this.FStartFrame = Value;
                if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
                {
                    this.Stop();
                    this.Seek(Value);
                }
            }

            return;
        }

        internal void SetStopFrame(System.Int16 Value)
        {
            // Only stops playback. The new end frame applies when Play next runs through
            // SetActive.
            if (this.FStopFrame != Value)
            {
                this.FStopFrame = Value;
                if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
                {
                    this.Stop();
                }
            }

            return;
        }

        /// <summary>
        /// Called from CreateWnd. It reopens the clip, and when playback was active before the
        /// window was destroyed it clears FActive, so SetActive sees a change and calls Play again.
        /// </summary>
        internal void UpdateActiveState()
        {
            // Skipped while loading, when Loaded takes care of streamed activation instead.
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
            {
                this.SetOpen(true);
                if (this.FActive)
                {
                    this.FActive = false;
                    this.SetActive(true);
                }
            }

            return;
        }

        [global::Elrevia.Delphi.MessageMethodAttribute(131)]
        public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
        {
            // At design time, shrinks the client rectangle by one pixel on each side. This leaves
            // the one-pixel frame that WMNCPaint draws.
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
            {
                tagNCCALCSIZE_PARAMS CalcSize_Params = Message.CalcSize_Params;
                Elrevia.Vcl.Units.Windows.InflateRect(ref CalcSize_Params.rgrc0, -1, -1);
                Message.CalcSize_Params = CalcSize_Params;
            }

            base.WMNCCalcSize(ref Message);
            return;
        }

        [global::Elrevia.Delphi.MessageMethodAttribute(132)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
            // At run time the hit test answers 1 without calling the inherited handler. At design
            // time the inherited handler decides.
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0)
            {
                ((Elrevia.Vcl.TWMNoParams)(Message)).Result = 1;
            }
            else
            {
                base.WMNCHitTest(ref Message);
            }

            return;
        }

        [global::Elrevia.Delphi.MessageMethodAttribute(133)]
        public virtual void WMNCPaint(ref TWMNCPaint Message)
        {
            // At design time, draws a dashed one-pixel outline in the non-client ring that
            // WMNCCalcSize reserved, so the control's extent shows in the designer.
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
            {
                System.UInt32 DC = Elrevia.Vcl.Units.Windows.GetDCEx(this.Handle, 0, Elrevia.Vcl.Units.Windows.DCX_CACHE | Elrevia.Vcl.Units.Windows.DCX_CLIPSIBLINGS | Elrevia.Vcl.Units.Windows.DCX_WINDOW);
                try
                {
                    System.UInt32 Pen = 0;
                    System.UInt32 OldPen = 0;
                    Elrevia.Vcl.TRect R = default(Elrevia.Vcl.TRect);
                    // GetWindowRect returns screen coordinates. Shifting the rectangle to origin
                    // 0,0 matches the coordinates of the window DC.
                    Elrevia.Vcl.Units.Windows.GetWindowRect(this.Handle, out R);
                    Elrevia.Vcl.Units.Types.OffsetRect(ref R, -R.Left, -R.Top);
                    // Excluding the interior limits drawing to the outer one-pixel ring, so the
                    // fill that Rectangle draws cannot paint over the client area.
                    Elrevia.Vcl.Units.Windows.ExcludeClipRect(DC, R.Left + 1, R.Top + 1, R.Right - 1, R.Bottom - 1);
                    Pen = Elrevia.Vcl.Units.Windows.CreatePen(Elrevia.Vcl.Units.Windows.PS_DASH, 1, 0);
                    OldPen = Elrevia.Vcl.Units.Windows.SelectObject(DC, Pen);
                    // The gaps between the dashes of the pen take this background colour, which
                    // comes from Color.
                    Elrevia.Vcl.Units.Windows.SetBkColor(DC, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(this.Color));
                    Elrevia.Vcl.Units.Windows.Rectangle(DC, R.Left, R.Top, R.Right, R.Bottom);
                    // Selects the previous pen back before DeleteObject releases the new one.
                    if (OldPen != 0)
                    {
                        Elrevia.Vcl.Units.Windows.SelectObject(DC, OldPen);
                    }

                    Elrevia.Vcl.Units.Windows.DeleteObject(Pen);
                }
                finally
                {
                    // The DC is released even when drawing throws.
                    Elrevia.Vcl.Units.Windows.ReleaseDC(this.Handle, DC);
                }

            }
            else
            {
                base.WMNCPaint(ref Message);
            }

            return;
        }

        #region WMSize
        [global::Elrevia.Delphi.MessageMethodAttribute(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            // Only forwards to the inherited handler.
            base.WMSize(ref Message);
            return;
        }
        #endregion

        #region WMWindowPosChanged
        [global::Elrevia.Delphi.MessageMethodAttribute(71)]
        public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
        {
            base.WMWindowPosChanged(ref Message);
            // Marks the whole client area for repaint with erase. Then the frame rectangle is
            // validated so that UpdateWindow paints only the area around it.
            Elrevia.Vcl.Units.Windows.InvalidateRect(this.Handle, global::System.IntPtr.Zero, unchecked((Elrevia.Delphi.LongBool)(-1)));
            Elrevia.Vcl.TRect Rect = Elrevia.Vcl.Units.Types.Rect(0, 0, this.FrameWidth, this.FrameHeight);
            if (this.Center)
            {
                // Centers the frame rectangle in the client area. For example, ClientWidth 100 and
                // FrameWidth 80 shift it right by (100-80)/2 = 10.
                Elrevia.Vcl.Units.Types.OffsetRect(ref Rect, (this.ClientWidth - (Rect.Right - Rect.Left)) / 2, (this.ClientHeight - (Rect.Bottom - Rect.Top)) / 2);
            }

            Elrevia.Vcl.Units.Windows.ValidateRect(this.Handle, ref Rect);
            Elrevia.Vcl.Units.Windows.UpdateWindow(this.Handle);
            // After the surround is painted, the frame area is invalidated again without erase, so
            // the clip is redrawn over it and its background is not wiped first.
            Elrevia.Vcl.Units.Windows.InvalidateRect(this.Handle, ref Rect, ((Elrevia.Delphi.LongBool)0));
            return;
        }
        #endregion

        #region CMColorChanged
        [global::Elrevia.Delphi.MessageMethodAttribute(45069)]
        public virtual void CMColorChanged(ref TMessage Message)
        {
            base.CMColorChanged(ref Message);
            // Outside loading, a colour change recreates the window.
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
            {
                this.RecreateWnd();
            }

            return;
        }
        #endregion

        #region CNCommand
        [global::Elrevia.Delphi.MessageMethodAttribute(48401)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            // The message is boxed for DefaultHandler and taken back afterwards, so any change the
            // default handler makes reaches Message.
            object Msg = Message;
            base.DefaultHandler(ref Msg);
            Message = Msg as global::Elrevia.Vcl.TWMCommand;

            switch (Message.NotifyCode)
            {
                case AnimateNotifyStart:
                {
                    // The control reports that playback started.
                    this.DoStart();
                    break;
                }

                case AnimateNotifyStop:
                {
                    // Stop already raises OnStop and increments FStopCount, so a later stop
                    // notification is absorbed here by a decrement. Only a stop notification with
                    // no pending count calls DoStop.
                    if (this.FStopCount == 0)
                    {
                        this.DoStop();
                    }
                    else
                    {
                        this.FStopCount--;
                    }

                    break;
                }
            }
            return;
        }
        #endregion

        /// <param name="NewWidth">
        /// Type: System.Int32
        /// </param>
        /// <param name="NewHeight">
        /// Type: System.Int32
        /// </param>
        /// <returns>
        /// Type: System.Boolean
        /// </returns>
        protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            bool Result = false;
            // Offers the clip's frame size only while a clip is open. For example, an open 272×60
            // clip sets NewWidth 272 and NewHeight 60. Returning false leaves the bounds as they
            // are.
            if (this.Open)
            {
                Result = true;
                NewWidth = this.FrameWidth;
                NewHeight = this.FrameHeight;
            }
            else
            {
                Result = false;
            }

            return Result;
        }

        protected internal override void CreateParams(ref TCreateParams Params)
        {
            // Registers the animation common-control class before the inherited CreateParams and
            // CreateSubClass use it.
            Elrevia.Vcl.Units.ComCtrls.InitCommonControl(IccAnimateClass);
            base.CreateParams(ref Params);
            // Below ComCtl 262215 the window class module is set to the clip's module. This is why
            // the source setters flag FRecreateNeeded on such versions.
            if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215)
            {
                Params.WindowClass.hInstance = this.GetActualResHandle();
            }

            this.CreateSubClass(ref Params, "SysAnimate32");
            // Each style table is indexed 0 or 1 by its flag, so Center, Timers and Transparent
            // each add the style that matches their current value.
            Params.Style = Params.Style | hn.CenterStyles[this.FCenter ? 1 : 0] | hn.TimerStyles[this.FTimers ? 1 : 0] | hn.TransparentStyles[this.FTransparent ? 1 : 0];
            // Clears the horizontal and vertical redraw class styles, so a resize does not repaint
            // the whole window. WMWindowPosChanged handles that repaint itself.
            Params.WindowClass.style = Params.WindowClass.style & ~(uint)(Elrevia.Vcl.Units.Windows.CS_VREDRAW | Elrevia.Vcl.Units.Windows.CS_HREDRAW);

            // On these versions the class name is built from the class name, HInstance and the
            // current thread id, with the last two as eight hex digits each in the form
            // Name.XXXXXXXX:XXXXXXXX.
            if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215)
            {
                System.Object[] FormatArgs = new System.Object[3];
                FormatArgs[0] = TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as global::Elrevia.Vcl.TAnimate.xf);
                FormatArgs[1] = Elrevia.Vcl.Units.WinUtils.HInstance();
                FormatArgs[2] = Elrevia.Vcl.Units.Windows.GetCurrentThreadId();
                Params.WinClassName = Elrevia.Vcl.Units.SysUtils.Format("%s.%.8X:%.8X", FormatArgs);
            }

            return;
        }

        protected internal override void CreateWnd()
        {
            // The new window satisfies any pending recreate. FOpen is forced false because
            // DestroyWnd may have restored it to true, and SetOpen(true) in UpdateActiveState
            // would then skip the real open.
            this.FRecreateNeeded = false;
            this.FOpen = false;
            base.CreateWnd();
            this.UpdateActiveState();
            return;
        }

        protected internal override void DestroyWnd()
        {
            // Closes the clip before the window goes away, which stops playback and raises OnStop
            // and OnClose. The saved flags are then restored, so Open and Active still read as
            // before and the next CreateWnd can reopen and restart.
            bool SavedActive = this.FActive;
            bool SavedState = this.FOpen;
            this.SetOpen(false);
            base.DestroyWnd();
            this.FOpen = SavedState;
            this.FActive = SavedActive;
            return;
        }

        protected internal virtual void DoOpen()
        {
            // Called by InternalOpen only after a successful open.
            if (this.FOnOpen != null)
            {
                this.FOnOpen(this);
            }

            return;
        }

        protected internal virtual void DoClose()
        {
            // Called by InternalClose on every close, whether or not the control reported success.
            if (this.FOnClose != null)
            {
                this.FOnClose(this);
            }

            return;
        }

        protected internal virtual void DoStart()
        {
            // Called from CNCommand when the control reports that playback started.
            if (this.FOnStart != null)
            {
                this.FOnStart(this);
            }

            return;
        }

        protected internal virtual void DoStop()
        {
            // FActive is cleared after OnStop runs. This covers Stop and also stops reported by
            // the control through CNCommand.
            if (this.FOnStop != null)
            {
                this.FOnStop(this);
            }

            this.FActive = false;
            return;
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            // Applies an Active value read from the stream now that loading is complete.
            if (this.FStreamedActive)
            {
                this.SetActive(true);
            }

            return;
        }


        public TAnimate(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Sets a 100×80 size together with the defaults that the DefaultValue attributes
            // declare: AutoSize, centered, transparent and a start frame of 1. In those attributes
            // -1 stands for true.
            this.ControlStyle = this.ControlStyle | Elrevia.Vcl.TControlStyle.csReflector;
            this.Width = 100;
            this.Height = 80;
            this.AutoSize = true;
            this.FCenter = true;
            this.FStartFrame = 1;
            this.FTransparent = true;
            return;
        }

        #region FrameCount
        /// <summary>
        /// Type: System.Int32
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int FrameCount
        {
            get
            {
                // Filled by GetFrameInfo when a clip opens.
                return this.FFrameCount;
            }
        }
        #endregion

        #region FrameHeight
        /// <summary>
        /// Type: System.Int32
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int FrameHeight
        {
            get
            {
                // Filled by GetFrameInfo from the clip stream. WMWindowPosChanged and CanAutoSize
                // use it.
                return this.FFrameHeight;
            }
        }
        #endregion

        #region FrameWidth
        /// <summary>
        /// Type: System.Int32
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int FrameWidth
        {
            get
            {
                // Filled by GetFrameInfo from the clip stream. WMWindowPosChanged and CanAutoSize
                // use it.
                return this.FFrameWidth;
            }
        }
        #endregion

        #region Open
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool Open
        {
            get
            {
                // Reads the flag only. Setting it goes through SetOpen, which opens or closes the
                // real clip.
                return this.FOpen;
            }
            set
            {
                this.SetOpen(value);
            }
        }
        #endregion

        /// <summary>
        /// Return Type: void
        /// Arguments: System.UInt16, System.UInt16, System.Int32
        /// </summary>
        public void Play(System.UInt16 FromFrame, System.UInt16 ToFrame, int Count)
        {
            // A handle is created and the clip opened first. CheckOpen throws when the clip cannot
            // be opened.
            this.HandleNeeded();
            this.CheckOpen();
            this.FActive = true;
            // A count of 0 becomes -1, which the animation control takes as repeating without end.
            if (Count == 0) {
	            Count = -1;
            }
            // Frames are 1-based here and 0-based in the message. The low word holds FromFrame-1
            // and the high word ToFrame-1, so frames 1 to 10 give 0 | 9<<16 = 0x00090000. Any
            // reply other than 1 means playback did not start, so FActive is cleared again.
            if (this.Perform(AcmPlay, Count, ((System.UInt16)(FromFrame - 1)) | ((System.UInt16)(ToFrame - 1)) << 16) != 1)
            {
                this.FActive = false;
            }
            return;
        }

        public void Reset()
        {
            // Outside loading, closes the clip and then seeks to frame 1. Seek reopens through
            // CheckOpen with the current source and shows the first frame.
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
            {
                this.SetOpen(false);
                this.Seek(1);
            }

            return;
        }

        public void Seek(System.Int16 Frame)
        {
            // Plays a single frame once: count 1 and the same zero-based frame in both words. For
            // example, Frame 5 sends 4 | 4<<16 = 0x00040004.
            this.CheckOpen();
            Elrevia.Vcl.Units.ComCtrls.SendMessage(this.Handle, AcmPlay, 1, ((System.UInt16)(Frame - 1)) | ((System.UInt16)(Frame - 1)) << 16);
            return;
        }

        public void Stop()
        {
            // Stops by playing StartFrame once, so the control rests on the start frame. Unlike
            // Seek, this does not open the clip first.
            Elrevia.Vcl.Units.ComCtrls.SendMessage(this.Handle, AcmPlay, 1, ((System.UInt16)(this.StartFrame - 1)) | ((System.UInt16)(this.StartFrame - 1)) << 16);
            this.FActive = false;
            // Raises OnStop at once and counts the stop, so the next stop notification that
            // CNCommand receives is absorbed instead of raising OnStop a second time.
            this.FStopCount++;
            this.DoStop();
            return;
        }

        #region ResHandle
        /// <summary>
        /// Type: System.Int32
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Int32 ResHandle
        {
            get
            {
                return this.FResHandle;
            }
            // Goes through SetResHandle, which clears the common clip and the file name and then
            // closes or reopens.
            set
            {
                this.SetResHandle(value);
            }
        }
        #endregion

        #region ResId
        /// <summary>
        /// Type: System.Int32
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Int32 ResId
        {
            get
            {
                return this.FResId;
            }
            // Goes through SetResId, which clears the other named sources and then closes or
            // reopens.
            set
            {
                this.SetResId(value);
            }
        }
        #endregion

        #region ResName
        /// <summary>
        /// Type: System.String
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.String ResName
        {
            get
            {
                return this.FResName;
            }
            // Goes through SetResName, which compares case-sensitively and clears the other
            // sources.
            set
            {
                this.SetResName(value);
            }
        }
        #endregion

        #region Align
        [global::System.ComponentModel.DefaultValue((short)0)]
        [global::System.ComponentModel.Browsable(true)]
        public new TAlign Align
        {
            get
            {
                return base.Align;
            }
            // Passes straight to the inherited Align.
            set
            {
                base.Align = value;
            }
        }
        #endregion

        #region Active
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)0)]
        [global::System.ComponentModel.Browsable(true)]
        public bool Active
        {
            get
            {
                return this.FActive;
            }
            // Goes through SetActive, which defers the value while reading from a stream and
            // otherwise plays or stops. Play, Stop, DoStop and DestroyWnd keep FActive up to date.
            set
            {
                this.SetActive(value);
            }
        }
        #endregion

        #region Anchors
        /// <summary>
        /// Accessor methods that pass straight to the inherited Anchors. stored_Anchors leaves the
        /// streaming decision to the base.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public new TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public new void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }
        #endregion

        #region AutoSize
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        [global::System.ComponentModel.Browsable(true)]
        public new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            // With AutoSize on, SetOpen resizes the control to the frame after each successful
            // open.
            set
            {
                base.AutoSize = value;
            }
        }
        #endregion

        #region BorderWidth
        [global::System.ComponentModel.DefaultValue(0)]
        [global::System.ComponentModel.Browsable(true)]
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
        #endregion

        #region Center
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        [global::System.ComponentModel.Browsable(true)]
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
        #endregion

        #region Color
        /// <summary>
        /// Accessor methods that pass straight to the inherited Color. Changing the colour reaches
        /// CMColorChanged, which recreates the window.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public new TColor get_Color()
        {
            return base.Color;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public new void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        public new bool stored_Color()
        {
            return base.stored_Color();
        }
        #endregion

        #region CommonAVI
        [global::System.ComponentModel.DefaultValue((short)0)]
        [global::System.ComponentModel.Browsable(true)]
        public TCommonAVI CommonAVI
        {
            get
            {
                return this.FCommonAVI;
            }
            // Goes through SetCommonAVI, which clears every other source and may flag a recreate.
            set
            {
                this.SetCommonAVI(value);
            }
        }
        #endregion

        #region Constraints
        [global::System.ComponentModel.Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            // Passes straight to the inherited Constraints.
            [param: global::System.Runtime.InteropServices.In]
            set
            {
                base.Constraints = value;
            }
        }
        #endregion

        #region FileName
        /// <summary>
        /// Type: System.String
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public string FileName
        {
            get
            {
                return this.FFileName;
            }
            // Goes through SetFileName, which restores the previous source if the reopen throws.
            set
            {
                this.SetFileName(value);
            }
        }
        #endregion

        #region ParentColor
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        [global::System.ComponentModel.Browsable(true)]
        public new bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            // Passes straight to the inherited ParentColor.
            set
            {
                base.ParentColor = value;
            }
        }
        #endregion

        #region ParentShowHint
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        [global::System.ComponentModel.Browsable(true)]
        public new bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            // Passes straight to the inherited ParentShowHint.
            set
            {
                base.ParentShowHint = value;
            }
        }
        #endregion

        #region Repetitions
        /// <summary>
        /// Type: System.Int32
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        [global::System.ComponentModel.Browsable(true)]
        public int Repetitions
        {
            get
            {
                return this.FRepetitions;
            }
            // The default of 0 means endless repetition, because Play maps a count of 0 to -1.
            set
            {
                this.SetRepetitions(value);
            }
        }
        #endregion

        #region ShowHint
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public new bool get_ShowHint()
        {
            // Accessor methods that pass straight to the inherited ShowHint.
            return base.ShowHint;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        #endregion

        #region StartFrame
        /// <summary>
        /// Type: System.Int16
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)1)]
        [global::System.ComponentModel.Browsable(true)]
        public Int16 StartFrame
        {
            get
            {
                return this.FStartFrame;
            }
            // 1-based. Play and Seek subtract 1 before packing the frame into the message.
            set
            {
                this.SetStartFrame(value);
            }
        }
        #endregion

        #region StopFrame
        /// <summary>
        /// Type: System.Int16
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)0)]
        [global::System.ComponentModel.Browsable(true)]
        public Int16 StopFrame
        {
            // The attribute default is 0, but InternalOpen overwrites StopFrame with the clip's
            // frame count after each successful open.
            get
            {
                return this.FStopFrame;
            }
            set
            {
                this.SetStopFrame(value);
            }
        }
        #endregion

        #region Timers
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)0)]
        [global::System.ComponentModel.Browsable(true)]
        public bool Timers
        {
            get
            {
                return this.FTimers;
            }
            // Goes through SetTimers, which recreates the window.
            set
            {
                this.SetTimers(value);
            }
        }
        #endregion

        #region Transparent
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        [global::System.ComponentModel.Browsable(true)]
        public bool Transparent
        {
            get
            {
                return this.FTransparent;
            }
            // Goes through SetTransparent, which recreates the window.
            set
            {
                this.SetTransparent(value);
            }
        }
        #endregion

        #region Visible
        /// <summary>
        /// Type: System.Boolean
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public new bool get_Visible()
        {
            // Accessor methods that pass straight to the inherited Visible.
            return base.Visible;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }
        #endregion

        #region OnOpen
        /// <summary>
        /// Synchronized on the instance, so reads and writes of the handler field are serialized
        /// with the event accessors.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnOpen()
        {
            return this.FOnOpen;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnOpen(TNotifyEvent Value)
        {
            this.FOnOpen = Value;
        }

        /// <summary>
        /// Holds only one handler. Add replaces whatever was set before, and remove clears the
        /// field only when it is given that same delegate.
        /// </summary>
        public event TNotifyEvent OnOpen
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnOpen(value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)this.get_OnOpen() == (object)value)
                {
                    this.set_OnOpen(null);
                }
            }
        }
        #endregion

        #region OnClose
        /// <summary>
        /// Synchronized on the instance, like the OnOpen accessors.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClose()
        {
            return this.FOnClose;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClose(TNotifyEvent Value)
        {
            this.FOnClose = Value;
        }

        /// <summary>
        /// Same single-handler rule as OnOpen.
        /// </summary>
        public event TNotifyEvent OnClose
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnClose(value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)this.get_OnClose() == (object)value)
                {
                    this.set_OnClose(null);
                }
            }
        }
        #endregion

        #region OnStart
        /// <summary>
        /// Synchronized on the instance, like the OnOpen accessors.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStart()
        {
            return this.FOnStart;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStart(TNotifyEvent Value)
        {
            this.FOnStart = Value;
        }

        /// <summary>
        /// Same single-handler rule as OnOpen.
        /// </summary>
        public event TNotifyEvent OnStart
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnStart(value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)this.get_OnStart() == (object)value)
                {
                    this.set_OnStart(null);
                }
            }
        }
        #endregion

        #region OnStop
        /// <summary>
        /// Synchronized on the instance, like the OnOpen accessors.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStop()
        {
            return this.FOnStop;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStop(TNotifyEvent Value)
        {
            this.FOnStop = Value;
        }

        /// <summary>
        /// Same single-handler rule as OnOpen.
        /// </summary>
        public event TNotifyEvent OnStop
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnStop(value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)this.get_OnStop() == (object)value)
                {
                    this.set_OnStop(null);
                }
            }
        }
        #endregion
    }
}
