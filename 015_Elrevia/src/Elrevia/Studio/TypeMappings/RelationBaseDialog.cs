/*
 * A Windows Forms dialog base where a relation between a parent and a child DataTable of one
 * DataSet is defined by picking the two tables, naming the relation and pairing key columns in a
 * two-column grid. InitDialog stores the DataSet and tables, fills both table combos, builds the
 * grid's source table, runs the PrepareForEdit or PrepareForAdd hook, loads the column lists and
 * attaches a ComboColumn style per grid column. Table combo changes reload the affected column
 * list through LoadColumns, and every edit re-runs SetCtrlStates to decide whether OK is enabled.
 * The base hooks throw NotImplementedException, so a derived dialog supplies them, and the OK
 * click hands off to FinalizeRelation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Elrevia.Studio.TypeMappings {
  /// <summary>
  ///   Base class for defining relations dialogs for different databases.
  /// </summary>
  public class RelationBaseDialog : DesignerBaseDialog {
    private IContainer components = null;
    public Button helpButton;
    public Button cancelButton;
    public Button OKButton;
    public ComboBox acceptRejectRuleComboBox;
    public ComboBox deleteRuleComboBox;
    public ComboBox updateRuleComboBox;
    public Label acceptRejectRuleLabel;
    public Label deleteRuleLabel;
    public Label updateRuleLabel;
    public Label columnsLabel;
    public Label parentTableLabel;
    public Label childTableLabel;
    public Label msgLabel;
    public Label relationNameLabel;
    public DataGrid columnsGrid;
    public System.Windows.Forms.ComboBox childTableComboBox;
    public System.Windows.Forms.ComboBox parentTableComboBox;
    public System.Windows.Forms.TextBox relationNameTextBox;
    /// <summary>
    /// Set by InitDialog, then replaced by the child combo's selected item each time
    /// LoadChildColumns runs.
    /// </summary>
    private DataTable childTable;
    private DataSet dataSet;
    private IWindowsFormsEditorService editorService;
    private string fKeyColumnsID;
    /// <summary>
    /// Grid column style for grid column 1; its drop-down lists foreignKeyColumnValues.
    /// </summary>
    private ComboColumn foreignKeyColumn;
    /// <summary>
    /// Drop-down choices for the child side: a blank unnamed DataColumn first, then every column of
    /// childTable.
    /// </summary>
    private ArrayList foreignKeyColumnValues;
    /// <summary>
    /// Two-column table named "relationKeys" whose column names are the localized header strings
    /// and whose cells hold DataColumn objects.
    /// </summary>
    private DataTable gridDataSrc;
    private ComboColumn keyColumn;
    private string keyColumnsID;
    private ArrayList keyColumnValues;
    private DataTable parentTable;

    /// <summary>
    /// This constructor leaves both header strings null and the three rule combos empty.
    /// </summary>
    public RelationBaseDialog() {
      InitializeComponent();
    }

    public RelationBaseDialog(IServiceProvider serviceProvider) : base(serviceProvider) {
      InitializeComponent();
      // These strings serve as grid header text and as the column names and mapping names in
      // gridDataSrc.
      keyColumnsID = RM.GetString("DRD_KeyColumns");
      fKeyColumnsID = RM.GetString("DRD_ForeignKeyColumns");

      // Items are the enum values themselves, so SelectedItem returns a Rule rather than text.
      updateRuleComboBox.Items.Add(Rule.None);
      updateRuleComboBox.Items.Add(Rule.Cascade);
      updateRuleComboBox.Items.Add(Rule.SetNull);
      updateRuleComboBox.Items.Add(Rule.SetDefault);

      deleteRuleComboBox.Items.Add(Rule.None);
      deleteRuleComboBox.Items.Add(Rule.Cascade);
      deleteRuleComboBox.Items.Add(Rule.SetNull);
      deleteRuleComboBox.Items.Add(Rule.SetDefault);

      // Only two AcceptRejectRule values are offered.
      acceptRejectRuleComboBox.Items.Add(AcceptRejectRule.None);
      acceptRejectRuleComboBox.Items.Add(AcceptRejectRule.Cascade);
    }

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    ///   Required method for Designer support.
    /// </summary>
    private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RelationBaseDialog));
      helpButton = new Button();
      cancelButton = new Button();
      OKButton = new Button();
      acceptRejectRuleComboBox = new ComboBox();
      deleteRuleComboBox = new ComboBox();
      updateRuleComboBox = new ComboBox();
      acceptRejectRuleLabel = new Label();
      deleteRuleLabel = new Label();
      updateRuleLabel = new Label();
      columnsLabel = new Label();
      parentTableLabel = new Label();
      childTableLabel = new Label();
      msgLabel = new Label();
      relationNameLabel = new Label();
      columnsGrid = new DataGrid();
      childTableComboBox = new ComboBox();
      parentTableComboBox = new ComboBox();
      relationNameTextBox = new TextBox();
      ((ISupportInitialize)columnsGrid).BeginInit();
      SuspendLayout();
      // 
      // helpButton
      // 
      helpButton.AccessibleDescription = (string)resources.GetObject("helpButton.AccessibleDescription");
      helpButton.AccessibleName = (string)resources.GetObject("helpButton.AccessibleName");
      helpButton.Anchor = (AnchorStyles)resources.GetObject("helpButton.Anchor");
      helpButton.BackgroundImage = (Image)resources.GetObject("helpButton.BackgroundImage");
      helpButton.Dock = (DockStyle)resources.GetObject("helpButton.Dock");
      helpButton.Enabled = (bool)resources.GetObject("helpButton.Enabled");
      helpButton.FlatStyle = (FlatStyle)resources.GetObject("helpButton.FlatStyle");
      helpButton.Font = (Font)resources.GetObject("helpButton.Font");
      helpButton.Image = (Image)resources.GetObject("helpButton.Image");
      helpButton.ImageAlign = (ContentAlignment)resources.GetObject("helpButton.ImageAlign");
      helpButton.ImageIndex = (int)resources.GetObject("helpButton.ImageIndex");
      helpButton.ImeMode = (ImeMode)resources.GetObject("helpButton.ImeMode");
      helpButton.Location = (Point)resources.GetObject("helpButton.Location");
      helpButton.Name = "helpButton";
      helpButton.RightToLeft = (RightToLeft)resources.GetObject("helpButton.RightToLeft");
      helpButton.Size = (Size)resources.GetObject("helpButton.Size");
      helpButton.TabIndex = (int)resources.GetObject("helpButton.TabIndex");
      helpButton.Text = resources.GetString("helpButton.Text");
      helpButton.TextAlign = (ContentAlignment)resources.GetObject("helpButton.TextAlign");
      helpButton.Visible = (bool)resources.GetObject("helpButton.Visible");
      helpButton.Click += new System.EventHandler(this.OnHelpButtonClick);
      // 
      // cancelButton
      // 
      cancelButton.AccessibleDescription = (string)resources.GetObject("cancelButton.AccessibleDescription");
      cancelButton.AccessibleName = (string)resources.GetObject("cancelButton.AccessibleName");
      cancelButton.Anchor = (AnchorStyles)resources.GetObject("cancelButton.Anchor");
      cancelButton.BackgroundImage = (Image)resources.GetObject("cancelButton.BackgroundImage");
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Dock = (DockStyle)resources.GetObject("cancelButton.Dock");
      cancelButton.Enabled = (bool)resources.GetObject("cancelButton.Enabled");
      cancelButton.FlatStyle = (FlatStyle)resources.GetObject("cancelButton.FlatStyle");
      cancelButton.Font = (Font)resources.GetObject("cancelButton.Font");
      cancelButton.Image = (Image)resources.GetObject("cancelButton.Image");
      cancelButton.ImageAlign = (ContentAlignment)resources.GetObject("cancelButton.ImageAlign");
      cancelButton.ImageIndex = (int)resources.GetObject("cancelButton.ImageIndex");
      cancelButton.ImeMode = (ImeMode)resources.GetObject("cancelButton.ImeMode");
      cancelButton.Location = (Point)resources.GetObject("cancelButton.Location");
      cancelButton.Name = "cancelButton";
      cancelButton.RightToLeft = (RightToLeft)resources.GetObject("cancelButton.RightToLeft");
      cancelButton.Size = (Size)resources.GetObject("cancelButton.Size");
      cancelButton.TabIndex = (int)resources.GetObject("cancelButton.TabIndex");
      cancelButton.Text = resources.GetString("cancelButton.Text");
      cancelButton.TextAlign = (ContentAlignment)resources.GetObject("cancelButton.TextAlign");
      cancelButton.Visible = (bool)resources.GetObject("cancelButton.Visible");
      // 
      // OKButton
      // 
      OKButton.AccessibleDescription = (string)resources.GetObject("OKButton.AccessibleDescription");
      OKButton.AccessibleName = (string)resources.GetObject("OKButton.AccessibleName");
      OKButton.Anchor = (AnchorStyles)resources.GetObject("OKButton.Anchor");
      OKButton.BackgroundImage = (Image)resources.GetObject("OKButton.BackgroundImage");
      OKButton.DialogResult = DialogResult.OK;
      OKButton.Dock = (DockStyle)resources.GetObject("OKButton.Dock");
      OKButton.Enabled = (bool)resources.GetObject("OKButton.Enabled");
      OKButton.FlatStyle = (FlatStyle)resources.GetObject("OKButton.FlatStyle");
      OKButton.Font = (Font)resources.GetObject("OKButton.Font");
      OKButton.Image = (Image)resources.GetObject("OKButton.Image");
      OKButton.ImageAlign = (ContentAlignment)resources.GetObject("OKButton.ImageAlign");
      OKButton.ImageIndex = (int)resources.GetObject("OKButton.ImageIndex");
      OKButton.ImeMode = (ImeMode)resources.GetObject("OKButton.ImeMode");
      OKButton.Location = (Point)resources.GetObject("OKButton.Location");
      OKButton.Name = "OKButton";
      OKButton.RightToLeft = (RightToLeft)resources.GetObject("OKButton.RightToLeft");
      OKButton.Size = (Size)resources.GetObject("OKButton.Size");
      OKButton.TabIndex = (int)resources.GetObject("OKButton.TabIndex");
      OKButton.Text = resources.GetString("OKButton.Text");
      OKButton.TextAlign = (ContentAlignment)resources.GetObject("OKButton.TextAlign");
      OKButton.Visible = (bool)resources.GetObject("OKButton.Visible");
      OKButton.Click += new System.EventHandler(this.OnOKButtonClick);
      // 
      // acceptRejectRuleComboBox
      // 
      acceptRejectRuleComboBox.AccessibleDescription = (string)resources.GetObject("acceptRejectRuleComboBox.AccessibleDescription");
      acceptRejectRuleComboBox.AccessibleName = (string)resources.GetObject("acceptRejectRuleComboBox.AccessibleName");
      acceptRejectRuleComboBox.Anchor = (AnchorStyles)resources.GetObject("acceptRejectRuleComboBox.Anchor");
      acceptRejectRuleComboBox.BackgroundImage = (Image)resources.GetObject("acceptRejectRuleComboBox.BackgroundImage");
      acceptRejectRuleComboBox.Dock = (DockStyle)resources.GetObject("acceptRejectRuleComboBox.Dock");
      acceptRejectRuleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      acceptRejectRuleComboBox.Enabled = (bool)resources.GetObject("acceptRejectRuleComboBox.Enabled");
      acceptRejectRuleComboBox.Font = (Font)resources.GetObject("acceptRejectRuleComboBox.Font");
      acceptRejectRuleComboBox.ImeMode = (ImeMode)resources.GetObject("acceptRejectRuleComboBox.ImeMode");
      acceptRejectRuleComboBox.IntegralHeight = (bool)resources.GetObject("acceptRejectRuleComboBox.IntegralHeight");
      acceptRejectRuleComboBox.ItemHeight = (int)resources.GetObject("acceptRejectRuleComboBox.ItemHeight");
      acceptRejectRuleComboBox.Location = (Point)resources.GetObject("acceptRejectRuleComboBox.Location");
      acceptRejectRuleComboBox.MaxDropDownItems = (int)resources.GetObject("acceptRejectRuleComboBox.MaxDropDownItems");
      acceptRejectRuleComboBox.MaxLength = (int)resources.GetObject("acceptRejectRuleComboBox.MaxLength");
      acceptRejectRuleComboBox.Name = "acceptRejectRuleComboBox";
      acceptRejectRuleComboBox.RightToLeft = (RightToLeft)resources.GetObject("acceptRejectRuleComboBox.RightToLeft");
      acceptRejectRuleComboBox.Size = (Size)resources.GetObject("acceptRejectRuleComboBox.Size");
      acceptRejectRuleComboBox.TabIndex = (int)resources.GetObject("acceptRejectRuleComboBox.TabIndex");
      acceptRejectRuleComboBox.Text = resources.GetString("acceptRejectRuleComboBox.Text");
      acceptRejectRuleComboBox.Visible = (bool)resources.GetObject("acceptRejectRuleComboBox.Visible");
      // 
      // deleteRuleComboBox
      // 
      deleteRuleComboBox.AccessibleDescription = (string)resources.GetObject("deleteRuleComboBox.AccessibleDescription");
      deleteRuleComboBox.AccessibleName = (string)resources.GetObject("deleteRuleComboBox.AccessibleName");
      deleteRuleComboBox.Anchor = (AnchorStyles)resources.GetObject("deleteRuleComboBox.Anchor");
      deleteRuleComboBox.BackgroundImage = (Image)resources.GetObject("deleteRuleComboBox.BackgroundImage");
      deleteRuleComboBox.Dock = (DockStyle)resources.GetObject("deleteRuleComboBox.Dock");
      deleteRuleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      deleteRuleComboBox.Enabled = (bool)resources.GetObject("deleteRuleComboBox.Enabled");
      deleteRuleComboBox.Font = (Font)resources.GetObject("deleteRuleComboBox.Font");
      deleteRuleComboBox.ImeMode = (ImeMode)resources.GetObject("deleteRuleComboBox.ImeMode");
      deleteRuleComboBox.IntegralHeight = (bool)resources.GetObject("deleteRuleComboBox.IntegralHeight");
      deleteRuleComboBox.ItemHeight = (int)resources.GetObject("deleteRuleComboBox.ItemHeight");
      deleteRuleComboBox.Location = (Point)resources.GetObject("deleteRuleComboBox.Location");
      deleteRuleComboBox.MaxDropDownItems = (int)resources.GetObject("deleteRuleComboBox.MaxDropDownItems");
      deleteRuleComboBox.MaxLength = (int)resources.GetObject("deleteRuleComboBox.MaxLength");
      deleteRuleComboBox.Name = "deleteRuleComboBox";
      deleteRuleComboBox.RightToLeft = (RightToLeft)resources.GetObject("deleteRuleComboBox.RightToLeft");
      deleteRuleComboBox.Size = (Size)resources.GetObject("deleteRuleComboBox.Size");
      deleteRuleComboBox.TabIndex = (int)resources.GetObject("deleteRuleComboBox.TabIndex");
      deleteRuleComboBox.Text = resources.GetString("deleteRuleComboBox.Text");
      deleteRuleComboBox.Visible = (bool)resources.GetObject("deleteRuleComboBox.Visible");
      // 
      // updateRuleComboBox
      // 
      updateRuleComboBox.AccessibleDescription = (string)resources.GetObject("updateRuleComboBox.AccessibleDescription");
      updateRuleComboBox.AccessibleName = (string)resources.GetObject("updateRuleComboBox.AccessibleName");
      updateRuleComboBox.Anchor = (AnchorStyles)resources.GetObject("updateRuleComboBox.Anchor");
      updateRuleComboBox.BackgroundImage = (Image)resources.GetObject("updateRuleComboBox.BackgroundImage");
      updateRuleComboBox.Dock = (DockStyle)resources.GetObject("updateRuleComboBox.Dock");
      updateRuleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      updateRuleComboBox.Enabled = (bool)resources.GetObject("updateRuleComboBox.Enabled");
      updateRuleComboBox.Font = (Font)resources.GetObject("updateRuleComboBox.Font");
      updateRuleComboBox.ImeMode = (ImeMode)resources.GetObject("updateRuleComboBox.ImeMode");
      updateRuleComboBox.IntegralHeight = (bool)resources.GetObject("updateRuleComboBox.IntegralHeight");
      updateRuleComboBox.ItemHeight = (int)resources.GetObject("updateRuleComboBox.ItemHeight");
      updateRuleComboBox.Location = (Point)resources.GetObject("updateRuleComboBox.Location");
      updateRuleComboBox.MaxDropDownItems = (int)resources.GetObject("updateRuleComboBox.MaxDropDownItems");
      updateRuleComboBox.MaxLength = (int)resources.GetObject("updateRuleComboBox.MaxLength");
      updateRuleComboBox.Name = "updateRuleComboBox";
      updateRuleComboBox.RightToLeft = (RightToLeft)resources.GetObject("updateRuleComboBox.RightToLeft");
      updateRuleComboBox.Size = (Size)resources.GetObject("updateRuleComboBox.Size");
      updateRuleComboBox.TabIndex = (int)resources.GetObject("updateRuleComboBox.TabIndex");
      updateRuleComboBox.Text = resources.GetString("updateRuleComboBox.Text");
      updateRuleComboBox.Visible = (bool)resources.GetObject("updateRuleComboBox.Visible");
      // 
      // acceptRejectRuleLabel
      // 
      acceptRejectRuleLabel.AccessibleDescription = (string)resources.GetObject("acceptRejectRuleLabel.AccessibleDescription");
      acceptRejectRuleLabel.AccessibleName = (string)resources.GetObject("acceptRejectRuleLabel.AccessibleName");
      acceptRejectRuleLabel.Anchor = (AnchorStyles)resources.GetObject("acceptRejectRuleLabel.Anchor");
      acceptRejectRuleLabel.AutoSize = (bool)resources.GetObject("acceptRejectRuleLabel.AutoSize");
      acceptRejectRuleLabel.Dock = (DockStyle)resources.GetObject("acceptRejectRuleLabel.Dock");
      acceptRejectRuleLabel.Enabled = (bool)resources.GetObject("acceptRejectRuleLabel.Enabled");
      acceptRejectRuleLabel.Font = (Font)resources.GetObject("acceptRejectRuleLabel.Font");
      acceptRejectRuleLabel.Image = (Image)resources.GetObject("acceptRejectRuleLabel.Image");
      acceptRejectRuleLabel.ImageAlign = (ContentAlignment)resources.GetObject("acceptRejectRuleLabel.ImageAlign");
      acceptRejectRuleLabel.ImageIndex = (int)resources.GetObject("acceptRejectRuleLabel.ImageIndex");
      acceptRejectRuleLabel.ImeMode = (ImeMode)resources.GetObject("acceptRejectRuleLabel.ImeMode");
      acceptRejectRuleLabel.Location = (Point)resources.GetObject("acceptRejectRuleLabel.Location");
      acceptRejectRuleLabel.Name = "acceptRejectRuleLabel";
      acceptRejectRuleLabel.RightToLeft = (RightToLeft)resources.GetObject("acceptRejectRuleLabel.RightToLeft");
      acceptRejectRuleLabel.Size = (Size)resources.GetObject("acceptRejectRuleLabel.Size");
      acceptRejectRuleLabel.TabIndex = (int)resources.GetObject("acceptRejectRuleLabel.TabIndex");
      acceptRejectRuleLabel.Text = resources.GetString("acceptRejectRuleLabel.Text");
      acceptRejectRuleLabel.TextAlign = (ContentAlignment)resources.GetObject("acceptRejectRuleLabel.TextAlign");
      acceptRejectRuleLabel.Visible = (bool)resources.GetObject("acceptRejectRuleLabel.Visible");
      // 
      // deleteRuleLabel
      // 
      deleteRuleLabel.AccessibleDescription = (string)resources.GetObject("deleteRuleLabel.AccessibleDescription");
      deleteRuleLabel.AccessibleName = (string)resources.GetObject("deleteRuleLabel.AccessibleName");
      deleteRuleLabel.Anchor = (AnchorStyles)resources.GetObject("deleteRuleLabel.Anchor");
      deleteRuleLabel.AutoSize = (bool)resources.GetObject("deleteRuleLabel.AutoSize");
      deleteRuleLabel.Dock = (DockStyle)resources.GetObject("deleteRuleLabel.Dock");
      deleteRuleLabel.Enabled = (bool)resources.GetObject("deleteRuleLabel.Enabled");
      deleteRuleLabel.Font = (Font)resources.GetObject("deleteRuleLabel.Font");
      deleteRuleLabel.Image = (Image)resources.GetObject("deleteRuleLabel.Image");
      deleteRuleLabel.ImageAlign = (ContentAlignment)resources.GetObject("deleteRuleLabel.ImageAlign");
      deleteRuleLabel.ImageIndex = (int)resources.GetObject("deleteRuleLabel.ImageIndex");
      deleteRuleLabel.ImeMode = (ImeMode)resources.GetObject("deleteRuleLabel.ImeMode");
      deleteRuleLabel.Location = (Point)resources.GetObject("deleteRuleLabel.Location");
      deleteRuleLabel.Name = "deleteRuleLabel";
      deleteRuleLabel.RightToLeft = (RightToLeft)resources.GetObject("deleteRuleLabel.RightToLeft");
      deleteRuleLabel.Size = (Size)resources.GetObject("deleteRuleLabel.Size");
      deleteRuleLabel.TabIndex = (int)resources.GetObject("deleteRuleLabel.TabIndex");
      deleteRuleLabel.Text = resources.GetString("deleteRuleLabel.Text");
      deleteRuleLabel.TextAlign = (ContentAlignment)resources.GetObject("deleteRuleLabel.TextAlign");
      deleteRuleLabel.Visible = (bool)resources.GetObject("deleteRuleLabel.Visible");
      // 
      // updateRuleLabel
      // 
      updateRuleLabel.AccessibleDescription = (string)resources.GetObject("updateRuleLabel.AccessibleDescription");
      updateRuleLabel.AccessibleName = (string)resources.GetObject("updateRuleLabel.AccessibleName");
      updateRuleLabel.Anchor = (AnchorStyles)resources.GetObject("updateRuleLabel.Anchor");
      updateRuleLabel.AutoSize = (bool)resources.GetObject("updateRuleLabel.AutoSize");
      updateRuleLabel.Dock = (DockStyle)resources.GetObject("updateRuleLabel.Dock");
      updateRuleLabel.Enabled = (bool)resources.GetObject("updateRuleLabel.Enabled");
      updateRuleLabel.Font = (Font)resources.GetObject("updateRuleLabel.Font");
      updateRuleLabel.Image = (Image)resources.GetObject("updateRuleLabel.Image");
      updateRuleLabel.ImageAlign = (ContentAlignment)resources.GetObject("updateRuleLabel.ImageAlign");
      updateRuleLabel.ImageIndex = (int)resources.GetObject("updateRuleLabel.ImageIndex");
      updateRuleLabel.ImeMode = (ImeMode)resources.GetObject("updateRuleLabel.ImeMode");
      updateRuleLabel.Location = (Point)resources.GetObject("updateRuleLabel.Location");
      updateRuleLabel.Name = "updateRuleLabel";
      updateRuleLabel.RightToLeft = (RightToLeft)resources.GetObject("updateRuleLabel.RightToLeft");
      updateRuleLabel.Size = (Size)resources.GetObject("updateRuleLabel.Size");
      updateRuleLabel.TabIndex = (int)resources.GetObject("updateRuleLabel.TabIndex");
      updateRuleLabel.Text = resources.GetString("updateRuleLabel.Text");
      updateRuleLabel.TextAlign = (ContentAlignment)resources.GetObject("updateRuleLabel.TextAlign");
      updateRuleLabel.Visible = (bool)resources.GetObject("updateRuleLabel.Visible");
      // 
      // columnsLabel
      // 
      columnsLabel.AccessibleDescription = (string)resources.GetObject("columnsLabel.AccessibleDescription");
      columnsLabel.AccessibleName = (string)resources.GetObject("columnsLabel.AccessibleName");
      columnsLabel.Anchor = (AnchorStyles)resources.GetObject("columnsLabel.Anchor");
      columnsLabel.AutoSize = (bool)resources.GetObject("columnsLabel.AutoSize");
      columnsLabel.Dock = (DockStyle)resources.GetObject("columnsLabel.Dock");
      columnsLabel.Enabled = (bool)resources.GetObject("columnsLabel.Enabled");
      columnsLabel.Font = (Font)resources.GetObject("columnsLabel.Font");
      columnsLabel.Image = (Image)resources.GetObject("columnsLabel.Image");
      columnsLabel.ImageAlign = (ContentAlignment)resources.GetObject("columnsLabel.ImageAlign");
      columnsLabel.ImageIndex = (int)resources.GetObject("columnsLabel.ImageIndex");
      columnsLabel.ImeMode = (ImeMode)resources.GetObject("columnsLabel.ImeMode");
      columnsLabel.Location = (Point)resources.GetObject("columnsLabel.Location");
      columnsLabel.Name = "columnsLabel";
      columnsLabel.RightToLeft = (RightToLeft)resources.GetObject("columnsLabel.RightToLeft");
      columnsLabel.Size = (Size)resources.GetObject("columnsLabel.Size");
      columnsLabel.TabIndex = (int)resources.GetObject("columnsLabel.TabIndex");
      columnsLabel.Text = resources.GetString("columnsLabel.Text");
      columnsLabel.TextAlign = (ContentAlignment)resources.GetObject("columnsLabel.TextAlign");
      columnsLabel.Visible = (bool)resources.GetObject("columnsLabel.Visible");
      // 
      // parentTableLabel
      // 
      parentTableLabel.AccessibleDescription = (string)resources.GetObject("parentTableLabel.AccessibleDescription");
      parentTableLabel.AccessibleName = (string)resources.GetObject("parentTableLabel.AccessibleName");
      parentTableLabel.Anchor = (AnchorStyles)resources.GetObject("parentTableLabel.Anchor");
      parentTableLabel.AutoSize = (bool)resources.GetObject("parentTableLabel.AutoSize");
      parentTableLabel.Dock = (DockStyle)resources.GetObject("parentTableLabel.Dock");
      parentTableLabel.Enabled = (bool)resources.GetObject("parentTableLabel.Enabled");
      parentTableLabel.Font = (Font)resources.GetObject("parentTableLabel.Font");
      parentTableLabel.Image = (Image)resources.GetObject("parentTableLabel.Image");
      parentTableLabel.ImageAlign = (ContentAlignment)resources.GetObject("parentTableLabel.ImageAlign");
      parentTableLabel.ImageIndex = (int)resources.GetObject("parentTableLabel.ImageIndex");
      parentTableLabel.ImeMode = (ImeMode)resources.GetObject("parentTableLabel.ImeMode");
      parentTableLabel.Location = (Point)resources.GetObject("parentTableLabel.Location");
      parentTableLabel.Name = "parentTableLabel";
      parentTableLabel.RightToLeft = (RightToLeft)resources.GetObject("parentTableLabel.RightToLeft");
      parentTableLabel.Size = (Size)resources.GetObject("parentTableLabel.Size");
      parentTableLabel.TabIndex = (int)resources.GetObject("parentTableLabel.TabIndex");
      parentTableLabel.Text = resources.GetString("parentTableLabel.Text");
      parentTableLabel.TextAlign = (ContentAlignment)resources.GetObject("parentTableLabel.TextAlign");
      parentTableLabel.Visible = (bool)resources.GetObject("parentTableLabel.Visible");
      // 
      // childTableLabel
      // 
      childTableLabel.AccessibleDescription = (string)resources.GetObject("childTableLabel.AccessibleDescription");
      childTableLabel.AccessibleName = (string)resources.GetObject("childTableLabel.AccessibleName");
      childTableLabel.Anchor = (AnchorStyles)resources.GetObject("childTableLabel.Anchor");
      childTableLabel.AutoSize = (bool)resources.GetObject("childTableLabel.AutoSize");
      childTableLabel.Dock = (DockStyle)resources.GetObject("childTableLabel.Dock");
      childTableLabel.Enabled = (bool)resources.GetObject("childTableLabel.Enabled");
      childTableLabel.Font = (Font)resources.GetObject("childTableLabel.Font");
      childTableLabel.Image = (Image)resources.GetObject("childTableLabel.Image");
      childTableLabel.ImageAlign = (ContentAlignment)resources.GetObject("childTableLabel.ImageAlign");
      childTableLabel.ImageIndex = (int)resources.GetObject("childTableLabel.ImageIndex");
      childTableLabel.ImeMode = (ImeMode)resources.GetObject("childTableLabel.ImeMode");
      childTableLabel.Location = (Point)resources.GetObject("childTableLabel.Location");
      childTableLabel.Name = "childTableLabel";
      childTableLabel.RightToLeft = (RightToLeft)resources.GetObject("childTableLabel.RightToLeft");
      childTableLabel.Size = (Size)resources.GetObject("childTableLabel.Size");
      childTableLabel.TabIndex = (int)resources.GetObject("childTableLabel.TabIndex");
      childTableLabel.Text = resources.GetString("childTableLabel.Text");
      childTableLabel.TextAlign = (ContentAlignment)resources.GetObject("childTableLabel.TextAlign");
      childTableLabel.Visible = (bool)resources.GetObject("childTableLabel.Visible");
      // 
      // msgLabel
      // 
      msgLabel.AccessibleDescription = (string)resources.GetObject("msgLabel.AccessibleDescription");
      msgLabel.AccessibleName = (string)resources.GetObject("msgLabel.AccessibleName");
      msgLabel.Anchor = (AnchorStyles)resources.GetObject("msgLabel.Anchor");
      msgLabel.AutoSize = (bool)resources.GetObject("msgLabel.AutoSize");
      msgLabel.Dock = (DockStyle)resources.GetObject("msgLabel.Dock");
      msgLabel.Enabled = (bool)resources.GetObject("msgLabel.Enabled");
      msgLabel.Font = (Font)resources.GetObject("msgLabel.Font");
      msgLabel.Image = (Image)resources.GetObject("msgLabel.Image");
      msgLabel.ImageAlign = (ContentAlignment)resources.GetObject("msgLabel.ImageAlign");
      msgLabel.ImageIndex = (int)resources.GetObject("msgLabel.ImageIndex");
      msgLabel.ImeMode = (ImeMode)resources.GetObject("msgLabel.ImeMode");
      msgLabel.Location = (Point)resources.GetObject("msgLabel.Location");
      msgLabel.Name = "msgLabel";
      msgLabel.RightToLeft = (RightToLeft)resources.GetObject("msgLabel.RightToLeft");
      msgLabel.Size = (Size)resources.GetObject("msgLabel.Size");
      msgLabel.TabIndex = (int)resources.GetObject("msgLabel.TabIndex");
      msgLabel.Text = resources.GetString("msgLabel.Text");
      msgLabel.TextAlign = (ContentAlignment)resources.GetObject("msgLabel.TextAlign");
      msgLabel.Visible = (bool)resources.GetObject("msgLabel.Visible");
      // 
      // relationNameLabel
      // 
      relationNameLabel.AccessibleDescription = (string)resources.GetObject("relationNameLabel.AccessibleDescription");
      relationNameLabel.AccessibleName = (string)resources.GetObject("relationNameLabel.AccessibleName");
      relationNameLabel.Anchor = (AnchorStyles)resources.GetObject("relationNameLabel.Anchor");
      relationNameLabel.AutoSize = (bool)resources.GetObject("relationNameLabel.AutoSize");
      relationNameLabel.Dock = (DockStyle)resources.GetObject("relationNameLabel.Dock");
      relationNameLabel.Enabled = (bool)resources.GetObject("relationNameLabel.Enabled");
      relationNameLabel.Font = (Font)resources.GetObject("relationNameLabel.Font");
      relationNameLabel.Image = (Image)resources.GetObject("relationNameLabel.Image");
      relationNameLabel.ImageAlign = (ContentAlignment)resources.GetObject("relationNameLabel.ImageAlign");
      relationNameLabel.ImageIndex = (int)resources.GetObject("relationNameLabel.ImageIndex");
      relationNameLabel.ImeMode = (ImeMode)resources.GetObject("relationNameLabel.ImeMode");
      relationNameLabel.Location = (Point)resources.GetObject("relationNameLabel.Location");
      relationNameLabel.Name = "relationNameLabel";
      relationNameLabel.RightToLeft = (RightToLeft)resources.GetObject("relationNameLabel.RightToLeft");
      relationNameLabel.Size = (Size)resources.GetObject("relationNameLabel.Size");
      relationNameLabel.TabIndex = (int)resources.GetObject("relationNameLabel.TabIndex");
      relationNameLabel.Text = resources.GetString("relationNameLabel.Text");
      relationNameLabel.TextAlign = (ContentAlignment)resources.GetObject("relationNameLabel.TextAlign");
      relationNameLabel.Visible = (bool)resources.GetObject("relationNameLabel.Visible");
      // 
      // columnsGrid
      // 
      columnsGrid.AccessibleDescription = (string)resources.GetObject("columnsGrid.AccessibleDescription");
      columnsGrid.AccessibleName = (string)resources.GetObject("columnsGrid.AccessibleName");
      columnsGrid.AllowSorting = false;
      columnsGrid.Anchor = (AnchorStyles)resources.GetObject("columnsGrid.Anchor");
      columnsGrid.BackgroundImage = (Image)resources.GetObject("columnsGrid.BackgroundImage");
      columnsGrid.CaptionFont = (Font)resources.GetObject("columnsGrid.CaptionFont");
      columnsGrid.CaptionText = resources.GetString("columnsGrid.CaptionText");
      columnsGrid.CaptionVisible = false;
      columnsGrid.DataMember = "";
      columnsGrid.Dock = (DockStyle)resources.GetObject("columnsGrid.Dock");
      columnsGrid.Enabled = (bool)resources.GetObject("columnsGrid.Enabled");
      columnsGrid.Font = (Font)resources.GetObject("columnsGrid.Font");
      columnsGrid.HeaderForeColor = SystemColors.ControlText;
      columnsGrid.ImeMode = (ImeMode)resources.GetObject("columnsGrid.ImeMode");
      columnsGrid.Location = (Point)resources.GetObject("columnsGrid.Location");
      columnsGrid.Name = "columnsGrid";
      columnsGrid.RightToLeft = (RightToLeft)resources.GetObject("columnsGrid.RightToLeft");
      columnsGrid.RowHeadersVisible = false;
      columnsGrid.Size = (Size)resources.GetObject("columnsGrid.Size");
      columnsGrid.TabIndex = (int)resources.GetObject("columnsGrid.TabIndex");
      columnsGrid.Visible = (bool)resources.GetObject("columnsGrid.Visible");
      columnsGrid.Enter += new System.EventHandler(this.ColumnsGrid_Enter);
      // 
      // childTableComboBox
      // 
      childTableComboBox.AccessibleDescription = (string)resources.GetObject("childTableComboBox.AccessibleDescription");
      childTableComboBox.AccessibleName = (string)resources.GetObject("childTableComboBox.AccessibleName");
      childTableComboBox.Anchor = (AnchorStyles)resources.GetObject("childTableComboBox.Anchor");
      childTableComboBox.BackgroundImage = (Image)resources.GetObject("childTableComboBox.BackgroundImage");
      childTableComboBox.Dock = (DockStyle)resources.GetObject("childTableComboBox.Dock");
      childTableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      childTableComboBox.Enabled = (bool)resources.GetObject("childTableComboBox.Enabled");
      childTableComboBox.Font = (Font)resources.GetObject("childTableComboBox.Font");
      childTableComboBox.ImeMode = (ImeMode)resources.GetObject("childTableComboBox.ImeMode");
      childTableComboBox.IntegralHeight = (bool)resources.GetObject("childTableComboBox.IntegralHeight");
      childTableComboBox.ItemHeight = (int)resources.GetObject("childTableComboBox.ItemHeight");
      childTableComboBox.Location = (Point)resources.GetObject("childTableComboBox.Location");
      childTableComboBox.MaxDropDownItems = (int)resources.GetObject("childTableComboBox.MaxDropDownItems");
      childTableComboBox.MaxLength = (int)resources.GetObject("childTableComboBox.MaxLength");
      childTableComboBox.Name = "childTableComboBox";
      childTableComboBox.RightToLeft = (RightToLeft)resources.GetObject("childTableComboBox.RightToLeft");
      childTableComboBox.Size = (Size)resources.GetObject("childTableComboBox.Size");
      childTableComboBox.TabIndex = (int)resources.GetObject("childTableComboBox.TabIndex");
      childTableComboBox.Text = resources.GetString("childTableComboBox.Text");
      childTableComboBox.Visible = (bool)resources.GetObject("childTableComboBox.Visible");
      childTableComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChildSelectedIndexChanged);
      // 
      // parentTableComboBox
      // 
      parentTableComboBox.AccessibleDescription = (string)resources.GetObject("parentTableComboBox.AccessibleDescription");
      parentTableComboBox.AccessibleName = (string)resources.GetObject("parentTableComboBox.AccessibleName");
      parentTableComboBox.Anchor = (AnchorStyles)resources.GetObject("parentTableComboBox.Anchor");
      parentTableComboBox.BackgroundImage = (Image)resources.GetObject("parentTableComboBox.BackgroundImage");
      parentTableComboBox.Dock = (DockStyle)resources.GetObject("parentTableComboBox.Dock");
      parentTableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      parentTableComboBox.Enabled = (bool)resources.GetObject("parentTableComboBox.Enabled");
      parentTableComboBox.Font = (Font)resources.GetObject("parentTableComboBox.Font");
      parentTableComboBox.ImeMode = (ImeMode)resources.GetObject("parentTableComboBox.ImeMode");
      parentTableComboBox.IntegralHeight = (bool)resources.GetObject("parentTableComboBox.IntegralHeight");
      parentTableComboBox.ItemHeight = (int)resources.GetObject("parentTableComboBox.ItemHeight");
      parentTableComboBox.Location = (Point)resources.GetObject("parentTableComboBox.Location");
      parentTableComboBox.MaxDropDownItems = (int)resources.GetObject("parentTableComboBox.MaxDropDownItems");
      parentTableComboBox.MaxLength = (int)resources.GetObject("parentTableComboBox.MaxLength");
      parentTableComboBox.Name = "parentTableComboBox";
      parentTableComboBox.RightToLeft = (RightToLeft)resources.GetObject("parentTableComboBox.RightToLeft");
      parentTableComboBox.Size = (Size)resources.GetObject("parentTableComboBox.Size");
      parentTableComboBox.TabIndex = (int)resources.GetObject("parentTableComboBox.TabIndex");
      parentTableComboBox.Text = resources.GetString("parentTableComboBox.Text");
      parentTableComboBox.Visible = (bool)resources.GetObject("parentTableComboBox.Visible");
      parentTableComboBox.SelectedIndexChanged += new System.EventHandler(this.OnParentSelectedIndexChanged);
      // 
      // relationNameTextBox
      // 
      relationNameTextBox.AccessibleDescription = (string)resources.GetObject("relationNameTextBox.AccessibleDescription");
      relationNameTextBox.AccessibleName = (string)resources.GetObject("relationNameTextBox.AccessibleName");
      relationNameTextBox.Anchor = (AnchorStyles)resources.GetObject("relationNameTextBox.Anchor");
      relationNameTextBox.AutoSize = (bool)resources.GetObject("relationNameTextBox.AutoSize");
      relationNameTextBox.BackgroundImage = (Image)resources.GetObject("relationNameTextBox.BackgroundImage");
      relationNameTextBox.Dock = (DockStyle)resources.GetObject("relationNameTextBox.Dock");
      relationNameTextBox.Enabled = (bool)resources.GetObject("relationNameTextBox.Enabled");
      relationNameTextBox.Font = (Font)resources.GetObject("relationNameTextBox.Font");
      relationNameTextBox.ImeMode = (ImeMode)resources.GetObject("relationNameTextBox.ImeMode");
      relationNameTextBox.Location = (Point)resources.GetObject("relationNameTextBox.Location");
      relationNameTextBox.MaxLength = (int)resources.GetObject("relationNameTextBox.MaxLength");
      relationNameTextBox.Multiline = (bool)resources.GetObject("relationNameTextBox.Multiline");
      relationNameTextBox.Name = "relationNameTextBox";
      relationNameTextBox.PasswordChar = (char)resources.GetObject("relationNameTextBox.PasswordChar");
      relationNameTextBox.RightToLeft = (RightToLeft)resources.GetObject("relationNameTextBox.RightToLeft");
      relationNameTextBox.ScrollBars = (ScrollBars)resources.GetObject("relationNameTextBox.ScrollBars");
      relationNameTextBox.Size = (Size)resources.GetObject("relationNameTextBox.Size");
      relationNameTextBox.TabIndex = (int)resources.GetObject("relationNameTextBox.TabIndex");
      relationNameTextBox.Text = resources.GetString("relationNameTextBox.Text");
      relationNameTextBox.TextAlign = (HorizontalAlignment)resources.GetObject("relationNameTextBox.TextAlign");
      relationNameTextBox.Visible = (bool)resources.GetObject("relationNameTextBox.Visible");
      relationNameTextBox.WordWrap = (bool)resources.GetObject("relationNameTextBox.WordWrap");
      relationNameTextBox.TextChanged += new System.EventHandler(this.relationNameTextBox_TextChanged);
      // 
      // RelationBaseDialog
      // 
      AcceptButton = OKButton;
      AccessibleDescription = (string)resources.GetObject("$this.AccessibleDescription");
      AccessibleName = (string)resources.GetObject("$this.AccessibleName");
      Anchor = (AnchorStyles)resources.GetObject("$this.Anchor");
      AutoScaleBaseSize = (Size)resources.GetObject("$this.AutoScaleBaseSize");
      AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
      AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
      AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
      BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
      CancelButton = cancelButton;
      ClientSize = (Size)resources.GetObject("$this.ClientSize");
      Controls.AddRange(new Control[] {
        helpButton,
        cancelButton,
        OKButton,
        acceptRejectRuleComboBox,
        deleteRuleComboBox,
        updateRuleComboBox,
        acceptRejectRuleLabel,
        deleteRuleLabel,
        updateRuleLabel,
        columnsLabel,
        parentTableLabel,
        childTableLabel,
        msgLabel,
        relationNameLabel,
        columnsGrid,
        childTableComboBox,
        parentTableComboBox,
        relationNameTextBox});
      Dock = (DockStyle)resources.GetObject("$this.Dock");
      Enabled = (bool)resources.GetObject("$this.Enabled");
      Font = (Font)resources.GetObject("$this.Font");
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = (Icon)resources.GetObject("$this.Icon");
      ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
      Location = (Point)resources.GetObject("$this.Location");
      MaximumSize = (Size)resources.GetObject("$this.MaximumSize");
      MinimumSize = (Size)resources.GetObject("$this.MinimumSize");
      Name = "RelationBaseDialog";
      RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
      ShowInTaskbar = false;
      StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
      Text = resources.GetString("$this.Text");
      Visible = (bool)resources.GetObject("$this.Visible");
      ((ISupportInitialize)columnsGrid).EndInit();
      ResumeLayout(false);
    }

    /// <summary>
    ///   The child table of the relation being defined.
    /// </summary>
    protected DataTable ChildTable {
      get {
        return childTable;
      }
    }

    /// <summary>
    ///   The DataSet containing the DataTables involved in the relation.
    /// </summary>
    protected DataSet DataSet {
      get {
        return dataSet;
      }
    }

    /// <summary>
    ///   IWindowsFormsEditorService instance, passed over by the type converter.
    /// </summary>
    protected IWindowsFormsEditorService EditorService {
      get {
        return editorService;
      }

      set {
        editorService = value;
      }
    }

    /// <summary>
    ///   Localized column header for the child table's key columns.
    /// </summary>
    protected string FKeyColumnsID {
      get {
        return fKeyColumnsID;
      }
    }

    /// <summary>
    ///   The source (DataTable) on which the key columns grid is built.
    /// </summary>
    protected DataTable GridDataSrc {
      get {
        return gridDataSrc;
      }
    }

    /// <summary>
    ///   Localized column header for the table's key columns.
    /// </summary>
    protected string KeyColumnsID {
      get {
        return keyColumnsID;
      }
    }

    /// <summary>
    ///   The parent table of the relation being defined.
    /// </summary>
    protected DataTable ParentTable {
      get {
        return parentTable;
      }
    }

    /// <summary>
    ///   Returns whether the ChildTable is read-only.
    /// <para> OVERRIDE this method if your data provider uses some different logic </para>
    /// </summary>
    /// <returns>
    ///   Whether the ChildTable is read-only.
    ///   <c>true</c>
    ///   if
    ///   the table is read-only, otherwise
    ///   <c>false</c>
    ///   .
    /// </returns>
    protected virtual bool ChildTableIsReadOnly() {
      // InitDialog calls this, so a derived dialog that does not override it gets the exception
      // message shown through ShowError.
      throw new System.NotImplementedException(RM.GetString("BCE_MustImplement", "ChildTableIsReadOnly"));
    }

    /// <summary>
    ///   Sets DBNull in the specified column of every row of the relation key columns grid.
    ///   <para>
    ///     Call this method while adding a relation, when the selected parent or child table is changing.
    ///   </para>
    /// </summary>
    protected void ClearColumn(int column) {
      CurrencyManager cm;

      // The row count comes from the CurrencyManager bound to the grid's source. Column 0 is the
      // parent key column and 1 the child key column; with 3 rows and column 1, cells (0,1), (1,1)
      // and (2,1) become DBNull.
      cm = BindingContext[columnsGrid.DataSource] as CurrencyManager;
      int numRelationColumns;

      numRelationColumns = cm.Count;
      if (numRelationColumns > 0) {
        for (int i = 0; i < numRelationColumns; i++) {
          columnsGrid[i, column] = DBNull.Value;
        }
      }
    }

    /// <summary>
    ///   Creates a unique name inside the specified collection.
    /// </summary>
    /// <param name = "baseName">The base name.</param>
    /// <param name = "collection">The collection.</param>
    /// <returns>The unique name.</returns>
    protected string CreateUniqueName(string baseName, InternalDataCollectionBase collection) {
      // Suffixes start at 1 and rise until no item's ToString matches, using a case-sensitive
      // string.Compare. With items "Relation1" and "Relation2" and baseName "Relation", the result
      // is "Relation3"; an empty collection gives "Relation1".
      string name = null;
      for (int nameSuffix = 0; ;) {
        nameSuffix++;
        name = baseName + nameSuffix.ToString();
        // nameisUnique remains true until we find a collision
        bool nameIsUnique = true;
        // Check for unique name
        foreach (object obj in collection) {
          // Check if the name collides with any table's name
          nameIsUnique = (string.Compare(obj.ToString(), name) != 0);
          if (!nameIsUnique) {
            // No need to look further. Break out of foreach
            break;
          }
        }

        if (nameIsUnique) {
          // Unique name found. Break out of for loop
          break;
        }
      }

      return name;
    }

    /// <summary>
    ///   Centralizes the DataSet assignment and the initialization of the
    ///   parent and child tables group combo boxes.
    /// </summary>
    /// <param name = "editing">Whether the dialog will edit an existing foreign key.</param>
    /// <param name = "dataSet"></param>
    /// <param name = "parentTable">FK referenced table.</param>
    /// <param name = "childTable">FK containing table.</param>
    protected virtual void InitDialog(bool editing, DataSet dataSet, DataTable parentTable, DataTable childTable) {
      // The table arguments are kept here, but LoadParentColumns and LoadChildColumns later
      // overwrite both fields with the combos' selected items, so the Prepare hooks must leave a
      // table selected in each combo.
      this.dataSet = dataSet;
      this.childTable = childTable;
      this.parentTable = parentTable;

      try {

        //init of ComboBoxes
        parentTableComboBox.Items.Clear();
        childTableComboBox.Items.Clear();

        // Every table appears in both combos, so parent and child may be the same table.
        foreach (DataTable x in this.dataSet.Tables) {
          parentTableComboBox.Items.Add(x);
          childTableComboBox.Items.Add(x);
        }

        childTableComboBox.Enabled = !ChildTableIsReadOnly();

        // Both grid columns are typed DataColumn, so cells hold column objects, not names.
        gridDataSrc = new DataTable("relationKeys");
        gridDataSrc.Columns.Add(KeyColumnsID, typeof(DataColumn));
        gridDataSrc.Columns.Add(FKeyColumnsID, typeof(DataColumn));

        // The grid is bound before the hooks run, since SetCtrlStates and ClearColumn look up the
        // CurrencyManager for this source.
        columnsGrid.DataSource = gridDataSrc;

        if (editing) {
          PrepareForEdit();
        } else {
          PrepareForAdd();
        }

        //load the relation key columns data grid
        //re-create TableStyle so reference to recent DataTables are not lost
        columnsGrid.TableStyles.Clear();
        DataGridTableStyle ts;

        ts = new DataGridTableStyle();
        ts.MappingName = gridDataSrc.TableName;
        // Each column gets half the grid's client width less 2; a 400-pixel grid gives 198 per
        // column.
        ts.PreferredColumnWidth = (columnsGrid.ClientSize.Width / 2) - 2;
        ts.RowHeadersVisible = false;
        ts.AllowSorting = false;


        //handle the PK column

        LoadParentColumns();

        LoadChildColumns();

        DataGridColumnStyle cs;

        // The ComboColumn edits grid column 0 from keyColumnValues; picking an item re-evaluates
        // the OK button.
        keyColumn = new ComboColumn(columnsGrid, 0, keyColumnValues);
        cs = keyColumn;
        cs.HeaderText = KeyColumnsID;
        cs.MappingName = KeyColumnsID;
        cs.Width = ts.PreferredColumnWidth;
        keyColumn.ItemSelected += new System.EventHandler(this.OnColumnItemSelected);
        ts.GridColumnStyles.Add(cs);

        //handle the FK columm
        foreignKeyColumn = new ComboColumn(columnsGrid, 1, foreignKeyColumnValues);
        cs = foreignKeyColumn;
        cs.HeaderText = FKeyColumnsID;
        cs.MappingName = FKeyColumnsID;
        cs.Width = ts.PreferredColumnWidth;
        foreignKeyColumn.ItemSelected += new System.EventHandler(this.OnColumnItemSelected);
        ts.GridColumnStyles.Add(cs);

        columnsGrid.TableStyles.Add(ts);
        // Rebinding makes the grid apply the new table style, matched by MappingName
        // "relationKeys".
        columnsGrid.DataSource = null;
        columnsGrid.DataSource = gridDataSrc;

        SetCtrlStates();
      } catch (Exception ex) {
        // Any failure in setup, including a hook's NotImplementedException, is reported through
        // ShowError instead of propagating.
        ShowError(ex.Message);
      }
    }

    /// <summary>
    ///   Updates and reloads the grid data table appropriately, according to changes
    ///   in the parent and/or the child table combo comboBoxes.
    /// </summary>
    protected void LoadColumns() {
      // Tables are compared by reference, so only the side whose selection changed is cleared and
      // reloaded; nothing is cleared when no table was set before.
      if (parentTable != (DataTable)parentTableComboBox.SelectedItem) {
        if (parentTable != null) {
          ClearColumn(0);
        }
        LoadParentColumns();
      }

      if (childTable != (DataTable)childTableComboBox.SelectedItem) {
        if (childTable != null) {
          ClearColumn(1);
        }
        LoadChildColumns();
      }
    }

    private void LoadParentColumns() {
      parentTable = (DataTable)parentTableComboBox.SelectedItem;

      keyColumnValues = new ArrayList();
      // The blank unnamed column is the "no column" choice; its ToString gives an empty string, as
      // DBNull does, which SetCtrlStates treats as an unset cell.
      keyColumnValues.Add(new System.Data.DataColumn(string.Empty, typeof(string)));
      foreach (System.Data.DataColumn column in parentTable.Columns) {
        keyColumnValues.Add(column);
      }
    }

    private void LoadChildColumns() {
      childTable = (DataTable)childTableComboBox.SelectedItem;

      foreignKeyColumnValues = new ArrayList();
      foreignKeyColumnValues.Add(new DataColumn(string.Empty, typeof(string)));
      foreach (DataColumn column in childTable.Columns) {
        foreignKeyColumnValues.Add(column);
      }
    }

    /// <summary>
    ///   Prepare the dialog to perform foreign key creation.
    /// </summary>
    protected virtual void PrepareForAdd() {
      throw new System.NotImplementedException(RM.GetString("BCE_MustImplement", "PrepareForAdd"));
    }

    /// <summary>
    ///   Prepare the dialog for foreign key editing. 
    /// </summary>
    protected virtual void PrepareForEdit() {
      throw new System.NotImplementedException(RM.GetString("BCE_MustImplement", "PrepareForEdit"));
    }

    /// <summary>
    ///   Sets states of some Control objects in the dialog (mainly whether Ok button is enabled) according to data presents in certain controls.
    /// </summary>
    protected void SetCtrlStates() {
      // OK requires a relation name that DesignerUtil.EmptyOrSpace does not report blank, at least
      // one grid row, and in every row either both key cells set or both empty. A row holding Id
      // and CustomerId passes; a row with only Id disables OK.
      OKButton.Enabled = !DesignerUtil.EmptyOrSpace(relationNameTextBox.Text);
      CurrencyManager cm = BindingContext[columnsGrid.DataSource] as CurrencyManager;
      int numRelationColumns = cm.Count;

      if (OKButton.Enabled) {
        OKButton.Enabled = numRelationColumns > 0;
      } else {
        return;

      }

      if (OKButton.Enabled) {
        for (int rowCount = 0; rowCount < numRelationColumns; rowCount++) {
          string pKey = columnsGrid[rowCount, 0].ToString();
          string fKey = columnsGrid[rowCount, 1].ToString();
          // A cell's text is empty for DBNull and for the blank column choice, so both count as
          // unset here.
          OKButton.Enabled = (pKey.Length == 0 && fKey.Length == 0) || (pKey.Length > 0 && fKey.Length > 0);
          if (!OKButton.Enabled) {
            return;
          }
        }
      }
    }

    /// <summary>
    ///   Finish adding/editing the relation.
    /// </summary>
    protected virtual void FinalizeRelation() {
      throw new System.NotImplementedException(RM.GetString("BCE_MustImplement", "FinalizeRelation"));
    }

    private void ColumnsGrid_Enter(object sender, System.EventArgs e) {
      // Entering the grid always puts the current cell at row 0, parent key column.
      columnsGrid.CurrentCell = new DataGridCell(0, 0);
    }

    private void OnChildSelectedIndexChanged(object sender, System.EventArgs e) {
      // The Visible check skips reloading while combos are filled and selected before the dialog
      // is shown, during InitDialog and its hooks.
      if (Visible) {
        // The open drop-down is closed before its list is rebuilt, then the ComboColumn receives
        // the new list after reload.
        foreignKeyColumn.CloseDDown();
        LoadColumns();

        SetCtrlStates();
        foreignKeyColumn.ColumnValues = foreignKeyColumnValues;
      }
    }

    /// <summary>
    ///   Launches the IDE help system.
    /// </summary>
    private void OnHelpButtonClick(object sender, System.EventArgs e) {
      ShowHelp();
    }

    private void OnColumnItemSelected(object sender, System.EventArgs e) {
      SetCtrlStates();
    }

    private void OnParentSelectedIndexChanged(object sender, System.EventArgs e) {
      if (Visible) {
        // Same sequence as the child handler, for the parent side and grid column 0.
        keyColumn.CloseDDown();
        LoadColumns();

        SetCtrlStates();
        keyColumn.ColumnValues = keyColumnValues;
      }
    }

    private void relationNameTextBox_TextChanged(object sender, System.EventArgs e) {
      SetCtrlStates();
    }

    private void OnOKButtonClick(object sender, System.EventArgs e) {
      // OKButton carries DialogResult.OK, so the dialog closes after this handler returns.
      FinalizeRelation();
    }
  }
}
