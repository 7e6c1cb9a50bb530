/*
 * Shows an exception chain in a modal window with a read-only text box and a button that copies
 * the text to the clipboard. The static Show builds the text from the exception and each inner
 * exception, puts it into the text box created by InitializeComponent, and then opens the dialog.
 * The layout and captions come from the form's resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text; 
namespace Elrevia.Together.Refactoring.Manager.Diagnostic {
	internal class ExceptionDialog : System.Windows.Forms.Form {
    private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnClipboard;
    private System.Windows.Forms.TextBox txtStack;
    private System.ComponentModel.Container components;

    internal static void Show(Exception exception) {
      ExceptionDialog dialog= new ExceptionDialog();
      StringBuilder builder= new StringBuilder("Exception occured: \r\n");
      // Each exception adds its message and stack trace, and a marker line goes between an outer
      // and an inner exception. For example, an exception with one inner gives message, trace,
      // marker, message, trace.
      while (exception != null) {
        builder.Append(exception.Message);
        builder.Append("\r\n");
        builder.Append(exception.StackTrace);
        exception = exception.InnerException;
        if (exception != null) {
          builder.Append("\r\nInnerException\r\n");
        }
        
      }
      dialog.txtStack.Text = builder.ToString();
      // A failure to open the dialog is dropped, so a problem in showing the report does not leave
      // this method.
      try {
        dialog.ShowDialog();
      }
      catch (Exception) {
        // maybe no gui defined
      }
    }


		public ExceptionDialog() {
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExceptionDialog));
			this.btnClose = new System.Windows.Forms.Button();
			this.btnClipboard = new System.Windows.Forms.Button();
			this.txtStack = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.AccessibleDescription = resources.GetString("btnClose.AccessibleDescription");
			this.btnClose.AccessibleName = resources.GetString("btnClose.AccessibleName");
			this.btnClose.Anchor = ((AnchorStyles)(resources.GetObject("btnClose.Anchor")));
			this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnClose.Dock")));
			this.btnClose.Enabled = ((bool)(resources.GetObject("btnClose.Enabled")));
			this.btnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnClose.FlatStyle")));
			this.btnClose.Font = ((System.Drawing.Font)(resources.GetObject("btnClose.Font")));
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.ImageAlign")));
			this.btnClose.ImageIndex = ((int)(resources.GetObject("btnClose.ImageIndex")));
			this.btnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnClose.ImeMode")));
			this.btnClose.Location = ((System.Drawing.Point)(resources.GetObject("btnClose.Location")));
			this.btnClose.Name = "btnClose";
			this.btnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnClose.RightToLeft")));
			this.btnClose.Size = ((System.Drawing.Size)(resources.GetObject("btnClose.Size")));
			this.btnClose.TabIndex = ((int)(resources.GetObject("btnClose.TabIndex")));
			this.btnClose.Text = resources.GetString("btnClose.Text");
			this.btnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.TextAlign")));
			this.btnClose.Visible = ((bool)(resources.GetObject("btnClose.Visible")));
			// 
			// btnClipboard
			// 
			this.btnClipboard.AccessibleDescription = resources.GetString("btnClipboard.AccessibleDescription");
			this.btnClipboard.AccessibleName = resources.GetString("btnClipboard.AccessibleName");
			this.btnClipboard.Anchor = ((AnchorStyles)(resources.GetObject("btnClipboard.Anchor")));
			this.btnClipboard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClipboard.BackgroundImage")));
			this.btnClipboard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnClipboard.Dock")));
			this.btnClipboard.Enabled = ((bool)(resources.GetObject("btnClipboard.Enabled")));
			this.btnClipboard.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnClipboard.FlatStyle")));
			this.btnClipboard.Font = ((System.Drawing.Font)(resources.GetObject("btnClipboard.Font")));
			this.btnClipboard.Image = ((System.Drawing.Image)(resources.GetObject("btnClipboard.Image")));
			this.btnClipboard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClipboard.ImageAlign")));
			this.btnClipboard.ImageIndex = ((int)(resources.GetObject("btnClipboard.ImageIndex")));
			this.btnClipboard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnClipboard.ImeMode")));
			this.btnClipboard.Location = ((System.Drawing.Point)(resources.GetObject("btnClipboard.Location")));
			this.btnClipboard.Name = "btnClipboard";
			this.btnClipboard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnClipboard.RightToLeft")));
			this.btnClipboard.Size = ((System.Drawing.Size)(resources.GetObject("btnClipboard.Size")));
			this.btnClipboard.TabIndex = ((int)(resources.GetObject("btnClipboard.TabIndex")));
			this.btnClipboard.Text = resources.GetString("btnClipboard.Text");
			this.btnClipboard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClipboard.TextAlign")));
			this.btnClipboard.Visible = ((bool)(resources.GetObject("btnClipboard.Visible")));
			this.btnClipboard.Click += new EventHandler(this.btnClipboard_Click);
			// 
			// txtStack
			// 
			this.txtStack.AccessibleDescription = resources.GetString("txtStack.AccessibleDescription");
			this.txtStack.AccessibleName = resources.GetString("txtStack.AccessibleName");
			this.txtStack.Anchor = ((AnchorStyles)(resources.GetObject("txtStack.Anchor")));
			this.txtStack.AutoSize = ((bool)(resources.GetObject("txtStack.AutoSize")));
			this.txtStack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtStack.BackgroundImage")));
			this.txtStack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtStack.Dock")));
			this.txtStack.Enabled = ((bool)(resources.GetObject("txtStack.Enabled")));
			this.txtStack.Font = ((System.Drawing.Font)(resources.GetObject("txtStack.Font")));
			this.txtStack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtStack.ImeMode")));
			this.txtStack.Location = ((System.Drawing.Point)(resources.GetObject("txtStack.Location")));
			this.txtStack.MaxLength = ((int)(resources.GetObject("txtStack.MaxLength")));
			this.txtStack.Multiline = ((bool)(resources.GetObject("txtStack.Multiline")));
			this.txtStack.Name = "txtStack";
			this.txtStack.PasswordChar = ((char)(resources.GetObject("txtStack.PasswordChar")));
			this.txtStack.ReadOnly = true;
			this.txtStack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtStack.RightToLeft")));
			this.txtStack.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtStack.ScrollBars")));
			this.txtStack.Size = ((System.Drawing.Size)(resources.GetObject("txtStack.Size")));
			this.txtStack.TabIndex = ((int)(resources.GetObject("txtStack.TabIndex")));
			this.txtStack.Text = resources.GetString("txtStack.Text");
			this.txtStack.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtStack.TextAlign")));
			this.txtStack.Visible = ((bool)(resources.GetObject("txtStack.Visible")));
			this.txtStack.WordWrap = ((bool)(resources.GetObject("txtStack.WordWrap")));
			// 
			// ExceptionDialog
			// 
			this.AcceptButton = this.btnClose;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnClose;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.txtStack);
			this.Controls.Add(this.btnClipboard);
			this.Controls.Add(this.btnClose);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ExceptionDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		#endregion

    private void btnClipboard_Click(object sender, EventArgs e) {
      Clipboard.SetDataObject(txtStack.Text);
    }
  }
}
