/*
 * A fixed-size dialog that shows one text label and an OK button, with layout, fonts and default
 * strings read from the form's resources. Each constructor runs InitializeComponent first and then
 * overwrites the resource text with its arguments. Clicking OK, or pressing Enter through
 * AcceptButton, returns OK and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Elrevia.Studio.Together.Impl.MessageBox
{
	///<summary>
	/// This message box is used for the QUAVABEX in order to put the message box into the ide parent hwnd
	///</summary>
	public class QUAVABEXMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelText;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Default constructor with text parameter only
		/// </summary>
		public QUAVABEXMessageBox(string text)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // This must follow InitializeComponent, which creates labelText and fills it with the
            // resource text.
            labelText.Text = text;
        }

		/// <summary>
		/// Default constructor with caption and text parameters
		/// </summary>
		public QUAVABEXMessageBox(string caption, string text)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Without a caption argument, as in the single-text constructor, the title keeps the
			// resource value.
			this.Text = caption;
			this.labelText.Text = text;
		}

		/// <summary>
		/// Default constructor with caption and text amd buttons parameters
		/// </summary>
		public QUAVABEXMessageBox(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			this.Text = caption;
			this.labelText.Text = text;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose; the base form is disposed
            // in both cases.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QUAVABEXMessageBox));
			buttonOK = new System.Windows.Forms.Button();
			labelText = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// buttonOK
			// 
			buttonOK.AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
			buttonOK.AccessibleName = resources.GetString("buttonOK.AccessibleName");
			buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor")));
			buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
			buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock")));
			buttonOK.Enabled = ((bool)(resources.GetObject("buttonOK.Enabled")));
			buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle")));
			buttonOK.Font = ((System.Drawing.Font)(resources.GetObject("buttonOK.Font")));
			buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			buttonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign")));
			buttonOK.ImageIndex = ((int)(resources.GetObject("buttonOK.ImageIndex")));
			buttonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode")));
			buttonOK.Location = ((System.Drawing.Point)(resources.GetObject("buttonOK.Location")));
			buttonOK.Name = "buttonOK";
			buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft")));
			buttonOK.Size = ((System.Drawing.Size)(resources.GetObject("buttonOK.Size")));
			buttonOK.TabIndex = ((int)(resources.GetObject("buttonOK.TabIndex")));
			buttonOK.Text = resources.GetString("buttonOK.Text");
			buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign")));
			buttonOK.Visible = ((bool)(resources.GetObject("buttonOK.Visible")));
			buttonOK.Click += new System.EventHandler(this.ClosesMessageBox);
			// 
			// labelText
			// 
			labelText.AccessibleDescription = resources.GetString("labelText.AccessibleDescription");
			labelText.AccessibleName = resources.GetString("labelText.AccessibleName");
			labelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelText.Anchor")));
			labelText.AutoSize = ((bool)(resources.GetObject("labelText.AutoSize")));
			labelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelText.Dock")));
			labelText.Enabled = ((bool)(resources.GetObject("labelText.Enabled")));
			labelText.Font = ((System.Drawing.Font)(resources.GetObject("labelText.Font")));
			labelText.Image = ((System.Drawing.Image)(resources.GetObject("labelText.Image")));
			labelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelText.ImageAlign")));
			labelText.ImageIndex = ((int)(resources.GetObject("labelText.ImageIndex")));
			labelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelText.ImeMode")));
			labelText.Location = ((System.Drawing.Point)(resources.GetObject("labelText.Location")));
			labelText.Name = "labelText";
			labelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelText.RightToLeft")));
			labelText.Size = ((System.Drawing.Size)(resources.GetObject("labelText.Size")));
			labelText.TabIndex = ((int)(resources.GetObject("labelText.TabIndex")));
			labelText.Text = resources.GetString("labelText.Text");
			labelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelText.TextAlign")));
			labelText.Visible = ((bool)(resources.GetObject("labelText.Visible")));
			// 
			// QUAVABEXMessageBox
			// 
			AcceptButton = this.buttonOK;
			AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			AccessibleName = resources.GetString("$this.AccessibleName");
			AutoScale = false;
			AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			Controls.Add(this.labelText);
			Controls.Add(this.buttonOK);
			Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			MaximizeBox = false;
			MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			Name = "QUAVABEXMessageBox";
			RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			ShowInTaskbar = false;
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			Text = resources.GetString("$this.Text");
			ResumeLayout(false);
		}
		#endregion

		private void ClosesMessageBox(object sender, System.EventArgs e)
		{
			// DialogResult is set before Close so that a caller of ShowDialog receives OK for this
			// button.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
