using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Forms
{
    /// <summary>What the combo box asks of its form and the application (written from its calls).</summary>
    public partial class TCustomForm
    {
        /// <summary>Whether the form takes a key message meant for a child first; a plain form does not.</summary>
        public virtual bool WantChildKey(TControl Child, ref TMessage Message)
        {
            return false;
        }
    }

    public partial class TApplication
    {
        internal TControl FMouseControl;

        /// <summary>The control the mouse is over, as the mouse messages tell it (a hint is for that control).</summary>
        public TControl MouseControl { get { return FMouseControl; } }

        /// <summary>A mouse message of Control: the mouse is now over it.</summary>
        public void HintMouseMessage(TControl Control, ref TMessage Message)
        {
            FMouseControl = Control;
        }
    }
}
