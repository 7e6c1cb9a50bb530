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

        /// <summary>The class of the control drag objects, under the name the design packages
        /// derive their drag objects' classes from.</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTDragControlObject : TBaseDragControlObject.TBaseDragControlObjectClass
        {
            public static readonly MetaTDragControlObject Instance = new MetaTDragControlObject();

            public MetaTDragControlObject()
            {
                FInstanceTypeHandle = typeof(TDragControlObject).TypeHandle;
                FClassParent = TBaseDragControlObject.TBaseDragControlObjectClass.InitSDI;
            }

            public override object __n44d8890f883820620ec58307(TControl AControl)
            {
                return new TDragControlObject(AControl);
            }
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
