using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>The class references of the drag objects, under the names their callers use.</summary>
    public partial class TDragObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public class gw : ClassReference
        {
            public static readonly gw clw = new gw();
            public gw() { FInstanceTypeHandle = typeof(TDragObject).TypeHandle; }
        }
    }

    public partial class TBaseDragControlObject
    {
        /// <summary>The class of the drag objects that carry a control: made for a control.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public partial class TBaseDragControlObjectClass : TDragObject.gw
        {
            public static readonly TBaseDragControlObjectClass InitSDI = new TBaseDragControlObjectClass();

            public TBaseDragControlObjectClass()
            {
                FInstanceTypeHandle = typeof(TBaseDragControlObject).TypeHandle;
                FClassParent = TDragObject.gw.clw;
            }

            public virtual object __n44d8890f883820620ec58307(TControl AControl)
            {
                return new TBaseDragControlObject(AControl);
            }
        }
    }

    /// <summary>The dock drag's state that TDragDockObject's members and the drag functions use.</summary>
    public partial class TDragDockObject
    {
        internal TBrush FBrush;
        /// <summary>Where the control would dock or float, in screen coordinates.</summary>
        internal TRect FDockRect;
        /// <summary>The outline drawn last, which the next draw erases first.</summary>
        internal TRect FEraseDockRect;
        internal TAlign FDropAlign;
        internal TControl FDropOnControl;
        internal bool FFloating;
        internal bool FDockOnClick;
        protected internal bool Disposed_;

        public partial class TDragDockObjectClass
        {
            public static TDragDockObjectClass ClassInstance;
        }
    }
}
