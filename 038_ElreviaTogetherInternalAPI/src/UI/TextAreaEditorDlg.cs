/*
 * Form with a multi-line text box and OK and Cancel buttons whose layout and texts come from the
 * resources for this type; callers set and read the text through TextValue.
 */
using System.Resources;
using SysWinForms = System.Windows.Forms;

using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.InternalAPI.UI
{
	/// <summary>
	/// Dialog for editing multi-line text.
	/// </summary>
	public class TextAreaEditorDlg : SysWinForms.Form
	{
		private SysWinForms.TextBox textArea;
		private SysWinForms.Button cancelBt;
		private SysWinForms.Button okBt;
		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Initializes an instance of TextAreaEditorDlg class
		/// </summary>
		public TextAreaEditorDlg()
		{
			// Runs before InitializeComponent, which reads every text and layout value from
			// resources.
			IdeService.Instance.InitLocale();
			InitializeComponent();
		}

		/// <summary>
		/// Clean-up method.
		/// </summary>
		/// <param name="disposing">Whether to dispose or not.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets or sets the text to edit.
		/// </summary>
		/// <returns>Text value.</returns>
		public string TextValue
		{
			get{return textArea.Text;}
			set{textArea.Text = value;}
		}

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof (TextAreaEditorDlg));  
  
			this.textArea = new SysWinForms.TextBox();
			this.cancelBt = new SysWinForms.Button();
			this.okBt = new SysWinForms.Button();
			this.SuspendLayout();
			// 
			// textArea
			// 
			this.textArea.AcceptsReturn = true;
			this.textArea.AcceptsTab = true;
			this.textArea.AccessibleDescription = resources.GetString("textArea.AccessibleDescription");
			this.textArea.AccessibleName = resources.GetString("textArea.AccessibleName");
			this.textArea.Anchor = ((SysWinForms.AnchorStyles)(resources.GetObject("textArea.Anchor")));
			this.textArea.AutoSize = ((bool)(resources.GetObject("textArea.AutoSize")));
			this.textArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textArea.BackgroundImage")));
			this.textArea.Dock = ((SysWinForms.DockStyle)(resources.GetObject("textArea.Dock")));
			this.textArea.Enabled = ((bool)(resources.GetObject("textArea.Enabled")));
			this.textArea.Font = ((System.Drawing.Font)(resources.GetObject("textArea.Font")));
			this.textArea.ImeMode = ((SysWinForms.ImeMode)(resources.GetObject("textArea.ImeMode")));
			this.textArea.Location = ((System.Drawing.Point)(resources.GetObject("textArea.Location")));
			this.textArea.MaxLength = ((int)(resources.GetObject("textArea.MaxLength")));
			this.textArea.Multiline = ((bool)(resources.GetObject("textArea.Multiline")));
			this.textArea.Name = "textArea";
			this.textArea.PasswordChar = ((char)(resources.GetObject("textArea.PasswordChar")));
			this.textArea.RightToLeft = ((SysWinForms.RightToLeft)(resources.GetObject("textArea.RightToLeft")));
			this.textArea.ScrollBars = ((SysWinForms.ScrollBars)(resources.GetObject("textArea.ScrollBars")));
			this.textArea.Size = ((System.Drawing.Size)(resources.GetObject("textArea.Size")));
			this.textArea.TabIndex = ((int)(resources.GetObject("textArea.TabIndex")));
			this.textArea.Text = resources.GetString("textArea.Text");
			this.textArea.TextAlign = ((SysWinForms.HorizontalAlignment)(resources.GetObject("textArea.TextAlign")));
			this.textArea.Visible = ((bool)(resources.GetObject("textArea.Visible")));
			this.textArea.WordWrap = ((bool)(resources.GetObject("textArea.WordWrap")));
			this.textArea.KeyDown += new SysWinForms.KeyEventHandler(this.HandleKeyDown);
			// 
			// cancelBt
			// 
			this.cancelBt.AccessibleDescription = resources.GetString("cancelBt.AccessibleDescription");
			this.cancelBt.AccessibleName = resources.GetString("cancelBt.AccessibleName");
			this.cancelBt.Anchor = ((SysWinForms.AnchorStyles)(resources.GetObject("cancelBt.Anchor")));
			this.cancelBt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelBt.BackgroundImage")));
			this.cancelBt.DialogResult = SysWinForms.DialogResult.Cancel;
			this.cancelBt.Dock = ((SysWinForms.DockStyle)(resources.GetObject("cancelBt.Dock")));
			this.cancelBt.Enabled = ((bool)(resources.GetObject("cancelBt.Enabled")));
			this.cancelBt.FlatStyle = ((SysWinForms.FlatStyle)(resources.GetObject("cancelBt.FlatStyle")));
			this.cancelBt.Font = ((System.Drawing.Font)(resources.GetObject("cancelBt.Font")));
			this.cancelBt.Image = ((System.Drawing.Image)(resources.GetObject("cancelBt.Image")));
			this.cancelBt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelBt.ImageAlign")));
			this.cancelBt.ImageIndex = ((int)(resources.GetObject("cancelBt.ImageIndex")));
			this.cancelBt.ImeMode = ((SysWinForms.ImeMode)(resources.GetObject("cancelBt.ImeMode")));
			this.cancelBt.Location = ((System.Drawing.Point)(resources.GetObject("cancelBt.Location")));
			this.cancelBt.Name = "cancelBt";
			this.cancelBt.RightToLeft = ((SysWinForms.RightToLeft)(resources.GetObject("cancelBt.RightToLeft")));
			this.cancelBt.Size = ((System.Drawing.Size)(resources.GetObject("cancelBt.Size")));
			this.cancelBt.TabIndex = ((int)(resources.GetObject("cancelBt.TabIndex")));
			this.cancelBt.Text = resources.GetString("cancelBt.Text");
			this.cancelBt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelBt.TextAlign")));
			this.cancelBt.Visible = ((bool)(resources.GetObject("cancelBt.Visible")));
			// 
			// okBt
			// 
			this.okBt.AccessibleDescription = resources.GetString("okBt.AccessibleDescription");
			this.okBt.AccessibleName = resources.GetString("okBt.AccessibleName");
			this.okBt.Anchor = ((SysWinForms.AnchorStyles)(resources.GetObject("okBt.Anchor")));
			this.okBt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okBt.BackgroundImage")));
			this.okBt.DialogResult = SysWinForms.DialogResult.OK;
			this.okBt.Dock = ((SysWinForms.DockStyle)(resources.GetObject("okBt.Dock")));
			this.okBt.Enabled = ((bool)(resources.GetObject("okBt.Enabled")));
			this.okBt.FlatStyle = ((SysWinForms.FlatStyle)(resources.GetObject("okBt.FlatStyle")));
			this.okBt.Font = ((System.Drawing.Font)(resources.GetObject("okBt.Font")));
			this.okBt.Image = ((System.Drawing.Image)(resources.GetObject("okBt.Image")));
			this.okBt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okBt.ImageAlign")));
			this.okBt.ImageIndex = ((int)(resources.GetObject("okBt.ImageIndex")));
			this.okBt.ImeMode = ((SysWinForms.ImeMode)(resources.GetObject("okBt.ImeMode")));
			this.okBt.Location = ((System.Drawing.Point)(resources.GetObject("okBt.Location")));
			this.okBt.Name = "okBt";
			this.okBt.RightToLeft = ((SysWinForms.RightToLeft)(resources.GetObject("okBt.RightToLeft")));
			this.okBt.Size = ((System.Drawing.Size)(resources.GetObject("okBt.Size")));
			this.okBt.TabIndex = ((int)(resources.GetObject("okBt.TabIndex")));
			this.okBt.Text = resources.GetString("okBt.Text");
			this.okBt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okBt.TextAlign")));
			this.okBt.Visible = ((bool)(resources.GetObject("okBt.Visible")));
			// 
			// TextAreaEditorDlg
			// 
			this.AcceptButton = this.okBt;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cancelBt;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.okBt);
			this.Controls.Add(this.cancelBt);
			this.Controls.Add(this.textArea);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon"))); 
			this.ImeMode = ((SysWinForms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "TextAreaEditorDlg";
			this.RightToLeft = ((SysWinForms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((SysWinForms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}

		private void HandleKeyDown(object sender, SysWinForms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case SysWinForms.Keys.Escape:
					cancelBt.PerformClick();
					break;
				// Plain Return inserts a new line because the text box accepts returns, so only
				// Shift or Control with Return confirms; Escape cancels.
				case SysWinForms.Keys.Return :
					if(e.Shift || e.Control)
						okBt.PerformClick();
					break;
			}
		}
	}
}
