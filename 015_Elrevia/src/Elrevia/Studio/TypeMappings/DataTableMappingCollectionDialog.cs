/*
 * Lets a designer user edit the table mappings of a data adapter: for each source table in the
 * adapter's schema, which DataSet table it maps to and which source columns map to which DataSet
 * columns. The constructor clones the incoming collection as a snapshot and builds the form. Init
 * then loads the adapter's source schema, fills the source table list and selects the first entry,
 * and ItemTable finds or creates that table's mapping and fills a two-column grid from it. Edits
 * go straight into the live collection: switching source tables or pressing OK writes the grid
 * back through saveChanges, while Cancel copies the snapshot back when hasChanges is set. An
 * optional DataSet, chosen with the checkbox, supplies table and column names for the drop-downs,
 * and its name is stored on the adapter's designer on OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;

namespace Elrevia.Studio.TypeMappings
{
        /// <summary>
        /// Dialog to edit the DataTableMappings of a DataAdapter.
        /// </summary>
        internal sealed class DataTableMappingCollectionDialog : DesignerBaseDialog
		{
			#region Private properties for visual controls.

			private System.Windows.Forms.Button okButton = null;
			private System.Windows.Forms.Button cancelButton = null;


			private System.Windows.Forms.Button resetButton = null;
			private System.Windows.Forms.Button deleteButton = null;

            /// <summary>
            /// When checked, the DataSet table name is picked in myTableCombo from the chosen
            /// DataSet's tables; when clear, it is typed into dataSetTableText. saveChanges reads
            /// whichever of the two editors the check state selects.
            /// </summary>
            private System.Windows.Forms.CheckBox useDataSetCheck = null;

            /// <summary>
            /// Editable list of DataSet table names. Its text is written to the active mapping on
            /// every change through OnMyTableChanged, and UpdateBoldState makes its font bold when
            /// the text matches a listed name.
            /// </summary>
            private System.Windows.Forms.ComboBox myTableCombo= null;
			/// <summary>
			/// Lists the table names of the source schema. Selecting one saves the grid into the
			/// current mapping and loads the chosen table's mapping.
			/// </summary>
			private System.Windows.Forms.ComboBox sourceTableCombo = null;

            private DataSetComboBox dataSetCombo = null;

            private Label dataSetLabel = null;
            private Label descriptionLabel = null;
            private Label dataSetTableLabel = null;
            private Label sourceTableLabel = null;
            private Label gridLabel= null;

            /// <summary>
            /// Free-text DataSet table name, shown instead of myTableCombo while useDataSetCheck is
            /// clear. Whenever the check is toggled, its text is the value copied into the combo.
            /// </summary>
            private TextBox dataSetTableText;

            private DesignerDropdownDataGrid grid = null;

            private Button helpButton;

			#endregion

			#region private properties

			/// <summary>
			/// Whether a matching DataSet table name may be shown bold. InitializeComponent
			/// replaces the constructor's true with the boldness of myTableCombo's font as read
			/// from the resources.
			/// </summary>
			bool boldState = false;

			/// <summary>Are changes made to the Mappings?</summary>
			private bool hasChanges = false;

			/// <summary>
			/// Resource texts used as the grid's DataColumn names, as its header texts, and as the
			/// keys saveChanges reads cells by. The two must differ, because a DataTable cannot
			/// hold two columns with the same name.
			/// </summary>
			static private string DataSetColumnsText;
			static private string SourceColumnsText;

			private string[] gridColumnList;

            /// <summary>
            /// Tables of the adapter's source schema, filled by Init. Until then it is empty, so
            /// FindTable and ItemTable find nothing.
            /// </summary>
            private DataTable[] SourceSchema;
            /// <summary>
            /// Instance of the DataSet chosen in dataSetCombo. It is null while no DataSet is used
            /// or when the chosen one could not be created, and it supplies the table and column
            /// names for the DataSet drop-downs.
            /// </summary>
            private DataSet MyTablesDataSet;
            /// <summary>
            /// Backing table of the grid: two string columns, with one row per column mapping of
            /// the active table mapping.
            /// </summary>
            private DataTable gridTable;

            /// <summary>
            /// Drop-down column styles of the grid. OnMyTableChanged fills the DataSet column's
            /// choices, and OnCreateTableMapping fills the source column's choices.
            /// </summary>
            private ComboColumn dataSetColumnCombo = null;
            private ComboColumn sourceColumnCombo = null;

			/// <summary>
			/// designerTableMappings is the caller's collection and is edited in place.
			/// currentTableMappings is a clone taken in the constructor, and MakeChanges copies it
			/// back when the dialog is cancelled.
			/// </summary>
			private ITableMappingCollection designerTableMappings, currentTableMappings;

            /// <summary>
            /// Set only by Init. The reset of default mappings and the AssociatedDataSetName
            /// property both go through this adapter or its designer.
            /// </summary>
            private IDataAdapter designerDataAdapter;

			/// <summary>
			/// The element of designerTableMappings for the selected source table, set by
			/// ItemTable. OnMyTableChanged dereferences it without a null check, so it must be set
			/// before myTableCombo's change handlers fire.
			/// </summary>
			private ITableMapping activeTableMapping = null;

            /// <summary>
            /// Receives the component-changing and component-changed notifications raised around
            /// the save on OK.
            /// </summary>
            ITypeDescriptorContext _context = null;

            /// <summary>
            /// Created only when the collection starts empty. It defers the load of default
            /// mappings until the dialog is running.
            /// </summary>
            System.Windows.Forms.Timer myLoadTimer;
			#endregion

			#region constructors

			/// <summary>
			/// Runs before any instance exists, so initializeGrid can already name its columns with
			/// these texts.
			/// </summary>
			static DataTableMappingCollectionDialog()
			{
				// Load some string constants from the resource file
				SourceColumnsText = RM.GetString( "TMD_SourceColumns" );
                DataSetColumnsText = RM.GetString("TMD_DataSetColumns");
			}

			/// <summary>
			/// Order matters here. The snapshot is cloned from tableMappings before the form is
			/// built, and InitializeComponent ends by checking the count of that same collection to
			/// decide whether default mappings must be scheduled. Init(adapter) must still be
			/// called afterwards to load the source schema and to set the adapter that the reset
			/// needs.
			/// </summary>
			public DataTableMappingCollectionDialog(ITypeDescriptorContext context, ITableMappingCollection tableMappings, IServiceProvider serviceProvider)
                : base(serviceProvider)
			{
                // Empty rather than null, so FindTable can loop over it safely before Init has
                // filled it.
                SourceSchema = new DataTable[]{};
				currentTableMappings = null;
				activeTableMapping = null;

                this.hasChanges = false;
                this.boldState = true;

                this._context = context;

                this.designerTableMappings = tableMappings;

                // Takes the snapshot before anything can edit designerTableMappings.
                // currentTableMappings holds cloned mapping objects, not references to the live
                // ones.
                Clone(tableMappings);
                this.InitializeComponent();
            }

            #endregion

            #region InitializeDialog

            /// <summary>
            /// Builds every control first, then binds the grid to gridTable and wires the handlers.
            /// The two combos are cleared before their handlers are attached, so clearing them
            /// raises nothing in this class. ScheduleDefaultMappings comes last, because it looks
            /// at the mapping count and sets the cancel button.
            /// </summary>
            private void InitializeComponent()
            {
                this.initializeLists();

                this.grid.DataSource = this.gridTable;
                this.grid.EndInit();

                this.boldState = myTableCombo.Font.Bold;

                this.UpdateBoldState();

                this.HelpKeyword = "hc_DADONETTableMappings";

                this.sourceTableCombo.Items.Clear();
                this.myTableCombo.Items.Clear();
                this.useDataSetCheck.CheckedChanged += new EventHandler(this.onUserDataSetChecked);
                this.dataSetCombo.DataSetNameChanged += new EventHandler(this.datasetChanged);
                this.sourceTableCombo.SelectedIndexChanged += new EventHandler(this.sourceTableComboSelectedIndexChanged);
                this.myTableCombo.SelectedIndexChanged += new EventHandler(this.OnMyTableChanged);
                this.myTableCombo.TextChanged += new EventHandler(this.OnMyTableChanged);
                this.myTableCombo.GotFocus += new EventHandler(this.myTableCombo_GotFocus);
                this.myTableCombo.LostFocus += new EventHandler(this.myTableCombo_LostFocus);

                deleteButton.Click += new EventHandler(this.deleteButtonPress);
                resetButton.Click += new EventHandler(this.resetButtonPress);
                okButton.Click += new EventHandler(this.okButtonPress);
                cancelButton.Click += new EventHandler(this.cancelButtonPress);
                helpButton.Click += new EventHandler(this.helpButtonPress);

                this.ScheduleDefaultMappings();
            }

            /// <summary>
            /// Creates gridTable and the table style that shows it as two drop-down columns. It is
            /// called from initializeLists after the grid exists, and before InitializeComponent
            /// sets the grid's DataSource.
            /// </summary>
            private void initializeGrid()
            {
                // This BeginInit is balanced by EndInit calls made later in initializeLists and in
                // InitializeComponent, after the style and the data source are in place.
                this.grid.BeginInit();

                // The table name must equal tableStyle.MappingName below, or the DataGrid will not
                // apply the style to this table.
                this.gridTable = new System.Data.DataTable("TableMapping");

                System.Data.DataColumn sourceCol = new System.Data.DataColumn(SourceColumnsText, typeof(string));
                System.Data.DataColumn myCol = new System.Data.DataColumn(DataSetColumnsText, typeof(string));

                this.gridTable.Columns.Add(sourceCol);
                this.gridTable.Columns.Add(myCol);

                // New rows get empty strings instead of DBNull. This keeps the (string) casts in
                // saveChanges from failing on rows the user added without filling both cells.
                sourceCol.DefaultValue = string.Empty;
                myCol.DefaultValue = string.Empty;

                System.Windows.Forms.DataGridTableStyle tableStyle = new System.Windows.Forms.DataGridTableStyle(false);
                tableStyle.MappingName = "TableMapping";
                tableStyle.ColumnHeadersVisible = true;
                tableStyle.RowHeadersVisible = true;
                // Sorting stays off, both here and on the grid, so a grid row index equals the
                // gridTable.Rows index that deleteButtonPress removes by.
                tableStyle.AllowSorting = false;

                System.Windows.Forms.DataGridColumnStyle[] columns = new System.Windows.Forms.DataGridColumnStyle[2];

                // The choices of this column are the source schema's column names, set later by
                // OnCreateTableMapping for each loaded table.
                this.sourceColumnCombo = new ComboColumn(this.grid, 0);
                this.sourceColumnCombo.AllowTextEditing = true;
                columns[0] = this.sourceColumnCombo;

                // A column style binds to the DataColumn whose name equals its MappingName, so
                // both the MappingName and the header use the resource text.
                columns[0].MappingName = sourceCol.ColumnName;
                columns[0].HeaderText = sourceCol.ColumnName;

                // The choices of this column come from OnMyTableChanged: the columns of the chosen
                // DataSet table, or only an empty entry when there is none.
                this.dataSetColumnCombo = new ComboColumn(this.grid, 1);
                this.dataSetColumnCombo.AllowTextEditing = true;
                this.dataSetColumnCombo.BoldWhenMatching = true;
                columns[1] = this.dataSetColumnCombo;

                columns[1].MappingName = myCol.ColumnName;
                columns[1].HeaderText = myCol.ColumnName;

                tableStyle.GridColumnStyles.Clear();
                tableStyle.GridColumnStyles.AddRange(columns);

                grid.CaptionVisible = false;

                grid.TableStyles.Add(tableStyle);
            }

			/// <summary>
			/// Instantiate UI components, set their properties, and add them to the container.
			/// </summary>
			private void initializeLists()
			{
                // Created before the resource block below, so that block can also read this
                // control's layout from the resources.
                dataSetCombo = new DataSetComboBox(ServiceProvider, true);

                dataSetCombo.NoDataSetDescription = RM.GetString("TMD_NoDataSet");
                dataSetCombo.ListAllDataSets = true;
                // Enabled is read again from the resources further down. After that,
                // onUserDataSetChecked switches it together with the checkbox.
                dataSetCombo.Enabled = false;

                this.grid = new DesignerDropdownDataGrid();
                // Must run after the grid object exists and before the resource block, which then
                // sets the layout of the grid that this call configured.
                this.initializeGrid();


                // The layout, texts and accessibility values of each control are read from this
                // class's resources, under keys of the form controlName.Property.
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataTableMappingCollectionDialog));
                this.dataSetLabel = new System.Windows.Forms.Label();
                this.cancelButton = new System.Windows.Forms.Button();
                this.okButton = new System.Windows.Forms.Button();
                this.myTableCombo = new System.Windows.Forms.ComboBox();
                this.dataSetTableText = new System.Windows.Forms.TextBox();
                this.dataSetTableLabel = new System.Windows.Forms.Label();
                this.sourceTableLabel = new System.Windows.Forms.Label();
                this.sourceTableCombo = new System.Windows.Forms.ComboBox();
                this.descriptionLabel = new System.Windows.Forms.Label();
                this.useDataSetCheck = new System.Windows.Forms.CheckBox();
                this.deleteButton = new System.Windows.Forms.Button();
                this.helpButton = new System.Windows.Forms.Button();
                this.gridLabel = new System.Windows.Forms.Label();
                this.resetButton = new System.Windows.Forms.Button();
                this.grid.SuspendLayout();
                this.SuspendLayout();
                // 
                // dataSetCombo
                // 
                this.dataSetCombo.AccessibleDescription = resources.GetString("dataSetCombo.AccessibleDescription");
                this.dataSetCombo.AccessibleName = resources.GetString("dataSetCombo.AccessibleName");
                this.dataSetCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataSetCombo.Anchor")));
                this.dataSetCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataSetCombo.BackgroundImage")));
                this.dataSetCombo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataSetCombo.Dock")));
                this.dataSetCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                this.dataSetCombo.DropDownWidth = 232;
                this.dataSetCombo.Enabled = ((bool)(resources.GetObject("dataSetCombo.Enabled")));
                this.dataSetCombo.Font = ((System.Drawing.Font)(resources.GetObject("dataSetCombo.Font")));
                this.dataSetCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataSetCombo.ImeMode")));
                this.dataSetCombo.IntegralHeight = ((bool)(resources.GetObject("dataSetCombo.IntegralHeight")));
                this.dataSetCombo.ItemHeight = ((int)(resources.GetObject("dataSetCombo.ItemHeight")));
                this.dataSetCombo.Location = ((System.Drawing.Point)(resources.GetObject("dataSetCombo.Location")));
                this.dataSetCombo.MaxDropDownItems = ((int)(resources.GetObject("dataSetCombo.MaxDropDownItems")));
                this.dataSetCombo.MaxLength = ((int)(resources.GetObject("dataSetCombo.MaxLength")));
                this.dataSetCombo.Name = "dataSetCombo";
                this.dataSetCombo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataSetCombo.RightToLeft")));
                this.dataSetCombo.Size = ((System.Drawing.Size)(resources.GetObject("dataSetCombo.Size")));
                this.dataSetCombo.TabIndex = ((int)(resources.GetObject("dataSetCombo.TabIndex")));
                this.dataSetCombo.Text = resources.GetString("dataSetCombo.Text");
                this.dataSetCombo.Visible = ((bool)(resources.GetObject("dataSetCombo.Visible")));
                // 
                // grid
                // 
                this.grid.AccessibleDescription = resources.GetString("grid.AccessibleDescription");
                this.grid.AccessibleName = resources.GetString("grid.AccessibleName");
                this.grid.AllowSorting = false;
                this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grid.Anchor")));
                this.grid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grid.BackgroundImage")));
                this.grid.CaptionFont = ((System.Drawing.Font)(resources.GetObject("grid.CaptionFont")));
                this.grid.CaptionText = resources.GetString("grid.CaptionText");
                this.grid.DataMember = "";
                this.grid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grid.Dock")));
                this.grid.Enabled = ((bool)(resources.GetObject("grid.Enabled")));
                this.grid.Font = ((System.Drawing.Font)(resources.GetObject("grid.Font")));
                this.grid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
                this.grid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grid.ImeMode")));
                this.grid.Location = ((System.Drawing.Point)(resources.GetObject("grid.Location")));
                this.grid.Name = "grid";
                this.grid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grid.RightToLeft")));
                this.grid.Size = ((System.Drawing.Size)(resources.GetObject("grid.Size")));
                this.grid.TabIndex = ((int)(resources.GetObject("grid.TabIndex")));
                this.grid.Visible = ((bool)(resources.GetObject("grid.Visible")));
                // 
                // dataSetLabel
                // 
                this.dataSetLabel.AccessibleDescription = resources.GetString("dataSetLabel.AccessibleDescription");
                this.dataSetLabel.AccessibleName = resources.GetString("dataSetLabel.AccessibleName");
                this.dataSetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataSetLabel.Anchor")));
                this.dataSetLabel.AutoSize = ((bool)(resources.GetObject("dataSetLabel.AutoSize")));
                this.dataSetLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataSetLabel.Dock")));
                this.dataSetLabel.Enabled = ((bool)(resources.GetObject("dataSetLabel.Enabled")));
                this.dataSetLabel.Font = ((System.Drawing.Font)(resources.GetObject("dataSetLabel.Font")));
                this.dataSetLabel.Image = ((System.Drawing.Image)(resources.GetObject("dataSetLabel.Image")));
                this.dataSetLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dataSetLabel.ImageAlign")));
                this.dataSetLabel.ImageIndex = ((int)(resources.GetObject("dataSetLabel.ImageIndex")));
                this.dataSetLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataSetLabel.ImeMode")));
                this.dataSetLabel.Location = ((System.Drawing.Point)(resources.GetObject("dataSetLabel.Location")));
                this.dataSetLabel.Name = "dataSetLabel";
                this.dataSetLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataSetLabel.RightToLeft")));
                this.dataSetLabel.Size = ((System.Drawing.Size)(resources.GetObject("dataSetLabel.Size")));
                this.dataSetLabel.TabIndex = ((int)(resources.GetObject("dataSetLabel.TabIndex")));
                this.dataSetLabel.Text = resources.GetString("dataSetLabel.Text");
                this.dataSetLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dataSetLabel.TextAlign")));
                this.dataSetLabel.Visible = ((bool)(resources.GetObject("dataSetLabel.Visible")));
                // 
                // cancelButton
                // 
                this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
                this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
                this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
                this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
                this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
                this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
                this.cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
                this.cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
                this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
                this.cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
                this.cancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
                this.cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
                this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
                this.cancelButton.Name = "cancelButton";
                this.cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
                this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
                this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
                this.cancelButton.Text = resources.GetString("cancelButton.Text");
                this.cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
                this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
                // 
                // okButton
                // 
                this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
                this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
                this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okButton.Anchor")));
                this.okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
                this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okButton.Dock")));
                this.okButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
                this.okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("okButton.FlatStyle")));
                this.okButton.Font = ((System.Drawing.Font)(resources.GetObject("okButton.Font")));
                this.okButton.Image = ((System.Drawing.Image)(resources.GetObject("okButton.Image")));
                this.okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.ImageAlign")));
                this.okButton.ImageIndex = ((int)(resources.GetObject("okButton.ImageIndex")));
                this.okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okButton.ImeMode")));
                this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
                this.okButton.Name = "okButton";
                this.okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okButton.RightToLeft")));
                this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
                this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
                this.okButton.Text = resources.GetString("okButton.Text");
                this.okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.TextAlign")));
                this.okButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
                // 
                // myTableCombo
                // 
                this.myTableCombo.AccessibleDescription = resources.GetString("dataSetTableCombo.AccessibleDescription");
                // The resource keys and the control Name for myTableCombo use dataSetTableCombo,
                // so renaming the field leaves these keys unchanged.
                this.myTableCombo.AccessibleName = resources.GetString("dataSetTableCombo.AccessibleName");
                this.myTableCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataSetTableCombo.Anchor")));
                this.myTableCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataSetTableCombo.BackgroundImage")));
                this.myTableCombo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataSetTableCombo.Dock")));
                this.myTableCombo.DropDownWidth = 152;
                this.myTableCombo.Enabled = ((bool)(resources.GetObject("dataSetTableCombo.Enabled")));
                this.myTableCombo.Font = ((System.Drawing.Font)(resources.GetObject("dataSetTableCombo.Font")));
                this.myTableCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataSetTableCombo.ImeMode")));
                this.myTableCombo.IntegralHeight = ((bool)(resources.GetObject("dataSetTableCombo.IntegralHeight")));
                this.myTableCombo.ItemHeight = ((int)(resources.GetObject("dataSetTableCombo.ItemHeight")));
                this.myTableCombo.Location = ((System.Drawing.Point)(resources.GetObject("dataSetTableCombo.Location")));
                this.myTableCombo.MaxDropDownItems = ((int)(resources.GetObject("dataSetTableCombo.MaxDropDownItems")));
                this.myTableCombo.MaxLength = ((int)(resources.GetObject("dataSetTableCombo.MaxLength")));
                this.myTableCombo.Name = "dataSetTableCombo";
                this.myTableCombo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataSetTableCombo.RightToLeft")));
                this.myTableCombo.Size = ((System.Drawing.Size)(resources.GetObject("dataSetTableCombo.Size")));
                this.myTableCombo.TabIndex = ((int)(resources.GetObject("dataSetTableCombo.TabIndex")));
                this.myTableCombo.Text = resources.GetString("dataSetTableCombo.Text");
                this.myTableCombo.Visible = ((bool)(resources.GetObject("dataSetTableCombo.Visible")));
                // 
                // dataSetTableText
                // 
                this.dataSetTableText.AccessibleDescription = resources.GetString("dataSetTableText.AccessibleDescription");
                this.dataSetTableText.AccessibleName = resources.GetString("dataSetTableText.AccessibleName");
                this.dataSetTableText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataSetTableText.Anchor")));
                this.dataSetTableText.AutoSize = ((bool)(resources.GetObject("dataSetTableText.AutoSize")));
                this.dataSetTableText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataSetTableText.BackgroundImage")));
                this.dataSetTableText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataSetTableText.Dock")));
                this.dataSetTableText.Enabled = ((bool)(resources.GetObject("dataSetTableText.Enabled")));
                this.dataSetTableText.Font = ((System.Drawing.Font)(resources.GetObject("dataSetTableText.Font")));
                this.dataSetTableText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataSetTableText.ImeMode")));
                this.dataSetTableText.Location = ((System.Drawing.Point)(resources.GetObject("dataSetTableText.Location")));
                this.dataSetTableText.MaxLength = ((int)(resources.GetObject("dataSetTableText.MaxLength")));
                this.dataSetTableText.Multiline = ((bool)(resources.GetObject("dataSetTableText.Multiline")));
                this.dataSetTableText.Name = "dataSetTableText";
                this.dataSetTableText.PasswordChar = ((char)(resources.GetObject("dataSetTableText.PasswordChar")));
                this.dataSetTableText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataSetTableText.RightToLeft")));
                this.dataSetTableText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("dataSetTableText.ScrollBars")));
                this.dataSetTableText.Size = ((System.Drawing.Size)(resources.GetObject("dataSetTableText.Size")));
                this.dataSetTableText.TabIndex = ((int)(resources.GetObject("dataSetTableText.TabIndex")));
                this.dataSetTableText.Text = resources.GetString("dataSetTableText.Text");
                this.dataSetTableText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("dataSetTableText.TextAlign")));
                this.dataSetTableText.Visible = ((bool)(resources.GetObject("dataSetTableText.Visible")));
                this.dataSetTableText.WordWrap = ((bool)(resources.GetObject("dataSetTableText.WordWrap")));
                // 
                // dataSetTableLabel
                // 
                this.dataSetTableLabel.AccessibleDescription = resources.GetString("dataSetTableLabel.AccessibleDescription");
                this.dataSetTableLabel.AccessibleName = resources.GetString("dataSetTableLabel.AccessibleName");
                this.dataSetTableLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataSetTableLabel.Anchor")));
                this.dataSetTableLabel.AutoSize = ((bool)(resources.GetObject("dataSetTableLabel.AutoSize")));
                this.dataSetTableLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataSetTableLabel.Dock")));
                this.dataSetTableLabel.Enabled = ((bool)(resources.GetObject("dataSetTableLabel.Enabled")));
                this.dataSetTableLabel.Font = ((System.Drawing.Font)(resources.GetObject("dataSetTableLabel.Font")));
                this.dataSetTableLabel.Image = ((System.Drawing.Image)(resources.GetObject("dataSetTableLabel.Image")));
                this.dataSetTableLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dataSetTableLabel.ImageAlign")));
                this.dataSetTableLabel.ImageIndex = ((int)(resources.GetObject("dataSetTableLabel.ImageIndex")));
                this.dataSetTableLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataSetTableLabel.ImeMode")));
                this.dataSetTableLabel.Location = ((System.Drawing.Point)(resources.GetObject("dataSetTableLabel.Location")));
                this.dataSetTableLabel.Name = "dataSetTableLabel";
                this.dataSetTableLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataSetTableLabel.RightToLeft")));
                this.dataSetTableLabel.Size = ((System.Drawing.Size)(resources.GetObject("dataSetTableLabel.Size")));
                this.dataSetTableLabel.TabIndex = ((int)(resources.GetObject("dataSetTableLabel.TabIndex")));
                this.dataSetTableLabel.Text = resources.GetString("dataSetTableLabel.Text");
                this.dataSetTableLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dataSetTableLabel.TextAlign")));
                this.dataSetTableLabel.Visible = ((bool)(resources.GetObject("dataSetTableLabel.Visible")));
                // 
                // sourceTableLabel
                // 
                this.sourceTableLabel.AccessibleDescription = resources.GetString("sourceTableLabel.AccessibleDescription");
                this.sourceTableLabel.AccessibleName = resources.GetString("sourceTableLabel.AccessibleName");
                this.sourceTableLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sourceTableLabel.Anchor")));
                this.sourceTableLabel.AutoSize = ((bool)(resources.GetObject("sourceTableLabel.AutoSize")));
                this.sourceTableLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sourceTableLabel.Dock")));
                this.sourceTableLabel.Enabled = ((bool)(resources.GetObject("sourceTableLabel.Enabled")));
                this.sourceTableLabel.Font = ((System.Drawing.Font)(resources.GetObject("sourceTableLabel.Font")));
                this.sourceTableLabel.Image = ((System.Drawing.Image)(resources.GetObject("sourceTableLabel.Image")));
                this.sourceTableLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sourceTableLabel.ImageAlign")));
                this.sourceTableLabel.ImageIndex = ((int)(resources.GetObject("sourceTableLabel.ImageIndex")));
                this.sourceTableLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sourceTableLabel.ImeMode")));
                this.sourceTableLabel.Location = ((System.Drawing.Point)(resources.GetObject("sourceTableLabel.Location")));
                this.sourceTableLabel.Name = "sourceTableLabel";
                this.sourceTableLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sourceTableLabel.RightToLeft")));
                this.sourceTableLabel.Size = ((System.Drawing.Size)(resources.GetObject("sourceTableLabel.Size")));
                this.sourceTableLabel.TabIndex = ((int)(resources.GetObject("sourceTableLabel.TabIndex")));
                this.sourceTableLabel.Text = resources.GetString("sourceTableLabel.Text");
                this.sourceTableLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sourceTableLabel.TextAlign")));
                this.sourceTableLabel.Visible = ((bool)(resources.GetObject("sourceTableLabel.Visible")));
                // 
                // sourceTableCombo
                // 
                this.sourceTableCombo.AccessibleDescription = resources.GetString("sourceTableCombo.AccessibleDescription");
                this.sourceTableCombo.AccessibleName = resources.GetString("sourceTableCombo.AccessibleName");
                this.sourceTableCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sourceTableCombo.Anchor")));
                this.sourceTableCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sourceTableCombo.BackgroundImage")));
                this.sourceTableCombo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sourceTableCombo.Dock")));
                // DropDownList means the user can only pick a listed source table name and cannot
                // type one.
                this.sourceTableCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.sourceTableCombo.DropDownWidth = 152;
                this.sourceTableCombo.Enabled = ((bool)(resources.GetObject("sourceTableCombo.Enabled")));
                this.sourceTableCombo.Font = ((System.Drawing.Font)(resources.GetObject("sourceTableCombo.Font")));
                this.sourceTableCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sourceTableCombo.ImeMode")));
                this.sourceTableCombo.IntegralHeight = ((bool)(resources.GetObject("sourceTableCombo.IntegralHeight")));
                this.sourceTableCombo.ItemHeight = ((int)(resources.GetObject("sourceTableCombo.ItemHeight")));
                this.sourceTableCombo.Location = ((System.Drawing.Point)(resources.GetObject("sourceTableCombo.Location")));
                this.sourceTableCombo.MaxDropDownItems = ((int)(resources.GetObject("sourceTableCombo.MaxDropDownItems")));
                this.sourceTableCombo.MaxLength = ((int)(resources.GetObject("sourceTableCombo.MaxLength")));
                this.sourceTableCombo.Name = "sourceTableCombo";
                this.sourceTableCombo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sourceTableCombo.RightToLeft")));
                this.sourceTableCombo.Size = ((System.Drawing.Size)(resources.GetObject("sourceTableCombo.Size")));
                this.sourceTableCombo.TabIndex = ((int)(resources.GetObject("sourceTableCombo.TabIndex")));
                this.sourceTableCombo.Text = resources.GetString("sourceTableCombo.Text");
                this.sourceTableCombo.Visible = ((bool)(resources.GetObject("sourceTableCombo.Visible")));
                // 
                // descriptionLabel
                // 
                this.descriptionLabel.AccessibleDescription = resources.GetString("descriptionLabel.AccessibleDescription");
                this.descriptionLabel.AccessibleName = resources.GetString("descriptionLabel.AccessibleName");
                this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionLabel.Anchor")));
                this.descriptionLabel.AutoSize = ((bool)(resources.GetObject("descriptionLabel.AutoSize")));
                this.descriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionLabel.Dock")));
                this.descriptionLabel.Enabled = ((bool)(resources.GetObject("descriptionLabel.Enabled")));
                this.descriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Font")));
                this.descriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("descriptionLabel.Image")));
                this.descriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.ImageAlign")));
                this.descriptionLabel.ImageIndex = ((int)(resources.GetObject("descriptionLabel.ImageIndex")));
                this.descriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("descriptionLabel.ImeMode")));
                this.descriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("descriptionLabel.Location")));
                this.descriptionLabel.Name = "descriptionLabel";
                this.descriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("descriptionLabel.RightToLeft")));
                this.descriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("descriptionLabel.Size")));
                this.descriptionLabel.TabIndex = ((int)(resources.GetObject("descriptionLabel.TabIndex")));
                this.descriptionLabel.Text = resources.GetString("descriptionLabel.Text");
                this.descriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.TextAlign")));
                this.descriptionLabel.Visible = ((bool)(resources.GetObject("descriptionLabel.Visible")));
                // 
                // useDataSetCheck
                // 
                this.useDataSetCheck.AccessibleDescription = resources.GetString("useDataSetCheck.AccessibleDescription");
                this.useDataSetCheck.AccessibleName = resources.GetString("useDataSetCheck.AccessibleName");
                this.useDataSetCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("useDataSetCheck.Anchor")));
                this.useDataSetCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("useDataSetCheck.Appearance")));
                this.useDataSetCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("useDataSetCheck.BackgroundImage")));
                this.useDataSetCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useDataSetCheck.CheckAlign")));
                this.useDataSetCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("useDataSetCheck.Dock")));
                this.useDataSetCheck.Enabled = ((bool)(resources.GetObject("useDataSetCheck.Enabled")));
                this.useDataSetCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("useDataSetCheck.FlatStyle")));
                this.useDataSetCheck.Font = ((System.Drawing.Font)(resources.GetObject("useDataSetCheck.Font")));
                this.useDataSetCheck.Image = ((System.Drawing.Image)(resources.GetObject("useDataSetCheck.Image")));
                this.useDataSetCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useDataSetCheck.ImageAlign")));
                this.useDataSetCheck.ImageIndex = ((int)(resources.GetObject("useDataSetCheck.ImageIndex")));
                this.useDataSetCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("useDataSetCheck.ImeMode")));
                this.useDataSetCheck.Location = ((System.Drawing.Point)(resources.GetObject("useDataSetCheck.Location")));
                this.useDataSetCheck.Name = "useDataSetCheck";
                this.useDataSetCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("useDataSetCheck.RightToLeft")));
                this.useDataSetCheck.Size = ((System.Drawing.Size)(resources.GetObject("useDataSetCheck.Size")));
                this.useDataSetCheck.TabIndex = ((int)(resources.GetObject("useDataSetCheck.TabIndex")));
                this.useDataSetCheck.Text = resources.GetString("useDataSetCheck.Text");
                this.useDataSetCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useDataSetCheck.TextAlign")));
                this.useDataSetCheck.Visible = ((bool)(resources.GetObject("useDataSetCheck.Visible")));
                // 
                // deleteButton
                // 
                this.deleteButton.AccessibleDescription = resources.GetString("deleteButton.AccessibleDescription");
                this.deleteButton.AccessibleName = resources.GetString("deleteButton.AccessibleName");
                this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("deleteButton.Anchor")));
                this.deleteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deleteButton.BackgroundImage")));
                this.deleteButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("deleteButton.Dock")));
                this.deleteButton.Enabled = ((bool)(resources.GetObject("deleteButton.Enabled")));
                this.deleteButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("deleteButton.FlatStyle")));
                this.deleteButton.Font = ((System.Drawing.Font)(resources.GetObject("deleteButton.Font")));
                this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteButton.Image")));
                this.deleteButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("deleteButton.ImageAlign")));
                this.deleteButton.ImageIndex = ((int)(resources.GetObject("deleteButton.ImageIndex")));
                this.deleteButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("deleteButton.ImeMode")));
                this.deleteButton.Location = ((System.Drawing.Point)(resources.GetObject("deleteButton.Location")));
                this.deleteButton.Name = "deleteButton";
                this.deleteButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("deleteButton.RightToLeft")));
                this.deleteButton.Size = ((System.Drawing.Size)(resources.GetObject("deleteButton.Size")));
                this.deleteButton.TabIndex = ((int)(resources.GetObject("deleteButton.TabIndex")));
                this.deleteButton.Text = resources.GetString("deleteButton.Text");
                this.deleteButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("deleteButton.TextAlign")));
                this.deleteButton.Visible = ((bool)(resources.GetObject("deleteButton.Visible")));
                // 
                // helpButton
                // 
                this.helpButton.AccessibleDescription = resources.GetString("helpButton.AccessibleDescription");
                this.helpButton.AccessibleName = resources.GetString("helpButton.AccessibleName");
                this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("helpButton.Anchor")));
                this.helpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("helpButton.BackgroundImage")));
                this.helpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("helpButton.Dock")));
                this.helpButton.Enabled = ((bool)(resources.GetObject("helpButton.Enabled")));
                this.helpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("helpButton.FlatStyle")));
                this.helpButton.Font = ((System.Drawing.Font)(resources.GetObject("helpButton.Font")));
                this.helpButton.Image = ((System.Drawing.Image)(resources.GetObject("helpButton.Image")));
                this.helpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("helpButton.ImageAlign")));
                this.helpButton.ImageIndex = ((int)(resources.GetObject("helpButton.ImageIndex")));
                this.helpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("helpButton.ImeMode")));
                this.helpButton.Location = ((System.Drawing.Point)(resources.GetObject("helpButton.Location")));
                this.helpButton.Name = "helpButton";
                this.helpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("helpButton.RightToLeft")));
                this.helpButton.Size = ((System.Drawing.Size)(resources.GetObject("helpButton.Size")));
                this.helpButton.TabIndex = ((int)(resources.GetObject("helpButton.TabIndex")));
                this.helpButton.Text = resources.GetString("helpButton.Text");
                this.helpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("helpButton.TextAlign")));
                this.helpButton.Visible = ((bool)(resources.GetObject("helpButton.Visible")));
                // 
                // gridLabel
                // 
                this.gridLabel.AccessibleDescription = resources.GetString("gridLabel.AccessibleDescription");
                this.gridLabel.AccessibleName = resources.GetString("gridLabel.AccessibleName");
                this.gridLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridLabel.Anchor")));
                this.gridLabel.AutoSize = ((bool)(resources.GetObject("gridLabel.AutoSize")));
                this.gridLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gridLabel.Dock")));
                this.gridLabel.Enabled = ((bool)(resources.GetObject("gridLabel.Enabled")));
                this.gridLabel.Font = ((System.Drawing.Font)(resources.GetObject("gridLabel.Font")));
                this.gridLabel.Image = ((System.Drawing.Image)(resources.GetObject("gridLabel.Image")));
                this.gridLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gridLabel.ImageAlign")));
                this.gridLabel.ImageIndex = ((int)(resources.GetObject("gridLabel.ImageIndex")));
                this.gridLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridLabel.ImeMode")));
                this.gridLabel.Location = ((System.Drawing.Point)(resources.GetObject("gridLabel.Location")));
                this.gridLabel.Name = "gridLabel";
                this.gridLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gridLabel.RightToLeft")));
                this.gridLabel.Size = ((System.Drawing.Size)(resources.GetObject("gridLabel.Size")));
                this.gridLabel.TabIndex = ((int)(resources.GetObject("gridLabel.TabIndex")));
                this.gridLabel.Text = resources.GetString("gridLabel.Text");
                this.gridLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("gridLabel.TextAlign")));
                this.gridLabel.Visible = ((bool)(resources.GetObject("gridLabel.Visible")));
                // 
                // resetButton
                // 
                this.resetButton.AccessibleDescription = resources.GetString("resetButton.AccessibleDescription");
                this.resetButton.AccessibleName = resources.GetString("resetButton.AccessibleName");
                this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resetButton.Anchor")));
                this.resetButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resetButton.BackgroundImage")));
                this.resetButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resetButton.Dock")));
                this.resetButton.Enabled = ((bool)(resources.GetObject("resetButton.Enabled")));
                this.resetButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("resetButton.FlatStyle")));
                this.resetButton.Font = ((System.Drawing.Font)(resources.GetObject("resetButton.Font")));
                this.resetButton.Image = ((System.Drawing.Image)(resources.GetObject("resetButton.Image")));
                this.resetButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resetButton.ImageAlign")));
                this.resetButton.ImageIndex = ((int)(resources.GetObject("resetButton.ImageIndex")));
                this.resetButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resetButton.ImeMode")));
                this.resetButton.Location = ((System.Drawing.Point)(resources.GetObject("resetButton.Location")));
                this.resetButton.Name = "resetButton";
                this.resetButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resetButton.RightToLeft")));
                this.resetButton.Size = ((System.Drawing.Size)(resources.GetObject("resetButton.Size")));
                this.resetButton.TabIndex = ((int)(resources.GetObject("resetButton.TabIndex")));
                this.resetButton.Text = resources.GetString("resetButton.Text");
                this.resetButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resetButton.TextAlign")));
                this.resetButton.Visible = ((bool)(resources.GetObject("resetButton.Visible")));
                // 
                // DataTableMappingCollectionDialog
                // 
                this.AcceptButton = this.okButton;
                this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
                this.AccessibleName = resources.GetString("$this.AccessibleName");
                this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
                this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
                this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
                this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
                this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
                // Escape presses cancelButton, which runs cancelButtonPress. Enter presses
                // okButton, which runs the save in okButtonPress.
                this.CancelButton = this.cancelButton;
                this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
                this.Controls.Add(this.helpButton);
                this.Controls.Add(this.cancelButton);
                this.Controls.Add(this.okButton);
                this.Controls.Add(this.resetButton);
                this.Controls.Add(this.deleteButton);
                this.Controls.Add(this.grid);
                this.Controls.Add(this.gridLabel);
                this.Controls.Add(this.dataSetTableText);
                this.Controls.Add(this.myTableCombo);
                this.Controls.Add(this.dataSetTableLabel);
                this.Controls.Add(this.sourceTableCombo);
                this.Controls.Add(this.sourceTableLabel);
                this.Controls.Add(this.dataSetCombo);
                this.Controls.Add(this.dataSetLabel);
                this.Controls.Add(this.useDataSetCheck);
                this.Controls.Add(this.descriptionLabel);
                this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
                // Setting the form font raises OnFontChanged, which rebuilds the combo's font
                // through UpdateBoldState. myTableCombo already exists at this point.
                this.Font = new System.Drawing.Font("Tahoma", 8.25F);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
                this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
                this.MaximizeBox = false;
                this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
                this.MinimizeBox = false;
                this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
                this.Name = "DataTableMappingCollectionDialog";
                this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
                this.ShowInTaskbar = false;
                this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
                this.Text = resources.GetString("$this.Text");
                ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
                this.grid.ResumeLayout(false);
                this.ResumeLayout(false);

            }

            /// <summary>
            /// When there are no table mappings yet, load the default mappings
            /// as soon as the dialog is running.
            /// </summary>
            private void ScheduleDefaultMappings()
            {
                // The count is taken at construction, before Init adds a mapping for the first
                // source table.
                if (this.designerTableMappings.Count < 1)
                {
                    // A Windows Forms timer ticks through the message loop. With a one-millisecond
                    // interval, the first tick comes right after the dialog starts pumping
                    // messages, not inside the constructor.
                    myLoadTimer = new System.Windows.Forms.Timer();
                    myLoadTimer.Interval = 1;
                    myLoadTimer.Tick += new EventHandler(this.myLoadTimer_Tick);
                    myLoadTimer.Start();
                    return;
                }

                // With existing mappings, the cancel button is enabled at once. Otherwise it is
                // enabled only after the default load in myLoadTimer_Tick.
                cancelButton.Enabled = true;
            }

            /// <summary>
            /// Performs the one deferred load of default mappings when the dialog opens with an
            /// empty collection, showing a wait cursor while it runs.
            /// </summary>
            private void myLoadTimer_Tick(object sender, EventArgs e)
            {
                // Stopped first, so the defaults are loaded only once even though the timer would
                // otherwise keep ticking.
                myLoadTimer.Stop();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    // A null sender makes resetButtonPress skip its error box, so a failed
                    // automatic load stays silent. The reset uses designerDataAdapter, which only
                    // Init sets, so Init must have run before this tick.
                    resetButtonPress(null, e);
                }
                finally
                {
                    // Placed in finally, so cancel becomes available and the cursor is restored
                    // even if the reset throws.
                    cancelButton.Enabled = true;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
            #endregion

            #region onEvent Handlers

            /// <summary>
            /// Opens help for the keyword set in InitializeComponent.
            /// </summary>
            private void helpButtonPress(object sender, EventArgs e)
            {
                ShowHelp();
            }

            /// <summary>
			/// Restore the initial state of the mapping if dialog cancelled.
			/// </summary>
			private void cancelButtonPress(object sender, EventArgs e)
			{
                // Replaces the contents of designerTableMappings with the snapshot, but only when
                // hasChanges is set. The button's DialogResult of Cancel then closes the dialog.
                MakeChanges();
			}

            /// <summary>
            /// Store the mappings when the dialog is confirmed.
            /// </summary>
            private void okButtonPress(object sender, EventArgs e)
			{
                // Stores the chosen DataSet name on the adapter's designer, or null when the
                // checkbox is clear.
                onUpdateUseDataSetProperty();

                // The changing and changed notifications bracket the write-back of the grid, so
                // the designer is told that the adapter's component changed.
                _context.OnComponentChanging();
                try
                {
                    saveChanges();
                    _context.OnComponentChanged();
                }
                catch (Exception ex)
                {
                    // The exception text is shown inside the TMD_ValidationError resource message.
                    ShowErrorRes("TMD_ValidationError", ex.Message);
                    // The button's DialogResult of OK would close the form after this handler.
                    // Resetting it to None keeps the dialog open, so the user can correct the
                    // grid.
                    this.DialogResult = DialogResult.None;
                    return;
                }            

                // Reached only after a successful save.
                dataSetCombo.DataSetName = null;
			}

            /// <summary>
            /// Rebuilds the DataSet table list from the DataSet named in dataSetCombo, or empties
            /// it when the checkbox is clear, and then refreshes the DataSet column choices through
            /// OnMyTableChanged. It is called when dataSetCombo reports a new name, from
            /// onUserDataSetChecked, and from Init.
            /// </summary>
            private void datasetChanged(object sedner, EventArgs e)
            {
                if (useDataSetCheck.Checked == false)
                {
                    // With no DataSet in use, the DataSet column drop-down falls back to a single
                    // empty entry, because Columns(null, ...) returns only an empty string.
                    MyTablesDataSet = null;

                    myTableCombo.Items.Clear();

                    // update the schema for the column comboboxes.
                    OnMyTableChanged(null, null);

                    return;
            }

            	// Cleared first, so a failed creation below leaves null rather than the previous
            	// DataSet.
            	MyTablesDataSet = null;

                string myDatasetName = dataSetCombo.DataSetName;

                if (myDatasetName != null)
                {
                    try
                    {
                        // Creates an instance of the named DataSet type through the designer host,
                        // so its tables and columns can be listed.
                        this.MyTablesDataSet = SchemaUtil.CreateDataSetInstance(CurrentDesignerHost, myDatasetName);

                    }
                    catch (DataSetInstantiationException)
                    {
                        // Both kinds of failure are reported and leave MyTablesDataSet null. The
                        // table list below then holds only the empty entry.
                        ShowErrorRes("TMD_CantInstanceDataSetTMD", myDatasetName);
                    }
                    catch (Exception ex)
                    {
                        ShowError(ex.Message);
                    }
                }


                myTableCombo.Items.Clear();
                // Tables puts an empty entry first. For example, a DataSet with the tables
                // Customers and Orders yields three items: empty, Customers and Orders.
                this.myTableCombo.Items.AddRange(Tables(this.MyTablesDataSet));
				// Reassigning the same text after the item list is rebuilt makes the combo match
				// that text against the new names.
				myTableCombo.Text = myTableCombo.Text;

                // update the schema for the column comboboxes.
                OnMyTableChanged(null, null);

                // Calls the lost-focus handler directly, to recompute the bold state against the
                // new items and to clear any highlighted selection.
                myTableCombo_LostFocus(null, null);
            }

            private void myTableCombo_GotFocus(object sender, EventArgs e)
            {
                // While the combo has focus, it shows the plain form font. myTableCombo_LostFocus
                // reapplies the bold state when focus leaves.
                myTableCombo.Font = this.Font;
            }

            /// <summary>
			/// Unbold the text of the DataSetTable.
			/// </summary>
			/// <param name="sender">Standard <c>object</c>.</param>
			/// <param name="e">Standard <c>EventArgs</c>.</param>
            private void myTableCombo_LostFocus(object sender, EventArgs e)
			{
				UpdateBoldState();
				// Collapses the selection to the start, so the text is not left highlighted.
				myTableCombo.SelectionStart = 0;
				myTableCombo.SelectionLength = 0;
            }

            /// <summary>
			/// Event handler method for when the selected index of tableTableCombo changes.
			/// </summary>
			/// <param name="sender">Standard <c>object</c>.</param>
			/// <param name="e">Standard <c>EventArgs</c>.</param>
			private void OnMyTableChanged(object sender, EventArgs e)
			{
                // Runs on both SelectedIndexChanged and TextChanged, so every keystroke updates
                // the active mapping. activeTableMapping must already be set when this runs.
                string tableName = myTableCombo.Text;

				// save the mapping name to the mapping object
				activeTableMapping.DataSetTable = tableName;

                    // update the schema for the dataset column ComboBox in the grid.
                    if (dataSetColumnCombo != null)
                    {
                        // For example, a DataSet table Orders with the columns OrderID and Total
                        // gives the choices empty, OrderID and Total. An unknown or empty table
                        // name gives only the empty entry.
                        dataSetColumnCombo.ColumnValues = ToArrayList(Columns(this.MyTablesDataSet, tableName));
                    }

                    // update the grid.
                    grid.Refresh();
            }

            /// <summary>
            /// Delete the selected rows, or else the last focussed row, from the grid.
            /// </summary>
            /// <param name="sender">Standard <c>object</c>.</param>
            /// <param name="e">Standard <c>EventArgs.</c>.</param>
            private void deleteButtonPress(object sender, EventArgs e)
            {
                // Create a temporary list of rows to delete
                ArrayList selectedRows = new ArrayList();

                // Collects the selected indices in ascending order. Selection is checked once per
                // gridTable row, which relies on sorting being off.
                for (int counter = 0; counter < this.gridTable.Rows.Count; counter++)
                {
                    if (grid.IsSelected(counter))
                    {
                        selectedRows.Add(counter);
                    }
                }

                // If there are any selected rows, delete them
                if (selectedRows.Count > 0)
                {
                    // Rows are removed from the highest index down. With rows 1 and 3 selected,
                    // removing row 1 first would shift the old row 3 to index 2, and RemoveAt(3)
                    // would then hit the wrong row or run past the end.
                    for (int counter = selectedRows.Count - 1; counter >= 0; counter--)
                    {
                        this.gridTable.Rows.RemoveAt((int)selectedRows[counter]);
                    }
                    return;
                }

                // Get the index of the last row with focus
                int lastRowIndex = grid.LastRowWithFocus;

                // Also delete the currently focussed row
                if (lastRowIndex >= 0 && lastRowIndex < this.gridTable.Rows.Count)
                {
                    // With no selection at all, the row that last had focus is removed, but only
                    // if its index is still inside the table.
                    this.gridTable.Rows.RemoveAt(lastRowIndex);
                }
                // The remembered index is cleared whether or not a row was removed.
                grid.ClearLastRowWithFocusIndex();
            }

            /// <summary>
            /// Replace the mapping of the source table with the default mappings.
            /// </summary>
            /// <param name="sender">Standard <c>object</c>.</param>
            /// <param name="e">Standard <c>EventArgs.</c>.</param>
            private void resetButtonPress(object sender, EventArgs e)
            {
                // Restore the Source and Data Set tables
                string errMessage = string.Empty;
                // Stays null when filling the schema or building the defaults throws. That null
                // selects the error branch below.
                DataTableMapping[] defTableMappings = null;

                ((BaseDesignerDataGrid)grid).EndCurrentEdit();

                IDesigner designer = CurrentDesignerHost.GetDesigner((IComponent)this.designerDataAdapter);

                try
                {
                    // Reads the source schema from the adapter again into a fresh DataSet, rather
                    // than reusing SourceSchema from Init.
                    DataSet myDataSet = new DataSet();

                    DataDesignerUtil.DataAdapterFillSchema(designerDataAdapter, myDataSet, SchemaType.Source, ServiceProvider);
                    defTableMappings = DataDesignerUtil.GetDefaultTableMappings(myDataSet, string.Empty);
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }

                if (defTableMappings == null)
                {
                    // A null sender marks the automatic call from myLoadTimer_Tick, which shows no
                    // error. A button press reports the failure with the exception text, or with
                    // an empty text when the defaults came back null without an exception.
                    if (sender != null)
                    {
                        DesignerUtil.ShowErrorRes(ServiceProvider, "TMD_UnableToResetMappings", errMessage);
                    }
                }
                else
                {
                    // Removes the selected source table's mapping by its source table name, then
                    // adds all of the default mappings. The AddRange cast requires the caller's
                    // collection to be a DataTableMappingCollection.
                    this.designerTableMappings.RemoveAt(sourceTableCombo.Text);
                    ((DataTableMappingCollection)this.designerTableMappings).AddRange(defTableMappings);

                    // Reloads the dialog from the collection. The grid rows shown before the reset
                    // are replaced, not saved.
                    this.ItemTable(sourceTableCombo.Text);
                }
            }

            private void sourceTableComboSelectedIndexChanged(object sender, EventArgs e)
            {
                // Saves the grid into the mapping that is still active before ItemTable replaces
                // activeTableMapping and the grid rows. In the other order, the edits made to the
                // previous table would be lost. On the first selection from Init, no mapping is
                // active yet, so nothing is saved.
                this.saveChanges(); 
                
                // Any switch of source table marks the dialog as changed, so a later cancel
                // restores the snapshot. This also happens when Init selects the first table.
                this.hasChanges = true;

                // SelectedIndex is used directly as an index into Items, so it must not be -1 when
                // this handler runs.
                string tableName = (string)sourceTableCombo.Items[sourceTableCombo.SelectedIndex];

                    this.ItemTable(tableName);            
			}

            private void onUserDataSetChecked(object sender, EventArgs e)
            {
                // datasetChanged runs first with the new check state, so the table and column
                // lists already match that state when the controls are switched below.
                datasetChanged(null, null);

                if (useDataSetCheck.Checked == true)
			{
				dataSetCombo.Enabled = true;

                    // Picks the first DataSet when there are any and none is selected yet.
                    if (dataSetCombo.DataSetCount > 0)
                    {
                        if (dataSetCombo.SelectedIndex == -1)
                {
                            dataSetCombo.SelectedIndex = 0;
                }
            }

                    myTableCombo.Visible = true;
                    dataSetTableText.Visible = false;

                    // Both branches copy the text box into the combo, so dataSetTableText carries
                    // the typed name across the switch. The combo's TextChanged handler then
                    // writes that name into the active mapping.
                    myTableCombo.Text = dataSetTableText.Text;
                }
                else
                {
                    dataSetCombo.Enabled = false;

                    // Show the Data Set Table text box
				dataSetTableText.Visible = true;
                    myTableCombo.Visible = false;
                    myTableCombo.Text = dataSetTableText.Text;
                }
			}

            protected override void OnFontChanged(EventArgs args)
            {
                base.OnFontChanged(args);
                // UpdateBoldState builds the combo's font from this.Font, so any change of the
                // form font must refresh it.
                UpdateBoldState();
            }

            protected override void OnLoad(EventArgs e)
            {
                // Changing the height by one pixel before the Load event makes the form lay out
                // its anchored controls again. UpdateGridView then refreshes the grid after the
                // Load handlers have run.
                Height += 1;

                base.OnLoad(e);
                this.grid.UpdateGridView();
			}
			#endregion

            #region Support Functions
            /// <summary>
            /// Maps the checkbox to the adapter designer's AssociatedDataSetName: the combo's
            /// DataSet name when checked, null when clear. Init reads it back with the reverse rule
            /// and checks the box whenever the value is non-null.
            /// </summary>
            private void onUpdateUseDataSetProperty()
            {

                if (this.useDataSetCheck.Checked == true)
                {
                    SetDataAdapterDataSetProperty(this.dataSetCombo.DataSetName);
                }
                else
                {
                    SetDataAdapterDataSetProperty(null);
                }
            }

            private string GetDataAdapterDataSetProperty()
            {
                IDesigner designer = CurrentDesignerHost.GetDesigner((IComponent)this.designerDataAdapter);

                // Only a ComponentDesigner is read. Any other designer, or none at all, gives
                // null, which Init treats as no DataSet.
                if (designer is ComponentDesigner)
                {
                    return DesignerUtil.GetPropertyValueAsString(designer, "AssociatedDataSetName"); 
                }
                return null;
            }

            private void SetDataAdapterDataSetProperty(object newValue)
            {
                IDesigner designer = CurrentDesignerHost.GetDesigner((IComponent)this.designerDataAdapter);

                // Without a ComponentDesigner, the new value is silently dropped.
                if (designer is ComponentDesigner)
                {
                    DesignerUtil.SetPropertyValue(designer, "AssociatedDataSetName", newValue);
                }
            }

            /// <summary>
            /// Convert a string[] into an ArrayList
            /// </summary>
            private ArrayList ToArrayList(string []arg)
            {
                ArrayList list = new ArrayList();

                // arg must not be null. Columns, its only caller here, always returns an array.
                foreach(string s in arg)
                { 
                    list.Add(s); 
                }

                return list;
            }
            /// <summary>
			/// Make a copy of itemMappings and store it as the current mappings.
			/// </summary>
			/// <param name="itemMappings">An ITableMappingCollection.</param>
			private void Clone(ITableMappingCollection itemMappings)
			{
                // The snapshot is a separate DataTableMappingCollection filled with clones, so
                // edits to the live mappings leave it unchanged.
                this.currentTableMappings = new DataTableMappingCollection();

                Clone(itemMappings, this.currentTableMappings);
            }

            /// <summary>
            /// Find the index of a string inside of an IList
            /// </summary>
            private int FindIndex(IList list, string str)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Compares with Equals, so the match is exact and case-sensitive. With items
                    // {"", "Orders"}, the text "orders" gives -1 and the text "Orders" gives 1.
                    // The first match wins, and list items must be non-null.
                    if (list[i].Equals(str))
                    {
                       return i;
                    }
                }

                return -1;
            }

            /// <summary>
            /// Copy the contents of one collection into another.
            /// </summary>
            /// <param name="fromCollection">where to copy from.</param>
            /// <param name="toCollection">where to copy to.</param>
            private void Clone(ITableMappingCollection fromCollection,
                ITableMappingCollection toCollection)
            {
                for (Int32 i = 0; i < fromCollection.Count; i++)
                {
                    // Each element must implement ICloneable. Adding the clone rather than the
                    // element keeps the two collections from sharing mapping objects.
                    toCollection.Add((ITableMapping)((ICloneable)fromCollection[i]).Clone());
                }
            }

            private void MakeChanges()
            {
                if (this.hasChanges == true)
                {
                    // Clearing first and then copying clones back replaces the contents while
                    // keeping the caller's collection object. The snapshot itself stays unchanged,
                    // because only copies of it are added.
                    this.designerTableMappings.Clear();
                    Clone(this.currentTableMappings,
                        this.designerTableMappings);
                }
            }

            /// <summary>Find a table of the source schema by name.</summary>
            /// <param name="tableName">The name of the DataTable.</param>
            /// <returns>The DataTable, or null if there is none.</returns>
            private DataTable FindTable(string tableName)
            {
                for (int i = 0; i < SourceSchema.Length; i++)
                {
                    // Exact, case-sensitive match on TableName. The first matching table wins.
                    if (SourceSchema[i].TableName.Equals(tableName))
                    {
                        return SourceSchema[i];
                    }
                }

                return null;
            }

            /// <summary>
            /// List the column names of a table of a DataSet, led by an empty entry.
            /// </summary>
            private string[] Columns(DataSet dataSet, string tableName)
            {
                // Any missing piece gives a one-entry list holding only the empty string, so the
                // column drop-down always offers the empty choice.
                if (dataSet == null || tableName == null || tableName.Length == 0 || !dataSet.Tables.Contains(tableName))
                {
                    return new string[] { string.Empty };
                }

                DataTable table = dataSet.Tables[tableName];
                int count = table.Columns.Count;

                // Entry 0 is the empty choice, and column i goes to entry i + 1. For example, the
                // columns ID and Name give empty, ID and Name. Choosing the empty entry leaves a
                // blank DataSet cell, which saveChanges skips.
                string[] columns = new string[count + 1];
                columns[0] = string.Empty;

                for (int i = 0; i < count; i++)
                {
                    columns[i + 1] = table.Columns[i].ColumnName;
                }

                return columns;
            }

            /// <summary>
            /// List the table names of a DataSet, led by an empty entry.
            /// </summary>
            private string[] Tables(DataSet dataSet)
            {
                if (dataSet == null)
                {
                    return new string[] { string.Empty };
                }

                // Same layout as Columns: entry 0 is empty and table i goes to entry i + 1, so a
                // DataSet with two tables gives three entries.
                string[] tables = new string[dataSet.Tables.Count + 1];
                tables[0] = string.Empty;

                for (int i = 0; i < dataSet.Tables.Count; i++)
                {
                    tables[i + 1] = dataSet.Tables[i].TableName;
                }

                return tables;
            }

            /// <summary>Load the mapping of a source table into the dialog.</summary>
            /// <param name="tableName">The name of the DataTable.</param>
            /// <returns>false if the source schema has no such table.</returns>
            private bool ItemTable(string tableName)
            {
                DataTable ourTable = FindTable(tableName);

                // A name that is not in SourceSchema returns false and leaves activeTableMapping
                // and the grid as they were.
                if (ourTable == null)
                {
                    return false;
                }

                // Find the mapping named by tableName
                this.activeTableMapping = null;

                for (int i = 0; i < designerTableMappings.Count; i++)
                {
                    // Finds the first mapping whose SourceTable equals the name exactly.
                    if (((ITableMapping)designerTableMappings[i]).SourceTable.Equals(tableName))
                    {
                        this.activeTableMapping = (ITableMapping)designerTableMappings[i];
                        break;
                    }
                }

                // Mapping doesn't exist, create it
                if (this.activeTableMapping == null)
                {
                    hasChanges = true;
                    // A missing mapping is created with a DataSet table of the same name as the
                    // source table, for example Table to Table. hasChanges is set, so a cancel
                    // removes the new mapping again.
                    this.activeTableMapping = designerTableMappings.Add(tableName, string.Copy(tableName));
                }
 
                this.dataSetTableText.Text = this.activeTableMapping.DataSetTable;
                // Both name editors receive the mapping's DataSet table. Setting the combo text
                // raises TextChanged, so OnMyTableChanged writes the same name back and refreshes
                // the DataSet column choices before the grid is loaded.
                this.myTableCombo.Text = this.activeTableMapping.DataSetTable;

                // Loads the column mappings into the grid and takes the source column choices from
                // ourTable.
                OnCreateTableMapping(ourTable, this.activeTableMapping);
                
                return true;

            }

			/// <summary>
			/// Toggle whether the text of tableCombo is in BOLD.
			/// </summary>
			private void UpdateBoldState()
			{
				FontStyle fs = 0;

				int loc = FindIndex( myTableCombo.Items, myTableCombo.Text);

				// Bold needs both an exact item match and boldState. With items {"", "Orders"},
				// the text "Orders" matches index 1 and is bold, "Ord" stays plain, and an empty
				// text matches the leading empty entry.
				if( loc >= 0 && boldState == true)
					fs = FontStyle.Bold;
				else
					fs = (FontStyle) 0;

				// A new Font is built from the form font each time, so the combo always follows
				// the form's font family and size.
				myTableCombo.Font = new Font(this.Font, fs);
			}

			/// <summary>
			/// Store the DataSet table and the column mappings of the grid in the 
			/// active table mapping.
			/// </summary>
            private void saveChanges()
			{
				// Nothing is saved before a table has been loaded. The first source selection made
				// in Init reaches this method with no active mapping.
				if( this.activeTableMapping != null)
				{
                        // The table name comes from whichever editor is visible for the current
                        // check state.
                        if (useDataSetCheck.Checked == true)
                        {
                            activeTableMapping.DataSetTable = myTableCombo.Text;
                        }
                        else
                        {
                            activeTableMapping.DataSetTable = dataSetTableText.Text;
                        }

                    // The column mappings are rebuilt from the grid every time: cleared first,
                    // then one mapping added for each complete row.
                    activeTableMapping.ColumnMappings.Clear();

					foreach (DataRow r in gridTable.Rows)
					{
                        // The cells are always strings, because both grid columns default to the
                        // empty string.
                        string sourceCell = ((string)r[SourceColumnsText]);
                        string DataSetCell = ((string)r[DataSetColumnsText]); 

                        // A row is saved only when both cells hold non-blank text. For example,
                        // the rows (ID, ID), (Name, empty) and (spaces, X) save only ID to ID. The
                        // values are stored untrimmed.
                        if (sourceCell.Trim().Length > 0 &&
                                DataSetCell.Trim().Length > 0)
                        {
                            // When saving on OK, an exception thrown by the collection here
                            // reaches the catch in okButtonPress.
                            activeTableMapping.ColumnMappings.Add( new DataColumnMapping(sourceCell, DataSetCell));
						}
					}
						}
                    }

            /// <summary>
            /// Responsible for creating the schema for the ColumnMappings based on the 
            /// selected TableMapping, and loading them into the grid.
            /// </summary>
            /// <param name="gridSchema">
            /// The DataTable of the IDataAdapter with the same name as the TableMapping.</param>
            /// <param name="selectedTable">The selected TableMapping.</param>
            private void OnCreateTableMapping(DataTable gridSchema, ITableMapping selectedTable)
            {
                ArrayList columnsAsArrayList = new ArrayList(gridSchema.Columns.Count);

                this.gridColumnList = new string[gridSchema.Columns.Count + 1];
                this.gridColumnList[0] = string.Empty;

                for (int i = 0; i < gridSchema.Columns.Count; i++)
                {
                    gridColumnList[i + 1] = gridSchema.Columns[i].ColumnName;
                    columnsAsArrayList.Add(gridSchema.Columns[i].ColumnName);
                }

                // The source column choices are the schema's column names with no empty entry,
                // unlike the DataSet column list.
                if (this.sourceColumnCombo != null)
                {
                    this.sourceColumnCombo.ColumnValues = columnsAsArrayList;
                    }

                    // clear the grid table, and add all of the new rows..
                    gridTable.Rows.Clear();

                // Adds one grid row for each existing column mapping, in collection order, as
                // source column then DataSet column. For example, a mapping from ID to CustomerID
                // becomes the row (ID, CustomerID).
                for (int i = 0; i < selectedTable.ColumnMappings.Count; i++)
                    {
                    string a = ((IColumnMapping)selectedTable.ColumnMappings[i]).SourceColumn;
                    string b = ((IColumnMapping)selectedTable.ColumnMappings[i]).DataSetColumn;

                       gridTable.Rows.Add(new object[] {  a,b });
                    }

                // Refreshes the grid display after its rows were replaced.
                grid.UpdateGridView();
                }

            /// <summary>
            /// Must be called after construction and before the dialog is used. It returns false
            /// when the login is cancelled or when the user declines to go on without a schema. In
            /// both cases it returns before any table is loaded.
            /// </summary>
            public bool Init(IDataAdapter adapter)
            {
                this.designerDataAdapter = adapter;

                DataSet DataSet = new DataSet();

                try
                {
                    // If the fill fails and the user chooses to continue, the DataSet is used as
                    // far as it was filled, possibly with no tables.
                    DataDesignerUtil.DataAdapterFillSchema(adapter, DataSet, SchemaType.Source, ServiceProvider);
                }
                catch (LoginCancelledException)
                {
                    return false;
                }
                catch (System.Exception)
                {
                    // Only a Yes answer continues past a failed schema load.
                    if (ShowMessage(RM.GetString("TMD_UnableToRetrieveSchema"),
                                RM.GetString("TMD_DialogTitle"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) != DialogResult.Yes )
                    {
                        return false;
                    }
                }

                // Copy the DataTables from the DataSet
                SourceSchema = new DataTable[DataSet.Tables.Count];
                // SourceSchema holds the same DataTable objects that the DataSet holds.
                DataSet.Tables.CopyTo(SourceSchema, 0);

                // Make sure there's at least one table
                if (SourceSchema.Length == 0)
                {
                    // With no tables, one empty DataTable named Table is used, so the source list
                    // always has an entry to select.
                    this.SourceSchema = new DataTable[] { new DataTable("Table") };
                }

                string[] availableMappings = new string[SourceSchema.Length];

                for (Int32 i = 0; i < SourceSchema.Length; i++)
                {
                    availableMappings[i] = SourceSchema[i].TableName;
                }

                this.sourceTableCombo.Items.Clear();
                // The later selection of index 0 raises SelectedIndexChanged. Its handler finds
                // nothing to save yet, sets hasChanges and loads the first table's mapping into
                // activeTableMapping.
                this.sourceTableCombo.Items.AddRange(availableMappings);

                // Force a load of the first table mapping
                this.sourceTableCombo.SelectedIndex = 0;

                // DataSet settings are read back only when the first table's mapping names a
                // DataSet table. Otherwise no DataSet is selected.
                if (this.activeTableMapping.DataSetTable.Equals(string.Empty) == false)
                {
                   string s = GetDataAdapterDataSetProperty();

                   // A non-null property checks the box, which raises onUserDataSetChecked when
                   // the state changes. An empty name still checks the box, but the method returns
                   // before choosing a DataSet.
                   this.useDataSetCheck.Checked = (s != null);
                   if ( ( s == null) || (s.Equals(string.Empty) == true))
                   {
                       return true;
                   }

                   this.dataSetCombo.DataSetName = s;

                   // Called directly after the name is set, so the table list is loaded for that
                   // DataSet.
                   this.datasetChanged(null, null);
                }
                else
                {
                    this.dataSetCombo.DataSetName = null;
		}

                return true;
            }
            #endregion
        }

}
