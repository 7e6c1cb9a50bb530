using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// A control's side of a drag (the drag functions in Unit.Drag.cs call them): how it starts
    /// (OnStartDrag may hand its own drag object), the cursor and images it shows, and how it ends
    /// (OnEndDrag with the drop target, none when cancelled). Only the members that callers use
    /// are written.
    /// </summary>
    public partial class TControl
    {
        internal TEndDragEvent FOnEndDrag;
        internal TStartDragEvent FOnStartDrag;
        internal TDragKind FDragKind;
        internal TCursor FDragCursor = TCursor.crDrag;
        internal TControlStyle FControlStyle;

        public TEndDragEvent get_OnEndDrag() { return FOnEndDrag; }

        public void set_OnEndDrag(TEndDragEvent Value) { FOnEndDrag = Value; }

        public TStartDragEvent get_OnStartDrag() { return FOnStartDrag; }

        public void set_OnStartDrag(TStartDragEvent Value) { FOnStartDrag = Value; }

        /// <summary>Whether dragging the control moves data (dkDrag) or docks it (dkDock).</summary>
        public TDragKind DragKind { get { return FDragKind; } set { FDragKind = value; } }

        /// <summary>The cursor over a target that accepts the control's drag.</summary>
        public TCursor DragCursor { get { return FDragCursor; } set { FDragCursor = value; } }

        public TControlStyle ControlStyle { get { return FControlStyle; } set { FControlStyle = value; } }

        /// <summary>A rejected drop; descendants that track the drag override it.</summary>
        protected internal virtual void DragCanceled()
        {
        }

        protected internal virtual void DoEndDrag(object Target, int X, int Y)
        {
            if (FOnEndDrag != null)
                FOnEndDrag(this, Target, X, Y);
        }

        /// <summary>Offers OnStartDrag the drag object; one it leaves null is made by the caller.</summary>
        protected internal virtual void DoStartDrag(ref TDragObject DragObject)
        {
            if (FOnStartDrag != null)
                FOnStartDrag(this, ref DragObject);
        }

        /// <summary>The images a drag of the control shows; a plain control has none.</summary>
        public virtual TDragImageList GetDragImages()
        {
            return null;
        }

        /// <summary>
        /// The client area's top-left in screen coordinates: the parent's client origin moved by
        /// the control's position (a window asks Win32 once it has one).
        /// </summary>
        public virtual TPoint ClientOrigin
        {
            get
            {
                TPoint Result = Elrevia.Vcl.Types.Unit.Point(FLeft, FTop);
                if (FParent != null)
                {
                    TPoint P = FParent.ClientOrigin;
                    Result.X += P.X;
                    Result.Y += P.Y;
                }
                return Result;
            }
        }

        public TPoint ClientToScreen(TPoint Point)
        {
            TPoint Origin = ClientOrigin;
            return Elrevia.Vcl.Types.Unit.Point(Point.X + Origin.X, Point.Y + Origin.Y);
        }

        public TPoint ScreenToClient(TPoint Point)
        {
            TPoint Origin = ClientOrigin;
            return Elrevia.Vcl.Types.Unit.Point(Point.X - Origin.X, Point.Y - Origin.Y);
        }
    }

    public partial class TWinControl
    {
        public override TPoint ClientOrigin
        {
            get
            {
                if (!HandleAllocated())
                    return base.ClientOrigin;
                TPoint Result = Elrevia.Vcl.Types.Unit.Point(0, 0);
                Elrevia.Vcl.Windows.Unit.ClientToScreen(Handle, ref Result);
                return Result;
            }
        }
    }
}
