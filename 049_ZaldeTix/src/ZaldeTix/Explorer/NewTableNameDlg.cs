using System.Windows.Forms;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// Asks the name of a new table (in no file; written from its caller, TableDesignControl):
    /// the proposed name in a text box, OK and Cancel. The caller validates the name while the
    /// dialog closes.
    /// </summary>
    public class NewTableNameDlg : Form
    {
        private TextBox nameBox = new TextBox();

        public NewTableNameDlg(string proposedName)
        {
            Text = "Table Name";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 70);
            nameBox.SetBounds(10, 10, 280, 20);
            nameBox.Text = proposedName;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(130, 40, 75, 23);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(215, 40, 75, 23);
            Controls.AddRange(new Control[] { nameBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string GetName()
        {
            return nameBox.Text;
        }
    }
}
