/*
 * Lets the user edit a method's parameter list (type, name and default value), and add, delete or
 * reorder its entries. Every edit goes straight into the ParamInfoSet that getParameters() pulls
 * from Worker. fillControls builds a DataTable whose hidden $number column holds each row's index
 * in that set, and binds the table to the grid through an unsorted DataView, so a grid row index
 * equals a set index. Cell edits reach the set through table_ColumnChanged. The buttons change the
 * set first and then rebuild the whole table with FillGridWithData. OnChange enables OK, and
 * UpdateButtons derives the button states from the current row.
 */
namespace Elrevia.Together.Refactoring.Plugins.UI {
using System;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;

public class ChangeSignatureDialog : 
  Elrevia.Together.Refactoring.Plugins.UI.Util.RefactoringDialogBaseNew
{
  private System.Windows.Forms.Label lblClass;
  private System.Windows.Forms.TextBox txtClass;
  private System.Windows.Forms.Label lblMethod;
  private System.Windows.Forms.CheckBox cbRefactorAncestors;
  private System.Windows.Forms.Button btnAdd;
  private System.Windows.Forms.Button btnDelete;
  private System.Windows.Forms.Button btnUp;
  private System.Windows.Forms.Button btnDown;
  private System.Windows.Forms.TextBox txtMethod;
  private System.Windows.Forms.DataGrid dgParameters;
  private System.ComponentModel.IContainer components;
  /// <summary>
  /// Backing table for the grid; cleared and refilled from the parameter set by FillGridWithData
  /// after every structural change.
  /// </summary>
  private System.Data.DataTable m_table;
  /// <summary>
  /// Grid data source; AllowNew and AllowDelete are false, so rows are only added or removed
  /// through the set and a reload.
  /// </summary>
  private System.Data.DataView m_grid_view;
  private System.Windows.Forms.DataGridTextBoxColumn m_column_type;
  private System.Windows.Forms.DataGridTextBoxColumn m_column_name;
  private System.Windows.Forms.Panel panel1;
  private System.Windows.Forms.DataGridTextBoxColumn m_column_default;

  /// <summary>
  /// Implement the Change Signature dialog.
  /// </summary>
  public ChangeSignatureDialog() : base() {
    // This call is required by the Windows.Forms Designer.
    this.InitializeComponent();
  }
  /// <summary>
  /// Fills up the dialog's controls using the refactoring data.
  /// </summary>
  override protected void fillControls() {
    // construct the method detail
    com.elrevia.tg.sci.SciOperation operation = getParameters().getOperation();
    txtMethod.Text = getParameters().getPresentableOldSignature();
    // Assumes the containing class is a SciClass; any other type throws InvalidCastException here.
    txtClass.Text = ((com.elrevia.tg.sci.SciClass)
                     operation.getContainingClass()).getQualifiedName();

    // The checkbox is enabled only when the parameters allow ancestor refactoring, but it always
    // shows the stored choice.
    cbRefactorAncestors.Enabled = getParameters().canRefactorAncestors();
    cbRefactorAncestors.Checked = getParameters().getRefactorAncestors();

    // Order matters: InitializeGrid creates m_table and binds the grid, FillGridWithData needs
    // both, and ResizeColumns works on the filled rows.
    this.InitializeGrid();
    this.FillGridWithData();
    this.ResizeColumns();

    if (getParameters().getParametersInfos().size() > 0) {
      // Column 1 is the $name column; skipped for an empty parameter list, where the grid has no
      // first row to select.
      dgParameters.CurrentCell = new DataGridCell(0, 1);
    }
    // OK starts disabled and is enabled only by OnChange once the user alters something.
    btnOk.Enabled = false;
    //recalc the buttons when the window get focus
    this.Activated+=new EventHandler(this.ChangeSignatureDialog_Activated);
    dgParameters.SizeChanged += new EventHandler(this.dgParameters_SizeChanged);
  }//end fillControls()
  private void ChangeSignatureDialog_Activated(object sender, EventArgs e)
  {
    UpdateButtons();
  }
  /// <summary>
  /// Initializes binding of the data grid
  /// </summary>
  private void InitializeGrid() {
    // Used only to load the localized column header texts.
    ResourceManager res = new ResourceManager(typeof(
      ChangeSignatureDialog));

    m_table = new DataTable("$table");
    m_table.Columns.Add(new DataColumn("$type", typeof(String)));
    m_table.Columns.Add(new DataColumn("$name", typeof(String)));
    m_table.Columns.Add(new DataColumn("$default", typeof(String)));
    // $number has no column style, so it is not shown; it links a row back to its position in the
    // parameter set, and DBNull there marks a row the set doesn't know yet.
    m_table.Columns.Add(new DataColumn("$number", typeof(int)));

    DataGridTableStyle style = new DataGridTableStyle();

    // Type and default are built with restrict true, so TextColumn.Edit may refuse them for some
    // rows; the name column passes false and is always editable.
    m_column_type = new TextColumn(getParameters().getParametersInfos(),
                                                         true);
    m_column_type.MappingName = "$type";
    m_column_type.HeaderText = res.GetString("grid.hdr.type");
    m_column_type.ReadOnly = false;
    m_column_type.Width = 80;
    style.GridColumnStyles.Add(m_column_type);

    m_column_name = new TextColumn(getParameters().getParametersInfos(), false);
    m_column_name.MappingName = "$name";
    m_column_name.HeaderText = res.GetString("grid.hdr.name");
    m_column_name.ReadOnly = false;
    m_column_name.Width = 128;
    style.GridColumnStyles.Add(m_column_name);

    m_column_default = new TextColumn(getParameters().getParametersInfos(),
                                                         true);
    m_column_default.MappingName = "$default";
    m_column_default.HeaderText = res.GetString("grid.hdr.default");
    m_column_default.ReadOnly = false;
    m_column_default.Width = 80;
    style.GridColumnStyles.Add(m_column_default);

    style.HeaderForeColor = System.Drawing.SystemColors.ControlText;
    style.RowHeadersVisible = false;
    style.AllowSorting = false;

    // Must equal the DataTable name "$table", or the DataGrid ignores this style and shows default
    // columns.
    style.MappingName = "$table";
    dgParameters.TableStyles.Add(style);
    dgParameters.BackgroundColor = dgParameters.BackColor;
    dgParameters.CaptionVisible = false;
    // No filter and no sort, so view order matches table order and therefore set order; the row
    // index arithmetic in UpdateButtons and the button handlers depends on this.
    m_grid_view = new DataView(m_table, null, null,
                                DataViewRowState.CurrentRows);
    m_grid_view.AllowNew = false;
    m_grid_view.AllowDelete = false;
    dgParameters.DataSource = m_grid_view;
  }//end InitializeGrid()
  /// <summary>
  /// Binds data to the data grid
  /// </summary>
  private void FillGridWithData() {
    // Detaches both handlers so the clear and refill are not handled as user edits or selection
    // moves; MapGridData reattaches them at the end, and the two calls must stay paired because -=
    // removes only one subscription.
    SuspendMapping();

    m_table.Clear();
    com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet infoSet =
      getParameters().getParametersInfos();

    for (int i = 0; i < infoSet.size(); i++) {
      DataRow row = m_table.NewRow();
      com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfo info =
        infoSet.get(i);

      row["$type"] = info.getType();
      row["$name"] = info.getName();
      row["$default"] = info.getDefaultValue();
      // Rows are numbered by position: a three-parameter set yields $number 0, 1 and 2.
      row["$number"] = i;

      m_table.Rows.Add(row);
    }

    MapGridData();
  }//end FillGridWithData()
  /// <summary>
  /// Maps editors' content to the joined data tables.
  /// </summary>
  private void MapGridData() {
    // Called only at the end of FillGridWithData, so both handlers stay subscribed exactly once
    // between reloads.
    m_table.ColumnChanged += new DataColumnChangeEventHandler(
      this.table_ColumnChanged);
    dgParameters.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
  }//end MapGridData()
  /// <summary>
  /// Spreads the grid columns over the grid width.
  /// </summary>
  private void ResizeColumns() {
    DataGridTextBoxColumn[] columns = new DataGridTextBoxColumn[3];
    columns[0] = m_column_type;
    columns[1] = m_column_name;
    columns[2] = m_column_default;
    // The three columns are passed in display order together with the table and grid; SizeChanged
    // re-runs this whenever the grid is resized.
    Elrevia.Together.Refactoring.Plugins.UI.Util.GridUtil.spreadColumns(columns, m_table, dgParameters);
  }//end ResizeColumns()
  /// <summary>
  /// Suspends mapping of editors' content to the joined data tables.
  /// </summary>
  private void SuspendMapping() {
    m_table.ColumnChanged -= new DataColumnChangeEventHandler(
      this.table_ColumnChanged);
    dgParameters.CurrentCellChanged -= new EventHandler(this.grid_CurrentCellChanged);
  }//end SuspendMapping()
  /// <summary>
  /// Handles changes in the table binded to the grid
  /// </summary>
  private void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
  {
    // Errors are logged at severe level through the Logger instead of escaping into the DataGrid's
    // event dispatch.
    try {//preventive
        DataRow row = e.Row;
        object value=row[e.Column];
        com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet infoSet =
          getParameters().getParametersInfos();
        object pos = row["$number"];
        // A DBNull $number means the row did not come from FillGridWithData, so a fresh ParamInfo
        // is appended with infoSet.add(); otherwise $number indexes the existing entry.
        bool adding = pos == DBNull.Value;
        com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfo info =
          adding ? infoSet.add() : infoSet.get(System.Convert.ToInt32(pos));

        if (e.Column.ColumnName == "$type") {
          String sValue = (String)value;
          // change the parameter information
          info.setType(sValue);
          // The default cell is re-read from info after the type change. Assigning it re-enters
          // this handler for $default, which writes the same value back to info.
          row["$default"] = info.getDefaultValue();

          OnChange();

          String dflt = info.getDefaultValue();

          CheckState();
        } else if (e.Column.ColumnName == "$name") {
          // change the parameter information
          info.setName((String)value);
          OnChange();
          CheckState();
        } else if (e.Column.ColumnName == "$default") {
          // change the parameter information
          info.setDefaultValue((String)value);
          OnChange();
          CheckState();
        }
        // force database reload only when new row added
        if (adding) {
          // Reloading gives the appended row its $number, so later edits on it resolve to the same
          // ParamInfo instead of adding another.
          FillGridWithData();
        }
      }//end try
    catch (Exception ex) {
      com.elrevia.refactoring.api.Logger.getLogger().severe(new
                 Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
    }
  }//end table_ColumnChanged()

  /// <summary>
  /// Updates buttons state for the new current cell.
  /// </summary>
  private void grid_CurrentCellChanged(object sender, EventArgs e) {
    UpdateButtons();
  }//end grid_CurrentCellChanged()

  private void UpdateButtons() {
    // Grid row equals set index because the view is unsorted and unfiltered.
    int row = dgParameters.CurrentCell.RowNumber;
    com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet
         infSet =  getParameters().getParametersInfos();

    // A row index at or past the set size lies outside the set: only Add makes sense there.
    if (row >= infSet.size()) {
      btnAdd.Enabled = true;
      btnDelete.Enabled = false;
      btnUp.Enabled = false;
      btnDown.Enabled = false;
      return;
    }

    btnAdd.Enabled = true;
    // Parameters whose isUsed() is true cannot be deleted. With 3 parameters and row 2 selected,
    // Up is enabled and Down is not.
    btnDelete.Enabled = !infSet.get(row).isUsed();
    btnUp.Enabled = row > 0;
    btnDown.Enabled = row < infSet.size() - 1;
  } //end UpdateButtons()


  private void btnDelete_Click(object sender, System.EventArgs e) {
    try {//preventive
        int row = dgParameters.CurrentCell.RowNumber;
        com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet infoSet = getParameters(
          ).getParametersInfos();
        if (System.Convert.IsDBNull(row) || row >= infoSet.size()) {
          return;
        }

        com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfo info =
          infoSet.get(row);

        // The set is changed first; the grid still shows stale rows until FillGridWithData below.
        infoSet.delete(row);

        OnChange();

        // ensure next row is selected properly
        if (infoSet.size() <= row) {
          if (row > 0) {
            // Deleting the last row moves the selection to the new last row, e.g. size 3 at row 2
            // becomes size 2 with row 1 current; a lone row leaves the index at 0.
            dgParameters.CurrentRowIndex = row - 1;
          }
          btnDown.Enabled = false;
          btnUp.Enabled = false;
        } else {
          // The same row index now holds the following parameter, so the move buttons follow
          // UpdateButtons' rules for it.
          btnDown.Enabled = row < infoSet.size() - 1;
          btnUp.Enabled = row > 0;
        }

        //refresh the grid
        int currentRowIndex=dgParameters.CurrentRowIndex;
        // The index is checked against the set size before get(), because after deleting the only
        // parameter the index 0 is past the end.
        btnDelete.Enabled = currentRowIndex < infoSet.size() && !infoSet.get(currentRowIndex).isUsed();
        FillGridWithData();
        // The reload rebinds the grid, so the saved index is restored afterwards and editing
        // reopens in the name column.
        dgParameters.CurrentRowIndex =currentRowIndex;
        dgParameters.Focus();
        dgParameters.BeginEdit(m_column_name,dgParameters.CurrentRowIndex);

      }//end try
    catch (Exception ex) {
      com.elrevia.refactoring.api.Logger.getLogger().severe(new
                 Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
    }
  } //end   btnDelete_Click()


  private void btnUp_Click(object sender, System.EventArgs e) {
    try {//preventive
        int row = dgParameters.CurrentCell.RowNumber;
        com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet infoSet;
        if (System.Convert.IsDBNull(row)) {
          return;
        }

        infoSet = getParameters().getParametersInfos();
        // Row 0 cannot move up, and rows past the set size are outside the set.
        if (0 < row && row < infoSet.size()) {
          infoSet.moveUp(row);

          OnChange();

          FillGridWithData();
          dgParameters.CurrentRowIndex = row - 1;
          // The parameter now sits at row - 1; coming from row 1 it lands at 0, so Up turns off.
          btnUp.Enabled = !(1 == row);
          btnDown.Enabled = true;
          dgParameters.Focus();
          dgParameters.BeginEdit(m_column_name,dgParameters.CurrentRowIndex);
        }
      }//end try
    catch (Exception ex) {
      com.elrevia.refactoring.api.Logger.getLogger().severe(new
                 Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
    }

  } //end   btnUp_Click()


  private void btnDown_Click(object sender, System.EventArgs e) {
    try {//preventive
        int row = dgParameters.CurrentCell.RowNumber;
        com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet infoSet;
        if (System.Convert.IsDBNull(row)) {
          return;
        }

        infoSet = getParameters().getParametersInfos();
        // Only rows before the last can move down.
        if (row < infoSet.size() - 1) {
          infoSet.moveDown(row);
          OnChange();
          FillGridWithData();
          dgParameters.CurrentRowIndex = row + 1;
          // The parameter now sits at row + 1; with 4 parameters, moving row 2 puts it at 3, the
          // last row, so Down turns off.
          btnDown.Enabled = !(infoSet.size() - 2 == row);
          btnUp.Enabled = true;
          dgParameters.Focus();
          dgParameters.BeginEdit(m_column_name,dgParameters.CurrentRowIndex);
        }
      }//end try
    catch (Exception ex) {
      com.elrevia.refactoring.api.Logger.getLogger().severe(new
                 Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
    }
  } //end   btnDown_Click()

  private void btnAdd_Click(object sender, System.EventArgs e) {
    try {//prelinimary
        com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet infoSet = getParameters(
          ).getParametersInfos();
        // The new parameter is appended at the end of the set, and the reload gives it a row and a
        // $number before it is selected.
        infoSet.add();
        OnChange();
        FillGridWithData();
        int row = infoSet.size() - 1;
        dgParameters.CurrentCell = new DataGridCell(row, 1);
        btnDown.Enabled = false;
        // Up stays disabled when the new parameter is the only one (row 0).
        btnUp.Enabled = !(0 == row);
        btnDelete.Enabled = true;

        dgParameters.Focus();
        dgParameters.BeginEdit(m_column_name,row);
      }//end try
    catch (Exception ex) {
      com.elrevia.refactoring.api.Logger.getLogger().severe(new
                 Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
    }
  } //end   btnAdd_Click()


  private com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters getParameters() {
    // Every data access in this dialog goes through this cast of the worker's parameters; a
    // different parameter type throws InvalidCastException.
    return (com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters)
           Worker.getParameters();
  }//end getParameters()

  /// <summary>
  /// See <see cref="Util.RefactoringDialogBaseNew.Dispose">
  /// RefactoringDialogBaseNew.Dispose</see>.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if( disposing ) {
      if(components != null) {
        // Disposes designer-created components before the base class releases the form.
        components.Dispose();
      }
    }
    base.Dispose(disposing);
  }//end Dispose()

  private void cbRefactorUsages_CheckedChanged(object sender, System.EventArgs e) {
    try {
      // The checkbox value is written straight into the parameters; InitializeComponent wires this
      // handler to cbRefactorAncestors.
      getParameters().setRefactorAncestors(cbRefactorAncestors.Checked);
      CheckState();
    }
    catch (Exception ex) {
      com.elrevia.refactoring.api.Logger.getLogger().severe(new
                   Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
    }
  }

  private void dgParameters_SizeChanged(object sender, EventArgs e)
  {
    ResizeColumns();
  }

  /// <summary>
  /// Width is the larger of the header text width plus 24 pixels and every cell's text width in the
  /// grid font; e.g. a 50px header gives 74, and a 90px cell raises it to 90.
  /// </summary>
  private static int MeasureColumn(DataGridTextBoxColumn column, DataTable table,
                          DataGrid dg, int min) {
    Graphics g = dg.CreateGraphics();
    int max;
    int temp;
    SizeF size = g.MeasureString(column.HeaderText, dg.Font);
    max = ((int) size.Width) + 24;
    foreach (DataRow row in table.Rows) {
      temp = (int) g.MeasureString(row[column.MappingName].ToString(),
                                   dg.Font).Width;
      if (temp > max)
        max = temp;
    }
    // The Graphics from CreateGraphics is released here after all rows are measured.
    g.Dispose();
    return max;
  }

  /// <summary>
  /// Checks state of controls and sets the 'Next' button state accordingly.
  /// </summary>
  override protected void CheckState() {
  }
  private void OnChange() {
    // One-way switch: after fillControls disables OK, only OnChange turns it on, and nothing in
    // this class turns it off again.
    if(!btnOk.Enabled)
      btnOk.Enabled = true;
  }
  /// <summary>
  /// Gets the help topic key for this dialog.
  /// </summary>
  override protected string HelpTopicKey {
    get {
      // Key the base dialog uses to look up this dialog's help topic.
      return "Help.Topic.ChangeParametersDialog";
    }
  }

  #region Component Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent() {
    ResourceManager resources = new System.Resources.ResourceManager(typeof(
      ChangeSignatureDialog));
    this.lblClass = new System.Windows.Forms.Label();
    this.txtClass = new System.Windows.Forms.TextBox();
    this.txtMethod = new System.Windows.Forms.TextBox();
    this.lblMethod = new System.Windows.Forms.Label();
    this.cbRefactorAncestors = new System.Windows.Forms.CheckBox();
    this.btnAdd = new System.Windows.Forms.Button();
    this.btnDelete = new System.Windows.Forms.Button();
    this.btnUp = new System.Windows.Forms.Button();
    this.btnDown = new System.Windows.Forms.Button();
    this.dgParameters = new System.Windows.Forms.DataGrid();
    this.panel1 = new System.Windows.Forms.Panel();
    ((System.ComponentModel.ISupportInitialize)(this.dgParameters)).BeginInit();
    this.panel1.SuspendLayout();
    this.SuspendLayout();
    //
    // btnOk
    this.btnOk.Location = (System.Drawing.Point)resources.GetObject("btnOk.Location");
    this.btnOk.Name = "btnOk";
    this.btnOk.Size = (System.Drawing.Size)resources.GetObject("btnOk.Size");
    //
    // btnCancel
    this.btnCancel.Location = (System.Drawing.Point)resources.GetObject("btnCancel.Location");
    this.btnCancel.Name = "btnCancel";
    this.btnCancel.Size = (System.Drawing.Size)resources.GetObject("btnCancel.Size");
    //
    // cbPreview
    this.cbPreview.Location = (System.Drawing.Point)resources.GetObject("cbPreview.Location");
    this.cbPreview.Name = "cbPreview";
    this.cbPreview.Size = (System.Drawing.Size)resources.GetObject("cbPreview.Size");
    //
    // btnHelp
    this.btnHelp.Location = (System.Drawing.Point)resources.GetObject("btnHelp.Location");
    this.btnHelp.Name = "btnHelp";
    this.btnHelp.Size = (System.Drawing.Size)resources.GetObject("btnHelp.Size");
    //
    // lblClass
    this.lblClass.AccessibleDescription = resources.GetString("lblClass.AccessibleDescription");
    this.lblClass.AccessibleName = resources.GetString("lblClass.AccessibleName");
    this.lblClass.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("lblClass.Anchor"));
    this.lblClass.AutoSize = ((bool)(resources.GetObject("lblClass.AutoSize")));
    this.lblClass.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("lblClass.Dock"));
    this.lblClass.Enabled = ((bool)(resources.GetObject("lblClass.Enabled")));
    this.lblClass.Font = (System.Drawing.Font)(resources.GetObject("lblClass.Font"));
    this.lblClass.Image = (System.Drawing.Image)(resources.GetObject("lblClass.Image"));
    this.lblClass.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lblClass.ImageAlign"));
    this.lblClass.ImageIndex = ((int)(resources.GetObject("lblClass.ImageIndex")));
    this.lblClass.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("lblClass.ImeMode"));
    this.lblClass.Location = (System.Drawing.Point)(resources.GetObject("lblClass.Location"));
    this.lblClass.Name = "lblClass";
    this.lblClass.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("lblClass.RightToLeft"));
    this.lblClass.Size = (System.Drawing.Size)(resources.GetObject("lblClass.Size"));
    this.lblClass.TabIndex = ((int)(resources.GetObject("lblClass.TabIndex")));
    this.lblClass.Text = resources.GetString("lblClass.Text");
    this.lblClass.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lblClass.TextAlign"));
    this.lblClass.Visible = ((bool)(resources.GetObject("lblClass.Visible")));
    //
    // txtClass
    this.txtClass.AccessibleDescription = resources.GetString("txtClass.AccessibleDescription");
    this.txtClass.AccessibleName = resources.GetString("txtClass.AccessibleName");
    this.txtClass.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("txtClass.Anchor"));
    this.txtClass.AutoSize = ((bool)(resources.GetObject("txtClass.AutoSize")));
    this.txtClass.BackgroundImage = (System.Drawing.Image)(resources.GetObject("txtClass.BackgroundImage"));
    this.txtClass.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("txtClass.Dock"));
    this.txtClass.Enabled = ((bool)(resources.GetObject("txtClass.Enabled")));
    this.txtClass.Font = (System.Drawing.Font)(resources.GetObject("txtClass.Font"));
    this.txtClass.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("txtClass.ImeMode"));
    this.txtClass.Location = (System.Drawing.Point)(resources.GetObject("txtClass.Location"));
    this.txtClass.MaxLength = ((int)(resources.GetObject("txtClass.MaxLength")));
    this.txtClass.Multiline = ((bool)(resources.GetObject("txtClass.Multiline")));
    this.txtClass.Name = "txtClass";
    this.txtClass.PasswordChar = ((char)(resources.GetObject("txtClass.PasswordChar")));
    this.txtClass.ReadOnly = true;
    this.txtClass.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("txtClass.RightToLeft"));
    this.txtClass.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("txtClass.ScrollBars"));
    this.txtClass.Size = (System.Drawing.Size)(resources.GetObject("txtClass.Size"));
    this.txtClass.TabIndex = ((int)(resources.GetObject("txtClass.TabIndex")));
    this.txtClass.Text = resources.GetString("txtClass.Text");
    this.txtClass.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtClass.TextAlign"));
    this.txtClass.Visible = ((bool)(resources.GetObject("txtClass.Visible")));
    this.txtClass.WordWrap = ((bool)(resources.GetObject("txtClass.WordWrap")));
    //
    // txtMethod
    this.txtMethod.AccessibleDescription = resources.GetString("txtMethod.AccessibleDescription");
    this.txtMethod.AccessibleName = resources.GetString("txtMethod.AccessibleName");
    this.txtMethod.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("txtMethod.Anchor"));
    this.txtMethod.AutoSize = ((bool)(resources.GetObject("txtMethod.AutoSize")));
    this.txtMethod.BackgroundImage = (System.Drawing.Image)(resources.GetObject("txtMethod.BackgroundImage"));
    this.txtMethod.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("txtMethod.Dock"));
    this.txtMethod.Enabled = ((bool)(resources.GetObject("txtMethod.Enabled")));
    this.txtMethod.Font = (System.Drawing.Font)(resources.GetObject("txtMethod.Font"));
    this.txtMethod.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("txtMethod.ImeMode"));
    this.txtMethod.Location = (System.Drawing.Point)(resources.GetObject("txtMethod.Location"));
    this.txtMethod.MaxLength = ((int)(resources.GetObject("txtMethod.MaxLength")));
    this.txtMethod.Multiline = ((bool)(resources.GetObject("txtMethod.Multiline")));
    this.txtMethod.Name = "txtMethod";
    this.txtMethod.PasswordChar = ((char)(resources.GetObject("txtMethod.PasswordChar")));
    this.txtMethod.ReadOnly = true;
    this.txtMethod.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("txtMethod.RightToLeft"));
    this.txtMethod.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("txtMethod.ScrollBars"));
    this.txtMethod.Size = (System.Drawing.Size)(resources.GetObject("txtMethod.Size"));
    this.txtMethod.TabIndex = ((int)(resources.GetObject("txtMethod.TabIndex")));
    this.txtMethod.Text = resources.GetString("txtMethod.Text");
    this.txtMethod.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtMethod.TextAlign"));
    this.txtMethod.Visible = ((bool)(resources.GetObject("txtMethod.Visible")));
    this.txtMethod.WordWrap = ((bool)(resources.GetObject("txtMethod.WordWrap")));
    //
    // lblMethod
    this.lblMethod.AccessibleDescription = resources.GetString("lblMethod.AccessibleDescription");
    this.lblMethod.AccessibleName = resources.GetString("lblMethod.AccessibleName");
    this.lblMethod.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMethod.Anchor"));
    this.lblMethod.AutoSize = ((bool)(resources.GetObject("lblMethod.AutoSize")));
    this.lblMethod.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("lblMethod.Dock"));
    this.lblMethod.Enabled = ((bool)(resources.GetObject("lblMethod.Enabled")));
    this.lblMethod.Font = (System.Drawing.Font)(resources.GetObject("lblMethod.Font"));
    this.lblMethod.Image = (System.Drawing.Image)(resources.GetObject("lblMethod.Image"));
    this.lblMethod.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lblMethod.ImageAlign"));
    this.lblMethod.ImageIndex = ((int)(resources.GetObject("lblMethod.ImageIndex")));
    this.lblMethod.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("lblMethod.ImeMode"));
    this.lblMethod.Location = (System.Drawing.Point)(resources.GetObject("lblMethod.Location"));
    this.lblMethod.Name = "lblMethod";
    this.lblMethod.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("lblMethod.RightToLeft"));
    this.lblMethod.Size = (System.Drawing.Size)(resources.GetObject("lblMethod.Size"));
    this.lblMethod.TabIndex = ((int)(resources.GetObject("lblMethod.TabIndex")));
    this.lblMethod.Text = resources.GetString("lblMethod.Text");
    this.lblMethod.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lblMethod.TextAlign"));
    this.lblMethod.Visible = ((bool)(resources.GetObject("lblMethod.Visible")));
    //
    // cbRefactorAncestors
    this.cbRefactorAncestors.AccessibleDescription = resources.GetString("cbRefactorAncestors.AccessibleDescription");
    this.cbRefactorAncestors.AccessibleName = resources.GetString("cbRefactorAncestors.AccessibleName");
    this.cbRefactorAncestors.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("cbRefactorAncestors.Anchor"));
    this.cbRefactorAncestors.Appearance = (System.Windows.Forms.Appearance)(resources.GetObject("cbRefactorAncestors.Appearance"));
    this.cbRefactorAncestors.BackgroundImage = (System.Drawing.Image)(resources.GetObject("cbRefactorAncestors.BackgroundImage"));
    this.cbRefactorAncestors.CheckAlign = (System.Drawing.ContentAlignment)(resources.GetObject("cbRefactorAncestors.CheckAlign"));
    this.cbRefactorAncestors.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("cbRefactorAncestors.Dock"));
    this.cbRefactorAncestors.Enabled = ((bool)(resources.GetObject("cbRefactorAncestors.Enabled")));
    this.cbRefactorAncestors.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("cbRefactorAncestors.FlatStyle"));
    this.cbRefactorAncestors.Font = (System.Drawing.Font)(resources.GetObject("cbRefactorAncestors.Font"));
    this.cbRefactorAncestors.Image = (System.Drawing.Image)(resources.GetObject("cbRefactorAncestors.Image"));
    this.cbRefactorAncestors.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("cbRefactorAncestors.ImageAlign"));
    this.cbRefactorAncestors.ImageIndex = ((int)(resources.GetObject("cbRefactorAncestors.ImageIndex")));
    this.cbRefactorAncestors.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("cbRefactorAncestors.ImeMode"));
    this.cbRefactorAncestors.Location = (System.Drawing.Point)(resources.GetObject("cbRefactorAncestors.Location"));
    this.cbRefactorAncestors.Name = "cbRefactorAncestors";
    this.cbRefactorAncestors.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("cbRefactorAncestors.RightToLeft"));
    this.cbRefactorAncestors.Size = (System.Drawing.Size)(resources.GetObject("cbRefactorAncestors.Size"));
    this.cbRefactorAncestors.TabIndex = ((int)(resources.GetObject("cbRefactorAncestors.TabIndex")));
    this.cbRefactorAncestors.Text = resources.GetString("cbRefactorAncestors.Text");
    this.cbRefactorAncestors.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("cbRefactorAncestors.TextAlign"));
    this.cbRefactorAncestors.Visible = ((bool)(resources.GetObject("cbRefactorAncestors.Visible")));
    this.cbRefactorAncestors.CheckedChanged += new System.EventHandler(this.cbRefactorUsages_CheckedChanged);
    //
    // btnAdd
    this.btnAdd.AccessibleDescription = resources.GetString("btnAdd.AccessibleDescription");
    this.btnAdd.AccessibleName = resources.GetString("btnAdd.AccessibleName");
    this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAdd.Anchor"));
    this.btnAdd.BackgroundImage = (System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage"));
    this.btnAdd.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("btnAdd.Dock"));
    this.btnAdd.Enabled = ((bool)(resources.GetObject("btnAdd.Enabled")));
    this.btnAdd.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("btnAdd.FlatStyle"));
    this.btnAdd.Font = (System.Drawing.Font)(resources.GetObject("btnAdd.Font"));
    this.btnAdd.Image = (System.Drawing.Image)(resources.GetObject("btnAdd.Image"));
    this.btnAdd.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("btnAdd.ImageAlign"));
    this.btnAdd.ImageIndex = ((int)(resources.GetObject("btnAdd.ImageIndex")));
    this.btnAdd.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("btnAdd.ImeMode"));
    this.btnAdd.Location = (System.Drawing.Point)(resources.GetObject("btnAdd.Location"));
    this.btnAdd.Name = "btnAdd";
    this.btnAdd.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("btnAdd.RightToLeft"));
    this.btnAdd.Size = (System.Drawing.Size)(resources.GetObject("btnAdd.Size"));
    this.btnAdd.TabIndex = ((int)(resources.GetObject("btnAdd.TabIndex")));
    this.btnAdd.Text = resources.GetString("btnAdd.Text");
    this.btnAdd.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("btnAdd.TextAlign"));
    this.btnAdd.Visible = ((bool)(resources.GetObject("btnAdd.Visible")));
    this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
    //
    // btnDelete
    this.btnDelete.AccessibleDescription = resources.GetString("btnRemove.AccessibleDescription");
    this.btnDelete.AccessibleName = resources.GetString("btnRemove.AccessibleName");
    this.btnDelete.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRemove.Anchor"));
    this.btnDelete.BackgroundImage = (System.Drawing.Image)(resources.GetObject("btnRemove.BackgroundImage"));
    this.btnDelete.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("btnRemove.Dock"));
    this.btnDelete.Enabled = ((bool)(resources.GetObject("btnRemove.Enabled")));
    this.btnDelete.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("btnRemove.FlatStyle"));
    this.btnDelete.Font = (System.Drawing.Font)(resources.GetObject("btnRemove.Font"));
    this.btnDelete.Image = (System.Drawing.Image)(resources.GetObject("btnRemove.Image"));
    this.btnDelete.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("btnRemove.ImageAlign"));
    this.btnDelete.ImageIndex = ((int)(resources.GetObject("btnRemove.ImageIndex")));
    this.btnDelete.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("btnRemove.ImeMode"));
    this.btnDelete.Location = (System.Drawing.Point)(resources.GetObject("btnRemove.Location"));
    this.btnDelete.Name = "btnRemove";
    this.btnDelete.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("btnRemove.RightToLeft"));
    this.btnDelete.Size = (System.Drawing.Size)(resources.GetObject("btnRemove.Size"));
    this.btnDelete.TabIndex = ((int)(resources.GetObject("btnRemove.TabIndex")));
    this.btnDelete.Text = resources.GetString("btnRemove.Text");
    this.btnDelete.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("btnRemove.TextAlign"));
    this.btnDelete.Visible = ((bool)(resources.GetObject("btnRemove.Visible")));
    this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
    //
    // btnUp
    this.btnUp.AccessibleDescription = resources.GetString("btnUp.AccessibleDescription");
    this.btnUp.AccessibleName = resources.GetString("btnUp.AccessibleName");
    this.btnUp.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("btnUp.Anchor"));
    this.btnUp.BackgroundImage = (System.Drawing.Image)(resources.GetObject("btnUp.BackgroundImage"));
    this.btnUp.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("btnUp.Dock"));
    this.btnUp.Enabled = ((bool)(resources.GetObject("btnUp.Enabled")));
    this.btnUp.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("btnUp.FlatStyle"));
    this.btnUp.Font = (System.Drawing.Font)(resources.GetObject("btnUp.Font"));
    this.btnUp.Image = (System.Drawing.Image)(resources.GetObject("btnUp.Image"));
    this.btnUp.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("btnUp.ImageAlign"));
    this.btnUp.ImageIndex = ((int)(resources.GetObject("btnUp.ImageIndex")));
    this.btnUp.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("btnUp.ImeMode"));
    this.btnUp.Location = (System.Drawing.Point)(resources.GetObject("btnUp.Location"));
    this.btnUp.Name = "btnUp";
    this.btnUp.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("btnUp.RightToLeft"));
    this.btnUp.Size = (System.Drawing.Size)(resources.GetObject("btnUp.Size"));
    this.btnUp.TabIndex = ((int)(resources.GetObject("btnUp.TabIndex")));
    this.btnUp.Text = resources.GetString("btnUp.Text");
    this.btnUp.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("btnUp.TextAlign"));
    this.btnUp.Visible = ((bool)(resources.GetObject("btnUp.Visible")));
    this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
    //
    // btnDown
    this.btnDown.AccessibleDescription = resources.GetString("btnDown.AccessibleDescription");
    this.btnDown.AccessibleName = resources.GetString("btnDown.AccessibleName");
    this.btnDown.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDown.Anchor"));
    this.btnDown.BackgroundImage = (System.Drawing.Image)(resources.GetObject("btnDown.BackgroundImage"));
    this.btnDown.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("btnDown.Dock"));
    this.btnDown.Enabled = ((bool)(resources.GetObject("btnDown.Enabled")));
    this.btnDown.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("btnDown.FlatStyle"));
    this.btnDown.Font = (System.Drawing.Font)(resources.GetObject("btnDown.Font"));
    this.btnDown.Image = (System.Drawing.Image)(resources.GetObject("btnDown.Image"));
    this.btnDown.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("btnDown.ImageAlign"));
    this.btnDown.ImageIndex = ((int)(resources.GetObject("btnDown.ImageIndex")));
    this.btnDown.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("btnDown.ImeMode"));
    this.btnDown.Location = (System.Drawing.Point)(resources.GetObject("btnDown.Location"));
    this.btnDown.Name = "btnDown";
    this.btnDown.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("btnDown.RightToLeft"));
    this.btnDown.Size = (System.Drawing.Size)(resources.GetObject("btnDown.Size"));
    this.btnDown.TabIndex = ((int)(resources.GetObject("btnDown.TabIndex")));
    this.btnDown.Text = resources.GetString("btnDown.Text");
    this.btnDown.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("btnDown.TextAlign"));
    this.btnDown.Visible = ((bool)(resources.GetObject("btnDown.Visible")));
    this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
    //
    // dgParameters
    this.dgParameters.AccessibleDescription = resources.GetString("dgParameters.AccessibleDescription");
    this.dgParameters.AccessibleName = resources.GetString("dgParameters.AccessibleName");
    this.dgParameters.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("dgParameters.Anchor"));
    this.dgParameters.BackgroundImage = (System.Drawing.Image)(resources.GetObject("dgParameters.BackgroundImage"));
    this.dgParameters.CaptionFont = (System.Drawing.Font)(resources.GetObject("dgParameters.CaptionFont"));
    this.dgParameters.CaptionText = resources.GetString("dgParameters.CaptionText");
    this.dgParameters.DataMember = "";
    this.dgParameters.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("dgParameters.Dock"));
    this.dgParameters.Enabled = ((bool)(resources.GetObject("dgParameters.Enabled")));
    this.dgParameters.Font = (System.Drawing.Font)(resources.GetObject("dgParameters.Font"));
    this.dgParameters.HeaderForeColor = System.Drawing.SystemColors.ControlText;
    this.dgParameters.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("dgParameters.ImeMode"));
    this.dgParameters.Location = (System.Drawing.Point)(resources.GetObject("dgParameters.Location"));
    this.dgParameters.Name = "dgParameters";
    this.dgParameters.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("dgParameters.RightToLeft"));
    this.dgParameters.Size = (System.Drawing.Size)(resources.GetObject("dgParameters.Size"));
    this.dgParameters.TabIndex = ((int)(resources.GetObject("dgParameters.TabIndex")));
    this.dgParameters.Visible = ((bool)(resources.GetObject("dgParameters.Visible")));
    //
    // panel1
    this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
    this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
    this.panel1.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor"));
    this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
    this.panel1.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin"));
    this.panel1.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize"));
    this.panel1.BackgroundImage = (System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage"));
    this.panel1.Controls.Add(this.dgParameters);
    this.panel1.Controls.Add(this.btnAdd);
    this.panel1.Controls.Add(this.btnDelete);
    this.panel1.Controls.Add(this.btnUp);
    this.panel1.Controls.Add(this.btnDown);
    this.panel1.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock"));
    this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
    this.panel1.Font = (System.Drawing.Font)(resources.GetObject("panel1.Font"));
    this.panel1.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode"));
    this.panel1.Location = (System.Drawing.Point)(resources.GetObject("panel1.Location"));
    this.panel1.Name = "panel1";
    this.panel1.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft"));
    this.panel1.Size = (System.Drawing.Size)(resources.GetObject("panel1.Size"));
    this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
    this.panel1.Text = resources.GetString("panel1.Text");
    this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
    //
    // ChangeSignatureDialog
    this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
    this.AccessibleName = resources.GetString("$this.AccessibleName");
    this.AutoScaleBaseSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize"));
    this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
    this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
    this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
    this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
    this.ClientSize = (System.Drawing.Size)(resources.GetObject("$this.ClientSize"));
    this.Controls.Add(this.cbRefactorAncestors);
    this.Controls.Add(this.txtMethod);
    this.Controls.Add(this.lblMethod);
    this.Controls.Add(this.txtClass);
    this.Controls.Add(this.lblClass);
    this.Controls.Add(this.panel1);
    this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
    this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
    this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
    this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
    this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
    this.MaximumSize = (System.Drawing.Size)(resources.GetObject("$this.MaximumSize"));
    this.MinimumSize = (System.Drawing.Size)(resources.GetObject("$this.MinimumSize"));
    this.Name = "ChangeSignatureDialog";
    this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
    this.StartPosition = (System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition"));
    this.Text = resources.GetString("$this.Text");
    this.Controls.SetChildIndex(this.panel1, 0);
    this.Controls.SetChildIndex(this.cbPreview, 0);
    this.Controls.SetChildIndex(this.lblClass, 0);
    this.Controls.SetChildIndex(this.txtClass, 0);
    this.Controls.SetChildIndex(this.lblMethod, 0);
    this.Controls.SetChildIndex(this.txtMethod, 0);
    this.Controls.SetChildIndex(this.cbRefactorAncestors, 0);
    this.Controls.SetChildIndex(this.btnOk, 0);
    this.Controls.SetChildIndex(this.btnCancel, 0);
    this.Controls.SetChildIndex(this.btnHelp, 0);
    ((System.ComponentModel.ISupportInitialize)(this.dgParameters)).EndInit();
    this.panel1.ResumeLayout(false);
    this.ResumeLayout(false);
  }
  #endregion
  // --------------------------------------------------------------------------
  // Data column and style for the grid
  // --------------------------------------------------------------------------
  class TextColumn : DataGridTextBoxColumn {
    /// <summary>
    /// Grid data source; cached by SetDataGridInColumn and, if still null, looked up again from
    /// _grid on the first Edit.
    /// </summary>
    System.Data.DataView _view;
    System.Windows.Forms.DataGrid _grid;

    /// <summary>
    /// The same set the dialog edits, read to decide whether a row may be edited.
    /// </summary>
    com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet _params;
    /// <summary>
    /// When true, editing is limited to rows whose parameter reports an old order of -1.
    /// </summary>
    bool _restrict;

    public TextColumn(com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters.ParamInfoSet infoSet, bool restrict) {
      _params = infoSet;
      _restrict = restrict;
    }

    /// <summary>
    /// For restricted columns, rowNum is mapped through the view to its DataRow and through $number
    /// to the set entry. The editor opens only when that entry's getOldOrder() is -1; otherwise the
    /// call ends here and the cell stays uneditable for that row.
    /// </summary>
    protected override void Edit(CurrencyManager source, int rowNum,
                                 Rectangle bounds, bool readOnly,
                                 string instantText, bool cellIsVisible) {
      if (_restrict) {
        if (_view == null) _view = _grid.DataSource as DataView;
        DataRow row = _view[rowNum].Row;
        // $number is always set as an int by FillGridWithData, so the unboxing cast holds for
        // displayed rows.
        int pos = (int) row["$number"];
        if (_params.get(pos).getOldOrder() == -1) {
          base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
        }
      } else {
        base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
      }
    }

    protected override void SetDataGridInColumn(DataGrid dg)
    {
      // The style is added before InitializeGrid sets DataSource, so this can still be null; Edit
      // fills it in later.
      _view = dg.DataSource as DataView;
      _grid = dg;
      base.SetDataGridInColumn(dg);
    }
  }
  }//end class ChangeSignatureDialog
}//end package Elrevia.Together.Refactoring.Plugins.UI;
