namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The end of a drag as the control's drag object reports it: OnEndDrag with the drop target
    /// (none when cancelled). Only the members that callers use are written.
    /// </summary>
    public partial class TControl
    {
        internal TEndDragEvent FOnEndDrag;

        public TEndDragEvent get_OnEndDrag() { return FOnEndDrag; }

        public void set_OnEndDrag(TEndDragEvent Value) { FOnEndDrag = Value; }

        /// <summary>A rejected drop; descendants that track the drag override it.</summary>
        protected internal virtual void DragCanceled()
        {
        }

        protected internal virtual void DoEndDrag(object Target, int X, int Y)
        {
            if (FOnEndDrag != null)
                FOnEndDrag(this, Target, X, Y);
        }
    }
}
