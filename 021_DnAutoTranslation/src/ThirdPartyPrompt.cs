using System.Windows.Forms;

namespace DnAutoTranslation
{
    /// <summary>
    /// Asks before a provider is activated: the strings are sent to a third party's service.
    /// Yes activates it; "do not ask again" is kept in the provider's settings.
    /// </summary>
    internal class ThirdPartyPrompt : Form
    {
        public CheckBox chkNotAgain;

        public ThirdPartyPrompt()
            : this("The strings to translate are sent to a third party's online service. Activate the provider?")
        {
        }

        protected ThirdPartyPrompt(string message)
        {
            Text = "Auto Translation: ";
            Width = 420;
            Height = 170;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var label = new Label { Text = message, Left = 12, Top = 12, Width = 380, Height = 40 };
            chkNotAgain = new CheckBox { Text = "Do not ask again", Left = 12, Top = 60, Width = 200 };
            var yes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Left = 220, Top = 95 };
            var no = new Button { Text = "No", DialogResult = DialogResult.No, Left = 305, Top = 95 };
            Controls.AddRange(new Control[] { label, chkNotAgain, yes, no });
            AcceptButton = yes;
            CancelButton = no;
        }
    }

    /// <summary>The same question for the Microsoft provider.</summary>
    internal class PromptMicrosoftBing : ThirdPartyPrompt
    {
        public PromptMicrosoftBing()
            : base("The strings to translate are sent to the Microsoft Translator service. Activate the provider?")
        {
        }
    }
}
