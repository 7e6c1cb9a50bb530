/*
 * Carries the state of one drag operation and turns its window messages into drag steps. Capture
 * allocates a hidden window whose messages reach MainWndProc, gives it mouse capture and returns
 * its handle, and ReleaseCapture undoes both in reverse order. MainWndProc guards WndProc, which
 * maps mouse positions, button releases and key messages to DragTo and DragDone calls on the
 * unit's drag state. Subclasses override Finished, GetDragCursor, GetDragImages and the image show
 * and hide methods to change the feedback.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

using HWND = Elrevia.Vcl.Windows.HWNDAttribute;

namespace Elrevia.Vcl.Controls 
{
    public partial class TDragObject
    {
        #region Accessors

        [Browsable(false)]
        public bool AlwaysShowDragImages
        {
            get
            {
                return FAlwaysShowDragImages;
            }
            set
            {
                FAlwaysShowDragImages = value;
            }
        }

        [Browsable(false)]
        public bool Cancelling
        {
            get
            {
                return FCancelling;
            }
            set
            {
                FCancelling = value;
            }
        }

        [Browsable(false)]
        public uint DragHandle
        {
            [return: HWND]
            get
            {
                return FDragHandle;
            }
            [param: HWND]
            set
            {
                FDragHandle = value;
            }
        }

        [Browsable(false)]
        public TPoint DragPos
        {
            get
            {
                return FDragPos;
            }
            set
            {
                FDragPos = value;
            }
        }

        [Browsable(false)]
        public TPoint DragTargetPos
        {
            get
            {
                return FDragTargetPos;
            }
            set
            {
                FDragTargetPos = value;
            }
        }

        [Browsable(false)]
        public object DragTarget
        {
            get
            {
                return FDragTarget;
            }
            set
            {
                FDragTarget = value;
            }
        }

        /// <summary>
        /// Has no setter; the value changes only through FDropped.
        /// </summary>
        [Browsable(false)]
        public bool Dropped
        {
            get
            {
                return FDropped;
            }
        }

        [Browsable(false)]
        public double MouseDeltaX
        {
            get
            {
                return FMouseDeltaX;
            }
        }

        [Browsable(false)]
        public double MouseDeltaY
        {
            get
            {
                return FMouseDeltaY;
            }
        }

        [Browsable(false)]
        public bool RightClickCancels
        {
            get
            {
                return FRightClickCancels;
            }
            set
            {
                FRightClickCancels = value;
            }
        }

        #endregion

        #region Fields

        internal bool FAlwaysShowDragImages;

        internal bool FCancelling;

        internal object FDragTarget;

        internal uint FDragHandle;

        internal TPoint FDragPos;

        internal TPoint FDragTargetPos;

        internal bool FDropped;

        internal double FMouseDeltaX;

        internal double FMouseDeltaY;

        internal bool FRightClickCancels;

        #endregion

        #region Methods

        /// <summary>
        /// The returned handle must later go to ReleaseCapture, or the allocated window is never
        /// deallocated.
        /// </summary>
        [return: HWND]
        internal uint Capture()
        {
            uint result;
            result = Elrevia.Vcl.WinUtils.Unit.AllocateHWnd(new Elrevia.Vcl.WinUtils.TWndMethod(MainWndProc));
            Elrevia.Vcl.Windows.Unit.SetCapture(result);
            return result;
        }

        internal void ReleaseCapture([HWND] uint h)
        {
            Elrevia.Vcl.Windows.Unit.ReleaseCapture();
            Elrevia.Vcl.WinUtils.Unit.DeallocateHWnd(h);
        }

        protected internal virtual void Finished(object Target, int X, int Y, bool Accepted)
        {
        }

        /// <summary>
        /// Returns crDrag when the target accepts and crNoDrop otherwise; X and Y are not used
        /// here.
        /// </summary>
        protected internal virtual TCursor GetDragCursor(bool Accepted, int X, int Y)
        {
            TCursor result;
            if (Accepted)
                result = Unit.crDrag;
            else
                result = Unit.crNoDrop;
            return result;
        }

        protected internal virtual TDragImageList GetDragImages()
        {
            TDragImageList result;
            result = null;
            return result;
        }

        /// <summary>
        /// Catches any exception from WndProc, unwraps non-Exception throws from
        /// RuntimeWrappedException, and exposes the result through CurrentException only while the
        /// application handles it.
        /// </summary>
        protected internal void MainWndProc(ref TMessage Message)
        {
            try
            {
                this.WndProc(ref Message);
            }
            catch ( Exception E )
            {
                object ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = ExceptObject;
                Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
        }

        /// <summary>
        /// Message numbers not listed below fall through and leave Msg unchanged.
        /// </summary>
        protected internal virtual void WndProc(ref TMessage Msg)
        {
            try
            {
                switch (Msg.Msg)
                {
                    // Reads the position as a TWMMouse, converts it from DragCapture's client
                    // coordinates to screen coordinates and moves the drag there.
                    case 512:
                        {
                            TPoint P = Elrevia.Vcl.Windows.Unit.SmallPointToPoint(((TWMPosition)new TWMMouse(Msg)).Pos);
                            Elrevia.Vcl.Windows.Unit.ClientToScreen(Unit.DragCapture, ref P);
                            Unit.DragTo(P);
                        }
                        break;
                    // Ends the drag as not accepted.
                    case 533:
                        Unit.DragDone(false);
                        break;
                    // Ends the drag as accepted.
                    case 514:
                        Unit.DragDone(true);
                        break;
                    // Ends the drag as accepted unless FRightClickCancels is set, in which case it
                    // is cancelled.
                    case 517:
                        if (FRightClickCancels)
                            Unit.DragDone(false);
                        else
                            Unit.DragDone(true);
                        break;
                    // With a WParam of 17 the drag is re-run at its current DragPos, refreshing
                    // the target without moving it.
                    case 48385:
                        if (Msg.WParam == 17)
                            Unit.DragTo(Unit.DragObject.DragPos);
                        break;
                    // A WParam of 17 repeats that refresh; 27 marks the message handled by setting
                    // Result to 1 and cancels the drag.
                    case 48384:
                        switch ( Msg.WParam )
                        {
                            case 17:
                                 Unit.DragTo(Unit.DragObject.DragPos);
                                 break;
                            case 27:
                                 Msg.Result = 1;
                                 Unit.DragDone(false);
                                 break;
                        }
                        break;
                }
            }
            catch ( Exception E )
            {
                object ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = ExceptObject;
                // When Unit.dew is set, the drag is ended as cancelled before the exception is
                // reported.
                if (null != Unit.dew)
                    Unit.DragDone(false);
                Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
        }


        /// <summary>
        /// Copies target, handle, positions and mouse deltas only; AlwaysShowDragImages,
        /// Cancelling, Dropped and RightClickCancels keep their current values.
        /// </summary>
        public virtual void Assign(TDragObject Source)
        {
            FDragTarget = Source.FDragTarget;
            FDragHandle = Source.FDragHandle;
            FDragPos = Source.FDragPos;
            FDragTargetPos = Source.FDragTargetPos;
            FMouseDeltaX = Source.FMouseDeltaX;
            FMouseDeltaY = Source.FMouseDeltaY;
        }

        /// <summary>
        /// Reports the class name of the runtime type, so subclasses get their own name without
        /// overriding.
        /// </summary>
        public virtual String GetName()
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.TObjectHelper.ClassType(this));
        }

        public virtual void HideDragImage()
        {
        }

        public virtual int Instance()
        {
            return Elrevia.Vcl.WinUtils.Unit.HInstance();
        }

        public virtual void ShowDragImage()
        {
        }

        #endregion
    }
}
