/*
 * Lets a user edit a BdpCommand's command text in a dialog, either by typing SQL or by generating
 * it for the selected table and columns. The initialization constructor loads the command's
 * current text and checks the radio button for its leading keyword. GenerateSql asks the
 * connection's resolver for SELECT, INSERT, UPDATE or DELETE text and keeps a copy of the
 * parameters it produced. ApplyConfiguration writes the connection and text back to the command,
 * and writes those parameters only if SQL was generated since the last apply. PreviewData runs
 * whatever is currently in the text box.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using ZaldeTix.Schema;

namespace ZaldeTix.Design
{
	using ZaldeTix.Common;
	using ZaldeTix.Provider;
	/// <summary>
	/// Editor for the command text of a BdpCommand.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class BdpCommandTextEditor : BdpSqlGenBaseForm
	{
		/// <summary>
		/// Holds the four statement-type radio buttons, which EnableCheckBox sets and
		/// SelectedCommandType reads.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton deleteRadioButton;
		private System.Windows.Forms.RadioButton updateRadioButton;
		private System.Windows.Forms.RadioButton insertRadioButton;
		private System.Windows.Forms.RadioButton selectRadioButton;
		private System.Windows.Forms.Label commandTextLabel;
		private System.Windows.Forms.TextBox sqlTextBox;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set by a successful GenerateSql and cleared by ApplyConfiguration, so typed-only edits
		/// never replace the command's existing parameters.
		/// </summary>
		private bool bSQLGenerated = false;

		/// <summary>
		/// Attributes to fill in sql statements
		/// </summary>
		ZaldeTix.Provider.BdpCommand command;
		/// <summary>
		/// Attributes that match sql statements for all updating
		/// </summary>
		BdpParameterCollection  parameters = new BdpParameterCollection();
		/// <summary>
		/// BdpCommandTextEditor constructor
		/// </summary>
		public BdpCommandTextEditor()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BdpCommandTextEditor));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.deleteRadioButton = new System.Windows.Forms.RadioButton();
			this.updateRadioButton = new System.Windows.Forms.RadioButton();
			this.insertRadioButton = new System.Windows.Forms.RadioButton();
			this.selectRadioButton = new System.Windows.Forms.RadioButton();
			this.commandTextLabel = new System.Windows.Forms.Label();
			this.sqlTextBox = new System.Windows.Forms.TextBox();
			this.RightPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewGrid)).BeginInit();
			this.groupBox1.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Name = "okButton";
			// 
			// LeftPanel
			// 
			this.LeftPanel.Name = "LeftPanel";
			// 
			// RightPanel
			// 
			this.RightPanel.Controls.Add(this.sqlTextBox);
			this.RightPanel.Controls.Add(this.commandTextLabel);
			this.RightPanel.Controls.Add(this.groupBox1);
			this.RightPanel.Name = "RightPanel";
			this.RightPanel.TabIndex = ((int)(resources.GetObject("RightPanel.TabIndex")));
			this.RightPanel.Controls.SetChildIndex(this.groupBox1, 0);
			this.RightPanel.Controls.SetChildIndex(this.commandTextLabel, 0);
			this.RightPanel.Controls.SetChildIndex(this.sqlTextBox, 0);
			this.RightPanel.Controls.SetChildIndex(this.connectionComboBox, 0);
			this.RightPanel.Controls.SetChildIndex(this.generateSqlButton, 0);
			this.RightPanel.Controls.SetChildIndex(this.connectionLabel, 0);
			this.RightPanel.Controls.SetChildIndex(this.optimizeCheckBox, 0);
			// 
			// columnPanel
			// 
			this.columnPanel.Name = "columnPanel";
			// 
			// tablePanel
			// 
			this.tablePanel.Name = "tablePanel";
			// 
			// bottomPanel
			// 
			this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
			this.bottomPanel.Name = "bottomPanel";
			// 
			// tableColumnSplitter
			// 
			this.tableColumnSplitter.Name = "tableColumnSplitter";
			// 
			// columnListLabel
			// 
			this.columnListLabel.Name = "columnListLabel";
			// 
			// columnListBox
			// 
			this.columnListBox.Name = "columnListBox";
			// 
			// tableListLabel
			// 
			this.tableListLabel.Name = "tableListLabel";
			// 
			// tableListBox
			// 
			this.tableListBox.Name = "tableListBox";
			// 
			// refreshButton
			// 
			this.refreshButton.Name = "refreshButton";
			// 
			// tabControl
			// 
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControlSelectedIndexChanged);
			// 
			// commandsTab
			// 
			this.commandsTab.Name = "commandsTab";
			// 
			// optimizeCheckBox
			// 
			this.optimizeCheckBox.Name = "optimizeCheckBox";
			// 
			// connectionComboBox
			// 
			this.connectionComboBox.Name = "connectionComboBox";
			// 
			// previewTab
			// 
			this.previewTab.Name = "previewTab";
			// 
			// rowCountTextbox
			// 
			this.rowCountTextbox.Name = "rowCountTextbox";
			// 
			// rowCountLabel
			// 
			this.rowCountLabel.Name = "rowCountLabel";
			// 
			// limitRowsCheckbox
			// 
			this.limitRowsCheckbox.Name = "limitRowsCheckbox";
			// 
			// previewGrid
			// 
			this.previewGrid.AccessibleName = resources.GetString("previewGrid.AccessibleName");
			this.previewGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
			this.previewGrid.Name = "previewGrid";
			// 
			// connectionLabel
			// 
			this.connectionLabel.Name = "connectionLabel";
			// 
			// generateSqlButton
			// 
			this.generateSqlButton.Name = "generateSqlButton";
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.deleteRadioButton);
			this.groupBox1.Controls.Add(this.updateRadioButton);
			this.groupBox1.Controls.Add(this.insertRadioButton);
			this.groupBox1.Controls.Add(this.selectRadioButton);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// deleteRadioButton
			// 
			this.deleteRadioButton.AccessibleDescription = resources.GetString("deleteRadioButton.AccessibleDescription");
			this.deleteRadioButton.AccessibleName = resources.GetString("deleteRadioButton.AccessibleName");
			this.deleteRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("deleteRadioButton.Anchor")));
			this.deleteRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("deleteRadioButton.Appearance")));
			this.deleteRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deleteRadioButton.BackgroundImage")));
			this.deleteRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("deleteRadioButton.CheckAlign")));
			this.deleteRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("deleteRadioButton.Dock")));
			this.deleteRadioButton.Enabled = ((bool)(resources.GetObject("deleteRadioButton.Enabled")));
			this.deleteRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("deleteRadioButton.FlatStyle")));
			this.deleteRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("deleteRadioButton.Font")));
			this.deleteRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteRadioButton.Image")));
			this.deleteRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("deleteRadioButton.ImageAlign")));
			this.deleteRadioButton.ImageIndex = ((int)(resources.GetObject("deleteRadioButton.ImageIndex")));
			this.deleteRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("deleteRadioButton.ImeMode")));
			this.deleteRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("deleteRadioButton.Location")));
			this.deleteRadioButton.Name = "deleteRadioButton";
			this.deleteRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("deleteRadioButton.RightToLeft")));
			this.deleteRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("deleteRadioButton.Size")));
			this.deleteRadioButton.TabIndex = ((int)(resources.GetObject("deleteRadioButton.TabIndex")));
			this.deleteRadioButton.Text = resources.GetString("deleteRadioButton.Text");
			this.deleteRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("deleteRadioButton.TextAlign")));
			this.deleteRadioButton.Visible = ((bool)(resources.GetObject("deleteRadioButton.Visible")));
			// 
			// updateRadioButton
			// 
			this.updateRadioButton.AccessibleDescription = resources.GetString("updateRadioButton.AccessibleDescription");
			this.updateRadioButton.AccessibleName = resources.GetString("updateRadioButton.AccessibleName");
			this.updateRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("updateRadioButton.Anchor")));
			this.updateRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("updateRadioButton.Appearance")));
			this.updateRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("updateRadioButton.BackgroundImage")));
			this.updateRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("updateRadioButton.CheckAlign")));
			this.updateRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("updateRadioButton.Dock")));
			this.updateRadioButton.Enabled = ((bool)(resources.GetObject("updateRadioButton.Enabled")));
			this.updateRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("updateRadioButton.FlatStyle")));
			this.updateRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("updateRadioButton.Font")));
			this.updateRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("updateRadioButton.Image")));
			this.updateRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("updateRadioButton.ImageAlign")));
			this.updateRadioButton.ImageIndex = ((int)(resources.GetObject("updateRadioButton.ImageIndex")));
			this.updateRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("updateRadioButton.ImeMode")));
			this.updateRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("updateRadioButton.Location")));
			this.updateRadioButton.Name = "updateRadioButton";
			this.updateRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("updateRadioButton.RightToLeft")));
			this.updateRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("updateRadioButton.Size")));
			this.updateRadioButton.TabIndex = ((int)(resources.GetObject("updateRadioButton.TabIndex")));
			this.updateRadioButton.Text = resources.GetString("updateRadioButton.Text");
			this.updateRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("updateRadioButton.TextAlign")));
			this.updateRadioButton.Visible = ((bool)(resources.GetObject("updateRadioButton.Visible")));
			// 
			// insertRadioButton
			// 
			this.insertRadioButton.AccessibleDescription = resources.GetString("insertRadioButton.AccessibleDescription");
			this.insertRadioButton.AccessibleName = resources.GetString("insertRadioButton.AccessibleName");
			this.insertRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("insertRadioButton.Anchor")));
			this.insertRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("insertRadioButton.Appearance")));
			this.insertRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("insertRadioButton.BackgroundImage")));
			this.insertRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("insertRadioButton.CheckAlign")));
			this.insertRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("insertRadioButton.Dock")));
			this.insertRadioButton.Enabled = ((bool)(resources.GetObject("insertRadioButton.Enabled")));
			this.insertRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("insertRadioButton.FlatStyle")));
			this.insertRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("insertRadioButton.Font")));
			this.insertRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("insertRadioButton.Image")));
			this.insertRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("insertRadioButton.ImageAlign")));
			this.insertRadioButton.ImageIndex = ((int)(resources.GetObject("insertRadioButton.ImageIndex")));
			this.insertRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("insertRadioButton.ImeMode")));
			this.insertRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("insertRadioButton.Location")));
			this.insertRadioButton.Name = "insertRadioButton";
			this.insertRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("insertRadioButton.RightToLeft")));
			this.insertRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("insertRadioButton.Size")));
			this.insertRadioButton.TabIndex = ((int)(resources.GetObject("insertRadioButton.TabIndex")));
			this.insertRadioButton.Text = resources.GetString("insertRadioButton.Text");
			this.insertRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("insertRadioButton.TextAlign")));
			this.insertRadioButton.Visible = ((bool)(resources.GetObject("insertRadioButton.Visible")));
			// 
			// selectRadioButton
			// 
			this.selectRadioButton.AccessibleDescription = resources.GetString("selectRadioButton.AccessibleDescription");
			this.selectRadioButton.AccessibleName = resources.GetString("selectRadioButton.AccessibleName");
			this.selectRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("selectRadioButton.Anchor")));
			this.selectRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("selectRadioButton.Appearance")));
			this.selectRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("selectRadioButton.BackgroundImage")));
			this.selectRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("selectRadioButton.CheckAlign")));
			this.selectRadioButton.Checked = true;
			this.selectRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("selectRadioButton.Dock")));
			this.selectRadioButton.Enabled = ((bool)(resources.GetObject("selectRadioButton.Enabled")));
			this.selectRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("selectRadioButton.FlatStyle")));
			this.selectRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("selectRadioButton.Font")));
			this.selectRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("selectRadioButton.Image")));
			this.selectRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("selectRadioButton.ImageAlign")));
			this.selectRadioButton.ImageIndex = ((int)(resources.GetObject("selectRadioButton.ImageIndex")));
			this.selectRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("selectRadioButton.ImeMode")));
			this.selectRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("selectRadioButton.Location")));
			this.selectRadioButton.Name = "selectRadioButton";
			this.selectRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("selectRadioButton.RightToLeft")));
			this.selectRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("selectRadioButton.Size")));
			this.selectRadioButton.TabIndex = ((int)(resources.GetObject("selectRadioButton.TabIndex")));
			this.selectRadioButton.TabStop = true;
			this.selectRadioButton.Text = resources.GetString("selectRadioButton.Text");
			this.selectRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("selectRadioButton.TextAlign")));
			this.selectRadioButton.Visible = ((bool)(resources.GetObject("selectRadioButton.Visible")));
			// 
			// commandTextLabel
			// 
			this.commandTextLabel.AccessibleDescription = resources.GetString("commandTextLabel.AccessibleDescription");
			this.commandTextLabel.AccessibleName = resources.GetString("commandTextLabel.AccessibleName");
			this.commandTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("commandTextLabel.Anchor")));
			this.commandTextLabel.AutoSize = ((bool)(resources.GetObject("commandTextLabel.AutoSize")));
			this.commandTextLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("commandTextLabel.Dock")));
			this.commandTextLabel.Enabled = ((bool)(resources.GetObject("commandTextLabel.Enabled")));
			this.commandTextLabel.Font = ((System.Drawing.Font)(resources.GetObject("commandTextLabel.Font")));
			this.commandTextLabel.Image = ((System.Drawing.Image)(resources.GetObject("commandTextLabel.Image")));
			this.commandTextLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("commandTextLabel.ImageAlign")));
			this.commandTextLabel.ImageIndex = ((int)(resources.GetObject("commandTextLabel.ImageIndex")));
			this.commandTextLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("commandTextLabel.ImeMode")));
			this.commandTextLabel.Location = ((System.Drawing.Point)(resources.GetObject("commandTextLabel.Location")));
			this.commandTextLabel.Name = "commandTextLabel";
			this.commandTextLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("commandTextLabel.RightToLeft")));
			this.commandTextLabel.Size = ((System.Drawing.Size)(resources.GetObject("commandTextLabel.Size")));
			this.commandTextLabel.TabIndex = ((int)(resources.GetObject("commandTextLabel.TabIndex")));
			this.commandTextLabel.Text = resources.GetString("commandTextLabel.Text");
			this.commandTextLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("commandTextLabel.TextAlign")));
			this.commandTextLabel.Visible = ((bool)(resources.GetObject("commandTextLabel.Visible")));
			// 
			// sqlTextBox
			// 
			this.sqlTextBox.AccessibleDescription = resources.GetString("sqlTextBox.AccessibleDescription");
			this.sqlTextBox.AccessibleName = resources.GetString("sqlTextBox.AccessibleName");
			this.sqlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sqlTextBox.Anchor")));
			this.sqlTextBox.AutoSize = ((bool)(resources.GetObject("sqlTextBox.AutoSize")));
			this.sqlTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sqlTextBox.BackgroundImage")));
			this.sqlTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sqlTextBox.Dock")));
			this.sqlTextBox.Enabled = ((bool)(resources.GetObject("sqlTextBox.Enabled")));
			this.sqlTextBox.Font = ((System.Drawing.Font)(resources.GetObject("sqlTextBox.Font")));
			this.sqlTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sqlTextBox.ImeMode")));
			this.sqlTextBox.Location = ((System.Drawing.Point)(resources.GetObject("sqlTextBox.Location")));
			this.sqlTextBox.MaxLength = ((int)(resources.GetObject("sqlTextBox.MaxLength")));
			this.sqlTextBox.Multiline = ((bool)(resources.GetObject("sqlTextBox.Multiline")));
			this.sqlTextBox.Name = "sqlTextBox";
			this.sqlTextBox.PasswordChar = ((char)(resources.GetObject("sqlTextBox.PasswordChar")));
			this.sqlTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sqlTextBox.RightToLeft")));
			this.sqlTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("sqlTextBox.ScrollBars")));
			this.sqlTextBox.Size = ((System.Drawing.Size)(resources.GetObject("sqlTextBox.Size")));
			this.sqlTextBox.TabIndex = ((int)(resources.GetObject("sqlTextBox.TabIndex")));
			this.sqlTextBox.Text = resources.GetString("sqlTextBox.Text");
			this.sqlTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sqlTextBox.TextAlign")));
			this.sqlTextBox.Visible = ((bool)(resources.GetObject("sqlTextBox.Visible")));
			this.sqlTextBox.WordWrap = ((bool)(resources.GetObject("sqlTextBox.WordWrap")));
			this.sqlTextBox.Leave += new System.EventHandler(this.sqlTextBox_Leave);
			this.sqlTextBox.Enter += new System.EventHandler(this.sqlTextBox_Enter);
			// 
			// BdpCommandTextEditor
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "BdpCommandTextEditor";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.RightPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.previewGrid)).EndInit();
			this.groupBox1.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Initialization constructor
		/// </summary>
		/// <param name="serviceProvider">service provider</param>
		/// <param name="command">{@link ZaldeTix.Provider.BdpCommand command}</param>
        public BdpCommandTextEditor(IServiceProvider serviceProvider, ZaldeTix.Provider.BdpCommand command)
			: base(serviceProvider, command)
		{
			// The command is dereferenced below for its text and its Site name, so a null command
			// is rejected here, after the base constructor has already received it.
			if (command == null)
				throw new ArgumentNullException(typeof(BdpCommand).Name);
			InitializeComponent();
			CurrentHelpContext = 12482;
			this.command = command;
			this.sqlTextBox.Text = this.command.CommandText;
			// Syncs the radio buttons with the loaded text, so SelectedCommandType matches the
			// existing statement before any generation.
			this.EnableCheckBox(sqlTextBox.Text);  
			Text = RM.GetString("CTE_FormCaption", command.Site.Name);
		}

		/// <summary>
		/// Generate SQL statements match selections
		/// </summary>
		protected override void GenerateSql()
		{
			try {
				// With no connection selected, nothing is generated and the text box keeps its
				// contents.
				if(this.Connection != null)
				{
					ISQLResolver resolver	= this.Connection.GetResolver();
					// This local command shadows the edited command field. Its "where 0=1" query
					// yields only the table's schema, and the resolver calls below fill its
					// Parameters.
					BdpCommand command			= new BdpCommand();
					command.Connection		= this.Connection;
					command.CommandText		= "select * from " + this.SelectedTableName + " where 0=1";
					// Optimized unless the checkbox is cleared, in which case Full is used. The
					// mode goes to both the schema build and the UPDATE and DELETE generators.
					BdpUpdateMode mode	= BdpUpdateMode.Optimized;
					if (!this.optimizeCheckBox.Checked)
						mode				= BdpUpdateMode.Full;

					DataTable dt;
					BdpResolverHelper.BuildSchemaTable(command, 
						mode, 
						this.SelectedColumns, 				
						out dt);
					command.Close();

					string sql = "";
					switch (SelectedCommandType)
					{
						case SqlCommandTypes.Select:
							sql = resolver.GetSelectSQL(Connection, dt.Rows, this.SelectedTableName);		
							// Each branch empties the stored collection before copying, so it only
							// ever holds the parameters from the latest generation.
							if(parameters!=null)
								parameters.Clear();
							CloneParameters(command.Parameters,parameters);
							break;
						case SqlCommandTypes.Insert:

							sql = resolver.GetInsertSQL(Connection, command, dt.Rows, this.SelectedTableName);
							if(parameters!=null)
								parameters.Clear();
							CloneParameters(command.Parameters,parameters);
							break;
						case SqlCommandTypes.Update:							
							sql = resolver.GetUpdateSQL(Connection, command, dt.Rows, this.SelectedTableName, mode);
							if(parameters!=null)
								parameters.Clear();
							CloneParameters(command.Parameters,parameters);
							break;
						case SqlCommandTypes.Delete:
							sql = resolver.GetDeleteSQL(Connection, command, dt.Rows, this.SelectedTableName, mode);
							if(parameters!=null)
								parameters.Clear();
							CloneParameters(command.Parameters,parameters);
							break;
					}
					sqlTextBox.Text = sql;
					this.bSQLGenerated = true;
				}
			}
			catch (Exception ee) {
				DU.ShowError(this.ServiceProvider, ee.Message);
			}
		}

		/// <summary>
		/// Satisfying save changes
		/// </summary>
		protected override void ApplyConfiguration() 
		{
			DU.SetPropertyValue(command,"Connection",Connection);
			DU.SetPropertyValue(command,"CommandText",this.sqlTextBox.Text);
			// Parameters and their count are pushed only after a generation. The flag is then
			// reset, so a second apply without regenerating writes only the connection and text.
			if(this.parameters!=null&&bSQLGenerated)
			{
				DU.SetPropertyValue(command,"Parameters",parameters);				
				DU.SetPropertyValue(command,"ParameterCount",(short)parameters.Count);
				this.bSQLGenerated = false;
			}
		}

		/// <summary>
		/// Call base method with passing command as parameter
		/// </summary>
		/// <param name="previewCommand">
		/// {@link ZaldeTix.Provider.Bdpcommmand command}
		/// </param>
		protected override void PreviewData(ZaldeTix.Provider.BdpCommand previewCommand)
		{
			previewCommand.CommandText = this.sqlTextBox.Text;
			base.PreviewData(previewCommand);
		}

		/// <summary>
		/// Select RadioButton that match current sql
		/// </summary>
		/// <param name="CommandText">command text</param>
		protected void EnableCheckBox(string CommandText) 
		{
			// Comparison is on upper-cased, trimmed text. If no keyword matches, the current radio
			// selection is left as it is.
			string sql = CommandText.ToUpper();
			if(sql.Trim().StartsWith(sqlSelect))
				selectRadioButton.Checked = true;
			if(sql.Trim().StartsWith(sqlInsert))
				insertRadioButton.Checked = true;
			if(sql.Trim().StartsWith(sqlDelete))
				deleteRadioButton.Checked = true;
			if(sql.Trim().StartsWith(sqlUpdate))
				updateRadioButton.Checked = true;

		}
		/// <summary>
		/// Current  selected type of statement
		/// </summary>
		protected SqlCommandTypes SelectedCommandType 
		{
			get 
			{
				if(selectRadioButton.Checked)
					return SqlCommandTypes.Select;
				if(insertRadioButton.Checked)
					return SqlCommandTypes.Insert;
				if(deleteRadioButton.Checked)
					return SqlCommandTypes.Delete;
				if(updateRadioButton.Checked)
					return SqlCommandTypes.Update;

				// Reached only when no button is checked; it falls back to Select.
				return SqlCommandTypes.Select;
			}
		}

		#region Form Callbacks

		/// <summary>
		/// Clear accept button while editing sql
		/// </summary>
		private void sqlTextBox_Enter(object sender, EventArgs e)
		{
			// Removing the accept button while the text box has focus keeps Enter from triggering
			// the okButton during editing. Leave restores it.
			this.AcceptButton = null;
		}
		/// <summary>
		/// Set ok button as accept button
		/// </summary>
		private void sqlTextBox_Leave(object sender, EventArgs e)
		{
			this.AcceptButton = this.okButton;
		}
		/// <summary>
		///  Change refresh button state
		/// </summary>
		private void tabControlSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// On every tab change, refresh is enabled only when Select is chosen, a connection
			// exists, and the non-empty text starts with the select keyword.
			string sql = this.sqlTextBox.Text.ToUpper();
			if(this.selectRadioButton.Checked &&
				this.Connection     != null   &&
				this.sqlTextBox.Text.Length >0&&
				sql.Trim().StartsWith(sqlSelect)) 
			{
				this.refreshButton.Enabled = true;
			} 
			else 
			{
				this.refreshButton.Enabled = false;
			}
		}
		#endregion
	}
}
