/*
 * Lays out a resizable dialog with the new method's name, a read-only scope field and a monospaced
 * preview of the extracted method. The controls are protected so a derived dialog can fill them.
 */
using System.Windows.Forms;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// Base dialog of the extract method refactoring: the new method's name, the scope it is added
	/// to, and a read-only preview of the method's text. A language's dialog fills the preview and
	/// applies the refactoring; OK and Cancel close it through their DialogResult.
	/// </summary>
	public class BaseExtractMethodForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label labelMethodName;
		protected System.Windows.Forms.TextBox textBoxMethodName;
		protected System.Windows.Forms.Label labelScope;
		protected System.Windows.Forms.TextBox textBoxScope;
		protected System.Windows.Forms.Label label1;
		/// <summary>
		/// Anchored on all sides, so the preview grows with the form, while the buttons, anchored
		/// bottom-right, move with it.
		/// </summary>
		protected System.Windows.Forms.TextBox editor;
		protected System.Windows.Forms.Button buttonOk;
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonHelp;

		public BaseExtractMethodForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelMethodName = new System.Windows.Forms.Label();
			this.textBoxMethodName = new System.Windows.Forms.TextBox();
			this.labelScope = new System.Windows.Forms.Label();
			this.textBoxScope = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.editor = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.labelMethodName.Location = new System.Drawing.Point(8, 12);
			this.labelMethodName.Size = new System.Drawing.Size(80, 16);
			this.labelMethodName.Text = Elrevia.Studio.GlobalResources.GetString("strMethodName");
			this.textBoxMethodName.Location = new System.Drawing.Point(96, 8);
			this.textBoxMethodName.Size = new System.Drawing.Size(376, 20);
			this.labelScope.Location = new System.Drawing.Point(8, 40);
			this.labelScope.Size = new System.Drawing.Size(80, 16);
			this.labelScope.Text = Elrevia.Studio.GlobalResources.GetString("strScope");
			this.textBoxScope.Location = new System.Drawing.Point(96, 36);
			this.textBoxScope.Size = new System.Drawing.Size(376, 20);
			this.textBoxScope.ReadOnly = true;
			this.textBoxScope.TabStop = false;
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.Text = Elrevia.Studio.GlobalResources.GetString("strSampleExtractedMethod");
			this.editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.editor.Location = new System.Drawing.Point(8, 84);
			this.editor.Size = new System.Drawing.Size(464, 200);
			this.editor.Multiline = true;
			this.editor.ReadOnly = true;
			this.editor.ScrollBars = ScrollBars.Both;
			this.editor.WordWrap = false;
			this.editor.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
			this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(232, 292);
			this.buttonOk.Text = Elrevia.Studio.GlobalResources.GetString("strOK");
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(312, 292);
			this.buttonCancel.Text = Elrevia.Studio.GlobalResources.GetString("strCancel");
			this.buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonHelp.Location = new System.Drawing.Point(392, 292);
			this.buttonHelp.Text = Elrevia.Studio.GlobalResources.GetString("strHelp");
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(480, 324);
			this.Controls.Add(this.labelMethodName);
			this.Controls.Add(this.textBoxMethodName);
			this.Controls.Add(this.labelScope);
			this.Controls.Add(this.textBoxScope);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.editor);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonHelp);
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
