/*
 * Asks the user for one text value in a small modal form with a label, a text box, OK and Cancel.
 * The private constructor lays out the controls. The public constructor fills in the localized
 * button texts, the caption, the label and the starting text. Prompt shows the form over an owner
 * and copies the edited text back only when the user accepts.
 */
namespace ZaldeTix.Design
{
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// Modal dialog that asks the user for a single text value.
  /// </summary>
  public class InputQueryDialog : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label queryDesc;
    /// <summary>
    /// Public, so code outside the class can read or preset the entered text; Prompt reads it after
    /// the dialog has closed.
    /// </summary>
    public System.Windows.Forms.TextBox queryTextBox;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Lays out controls but leaves every text blank, so it is reached only through the public
    /// constructor's this() chain.
    /// </summary>
    private InputQueryDialog()
    {
      queryDesc = new System.Windows.Forms.Label();
      queryTextBox = new System.Windows.Forms.TextBox();
      okButton = new System.Windows.Forms.Button();
      cancelButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // queryDesc
      // 
      this.queryDesc.Location = new System.Drawing.Point(12, 28);
      this.queryDesc.Name = "queryDesc";
      this.queryDesc.Size = new System.Drawing.Size(108, 23);
      this.queryDesc.TabIndex = 0;
      this.queryDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // queryTextBox
      // 
      this.queryTextBox.Location = new System.Drawing.Point(120, 28);
      this.queryTextBox.Name = "queryTextBox";
      this.queryTextBox.Size = new System.Drawing.Size(296, 20);
      this.queryTextBox.TabIndex = 1;
      this.queryTextBox.Text = "";
      // 
      // okButton
      // 
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Location = new System.Drawing.Point(248, 68);
      this.okButton.Name = "okButton";
      this.okButton.TabIndex = 2;
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(340, 68);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.TabIndex = 3;
      // 
      // InputQueryDialog
      // 
      this.AcceptButton = okButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = cancelButton;
      this.ClientSize = new System.Drawing.Size(440, 106);
      this.Controls.Add(cancelButton);
      this.Controls.Add(okButton);
      this.Controls.Add(queryTextBox);
      this.Controls.Add(queryDesc);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "InputQueryDialog";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }

    public InputQueryDialog(string dialogCaption, string descLabel, string initialValue) :
      this()
    {
      okButton.Text = RM.GetString("IQD_OK");
      cancelButton.Text = RM.GetString("IQD_Cancel");
      this.Text = dialogCaption;
      queryDesc.Text = descLabel;
      queryTextBox.Text = initialValue;
    }

    /// <summary>
    /// value is both the starting text and the result. If the user types "xyz" over "abc" and
    /// presses Enter, value becomes "xyz" and Prompt returns true. On Cancel, Escape or closing the
    /// window, value stays "abc" and Prompt returns false.
    /// </summary>
    public static bool Prompt(Form ownerDialog, string dialogCaption, string descLabel, ref string value)
    {
      InputQueryDialog iqd = new InputQueryDialog(dialogCaption, descLabel, value);

      if(iqd.ShowDialog(ownerDialog) == DialogResult.OK)
      {
        value = iqd.queryTextBox.Text;
        return true;
      }
      return false;
    }
  }
}
