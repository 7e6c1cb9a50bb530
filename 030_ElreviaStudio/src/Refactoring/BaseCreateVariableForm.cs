/*
 * Lays out a fixed-size dialog asking for a variable's name, its type and, optionally, its array
 * dimensions. All controls are protected, so a derived dialog can fill the type list and read the
 * entries.
 */
using System.Windows.Forms;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// Base dialog for declaring a variable or a field: its name, its type, and whether it is an
	/// array of that type with how many dimensions. A language's dialog fills and reads the
	/// controls; OK and Cancel close it through their DialogResult.
	/// </summary>
	public class BaseCreateVariableForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label labelName;
		protected System.Windows.Forms.TextBox textBoxName;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.ComboBox comboBoxType;
		protected System.Windows.Forms.CheckBox checkBoxArray;
		protected System.Windows.Forms.Label label2;
		/// <summary>
		/// Set with Minimum and Value of 1, so the dimension count read back is never below one;
		/// the control's default Maximum applies.
		/// </summary>
		protected System.Windows.Forms.NumericUpDown updwnDimensions;
		protected System.Windows.Forms.Button buttonOk;
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonHelp;
		protected System.Windows.Forms.ErrorProvider errorProvider;

		public BaseCreateVariableForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.checkBoxArray = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.updwnDimensions = new System.Windows.Forms.NumericUpDown();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			((System.ComponentModel.ISupportInitialize)(this.updwnDimensions)).BeginInit();
			this.SuspendLayout();
			this.labelName.Location = new System.Drawing.Point(8, 12);
			this.labelName.Size = new System.Drawing.Size(64, 16);
			this.labelName.Text = Elrevia.Studio.GlobalResources.GetString("strName");
			this.textBoxName.Location = new System.Drawing.Point(80, 8);
			this.textBoxName.Size = new System.Drawing.Size(232, 20);
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.Text = Elrevia.Studio.GlobalResources.GetString("strType");
			this.comboBoxType.Location = new System.Drawing.Point(80, 36);
			this.comboBoxType.Size = new System.Drawing.Size(232, 21);
			this.checkBoxArray.Location = new System.Drawing.Point(80, 64);
			this.checkBoxArray.Size = new System.Drawing.Size(96, 20);
			this.checkBoxArray.Text = Elrevia.Studio.GlobalResources.GetString("strArray");
			this.label2.Location = new System.Drawing.Point(184, 66);
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.Text = Elrevia.Studio.GlobalResources.GetString("strDimensions");
			this.updwnDimensions.Location = new System.Drawing.Point(260, 64);
			this.updwnDimensions.Size = new System.Drawing.Size(52, 20);
			this.updwnDimensions.Minimum = 1;
			this.updwnDimensions.Value = 1;
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(80, 96);
			this.buttonOk.Text = Elrevia.Studio.GlobalResources.GetString("strOK");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(160, 96);
			this.buttonCancel.Text = Elrevia.Studio.GlobalResources.GetString("strCancel");
			this.buttonHelp.Location = new System.Drawing.Point(240, 96);
			this.buttonHelp.Text = Elrevia.Studio.GlobalResources.GetString("strHelp");
			this.errorProvider.ContainerControl = this;
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(320, 128);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxType);
			this.Controls.Add(this.checkBoxArray);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.updwnDimensions);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.updwnDimensions)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
