/*
 * Declares a selection-message test over a control's message passed by reference, and a
 * parameterless notification delegate.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.VCLEditors
{
    public interface ISelectionMessage
    {
        bool IsSelectionMessage(TControl Sender, ref TMessage Message);
    }

    public delegate void TNotifyActionListChange();
}
