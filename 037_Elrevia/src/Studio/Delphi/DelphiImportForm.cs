/*
 * Extends ImportForm with an interface/implementation radio choice: the constructor sets the
 * initial choice, and callers read it back through InterfaceButtonChecked. F1 help opens a fixed
 * keyword topic.
 */
using Elrevia.Studio.Refactoring;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Elrevia.Studio.Delphi
{
  internal class DelphiImportForm : ImportForm
  {
    private System.ComponentModel.Container components = null;
    private RadioButton radioButtonInterface;
    private Label label3;
    private RadioButton radioButtonImplementation;

    public DelphiImportForm(bool interfaceChecked, string typeName)
      : base(typeName)
    {
      // Must run first, because the radio buttons stay null until InitializeComponent creates
      // them.
      this.InitializeComponent();

      if (interfaceChecked)
        this.radioButtonInterface.Checked = true;
      else
        this.radioButtonImplementation.Checked = true;
    }

    public bool InterfaceButtonChecked()
    {
      return this.radioButtonInterface.Checked;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (DelphiImportForm));
      this.radioButtonInterface = new RadioButton();
      this.label3 = new Label();
      this.radioButtonImplementation = new RadioButton();
      this.SuspendLayout();
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.TabIndex = (int) resources.GetObject("button_Cancel.TabIndex");
      this.button_OK.Name = "button_OK";
      this.button_OK.TabIndex = (int) resources.GetObject("button_OK.TabIndex");
      this.searchList.Name = "searchList";
      this.searchList.Size = (System.Drawing.Size) resources.GetObject("searchList.Size");
      this.radioButtonInterface.AccessibleDescription = resources.GetString("radioButtonInterface.AccessibleDescription");
      this.radioButtonInterface.AccessibleName = resources.GetString("radioButtonInterface.AccessibleName");
      this.radioButtonInterface.Anchor = (AnchorStyles) resources.GetObject("radioButtonInterface.Anchor");
      this.radioButtonInterface.Appearance = (Appearance) resources.GetObject("radioButtonInterface.Appearance");
      this.radioButtonInterface.BackgroundImage = (System.Drawing.Image) resources.GetObject("radioButtonInterface.BackgroundImage");
      this.radioButtonInterface.CheckAlign = (System.Drawing.ContentAlignment) resources.GetObject("radioButtonInterface.CheckAlign");
      this.radioButtonInterface.Dock = (DockStyle) resources.GetObject("radioButtonInterface.Dock");
      this.radioButtonInterface.Enabled = (bool) resources.GetObject("radioButtonInterface.Enabled");
      this.radioButtonInterface.FlatStyle = (FlatStyle) resources.GetObject("radioButtonInterface.FlatStyle");
      this.radioButtonInterface.Font = (System.Drawing.Font) resources.GetObject("radioButtonInterface.Font");
      this.radioButtonInterface.Image = (System.Drawing.Image) resources.GetObject("radioButtonInterface.Image");
      this.radioButtonInterface.ImageAlign = (System.Drawing.ContentAlignment) resources.GetObject("radioButtonInterface.ImageAlign");
      this.radioButtonInterface.ImageIndex = (int) resources.GetObject("radioButtonInterface.ImageIndex");
      this.radioButtonInterface.ImeMode = (ImeMode) resources.GetObject("radioButtonInterface.ImeMode");
      this.radioButtonInterface.Location = (System.Drawing.Point) resources.GetObject("radioButtonInterface.Location");
      this.radioButtonInterface.Name = "radioButtonInterface";
      this.radioButtonInterface.RightToLeft = (RightToLeft) resources.GetObject("radioButtonInterface.RightToLeft");
      this.radioButtonInterface.Size = (System.Drawing.Size) resources.GetObject("radioButtonInterface.Size");
      this.radioButtonInterface.TabIndex = (int) resources.GetObject("radioButtonInterface.TabIndex");
      this.radioButtonInterface.Text = resources.GetString("radioButtonInterface.Text");
      this.radioButtonInterface.TextAlign = (System.Drawing.ContentAlignment) resources.GetObject("radioButtonInterface.TextAlign");
      this.radioButtonInterface.Visible = (bool) resources.GetObject("radioButtonInterface.Visible");
      this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
      this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
      this.label3.Anchor = (AnchorStyles) resources.GetObject("label3.Anchor");
      this.label3.AutoSize = (bool) resources.GetObject("label3.AutoSize");
      this.label3.Dock = (DockStyle) resources.GetObject("label3.Dock");
      this.label3.Enabled = (bool) resources.GetObject("label3.Enabled");
      this.label3.Font = (System.Drawing.Font) resources.GetObject("label3.Font");
      this.label3.Image = (System.Drawing.Image) resources.GetObject("label3.Image");
      this.label3.ImageAlign = (System.Drawing.ContentAlignment) resources.GetObject("label3.ImageAlign");
      this.label3.ImageIndex = (int) resources.GetObject("label3.ImageIndex");
      this.label3.ImeMode = (ImeMode) resources.GetObject("label3.ImeMode");
      this.label3.Location = (System.Drawing.Point) resources.GetObject("label3.Location");
      this.label3.Name = "label3";
      this.label3.RightToLeft = (RightToLeft) resources.GetObject("label3.RightToLeft");
      this.label3.Size = (System.Drawing.Size) resources.GetObject("label3.Size");
      this.label3.TabIndex = (int) resources.GetObject("label3.TabIndex");
      this.label3.Text = resources.GetString("label3.Text");
      this.label3.TextAlign = (System.Drawing.ContentAlignment) resources.GetObject("label3.TextAlign");
      this.label3.Visible = (bool) resources.GetObject("label3.Visible");
      this.radioButtonImplementation.AccessibleDescription = resources.GetString("radioButtonImplementation.AccessibleDescription");
      this.radioButtonImplementation.AccessibleName = resources.GetString("radioButtonImplementation.AccessibleName");
      this.radioButtonImplementation.Anchor = (AnchorStyles) resources.GetObject("radioButtonImplementation.Anchor");
      this.radioButtonImplementation.Appearance = (Appearance) resources.GetObject("radioButtonImplementation.Appearance");
      this.radioButtonImplementation.BackgroundImage = (System.Drawing.Image) resources.GetObject("radioButtonImplementation.BackgroundImage");
      this.radioButtonImplementation.CheckAlign = (System.Drawing.ContentAlignment) resources.GetObject("radioButtonImplementation.CheckAlign");
      this.radioButtonImplementation.Dock = (DockStyle) resources.GetObject("radioButtonImplementation.Dock");
      this.radioButtonImplementation.Enabled = (bool) resources.GetObject("radioButtonImplementation.Enabled");
      this.radioButtonImplementation.FlatStyle = (FlatStyle) resources.GetObject("radioButtonImplementation.FlatStyle");
      this.radioButtonImplementation.Font = (System.Drawing.Font) resources.GetObject("radioButtonImplementation.Font");
      this.radioButtonImplementation.Image = (System.Drawing.Image) resources.GetObject("radioButtonImplementation.Image");
      this.radioButtonImplementation.ImageAlign = (System.Drawing.ContentAlignment) resources.GetObject("radioButtonImplementation.ImageAlign");
      this.radioButtonImplementation.ImageIndex = (int) resources.GetObject("radioButtonImplementation.ImageIndex");
      this.radioButtonImplementation.ImeMode = (ImeMode) resources.GetObject("radioButtonImplementation.ImeMode");
      this.radioButtonImplementation.Location = (System.Drawing.Point) resources.GetObject("radioButtonImplementation.Location");
      this.radioButtonImplementation.Name = "radioButtonImplementation";
      this.radioButtonImplementation.RightToLeft = (RightToLeft) resources.GetObject("radioButtonImplementation.RightToLeft");
      this.radioButtonImplementation.Size = (System.Drawing.Size) resources.GetObject("radioButtonImplementation.Size");
      this.radioButtonImplementation.TabIndex = (int) resources.GetObject("radioButtonImplementation.TabIndex");
      this.radioButtonImplementation.Text = resources.GetString("radioButtonImplementation.Text");
      this.radioButtonImplementation.TextAlign = (System.Drawing.ContentAlignment) resources.GetObject("radioButtonImplementation.TextAlign");
      this.radioButtonImplementation.Visible = (bool) resources.GetObject("radioButtonImplementation.Visible");
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScaleBaseSize = (System.Drawing.Size) resources.GetObject("$this.AutoScaleBaseSize");
      this.AutoScroll = (bool) resources.GetObject("$this.AutoScroll");
      this.AutoScrollMargin = (System.Drawing.Size) resources.GetObject("$this.AutoScrollMargin");
      this.AutoScrollMinSize = (System.Drawing.Size) resources.GetObject("$this.AutoScrollMinSize");
      this.BackgroundImage = (System.Drawing.Image) resources.GetObject("$this.BackgroundImage");
      this.ClientSize = (System.Drawing.Size) resources.GetObject("$this.ClientSize");
      this.Controls.Add((Control) this.radioButtonImplementation);
      this.Controls.Add((Control) this.label3);
      this.Controls.Add((Control) this.radioButtonInterface);
      this.Enabled = (bool) resources.GetObject("$this.Enabled");
      this.Font = (System.Drawing.Font) resources.GetObject("$this.Font");
      this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
      this.ImeMode = (ImeMode) resources.GetObject("$this.ImeMode");
      this.Location = (System.Drawing.Point) resources.GetObject("$this.Location");
      this.MaximumSize = (System.Drawing.Size) resources.GetObject("$this.MaximumSize");
      this.MinimumSize = (System.Drawing.Size) resources.GetObject("$this.MinimumSize");
      this.Name = nameof (DelphiImportForm);
      this.RightToLeft = (RightToLeft) resources.GetObject("$this.RightToLeft");
      this.StartPosition = (FormStartPosition) resources.GetObject("$this.StartPosition");
      this.Text = resources.GetString("$this.Text");
      this.HelpRequested += new HelpEventHandler(this.DelphiImportForm_HelpRequested);
      this.Controls.SetChildIndex((Control) this.searchList, 0);
      this.Controls.SetChildIndex((Control) this.radioButtonInterface, 0);
      this.Controls.SetChildIndex((Control) this.label3, 0);
      this.Controls.SetChildIndex((Control) this.button_Cancel, 0);
      this.Controls.SetChildIndex((Control) this.button_OK, 0);
      this.Controls.SetChildIndex((Control) this.radioButtonImplementation, 0);
      this.ResumeLayout(false);
    }

    private void DelphiImportForm_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      IHelpService service = (IHelpService) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof (IHelpService));
      service.ShowHelpFromKeyword("hcDelphiImportUnit");
      // Marks the request handled so the default help handling does not also run.
      hlpevent.Handled = true;
    }
  }
}
