/*
 * A modal designer dialog gathers the tables exposed by each IDataAdapter in the designer
 * container and lets the user check which to include. It writes their schema into a new or
 * existing DataSet, and can add an instance of the generated type to the design surface.
 * Initialize waits for the designer host to finish loading, builds the controls and sets the
 * dataset choice. It then starts a timer, so schema loading runs on the first tick from the
 * message loop rather than in the constructor. Checking one table checks every table of the same
 * adapter through SelectAdapter. OK runs GenerateDataSet, which sets DialogResult to None on any
 * failure so the dialog stays open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Host;

namespace Elrevia.Studio.TypeMappings
{
	/// <summary>
	/// Summary description for GenerateDatasetDialog.
	/// </summary>
	public class GenerateDatasetDialog : DesignerBaseDialog
	{
		/// <summary>
		/// True while SelectAdapter is changing check states; each SetItemChecked raises ItemCheck
		/// again, and this flag stops those nested calls from recursing.
		/// </summary>
		private bool _syncingTableSelection;
		/// <summary>
		/// One entry per adapter/table pair, sorted; it is indexed with tableListBox indices, so
		/// its order must match AdapterNames as added to the list.
		/// </summary>
		private AdapterInfoList _adapterInfoList;
		/// <summary>
		/// Holds the designer host's container, not a private one; Dispose only disposes
		/// _disposableComponents, so this container is not disposed here.
		/// </summary>
		private IContainer components;
		private System.ComponentModel.Design.IDesignerHost _serviceHost;
		private IDataAdapter _selectedAdapter;
		/// <summary>
		/// Fires once: OnDelayedInitialization stops it on the first tick.
		/// </summary>
		private System.Windows.Forms.Timer _dragTimer; // Used to delay initialization
		private IOTAProject _project;
		private System.Windows.Forms.Label genDescLabel;
		private System.Windows.Forms.Label chooseDatasetLabel;
		private System.Windows.Forms.RadioButton existingRadioButton;
		private DataSetComboBox existingDatasetComboBox;
		private System.Windows.Forms.RadioButton newRadioButton;
		private System.Windows.Forms.Label chooseTableLabel;
		private System.Windows.Forms.CheckBox addToDesignerCheckBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button helpButton;
		private System.Windows.Forms.TextBox newDatasetTextBox;
		private System.Windows.Forms.CheckedListBox tableListBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container _disposableComponents = null;
	
		public GenerateDatasetDialog() : base(null)
		{
			Initialize(null, null);
		}

		public GenerateDatasetDialog(IServiceProvider serviceProvider) : base(serviceProvider)
		{
			Initialize(serviceProvider, null);
		}

		public GenerateDatasetDialog(IServiceProvider serviceProvider, IDataAdapter selectedAdapter) : base(serviceProvider)
		{
			Initialize(serviceProvider, selectedAdapter);
		}

		/// <summary>
		/// Throws when the active project is not saved, so constructing the dialog can fail.
		/// _serviceHost and _project must be set before IntializePages runs, because it reads both.
		/// </summary>
		protected virtual void Initialize(IServiceProvider serviceProvider, IDataAdapter selectedAdapter)
		{
			if (!DesignerUtil.EnsureProjectSaved(DesignerUtil.GetActiveDesignerProject()))
				throw new Exception("");
			_syncingTableSelection = false;
			_serviceHost = (System.ComponentModel.Design.IDesignerHost)serviceProvider.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			// Pumps messages until the host has loaded, so the container holds every component
			// before adapters are scanned.
			while (_serviceHost.Loading)
				Application.DoEvents();
			components = _serviceHost.Container;
			_selectedAdapter = selectedAdapter;
			_project = DesignerUtil.GetProject(serviceProvider);
			InitializeComponent();
			IntializePages();
			InitializeContent();

			HelpKeyword = "hc_BdpGenerateDataSet";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing  && _disposableComponents != null ) 
			{
				_disposableComponents.Dispose();
			}
			base.Dispose(disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(
				GenerateDatasetDialog));
			genDescLabel = new System.Windows.Forms.Label();
			chooseDatasetLabel = new System.Windows.Forms.Label();
			existingRadioButton = new System.Windows.Forms.RadioButton();
			existingDatasetComboBox = new DataSetComboBox();
			newRadioButton = new System.Windows.Forms.RadioButton();
			newDatasetTextBox = new System.Windows.Forms.TextBox();
			chooseTableLabel = new System.Windows.Forms.Label();
			tableListBox = new System.Windows.Forms.CheckedListBox();
			addToDesignerCheckBox = new System.Windows.Forms.CheckBox();
			okButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
			helpButton = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// genDescLabel
			// 
			genDescLabel.AccessibleDescription = (string)resources.GetObject("genDescLabel.AccessibleDescription");
			genDescLabel.AccessibleName = (string)resources.GetObject("genDescLabel.AccessibleName");
			genDescLabel.Anchor = ((AnchorStyles)(resources.GetObject("genDescLabel.Anchor")));
			genDescLabel.AutoSize = ((bool)(resources.GetObject("genDescLabel.AutoSize")));
			genDescLabel.Dock = ((DockStyle)(resources.GetObject("genDescLabel.Dock")));
			genDescLabel.Enabled = ((bool)(resources.GetObject("genDescLabel.Enabled")));
			genDescLabel.Font = ((Font)(resources.GetObject("genDescLabel.Font")));
			genDescLabel.Image = ((System.Drawing.Image)(resources.GetObject("genDescLabel.Image")));
			genDescLabel.ImageAlign = ((ContentAlignment)(resources.GetObject("genDescLabel.ImageAlign")));
			genDescLabel.ImageIndex = ((int)(resources.GetObject("genDescLabel.ImageIndex")));
			genDescLabel.ImeMode = ((ImeMode)(resources.GetObject("genDescLabel.ImeMode")));
			genDescLabel.Location = ((System.Drawing.Point)(resources.GetObject("genDescLabel.Location")));
			genDescLabel.Name = "genDescLabel";
			genDescLabel.RightToLeft = ((RightToLeft)(resources.GetObject("genDescLabel.RightToLeft")));
			genDescLabel.Size = ((System.Drawing.Size)(resources.GetObject("genDescLabel.Size")));
			genDescLabel.TabIndex = ((int)(resources.GetObject("genDescLabel.TabIndex")));
			genDescLabel.Text = resources.GetString("genDescLabel.Text");
			genDescLabel.TextAlign = ((ContentAlignment)(resources.GetObject("genDescLabel.TextAlign")));
			genDescLabel.Visible = ((bool)(resources.GetObject("genDescLabel.Visible")));
			// 
			// chooseDatasetLabel
			//
			chooseDatasetLabel.AccessibleDescription = (string)resources.GetObject("chooseDatasetLabel.AccessibleDescription");
			chooseDatasetLabel.AccessibleName = (string)resources.GetObject("chooseDatasetLabel.AccessibleName");
			chooseDatasetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chooseDatasetLabel.Anchor")));
			chooseDatasetLabel.AutoSize = ((bool)(resources.GetObject("chooseDatasetLabel.AutoSize")));
			chooseDatasetLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chooseDatasetLabel.Dock")));
			chooseDatasetLabel.Enabled = ((bool)(resources.GetObject("chooseDatasetLabel.Enabled")));
			chooseDatasetLabel.Font = ((System.Drawing.Font)(resources.GetObject("chooseDatasetLabel.Font")));
			chooseDatasetLabel.Image = ((System.Drawing.Image)(resources.GetObject("chooseDatasetLabel.Image")));
			chooseDatasetLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chooseDatasetLabel.ImageAlign")));
			chooseDatasetLabel.ImageIndex = ((int)(resources.GetObject("chooseDatasetLabel.ImageIndex")));
			chooseDatasetLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chooseDatasetLabel.ImeMode")));
			chooseDatasetLabel.Location = ((System.Drawing.Point)(resources.GetObject("chooseDatasetLabel.Location")));
			chooseDatasetLabel.Name = "chooseDatasetLabel";
			chooseDatasetLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chooseDatasetLabel.RightToLeft")));
			chooseDatasetLabel.Size = ((System.Drawing.Size)(resources.GetObject("chooseDatasetLabel.Size")));
			chooseDatasetLabel.TabIndex = ((int)(resources.GetObject("chooseDatasetLabel.TabIndex")));
			chooseDatasetLabel.Text = resources.GetString("chooseDatasetLabel.Text");
			chooseDatasetLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chooseDatasetLabel.TextAlign")));
			chooseDatasetLabel.Visible = ((bool)(resources.GetObject("chooseDatasetLabel.Visible")));
			// 
			// existingRadioButton
			// 
			existingRadioButton.AccessibleDescription = (string)resources.GetObject("existingRadioButton.AccessibleDescription");
			existingRadioButton.AccessibleName = (string)resources.GetObject("existingRadioButton.AccessibleName");
			existingRadioButton.Anchor = ((AnchorStyles)(resources.GetObject("existingRadioButton.Anchor")));
			existingRadioButton.Appearance = ((Appearance)(resources.GetObject("existingRadioButton.Appearance")));
			existingRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("existingRadioButton.BackgroundImage")));
			existingRadioButton.CheckAlign = ((ContentAlignment)(resources.GetObject("existingRadioButton.CheckAlign")));
			existingRadioButton.Checked = true;
			existingRadioButton.Dock = ((DockStyle)(resources.GetObject("existingRadioButton.Dock")));
			existingRadioButton.Enabled = ((bool)(resources.GetObject("existingRadioButton.Enabled")));
			existingRadioButton.FlatStyle = ((FlatStyle)(resources.GetObject("existingRadioButton.FlatStyle")));
			existingRadioButton.Font = ((Font)(resources.GetObject("existingRadioButton.Font")));
			existingRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("existingRadioButton.Image")));
			existingRadioButton.ImageAlign = ((ContentAlignment)(resources.GetObject("existingRadioButton.ImageAlign")));
			existingRadioButton.ImageIndex = ((int)(resources.GetObject("existingRadioButton.ImageIndex")));
			existingRadioButton.ImeMode = ((ImeMode)(resources.GetObject("existingRadioButton.ImeMode")));
			existingRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("existingRadioButton.Location")));
			existingRadioButton.Name = "existingRadioButton";
			existingRadioButton.RightToLeft = ((RightToLeft)(resources.GetObject("existingRadioButton.RightToLeft")));
			existingRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("existingRadioButton.Size")));
			existingRadioButton.TabIndex = ((int)(resources.GetObject("existingRadioButton.TabIndex")));
			existingRadioButton.TabStop = true;
			existingRadioButton.Text = resources.GetString("existingRadioButton.Text");
			existingRadioButton.TextAlign = ((ContentAlignment)(resources.GetObject("existingRadioButton.TextAlign")));
			existingRadioButton.Visible = ((bool)(resources.GetObject("existingRadioButton.Visible")));
			existingRadioButton.CheckedChanged += new EventHandler(DatasetRadioButtonCheckedChanged);
			// 
			// existingDatasetComboBox
			// 
			existingDatasetComboBox.AccessibleDescription = (string)resources.GetObject("existingDatasetComboBox.AccessibleDescription");
			existingDatasetComboBox.AccessibleName = (string)resources.GetObject("existingDatasetComboBox.AccessibleName");
			existingDatasetComboBox.Anchor = ((AnchorStyles)(resources.GetObject("existingDatasetComboBox.Anchor")));
			existingDatasetComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("existingDatasetComboBox.BackgroundImage")));
			existingDatasetComboBox.Dock = ((DockStyle)(resources.GetObject("existingDatasetComboBox.Dock")));
			existingDatasetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			existingDatasetComboBox.Enabled = ((bool)(resources.GetObject("existingDatasetComboBox.Enabled")));
			existingDatasetComboBox.Font = ((Font)(resources.GetObject("existingDatasetComboBox.Font")));
			existingDatasetComboBox.ImeMode = ((ImeMode)(resources.GetObject("existingDatasetComboBox.ImeMode")));
			existingDatasetComboBox.IntegralHeight = ((bool)(resources.GetObject("existingDatasetComboBox.IntegralHeight")));
			existingDatasetComboBox.ItemHeight = ((int)(resources.GetObject("existingDatasetComboBox.ItemHeight")));
			existingDatasetComboBox.Location = ((System.Drawing.Point)(resources.GetObject("existingDatasetComboBox.Location")));
			existingDatasetComboBox.MaxDropDownItems = ((int)(resources.GetObject("existingDatasetComboBox.MaxDropDownItems")));
			existingDatasetComboBox.MaxLength = ((int)(resources.GetObject("existingDatasetComboBox.MaxLength")));
			existingDatasetComboBox.Name = "existingDatasetComboBox";
			existingDatasetComboBox.RightToLeft = ((RightToLeft)(resources.GetObject("existingDatasetComboBox.RightToLeft")));
			existingDatasetComboBox.Size = ((System.Drawing.Size)(resources.GetObject("existingDatasetComboBox.Size")));
			existingDatasetComboBox.TabIndex = ((int)(resources.GetObject("existingDatasetComboBox.TabIndex")));
			existingDatasetComboBox.Text = resources.GetString("existingDatasetComboBox.Text");
			existingDatasetComboBox.Visible = ((bool)(resources.GetObject("existingDatasetComboBox.Visible")));
			// 
			// newRadioButton
			// 
			newRadioButton.AccessibleDescription = (string)resources.GetObject("newRadioButton.AccessibleDescription");
			newRadioButton.AccessibleName = (string)resources.GetObject("newRadioButton.AccessibleName");
			newRadioButton.Anchor = ((AnchorStyles)(resources.GetObject("newRadioButton.Anchor")));
			newRadioButton.Appearance = ((Appearance)(resources.GetObject("newRadioButton.Appearance")));
			newRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newRadioButton.BackgroundImage")));
			newRadioButton.CheckAlign = ((ContentAlignment)(resources.GetObject("newRadioButton.CheckAlign")));
			newRadioButton.Dock = ((DockStyle)(resources.GetObject("newRadioButton.Dock")));
			newRadioButton.Enabled = ((bool)(resources.GetObject("newRadioButton.Enabled")));
			newRadioButton.FlatStyle = ((FlatStyle)(resources.GetObject("newRadioButton.FlatStyle")));
			newRadioButton.Font = ((Font)(resources.GetObject("newRadioButton.Font")));
			newRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("newRadioButton.Image")));
			newRadioButton.ImageAlign = ((ContentAlignment)(resources.GetObject("newRadioButton.ImageAlign")));
			newRadioButton.ImageIndex = ((int)(resources.GetObject("newRadioButton.ImageIndex")));
			newRadioButton.ImeMode = ((ImeMode)(resources.GetObject("newRadioButton.ImeMode")));
			newRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("newRadioButton.Location")));
			newRadioButton.Name = "newRadioButton";
			newRadioButton.RightToLeft = ((RightToLeft)(resources.GetObject("newRadioButton.RightToLeft")));
			newRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("newRadioButton.Size")));
			newRadioButton.TabIndex = ((int)(resources.GetObject("newRadioButton.TabIndex")));
			newRadioButton.Text = resources.GetString("newRadioButton.Text");
			newRadioButton.TextAlign = ((ContentAlignment)(resources.GetObject("newRadioButton.TextAlign")));
			newRadioButton.Visible = ((bool)(resources.GetObject("newRadioButton.Visible")));
			newRadioButton.CheckedChanged += new EventHandler(DatasetRadioButtonCheckedChanged);
			// 
			// newDatasetTextBox
			// 
			newDatasetTextBox.AccessibleDescription = (string)resources.GetObject("newDatasetTextBox.AccessibleDescription");
			newDatasetTextBox.AccessibleName = (string)resources.GetObject("newDatasetTextBox.AccessibleName");
			newDatasetTextBox.Anchor = ((AnchorStyles)(resources.GetObject("newDatasetTextBox.Anchor")));
			newDatasetTextBox.AutoSize = ((bool)(resources.GetObject("newDatasetTextBox.AutoSize")));
			newDatasetTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newDatasetTextBox.BackgroundImage")));
			newDatasetTextBox.Dock = ((DockStyle)(resources.GetObject("newDatasetTextBox.Dock")));
			newDatasetTextBox.Enabled = ((bool)(resources.GetObject("newDatasetTextBox.Enabled")));
			newDatasetTextBox.Font = ((Font)(resources.GetObject("newDatasetTextBox.Font")));
			newDatasetTextBox.ImeMode = ((ImeMode)(resources.GetObject("newDatasetTextBox.ImeMode")));
			newDatasetTextBox.Location = ((System.Drawing.Point)(resources.GetObject("newDatasetTextBox.Location")));
			newDatasetTextBox.MaxLength = ((int)(resources.GetObject("newDatasetTextBox.MaxLength")));
			newDatasetTextBox.Multiline = ((bool)(resources.GetObject("newDatasetTextBox.Multiline")));
			newDatasetTextBox.Name = "newDatasetTextBox";
			newDatasetTextBox.PasswordChar = ((char)(resources.GetObject("newDatasetTextBox.PasswordChar")));
			newDatasetTextBox.RightToLeft = ((RightToLeft)(resources.GetObject("newDatasetTextBox.RightToLeft")));
			newDatasetTextBox.ScrollBars = ((ScrollBars)(resources.GetObject("newDatasetTextBox.ScrollBars")));
			newDatasetTextBox.Size = ((System.Drawing.Size)(resources.GetObject("newDatasetTextBox.Size")));
			newDatasetTextBox.TabIndex = ((int)(resources.GetObject("newDatasetTextBox.TabIndex")));
			newDatasetTextBox.Text = resources.GetString("newDatasetTextBox.Text");
			newDatasetTextBox.TextAlign = ((HorizontalAlignment)(resources.GetObject("newDatasetTextBox.TextAlign")));
			newDatasetTextBox.Visible = ((bool)(resources.GetObject("newDatasetTextBox.Visible")));
			newDatasetTextBox.WordWrap = ((bool)(resources.GetObject("newDatasetTextBox.WordWrap")));
			// 
			// chooseTableLabel
			// 
			chooseTableLabel.AccessibleDescription = (string)resources.GetObject("chooseTableLabel.AccessibleDescription");
			chooseTableLabel.AccessibleName = (string)resources.GetObject("chooseTableLabel.AccessibleName");
			chooseTableLabel.Anchor = ((AnchorStyles)(resources.GetObject("chooseTableLabel.Anchor")));
			chooseTableLabel.AutoSize = ((bool)(resources.GetObject("chooseTableLabel.AutoSize")));
			chooseTableLabel.Dock = ((DockStyle)(resources.GetObject("chooseTableLabel.Dock")));
			chooseTableLabel.Enabled = ((bool)(resources.GetObject("chooseTableLabel.Enabled")));
			chooseTableLabel.Font = ((Font)(resources.GetObject("chooseTableLabel.Font")));
			chooseTableLabel.Image = ((System.Drawing.Image)(resources.GetObject("chooseTableLabel.Image")));
			chooseTableLabel.ImageAlign = ((ContentAlignment)(resources.GetObject("chooseTableLabel.ImageAlign")));
			chooseTableLabel.ImageIndex = ((int)(resources.GetObject("chooseTableLabel.ImageIndex")));
			chooseTableLabel.ImeMode = ((ImeMode)(resources.GetObject("chooseTableLabel.ImeMode")));
			chooseTableLabel.Location = ((System.Drawing.Point)(resources.GetObject("chooseTableLabel.Location")));
			chooseTableLabel.Name = "chooseTableLabel";
			chooseTableLabel.RightToLeft = ((RightToLeft)(resources.GetObject("chooseTableLabel.RightToLeft")));
			chooseTableLabel.Size = ((System.Drawing.Size)(resources.GetObject("chooseTableLabel.Size")));
			chooseTableLabel.TabIndex = ((int)(resources.GetObject("chooseTableLabel.TabIndex")));
			chooseTableLabel.Text = resources.GetString("chooseTableLabel.Text");
			chooseTableLabel.TextAlign = ((ContentAlignment)(resources.GetObject("chooseTableLabel.TextAlign")));
			chooseTableLabel.Visible = ((bool)(resources.GetObject("chooseTableLabel.Visible")));
			// 
			// tableListBox
			// 
			tableListBox.AccessibleDescription = (string)resources.GetObject("tableListBox.AccessibleDescription");
			tableListBox.AccessibleName = (string)resources.GetObject("tableListBox.AccessibleName");
			tableListBox.Anchor = ((AnchorStyles)(resources.GetObject("tableListBox.Anchor")));
			tableListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableListBox.BackgroundImage")));
			tableListBox.ColumnWidth = ((int)(resources.GetObject("tableListBox.ColumnWidth")));
			tableListBox.Dock = ((DockStyle)(resources.GetObject("tableListBox.Dock")));
			tableListBox.Enabled = ((bool)(resources.GetObject("tableListBox.Enabled")));
			tableListBox.Font = ((Font)(resources.GetObject("tableListBox.Font")));
			tableListBox.HorizontalExtent = ((int)(resources.GetObject("tableListBox.HorizontalExtent")));
			tableListBox.HorizontalScrollbar = ((bool)(resources.GetObject("tableListBox.HorizontalScrollbar")));
			tableListBox.ImeMode = ((ImeMode)(resources.GetObject("tableListBox.ImeMode")));
			tableListBox.IntegralHeight = ((bool)(resources.GetObject("tableListBox.IntegralHeight")));
			tableListBox.Location = ((System.Drawing.Point)(resources.GetObject("tableListBox.Location")));
			tableListBox.Name = "tableListBox";
			tableListBox.RightToLeft = ((RightToLeft)(resources.GetObject("tableListBox.RightToLeft")));
			tableListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("tableListBox.ScrollAlwaysVisible")));
			tableListBox.Size = ((System.Drawing.Size)(resources.GetObject("tableListBox.Size")));
			tableListBox.TabIndex = ((int)(resources.GetObject("tableListBox.TabIndex")));
			tableListBox.Visible = ((bool)(resources.GetObject("tableListBox.Visible")));
			tableListBox.ItemCheck += new ItemCheckEventHandler(tableListBox_ItemCheck);
			// 
			// addToDesignerCheckBox
			// 
			addToDesignerCheckBox.AccessibleDescription = (string)resources.GetObject("addToDesignerCheckBox.AccessibleDescription");
			addToDesignerCheckBox.AccessibleName = (string)resources.GetObject("addToDesignerCheckBox.AccessibleName");
			addToDesignerCheckBox.Anchor = ((AnchorStyles)(resources.GetObject("addToDesignerCheckBox.Anchor")));
			addToDesignerCheckBox.Appearance = ((Appearance)(resources.GetObject("addToDesignerCheckBox.Appearance")));
			addToDesignerCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addToDesignerCheckBox.BackgroundImage")));
			addToDesignerCheckBox.CheckAlign = ((ContentAlignment)(resources.GetObject("addToDesignerCheckBox.CheckAlign")));
			addToDesignerCheckBox.Dock = ((DockStyle)(resources.GetObject("addToDesignerCheckBox.Dock")));
			addToDesignerCheckBox.Enabled = ((bool)(resources.GetObject("addToDesignerCheckBox.Enabled")));
			addToDesignerCheckBox.FlatStyle = ((FlatStyle)(resources.GetObject("addToDesignerCheckBox.FlatStyle")));
			addToDesignerCheckBox.Font = ((Font)(resources.GetObject("addToDesignerCheckBox.Font")));
			addToDesignerCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("addToDesignerCheckBox.Image")));
			addToDesignerCheckBox.ImageAlign = ((ContentAlignment)(resources.GetObject("addToDesignerCheckBox.ImageAlign")));
			addToDesignerCheckBox.ImageIndex = ((int)(resources.GetObject("addToDesignerCheckBox.ImageIndex")));
			addToDesignerCheckBox.ImeMode = ((ImeMode)(resources.GetObject("addToDesignerCheckBox.ImeMode")));
			addToDesignerCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("addToDesignerCheckBox.Location")));
			addToDesignerCheckBox.Name = "addToDesignerCheckBox";
			addToDesignerCheckBox.RightToLeft = ((RightToLeft)(resources.GetObject("addToDesignerCheckBox.RightToLeft")));
			addToDesignerCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("addToDesignerCheckBox.Size")));
			addToDesignerCheckBox.TabIndex = ((int)(resources.GetObject("addToDesignerCheckBox.TabIndex")));
			addToDesignerCheckBox.Text = resources.GetString("addToDesignerCheckBox.Text");
			addToDesignerCheckBox.TextAlign = ((ContentAlignment)(resources.GetObject("addToDesignerCheckBox.TextAlign")));
			addToDesignerCheckBox.Visible = ((bool)(resources.GetObject("addToDesignerCheckBox.Visible")));
			// 
			// okButton
			// 
			okButton.AccessibleDescription = (string)resources.GetObject("okButton.AccessibleDescription");
			okButton.AccessibleName = (string)resources.GetObject("okButton.AccessibleName");
			okButton.Anchor = ((AnchorStyles)(resources.GetObject("okButton.Anchor")));
			okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
			okButton.DialogResult = DialogResult.OK;
			okButton.Dock = ((DockStyle)(resources.GetObject("okButton.Dock")));
			okButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
			okButton.FlatStyle = ((FlatStyle)(resources.GetObject("okButton.FlatStyle")));
			okButton.Font = ((Font)(resources.GetObject("okButton.Font")));
			okButton.Image = ((System.Drawing.Image)(resources.GetObject("okButton.Image")));
			okButton.ImageAlign = ((ContentAlignment)(resources.GetObject("okButton.ImageAlign")));
			okButton.ImageIndex = ((int)(resources.GetObject("okButton.ImageIndex")));
			okButton.ImeMode = ((ImeMode)(resources.GetObject("okButton.ImeMode")));
			okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
			okButton.Name = "okButton";
			okButton.RightToLeft = ((RightToLeft)(resources.GetObject("okButton.RightToLeft")));
			okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
			okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
			okButton.Text = resources.GetString("okButton.Text");
			okButton.TextAlign = ((ContentAlignment)(resources.GetObject("okButton.TextAlign")));
			okButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
			okButton.Click += new System.EventHandler(OnokButtonClick);
			// 
			// cancelButton
			// 
			cancelButton.AccessibleDescription = (string)resources.GetObject("cancelButton.AccessibleDescription");
			cancelButton.AccessibleName = (string)resources.GetObject("cancelButton.AccessibleName");
			cancelButton.Anchor = ((AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
			cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Dock = ((DockStyle)(resources.GetObject("cancelButton.Dock")));
			cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
			cancelButton.FlatStyle = ((FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
			cancelButton.Font = ((Font)(resources.GetObject("cancelButton.Font")));
			cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
			cancelButton.ImageAlign = ((ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
			cancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
			cancelButton.ImeMode = ((ImeMode)(resources.GetObject("cancelButton.ImeMode")));
			cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			cancelButton.Name = "cancelButton";
			cancelButton.RightToLeft = ((RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
			cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			cancelButton.Text = resources.GetString("cancelButton.Text");
			cancelButton.TextAlign = ((ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
			cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
			// 
			// helpButton
			// 
			helpButton.AccessibleDescription = (string)resources.GetObject("helpButton.AccessibleDescription");
			helpButton.AccessibleName = (string)resources.GetObject("helpButton.AccessibleName");
			helpButton.Anchor = ((AnchorStyles)(resources.GetObject("helpButton.Anchor")));
			helpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("helpButton.BackgroundImage")));
			helpButton.Dock = ((DockStyle)(resources.GetObject("helpButton.Dock")));
			helpButton.Enabled = ((bool)(resources.GetObject("helpButton.Enabled")));
			helpButton.FlatStyle = ((FlatStyle)(resources.GetObject("helpButton.FlatStyle")));
			helpButton.Font = ((Font)(resources.GetObject("helpButton.Font")));
			helpButton.Image = ((System.Drawing.Image)(resources.GetObject("helpButton.Image")));
			helpButton.ImageAlign = ((ContentAlignment)(resources.GetObject("helpButton.ImageAlign")));
			helpButton.ImageIndex = ((int)(resources.GetObject("helpButton.ImageIndex")));
			helpButton.ImeMode = ((ImeMode)(resources.GetObject("helpButton.ImeMode")));
			helpButton.Location = ((System.Drawing.Point)(resources.GetObject("helpButton.Location")));
			helpButton.Name = "helpButton";
			helpButton.RightToLeft = ((RightToLeft)(resources.GetObject("helpButton.RightToLeft")));
			helpButton.Size = ((System.Drawing.Size)(resources.GetObject("helpButton.Size")));
			helpButton.TabIndex = ((int)(resources.GetObject("helpButton.TabIndex")));
			helpButton.Text = resources.GetString("helpButton.Text");
			helpButton.TextAlign = ((ContentAlignment)(resources.GetObject("helpButton.TextAlign")));
			helpButton.Visible = ((bool)(resources.GetObject("helpButton.Visible")));
			helpButton.Click += new System.EventHandler(OnhelpButtonClick);
			// 
			// GenerateDatasetDialog
			// 
			this.AcceptButton = okButton;
			AccessibleDescription = (string)resources.GetObject("$this.AccessibleDescription");
			AccessibleName = (string)resources.GetObject("$this.AccessibleName");
			AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			ControlBox = false;
			Controls.Add(helpButton);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(addToDesignerCheckBox);
			Controls.Add(tableListBox);
			Controls.Add(chooseTableLabel);
			Controls.Add(newDatasetTextBox);
			Controls.Add(newRadioButton);
			Controls.Add(existingDatasetComboBox);
			Controls.Add(existingRadioButton);
			Controls.Add(chooseDatasetLabel);
			Controls.Add(genDescLabel);
			Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			Font = ((Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
			Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			MaximizeBox = false;
			MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			MinimizeBox = false;
			MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			Name = "GenerateDatasetDialog";
			RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Hide;
			StartPosition = ((FormStartPosition)(resources.GetObject("$this.StartPosition")));
			Text = resources.GetString("$this.Text");
			ResumeLayout(false);

		}
		#endregion

		private void IntializePages()
		{
			// Caps a typed dataset name at 128 characters.
			newDatasetTextBox.MaxLength = 128;
			existingDatasetComboBox.Project = _project;
			
			// The emptiness test reads the combo's items after Project is assigned; with no
			// existing datasets, only the new-dataset option is enabled.
			bool empty = (existingDatasetComboBox.Items.Count == 0);
			existingRadioButton.Checked = !empty;
			existingDatasetComboBox.Enabled = !empty;
			existingDatasetComboBox.Enabled = !empty;
			if (!empty)
				existingDatasetComboBox.SelectedIndex = 0;
			newRadioButton.Checked = empty;
			newDatasetTextBox.Enabled = empty;
			newDatasetTextBox.Text = NewDatasetName;
			// Scans the root designer's ToolboxItemFilter attributes, and the last Allow or Custom
			// filter wins. Only the exact strings "System.Windows.Forms" or "System.Web.UI"
			// pre-check the add-to-designer box; any other string, or an exception, leaves it
			// unchecked.
			try
			{
				string filterString = string.Empty;
				AttributeCollection attributes = TypeDescriptor.GetAttributes(_serviceHost.GetDesigner(_serviceHost.RootComponent));
				foreach (Attribute attribute in attributes)
				{
					ToolboxItemFilterAttribute attr  = attribute as ToolboxItemFilterAttribute ;
					if ( attr != null )
					{
						if ( attr.FilterType == ToolboxItemFilterType.Allow || attr.FilterType == ToolboxItemFilterType.Custom)
						{
							filterString = attr.FilterString;
						}
					}
				}
				if ((filterString == "System.Windows.Forms" || filterString == "System.Web.UI"))
				{
					addToDesignerCheckBox.Checked = true;
				}
				else
				{
					addToDesignerCheckBox.Checked = false;
				}
			}
			catch (Exception)
			{
				addToDesignerCheckBox.Checked = false;
			}
		}

		private void InitializeContent()
		{
			_dragTimer = new System.Windows.Forms.Timer();
			_dragTimer.Interval = 1;
			_dragTimer.Tick += new System.EventHandler(OnDelayedInitialization);
			_dragTimer.Start();
		}

		private void 
			OnDelayedInitialization(
			object sender, 
			System.EventArgs e
			)
		{
			// Stopping first keeps a later tick from loading the adapters a second time.
			_dragTimer.Stop();
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				LoadAdapterInfo();
				tableListBox.Items.AddRange(_adapterInfoList.AdapterNames);
				// An explicit adapter is preselected first. Otherwise every adapter in the
				// designer selection is preselected. Only if none is found are all tables checked.
				if (_selectedAdapter != null)
				{
					SelectAdapter(_selectedAdapter, true);
				}
				else
				{
					bool adapterSelected = false;
					ISelectionService svc = (ISelectionService)GetService(typeof(ISelectionService));
					if (svc != null)
					{
						foreach (IComponent component in svc.GetSelectedComponents())
						{
							IDataAdapter selectedAdapter = component as IDataAdapter;
							if (selectedAdapter != null)
							{
								SelectAdapter(selectedAdapter, true);
								adapterSelected = true;
							}
						}
					}
					if (!adapterSelected)
					{
						for (int i = 0; i < tableListBox.Items.Count; i++)
						{
							tableListBox.SetItemChecked(i, true);
						}
					}
				}
			}
			finally
			{
				// Runs even when loading throws, so the OK state still reflects whatever was
				// loaded.
				UpdateControls();
				cancelButton.Enabled = true;
				Cursor.Current = Cursors.Default;
			}
		}

		private string NewDatasetName
		{
			get
			{
				// Recomputed on every read from the project's existing module names, using
				// "DataSet" as the base.
				return DataDesignerUtil.GetUniqueSchemaModuleName(_project, "DataSet");
			}
		}

		private void UncheckAll()
		{
			for ( int i = 0; i < tableListBox.Items.Count; i++)
				tableListBox.SetItemChecked(i, false);
		}

		/// <summary>
		/// Sets all list entries of one adapter to the same state. For example, if adapter A owns
		/// entries 0 and 2, checking 0 also checks 2. The nested ItemCheck events see the flag and
		/// skip back to UpdateControls.
		/// </summary>
		private void SelectAdapter(IDataAdapter adapter, bool select)
		{
			if (!_syncingTableSelection)
			{
				_syncingTableSelection = true;
				try
				{
					foreach (int index in _adapterInfoList.AdpaterEntries(adapter))
					{
						tableListBox.SetItemChecked(index, select);
					}
				}
				finally
				{
					_syncingTableSelection = false;
				}
			}
		}

		private void UpdateControls()
		{
			bool canOK = false;
			// OK is enabled as soon as one checked item is found; an empty list leaves it
			// disabled.
			for (int i = 0; i < tableListBox.Items.Count; i++)
			{
				canOK = tableListBox.GetItemChecked(i);
				if (canOK)
					break;
			}
			okButton.Enabled = canOK;
		}

		/// <summary>
		/// Each adapter fills an empty DataSet with mapped schema, and every resulting table
		/// becomes one entry. A cancelled login skips that adapter silently; other errors are
		/// reported with the component's site name and the scan goes on.
		/// </summary>
		private void LoadAdapterInfo()
		{
			_adapterInfoList = new AdapterInfoList();
			foreach( IComponent component in components.Components)
			{
				IDataAdapter adapter = component as IDataAdapter;
				if (adapter != null)
				{
					try
					{
						DataSet schema = new DataSet();
						DataDesignerUtil.DataAdapterFillSchema(adapter, schema, SchemaType.Mapped, ServiceProvider);
						foreach (DataTable table in schema.Tables)
						{
							_adapterInfoList.Add(adapter, table);
						}
					}
					catch (LoginCancelledException)
					{
						// User canceled
					}
					catch (Exception ex)
					{
						this.ShowErrorRes("GDD_CantGetSchema", new object[] {component.Site.Name, ex.Message});
					}
				}
			}
			_adapterInfoList.Sort();
		}

		/// <summary>
		/// Returns false without touching the ref arguments when validation fails. Existing: the
		/// combo text must be non-blank, and SchemaUtil must be able to instantiate it. New: the
		/// name must be a valid identifier and gets the project default namespace as a prefix, so
		/// "DataSet1" in namespace "App" becomes "App.DataSet1".
		/// </summary>
		private bool 
			ValidateDatasetSelection(			
			ref string datasetName,
			ref DataSet dataSet
			)
		{
			if (existingRadioButton.Checked)
			{
				if (DesignerUtil.EmptyOrSpace(existingDatasetComboBox.Text))
				{
					this.ShowWarningRes("GDD_NoDataSetSelected", new object[0]);
					return false;
				}
				datasetName = existingDatasetComboBox.Text.Trim();
				try
				{
					dataSet = SchemaUtil.CreateDataSetInstance(_serviceHost, datasetName);
					return true;
				}
				catch (DataSetInstantiationException dsie)
				{
					this.ShowMessage(dsie.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			else // Create new DataSet
			{
				string name = newDatasetTextBox.Text.Trim();
				ICodeDomIdentifiers c = (ICodeDomIdentifiers)ServiceProvider.GetService(typeof(ICodeDomIdentifiers));
				if (!c.IsValidIdentifier(name))
				{
					this.ShowMessage(RM.GetString("GDD_NotValidIdentifier", name), this.Text, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				string defaultNamespace = DesignerUtil.GetProjectDefaultNamespace(ServiceProvider) as string;
				if (DesignerUtil.NotEmpty(defaultNamespace))
					name = defaultNamespace + "." + name;
				datasetName = name;
				dataSet = new DataSet();
				return true;
			}
		}

		/// <summary>
		/// The steps run in this order: collect checked indices, build schemas, reject duplicate
		/// table names, validate the dataset choice, save, then optionally add an instance. Every
		/// early return sets DialogResult to None, because okButton's DialogResult.OK would
		/// otherwise close the dialog.
		/// </summary>
		private void GenerateDataSet()
		{
			ArrayList        checkedItems    = new ArrayList();
			string           datasetName;
			DataSet          dataSet;

			int i;
			for ( i = 0; i < tableListBox.Items.Count; i++ )
			{
				if (tableListBox.GetItemChecked(i))
				{
					checkedItems.Add(i);
				}
			}
			DataSet[] schemas = _adapterInfoList.GetSchemas((int[])checkedItems.ToArray(typeof (int)));
			//Disallow 0 codegen

			if (schemas.Length == 0)
			{
				this.ShowMessage(RM.GetString("GDD_NoAdaptersSelected"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				DialogResult = DialogResult.None;
				return;
			}
			// Verify duplicated table names
			Hashtable tableNames = new Hashtable(); // make sure that the property names will not conflict
			foreach (int i1 in checkedItems)
			{
				string name = _adapterInfoList[i1].TableName;
				AdapterInfoItem items = tableNames[name] as AdapterInfoItem;
				if (items != null)
				{
					this.ShowErrorRes("GDD_DuplicateTableNames", new object[] {name});
					DialogResult = DialogResult.None;
					return;
				}
				else
				{
					tableNames.Add(name, _adapterInfoList[i1]);
				}
			}

			datasetName = null;
			dataSet     = null;
			if (!ValidateDatasetSelection(ref datasetName, ref dataSet))
			{
				DialogResult = DialogResult.None;
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			string schemaFileName;
			try
			{
				// The schema file name is derived from the full dataset name and the project
				// before the schemas are saved.
				schemaFileName = SchemaUtil.GetSchemaFileName(datasetName, _project);
				SchemaUtil.SaveDataSet(
					schemas, 
					datasetName, 
					schemaFileName,
					dataSet, 
					_project,
					ServiceProvider
					);
			}
			catch (SchemaGeneratorException sge)
			{
				Cursor.Current = Cursors.Default;
				if (DesignerUtil.NotEmpty(sge.Message))
					this.ShowError(sge.Message);
				DialogResult = DialogResult.None;
				return;
			}
			if (addToDesignerCheckBox.Checked)
			{
				// The generated type is looked up by name after saving; a null result means no
				// instance can be added.
				Type type = SchemaUtil.GetDataSetType(_serviceHost, datasetName);
				if (type == null)
				{
					this.ShowMessage(RM.GetString("GDD_CantGenerateDataSet", datasetName), this.Text, MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
					DialogResult = DialogResult.None;
					return;
				}
				bool verifytype = false;
				// Matches by full type name, so a component of the generated type already in the
				// container prevents adding a second one.
				foreach (IComponent data in components.Components)
				{
					if (data.GetType().FullName == type.FullName)
					{
						verifytype = true;
						break;
					}
				}
				if (!verifytype)
					SchemaUtil.CreateDataSetInstance(_serviceHost, type, true, true);
			}
			Cursor.Current = Cursors.Default;
		}

		//Handlers
		private void 
			DatasetRadioButtonCheckedChanged(
			object sender,
			EventArgs e
			)
		{
			existingDatasetComboBox.Enabled = existingRadioButton.Checked;
			newDatasetTextBox.Enabled = newRadioButton.Checked;
		}

		private void 
			tableListBox_ItemCheck(
			object sender, 
			System.Windows.Forms.ItemCheckEventArgs e
			)
		{
			// Applies the clicked entry's new state to all entries of its adapter, then
			// re-evaluates OK.
			SelectAdapter(_adapterInfoList[e.Index].Adapter, e.NewValue == CheckState.Checked);
			UpdateControls();
		}

		private void OnhelpButtonClick(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		private void OnokButtonClick(object sender, System.EventArgs e)
		{
			GenerateDataSet();
		}
	}
}
