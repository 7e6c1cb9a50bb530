using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>What the collapse panel asks of TControl/TWinControl: the mouse cursor, a message to all children.</summary>
    public partial class TControl
    {
        internal TCursor FCursor;

        /// <summary>The cursor over the control; a change is told to it (CM_CURSORCHANGED).</summary>
        public TCursor Cursor
        {
            get { return FCursor; }
            set
            {
                if (FCursor == value)
                    return;
                FCursor = value;
                Perform(45071 /*CM_CURSORCHANGED*/, 0, 0);
            }
        }
    }

    public partial class TWinControl
    {
        /// <summary>Sends the message (no parameters) to each child control.</summary>
        public void NotifyControls(ushort Msg)
        {
            for (int I = 0; I < ControlCount; I++)
                get_Controls(I).Perform(Msg, 0, 0);
        }
    }
}
