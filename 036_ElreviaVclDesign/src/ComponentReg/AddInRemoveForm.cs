// The registry's load-failure dialog (TComponentManager, when a known assembly fails to load or
// register): it shows the message and the stack trace and asks whether the entry is removed from
// the known assemblies (RemoveEntry) or kept, disabled.
using System.Windows.Forms;

namespace Elrevia.Vcl.Design.ComponentReg
{
    public class AddInRemoveForm : Form
    {
        /// <summary>True when the user chose to remove the failing assembly's entry.</summary>
        public bool RemoveEntry;

        public AddInRemoveForm(string AMessage, string AStackTrace)
        {
            Text = "Error";
            Width = 520;
            Height = 360;
            StartPosition = FormStartPosition.CenterScreen;
            Label lmessage = new Label { Text = AMessage, Dock = DockStyle.Top, Height = 60 };
            TextBox ltrace = new TextBox { Text = AStackTrace, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            FlowLayoutPanel lbuttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button lkeep = new Button { Text = "Keep", DialogResult = DialogResult.No };
            Button lremove = new Button { Text = "Remove", DialogResult = DialogResult.Yes };
            lremove.Click += (sender, e) => RemoveEntry = true;
            lbuttons.Controls.Add(lkeep);
            lbuttons.Controls.Add(lremove);
            Controls.Add(ltrace);
            Controls.Add(lmessage);
            Controls.Add(lbuttons);
            AcceptButton = lkeep;
            CancelButton = lkeep;
        }
    }
}
