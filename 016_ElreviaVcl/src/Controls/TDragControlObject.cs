namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The drag object a control's drag starts with when its OnStartDrag hands none
    /// (DragInitControl): the cursor and drag images are the control's. No file held the class;
    /// written from its callers (the drag functions, the design package's drag objects).
    /// </summary>
    public partial class TDragControlObject : TBaseDragControlObject
    {
        public TDragControlObject(TControl AControl) : base(AControl)
        {
        }

        /// <summary>The control's DragCursor over a target that accepts, else crNoDrop.</summary>
        protected internal override TCursor GetDragCursor(bool Accepted, int X, int Y)
        {
            if (Accepted)
                return Control.DragCursor;
            return TCursor.crNoDrop;
        }

        protected internal override TDragImageList GetDragImages()
        {
            return Control.GetDragImages();
        }

        public override void HideDragImage()
        {
            if (GetDragImages() != null)
                GetDragImages().HideDragImage();
        }

        public override void ShowDragImage()
        {
            if (GetDragImages() != null)
                GetDragImages().ShowDragImage();
        }
    }
}
