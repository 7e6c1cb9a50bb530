using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What a CM_DRAG message carries: the drag object, the screen position, the target (which the
    /// receiver of dmFindTarget fills in) and whether the drag docks. No file held the class;
    /// written from the Controls unit's drag functions and the CMDrag handlers that read it.
    /// </summary>
    public class TDragRec
    {
        public TPoint Pos;
        public TDragObject Source;
        public object Target;
        public bool Docking;
    }

    /// <summary>
    /// CM_DRAG: the drag message (dmDragEnter, dmDragMove ...) in WParam, its TDragRec in LParam
    /// (held as the record's GC handle, as TCMObjectMsg holds objects).
    /// </summary>
    public class TCMDrag : TCMObjectMsg
    {
        public TCMDrag() { Msg = 45359; }  // CM_DRAG
        public TCMDrag(TMessage Message) : base(Message) { }

        [Browsable(false)]
        public TDragMessage DragMessage
        {
            get { return (TDragMessage)GetWParam(); }
            [param: In]
            set { SetWParam((int)value); }
        }

        [Browsable(false)]
        public TDragRec DragRec
        {
            get { return GetLObject() as TDragRec; }
            [param: In]
            set { SetLObject(value); }
        }
    }

    /// <summary>A dock site the drag functions weigh against a client at a mouse position.</summary>
    public struct TDragTargetRec
    {
        public TWinControl Site;
        public TControl Client;
        public TPoint MousePos;
        public bool CanDock;
    }

    /// <summary>How a drag ends: dropped or cancelled.</summary>
    public struct TStartDragRec
    {
        public bool Drop;
    }
}
