using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.Dialogs
{
    /// <summary>The reserved argument of the message form's CreateNew constructor.</summary>
    public enum vi
    {
    }

    /// <summary>
    /// The form CreateMessageDialog builds (no file held it; written from the Dialogs unit's calls):
    /// a form made with CreateNew (no form file) holding the message label, the icon and the
    /// buttons. Ctrl+C copies the dialog's caption, message and button captions as text; the help
    /// button opens the form's help context.
    /// </summary>
    public class TMessageForm : TForm
    {
        /// <summary>The label that holds the message.</summary>
        public TLabel TextLabel;

        public TMessageForm(Component AOwner, int Dummy, vi Reserved) : base(AOwner, Dummy, (va)0)
        {
        }

        /// <summary>The dialog as text: caption, message, then the buttons' captions, one per line.</summary>
        internal string GetFormText()
        {
            System.Text.StringBuilder Text = new System.Text.StringBuilder();
            Text.Append(Caption).Append("\r\n");
            if (TextLabel != null)
                Text.Append(TextLabel.Caption).Append("\r\n");
            for (int I = 0; I < ControlCount; I++)
                if (get_Controls(I) is TButton)
                    Text.Append(((TButton)get_Controls(I)).Caption).Append("\r\n");
            return Text.ToString();
        }

        public void CustomKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            if ((Shift & TShiftState.ssCtrl) != 0 && Key == 'C')
            {
                Elrevia.Vcl.Clipbrd.Unit.Clipboard().AsText = GetFormText();
                Key = 0;
            }
        }

        public void CustomButtonClick(object Sender)
        {
            Elrevia.Vcl.Forms.Unit.Application.HelpContext(HelpContext);
        }
    }
}
