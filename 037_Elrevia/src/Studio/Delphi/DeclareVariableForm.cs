/*
 * Dialog for declaring a variable that adds an optional initial value to the base declare-variable
 * form. The initial value is filled in by looking up the type text in typeHash, with "nil" used
 * when the type is not found. This happens after Setup and again whenever the type selection
 * changes. Pressing OK closes the form and then builds a DeclareVariableRefactoring from the type,
 * name and initial value. Closing also unchecks the set-value box and disables its text box.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;

using Elrevia.Delphi;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Delphi
{
  internal class DeclareVariableForm : BaseDelphiDeclareVariableForm
  {
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.TextBox textBoxInitialValue;
    private System.Windows.Forms.CheckBox checkBoxSetValue;

    public DeclareVariableForm()
    {
      // Required for Windows Form Designer support.
      InitializeComponent();
    }

    // Clean up any resources being used.
    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeclareVariableForm));
      this.textBoxInitialValue = new System.Windows.Forms.TextBox();
      this.checkBoxSetValue = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.updwnDimensions)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonHelp
      // 
      this.buttonHelp.Location = (System.Drawing.Point)(resources.GetObject("buttonHelp.Location"));
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Location = (System.Drawing.Point)(resources.GetObject("buttonCancel.Location"));
      this.buttonCancel.Name = "buttonCancel";
      // 
      // buttonOk
      // 
      this.buttonOk.Location = (System.Drawing.Point)(resources.GetObject("buttonOk.Location"));
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // labelName
      // 
      this.labelName.Name = "labelName";
      // 
      // textBoxName
      // 
      this.textBoxName.Name = "textBoxName";
      // 
      // label1
      // 
      this.label1.Name = "label1";
      // 
      // comboBoxType
      // 
      this.comboBoxType.Name = "comboBoxType";
      this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
      // 
      // checkBoxArray
      // 
      this.checkBoxArray.Name = "checkBoxArray";
      // 
      // label2
      // 
      this.label2.Name = "label2";
      // 
      // updwnDimensions
      // 
      this.updwnDimensions.Name = "updwnDimensions";
      // 
      // textBoxInitialValue
      // 
      this.textBoxInitialValue.AccessibleDescription = resources.GetString("textBoxInitialValue.AccessibleDescription");
      this.textBoxInitialValue.AccessibleName = resources.GetString("textBoxInitialValue.AccessibleName");
      this.textBoxInitialValue.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxInitialValue.Anchor"));
      this.textBoxInitialValue.AutoSize = (bool)(resources.GetObject("textBoxInitialValue.AutoSize"));
      this.textBoxInitialValue.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxInitialValue.BackgroundImage"));
      this.textBoxInitialValue.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxInitialValue.Dock"));
      this.textBoxInitialValue.Enabled = (bool)(resources.GetObject("textBoxInitialValue.Enabled"));
      this.errorProvider.SetError(this.textBoxInitialValue, resources.GetString("textBoxInitialValue.Error"));
      this.textBoxInitialValue.Font = (System.Drawing.Font)(resources.GetObject("textBoxInitialValue.Font"));
      this.errorProvider.SetIconAlignment(this.textBoxInitialValue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxInitialValue.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.textBoxInitialValue, ((int)(resources.GetObject("textBoxInitialValue.IconPadding"))));
      this.textBoxInitialValue.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxInitialValue.ImeMode"));
      this.textBoxInitialValue.Location = (System.Drawing.Point)(resources.GetObject("textBoxInitialValue.Location"));
      this.textBoxInitialValue.MaxLength = (int)(resources.GetObject("textBoxInitialValue.MaxLength"));
      this.textBoxInitialValue.Multiline = (bool)(resources.GetObject("textBoxInitialValue.Multiline"));
      this.textBoxInitialValue.Name = "textBoxInitialValue";
      this.textBoxInitialValue.PasswordChar = ((char)(resources.GetObject("textBoxInitialValue.PasswordChar")));
      this.textBoxInitialValue.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxInitialValue.RightToLeft"));
      this.textBoxInitialValue.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxInitialValue.ScrollBars"));
      this.textBoxInitialValue.Size = (System.Drawing.Size)(resources.GetObject("textBoxInitialValue.Size"));
      this.textBoxInitialValue.TabIndex = (int)(resources.GetObject("textBoxInitialValue.TabIndex"));
      this.textBoxInitialValue.Text = resources.GetString("textBoxInitialValue.Text");
      this.textBoxInitialValue.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxInitialValue.TextAlign"));
      this.textBoxInitialValue.Visible = (bool)(resources.GetObject("textBoxInitialValue.Visible"));
      this.textBoxInitialValue.WordWrap = (bool)(resources.GetObject("textBoxInitialValue.WordWrap"));
      // 
      // checkBoxSetValue
      // 
      this.checkBoxSetValue.AccessibleDescription = resources.GetString("checkBoxSetValue.AccessibleDescription");
      this.checkBoxSetValue.AccessibleName = resources.GetString("checkBoxSetValue.AccessibleName");
      this.checkBoxSetValue.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSetValue.Anchor"));
      this.checkBoxSetValue.Appearance = (System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSetValue.Appearance"));
      this.checkBoxSetValue.BackgroundImage = (System.Drawing.Image)(resources.GetObject("checkBoxSetValue.BackgroundImage"));
      this.checkBoxSetValue.CheckAlign = (System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSetValue.CheckAlign"));
      this.checkBoxSetValue.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSetValue.Dock"));
      this.checkBoxSetValue.Enabled = (bool)(resources.GetObject("checkBoxSetValue.Enabled"));
      this.errorProvider.SetError(this.checkBoxSetValue, resources.GetString("checkBoxSetValue.Error"));
      this.checkBoxSetValue.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSetValue.FlatStyle"));
      this.checkBoxSetValue.Font = (System.Drawing.Font)(resources.GetObject("checkBoxSetValue.Font"));
      this.errorProvider.SetIconAlignment(this.checkBoxSetValue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxSetValue.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.checkBoxSetValue, ((int)(resources.GetObject("checkBoxSetValue.IconPadding"))));
      this.checkBoxSetValue.Image = (System.Drawing.Image)(resources.GetObject("checkBoxSetValue.Image"));
      this.checkBoxSetValue.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSetValue.ImageAlign"));
      this.checkBoxSetValue.ImageIndex = (int)(resources.GetObject("checkBoxSetValue.ImageIndex"));
      this.checkBoxSetValue.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSetValue.ImeMode"));
      this.checkBoxSetValue.Location = (System.Drawing.Point)(resources.GetObject("checkBoxSetValue.Location"));
      this.checkBoxSetValue.Name = "checkBoxSetValue";
      this.checkBoxSetValue.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSetValue.RightToLeft"));
      this.checkBoxSetValue.Size = (System.Drawing.Size)(resources.GetObject("checkBoxSetValue.Size"));
      this.checkBoxSetValue.TabIndex = (int)(resources.GetObject("checkBoxSetValue.TabIndex"));
      this.checkBoxSetValue.Text = resources.GetString("checkBoxSetValue.Text");
      this.checkBoxSetValue.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSetValue.TextAlign"));
      this.checkBoxSetValue.Visible = (bool)(resources.GetObject("checkBoxSetValue.Visible"));
      this.checkBoxSetValue.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // 
      // DeclareVariableForm
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScaleBaseSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize"));
      this.AutoScroll = (bool)(resources.GetObject("$this.AutoScroll"));
      this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
      this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
      this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
      this.ClientSize = (System.Drawing.Size)(resources.GetObject("$this.ClientSize"));
      this.Controls.Add(this.textBoxInitialValue);
      this.Controls.Add(this.checkBoxSetValue);
      this.Enabled = (bool)(resources.GetObject("$this.Enabled"));
      this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
      this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
      this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
      this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
      this.MaximumSize = (System.Drawing.Size)(resources.GetObject("$this.MaximumSize"));
      this.MinimumSize = (System.Drawing.Size)(resources.GetObject("$this.MinimumSize"));
      this.Name = "DeclareVariableForm";
      this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
      this.StartPosition = (System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition"));
      this.Text = resources.GetString("$this.Text");
      this.Closed += new System.EventHandler(this.DeclareVariableForm_Closed);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DeclareVariableForm_HelpRequested);
      this.Controls.SetChildIndex(this.labelName, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.label2, 0);
      this.Controls.SetChildIndex(this.buttonOk, 0);
      this.Controls.SetChildIndex(this.buttonCancel, 0);
      this.Controls.SetChildIndex(this.buttonHelp, 0);
      this.Controls.SetChildIndex(this.comboBoxType, 0);
      this.Controls.SetChildIndex(this.checkBoxArray, 0);
      this.Controls.SetChildIndex(this.updwnDimensions, 0);
      this.Controls.SetChildIndex(this.textBoxName, 0);
      this.Controls.SetChildIndex(this.checkBoxSetValue, 0);
      this.Controls.SetChildIndex(this.textBoxInitialValue, 0);
      ((System.ComponentModel.ISupportInitialize)(this.updwnDimensions)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private void SetInitialValue()
    {
      // The combo box text is the lookup key, so a typed type name is looked up the same way as a
      // picked one.
      string key = comboBoxType.Text;
      if (typeHash != null && typeHash.Contains(key))
      {
        textBoxInitialValue.Text = (string)typeHash[key];
      }
      else
      {
        // A null typeHash, or a type that is not in it, falls back to "nil"; for example, a type
        // missing from the table yields "nil".
        textBoxInitialValue.Text = "nil";
      }
    }

    public override void Setup(Symbol symbol, string typeSuggestion,
      DelphiFileSymbolManager manager, ScopedNode scope)
    {
      base.Setup(symbol, typeSuggestion, manager, scope);
      // This runs after the base setup, so the initial value matches whatever type the combo box
      // shows once setup is done.
      SetInitialValue();
    }

    private void buttonOk_Click(object sender, System.EventArgs e)
    {
      string typeNameString = GetTypeNameString();

      // hide the form with refactoring or
      // refactoring will not be able to display an error message
      Close();
      // DoEvents processes pending window messages so the form is really hidden before the
      // refactoring starts.
      Application.DoEvents();

      string initialValue = null;
      if (checkBoxSetValue.Checked)
        initialValue = textBoxInitialValue.Text;
      // The instance is not kept; it is created with canUndo and interactive both true.
      new DeclareVariableRefactoring(manager, symbol, manager.CompiledNode, scope, typeNameString,
        this.textBoxName.Text, initialValue, true /* canUndo */, true /* interactive */ );
    }

    private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      SetInitialValue();
    }

    protected override bool GetButtonOkEnabled()
    {
      if (!base.GetButtonOkEnabled()) 
        return false;
      // An empty initial value blocks OK only while the set-value box is checked, and the error
      // icon appears beside the text box.
      if (this.checkBoxSetValue.Checked && this.textBoxInitialValue.Text == "")
      {
        errorProvider.SetError(this.textBoxInitialValue, GlobalResources.GetString("strInitialValueMustBeSet"));
        return false;
      }
      // Setting an empty error string removes any icon left from an earlier failed check.
      errorProvider.SetError(this.textBoxInitialValue, "");
      return true;
    }

    private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
    {
      this.textBoxInitialValue.Enabled = this.checkBoxSetValue.Checked;
    }

    private void DeclareVariableForm_Closed(object sender, System.EventArgs e)
    {
      this.checkBoxSetValue.Checked = false;
      this.textBoxInitialValue.Enabled = this.checkBoxSetValue.Checked;
    }

    private void buttonHelp_Click(object sender, System.EventArgs e)
    {
      IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof (IHelpService));
      helpService.ShowHelpFromKeyword("hcDelphiDeclareVariable");
    }

    private void DeclareVariableForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof (IHelpService));
      helpService.ShowHelpFromKeyword("hcDelphiDeclareVariable");
      // Marking the event handled stops it from being passed on to parent controls.
      hlpevent.Handled = true;
    }
  }
}
