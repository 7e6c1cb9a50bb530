/*
 * Shows the items of a collection supplied by a BaseDataCollectionEditor in an owner-drawn list,
 * puts the selected item in a property grid, and lets the user add, remove and edit items. The
 * constructor stores the editor, and Initialize then wires the add button: one click creates the
 * single item type, or a drop-down menu offers a choice of types. On Load, Update refills the list
 * from editor.GetItems and UpdateUI syncs the buttons, the label and the grid. Every add or remove
 * is wrapped in CheckOut and CheckIn, which raise changing and changed notifications on
 * editor.Context, and a CheckoutException is swallowed silently.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VSDesigner.Data.Design;
using Elrevia.Globalization;
using System.Reflection;
using System.Resources;

namespace Elrevia.Studio.TypeMappings {
	/// <devdoc>
	///    <para>Provides a visual collection editor designer.</para>
	/// </devdoc>
	public class BaseDataCollectionEditorForm : DesignerBaseDialog {
		private System.Windows.Forms.PropertyGrid propertiesGrid;
		private System.Windows.Forms.Button helpButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.GroupBox bevelGroupBox;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.ListBox itemListBox;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.ContextMenu addButtonMenu;
		private System.Windows.Forms.Label propertiesLabel;
		private System.Windows.Forms.Label membersLabel;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Supplies the caption, options, item types and names, the item list, item creation and
		/// removal, and the Context used for change notifications. Only the service-provider
		/// constructor sets it, and nearly every handler dereferences it.
		/// </summary>
		private BaseDataCollectionEditor editor;
		/// <summary>
		/// Exists only when EditFormEnabled is set. UpdateUI then wraps the selected item in it, so
		/// the grid shows this object instead of the item itself.
		/// </summary>
		private ReadOnlyObject readOnlyObj;
			
		/// <devdoc>
		///    <para>Initializes a new instance of the <see cref='BaseDataCollectionEditorForm'/> class.</para>
		/// </devdoc>
		public BaseDataCollectionEditorForm() {
			// This call is required by the Win Form Designer.
			InitializeComponent();
		}
		
		/// <devdoc>
		///    <para>Initializes a new instance of the <see cref='BaseDataCollectionEditorForm'/> class.</para>
		/// </devdoc>
		public BaseDataCollectionEditorForm (IServiceProvider serviceProvider, BaseDataCollectionEditor editor): base(serviceProvider) {
			// This call is required by the Win Form Designer.
			InitializeComponent();
			
			this.editor = editor;
			Text = editor.FormCaption;
			
			// The same flag test appears in Initialize and UpdateUI, which keeps readOnlyObj
			// non-null wherever it is used.
			if ((editor.EditorOptions & OptionFlags.EditFormEnabled) == OptionFlags.EditFormEnabled) {
				readOnlyObj = new ReadOnlyObject();
			}
			
			// Must run after editor is assigned, because it reads EditorOptions, NewItemTypes,
			// NewItemNames and Context.
			Initialize();
		}
		
		/// <devdoc>
		///    <para>Disposes the <see cref='BaseDataCollectionEditorForm'/>.</para>
		/// </devdoc>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}

                // The grid's Site was set to a PropertyGridSite in Initialize. Nulling the field
                // makes a second Dispose skip this block.
                if (propertiesGrid != null)
                {
                    propertiesGrid.Dispose();
                    propertiesGrid.Site = null;
                    propertiesGrid = null;
                }
			}
			
			base.Dispose (disposing);
		}

#region Setup
		// This method will typically create all of the controls that you will
		// want available on the dialog box and add them to the dialog box.
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseDataCollectionEditorForm));
            this.propertiesGrid = new System.Windows.Forms.PropertyGrid();
            this.helpButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.bevelGroupBox = new System.Windows.Forms.GroupBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.propertiesLabel = new System.Windows.Forms.Label();
            this.membersLabel = new System.Windows.Forms.Label();
            this.itemListBox = new System.Windows.Forms.ListBox();
            this.editButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.addButtonMenu = new System.Windows.Forms.ContextMenu();
            base.SuspendLayout();
            //
            // propertiesGrid
            //
            this.propertiesGrid.AccessibleDescription = ((string)(resources.GetObject("propertiesGrid.AccessibleDescription")));
            this.propertiesGrid.AccessibleName = ((string)(resources.GetObject("propertiesGrid.AccessibleName")));
            this.propertiesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertiesGrid.Anchor")));
            this.propertiesGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertiesGrid.BackgroundImage")));
            this.propertiesGrid.CommandsVisibleIfAvailable = true;
            this.propertiesGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertiesGrid.Dock")));
            this.propertiesGrid.Enabled = ((bool)(resources.GetObject("propertiesGrid.Enabled")));
            this.propertiesGrid.Font = ((System.Drawing.Font)(resources.GetObject("propertiesGrid.Font")));
            this.propertiesGrid.HelpVisible = ((bool)(resources.GetObject("propertiesGrid.HelpVisible")));
            this.propertiesGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertiesGrid.ImeMode")));
            this.propertiesGrid.LargeButtons = false;
            this.propertiesGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertiesGrid.Location = ((System.Drawing.Point)(resources.GetObject("propertiesGrid.Location")));
            this.propertiesGrid.Name = "propertiesGrid";
            this.propertiesGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertiesGrid.RightToLeft")));
            this.propertiesGrid.Size = ((System.Drawing.Size)(resources.GetObject("propertiesGrid.Size")));
            this.propertiesGrid.TabIndex = ((int)(resources.GetObject("propertiesGrid.TabIndex")));
            this.propertiesGrid.Text = resources.GetString("propertiesGrid.Text");
            this.propertiesGrid.ToolbarVisible = false;
            this.propertiesGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertiesGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertiesGrid.Visible = ((bool)(resources.GetObject("propertiesGrid.Visible")));
            this.propertiesGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertiesGrid_PropertyValueChanged);
            //
            // helpButton
            //
            this.helpButton.AccessibleDescription = ((string)(resources.GetObject("helpButton.AccessibleDescription")));
            this.helpButton.AccessibleName = ((string)(resources.GetObject("helpButton.AccessibleName")));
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
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            //
            // closeButton
            //
            this.closeButton.AccessibleDescription = ((string)(resources.GetObject("closeButton.AccessibleDescription")));
            this.closeButton.AccessibleName = ((string)(resources.GetObject("closeButton.AccessibleName")));
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("closeButton.Anchor")));
            this.closeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("closeButton.BackgroundImage")));
            this.closeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("closeButton.Dock")));
            this.closeButton.Enabled = ((bool)(resources.GetObject("closeButton.Enabled")));
            this.closeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("closeButton.FlatStyle")));
            this.closeButton.Font = ((System.Drawing.Font)(resources.GetObject("closeButton.Font")));
            this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("closeButton.Image")));
            this.closeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("closeButton.ImageAlign")));
            this.closeButton.ImageIndex = ((int)(resources.GetObject("closeButton.ImageIndex")));
            this.closeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("closeButton.ImeMode")));
            this.closeButton.Location = ((System.Drawing.Point)(resources.GetObject("closeButton.Location")));
            this.closeButton.Name = "closeButton";
            this.closeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("closeButton.RightToLeft")));
            this.closeButton.Size = ((System.Drawing.Size)(resources.GetObject("closeButton.Size")));
            this.closeButton.TabIndex = ((int)(resources.GetObject("closeButton.TabIndex")));
            this.closeButton.Text = resources.GetString("closeButton.Text");
            this.closeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("closeButton.TextAlign")));
            this.closeButton.Visible = ((bool)(resources.GetObject("closeButton.Visible")));
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            //
            // bevelGroupBox
            //
            this.bevelGroupBox.AccessibleDescription = ((string)(resources.GetObject("bevelGroupBox.AccessibleDescription")));
            this.bevelGroupBox.AccessibleName = ((string)(resources.GetObject("bevelGroupBox.AccessibleName")));
            this.bevelGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bevelGroupBox.Anchor")));
            this.bevelGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bevelGroupBox.BackgroundImage")));
            this.bevelGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bevelGroupBox.Dock")));
            this.bevelGroupBox.Enabled = ((bool)(resources.GetObject("bevelGroupBox.Enabled")));
            this.bevelGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("bevelGroupBox.Font")));
            this.bevelGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bevelGroupBox.ImeMode")));
            this.bevelGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("bevelGroupBox.Location")));
            this.bevelGroupBox.Name = "bevelGroupBox";
            this.bevelGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bevelGroupBox.RightToLeft")));
            this.bevelGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("bevelGroupBox.Size")));
            this.bevelGroupBox.TabIndex = ((int)(resources.GetObject("bevelGroupBox.TabIndex")));
            this.bevelGroupBox.TabStop = false;
            this.bevelGroupBox.Text = resources.GetString("bevelGroupBox.Text");
            this.bevelGroupBox.Visible = ((bool)(resources.GetObject("bevelGroupBox.Visible")));
            //
            // removeButton
            //
            this.removeButton.AccessibleDescription = ((string)(resources.GetObject("removeButton.AccessibleDescription")));
            this.removeButton.AccessibleName = ((string)(resources.GetObject("removeButton.AccessibleName")));
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("removeButton.Anchor")));
            this.removeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("removeButton.BackgroundImage")));
            this.removeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("removeButton.Dock")));
            this.removeButton.Enabled = ((bool)(resources.GetObject("removeButton.Enabled")));
            this.removeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("removeButton.FlatStyle")));
            this.removeButton.Font = ((System.Drawing.Font)(resources.GetObject("removeButton.Font")));
            this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("removeButton.Image")));
            this.removeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeButton.ImageAlign")));
            this.removeButton.ImageIndex = ((int)(resources.GetObject("removeButton.ImageIndex")));
            this.removeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("removeButton.ImeMode")));
            this.removeButton.Location = ((System.Drawing.Point)(resources.GetObject("removeButton.Location")));
            this.removeButton.Name = "removeButton";
            this.removeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("removeButton.RightToLeft")));
            this.removeButton.Size = ((System.Drawing.Size)(resources.GetObject("removeButton.Size")));
            this.removeButton.TabIndex = ((int)(resources.GetObject("removeButton.TabIndex")));
            this.removeButton.Text = resources.GetString("removeButton.Text");
            this.removeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeButton.TextAlign")));
            this.removeButton.Visible = ((bool)(resources.GetObject("removeButton.Visible")));
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            //
            // propertiesLabel
            //
            this.propertiesLabel.AccessibleDescription = ((string)(resources.GetObject("propertiesLabel.AccessibleDescription")));
            this.propertiesLabel.AccessibleName = ((string)(resources.GetObject("propertiesLabel.AccessibleName")));
            this.propertiesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertiesLabel.Anchor")));
            this.propertiesLabel.AutoSize = ((bool)(resources.GetObject("propertiesLabel.AutoSize")));
            this.propertiesLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertiesLabel.Dock")));
            this.propertiesLabel.Enabled = ((bool)(resources.GetObject("propertiesLabel.Enabled")));
            this.propertiesLabel.Font = ((System.Drawing.Font)(resources.GetObject("propertiesLabel.Font")));
            this.propertiesLabel.Image = ((System.Drawing.Image)(resources.GetObject("propertiesLabel.Image")));
            this.propertiesLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("propertiesLabel.ImageAlign")));
            this.propertiesLabel.ImageIndex = ((int)(resources.GetObject("propertiesLabel.ImageIndex")));
            this.propertiesLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertiesLabel.ImeMode")));
            this.propertiesLabel.Location = ((System.Drawing.Point)(resources.GetObject("propertiesLabel.Location")));
            this.propertiesLabel.Name = "propertiesLabel";
            this.propertiesLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertiesLabel.RightToLeft")));
            this.propertiesLabel.Size = ((System.Drawing.Size)(resources.GetObject("propertiesLabel.Size")));
            this.propertiesLabel.TabIndex = ((int)(resources.GetObject("propertiesLabel.TabIndex")));
            this.propertiesLabel.Text = resources.GetString("propertiesLabel.Text");
            this.propertiesLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("propertiesLabel.TextAlign")));
            this.propertiesLabel.Visible = ((bool)(resources.GetObject("propertiesLabel.Visible")));
            //
            // membersLabel
            //
            this.membersLabel.AccessibleDescription = ((string)(resources.GetObject("membersLabel.AccessibleDescription")));
            this.membersLabel.AccessibleName = ((string)(resources.GetObject("membersLabel.AccessibleName")));
            this.membersLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("membersLabel.Anchor")));
            this.membersLabel.AutoSize = ((bool)(resources.GetObject("membersLabel.AutoSize")));
            this.membersLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("membersLabel.Dock")));
            this.membersLabel.Enabled = ((bool)(resources.GetObject("membersLabel.Enabled")));
            this.membersLabel.Font = ((System.Drawing.Font)(resources.GetObject("membersLabel.Font")));
            this.membersLabel.Image = ((System.Drawing.Image)(resources.GetObject("membersLabel.Image")));
            this.membersLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("membersLabel.ImageAlign")));
            this.membersLabel.ImageIndex = ((int)(resources.GetObject("membersLabel.ImageIndex")));
            this.membersLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("membersLabel.ImeMode")));
            this.membersLabel.Location = ((System.Drawing.Point)(resources.GetObject("membersLabel.Location")));
            this.membersLabel.Name = "membersLabel";
            this.membersLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("membersLabel.RightToLeft")));
            this.membersLabel.Size = ((System.Drawing.Size)(resources.GetObject("membersLabel.Size")));
            this.membersLabel.TabIndex = ((int)(resources.GetObject("membersLabel.TabIndex")));
            this.membersLabel.Text = resources.GetString("membersLabel.Text");
            this.membersLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("membersLabel.TextAlign")));
            this.membersLabel.Visible = ((bool)(resources.GetObject("membersLabel.Visible")));
            //
            // itemListBox
            //
            this.itemListBox.AccessibleDescription = ((string)(resources.GetObject("itemListBox.AccessibleDescription")));
            this.itemListBox.AccessibleName = ((string)(resources.GetObject("itemListBox.AccessibleName")));
            this.itemListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("itemListBox.Anchor")));
            this.itemListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("itemListBox.BackgroundImage")));
            this.itemListBox.ColumnWidth = ((int)(resources.GetObject("itemListBox.ColumnWidth")));
            this.itemListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("itemListBox.Dock")));
            this.itemListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.itemListBox.Enabled = ((bool)(resources.GetObject("itemListBox.Enabled")));
            this.itemListBox.Font = ((System.Drawing.Font)(resources.GetObject("itemListBox.Font")));
            this.itemListBox.HorizontalExtent = ((int)(resources.GetObject("itemListBox.HorizontalExtent")));
            this.itemListBox.HorizontalScrollbar = ((bool)(resources.GetObject("itemListBox.HorizontalScrollbar")));
            this.itemListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("itemListBox.ImeMode")));
            this.itemListBox.IntegralHeight = ((bool)(resources.GetObject("itemListBox.IntegralHeight")));
            this.itemListBox.ItemHeight = ((int)(resources.GetObject("itemListBox.ItemHeight")));
            this.itemListBox.Location = ((System.Drawing.Point)(resources.GetObject("itemListBox.Location")));
            this.itemListBox.Name = "itemListBox";
            this.itemListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("itemListBox.RightToLeft")));
            this.itemListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("itemListBox.ScrollAlwaysVisible")));
            this.itemListBox.Size = ((System.Drawing.Size)(resources.GetObject("itemListBox.Size")));
            this.itemListBox.TabIndex = ((int)(resources.GetObject("itemListBox.TabIndex")));
            this.itemListBox.Visible = ((bool)(resources.GetObject("itemListBox.Visible")));
            this.itemListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
            this.itemListBox.SelectedIndexChanged += new System.EventHandler(this.itemListBox_SelectedIndexChanged);
            //
            // editButton
            //
            this.editButton.AccessibleDescription = ((string)(resources.GetObject("editButton.AccessibleDescription")));
            this.editButton.AccessibleName = ((string)(resources.GetObject("editButton.AccessibleName")));
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editButton.Anchor")));
            this.editButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editButton.BackgroundImage")));
            this.editButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editButton.Dock")));
            this.editButton.Enabled = ((bool)(resources.GetObject("editButton.Enabled")));
            this.editButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("editButton.FlatStyle")));
            this.editButton.Font = ((System.Drawing.Font)(resources.GetObject("editButton.Font")));
            this.editButton.Image = ((System.Drawing.Image)(resources.GetObject("editButton.Image")));
            this.editButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editButton.ImageAlign")));
            this.editButton.ImageIndex = ((int)(resources.GetObject("editButton.ImageIndex")));
            this.editButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editButton.ImeMode")));
            this.editButton.Location = ((System.Drawing.Point)(resources.GetObject("editButton.Location")));
            this.editButton.Name = "editButton";
            this.editButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editButton.RightToLeft")));
            this.editButton.Size = ((System.Drawing.Size)(resources.GetObject("editButton.Size")));
            this.editButton.TabIndex = ((int)(resources.GetObject("editButton.TabIndex")));
            this.editButton.Text = resources.GetString("editButton.Text");
            this.editButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("editButton.TextAlign")));
            this.editButton.Visible = ((bool)(resources.GetObject("editButton.Visible")));
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            //
            // addButton
            //
            this.addButton.AccessibleDescription = ((string)(resources.GetObject("addButton.AccessibleDescription")));
            this.addButton.AccessibleName = ((string)(resources.GetObject("addButton.AccessibleName")));
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addButton.Anchor")));
            this.addButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addButton.BackgroundImage")));
            this.addButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addButton.Dock")));
            this.addButton.Enabled = ((bool)(resources.GetObject("addButton.Enabled")));
            this.addButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("addButton.FlatStyle")));
            this.addButton.Font = ((System.Drawing.Font)(resources.GetObject("addButton.Font")));
            this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("addButton.Image")));
            this.addButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addButton.ImageAlign")));
            this.addButton.ImageIndex = ((int)(resources.GetObject("addButton.ImageIndex")));
            this.addButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addButton.ImeMode")));
            this.addButton.Location = ((System.Drawing.Point)(resources.GetObject("addButton.Location")));
            this.addButton.Name = "addButton";
            this.addButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addButton.RightToLeft")));
            this.addButton.Size = ((System.Drawing.Size)(resources.GetObject("addButton.Size")));
            this.addButton.TabIndex = ((int)(resources.GetObject("addButton.TabIndex")));
            this.addButton.Text = resources.GetString("addButton.Text");
            this.addButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addButton.TextAlign")));
            this.addButton.Visible = ((bool)(resources.GetObject("addButton.Visible")));
            this.addButtonMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addButtonMenu.RightToLeft")));
            //
            // BaseDataCollectionEditorForm
            //
            this.AcceptButton = this.closeButton;
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.addButton,
                                                                          this.editButton,
                                                                          this.propertiesGrid,
                                                                          this.helpButton,
                                                                          this.closeButton,
                                                                          this.bevelGroupBox,
                                                                          this.removeButton,
                                                                          this.propertiesLabel,
                                                                          this.membersLabel,
                                                                          this.itemListBox});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "BaseDataCollectionEditorForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.Load += new System.EventHandler(this.BaseDataCollectionEditor_Load);
            this.FontChanged += new System.EventHandler(this.BaseDataCollectionEditor_FontChanged);
            this.ResumeLayout(false);

		}

		// This function adds an item to our collection
		private void CreateNewInstance (Type newItemType) {
			// CheckOut comes first so listeners see the change begin; if it throws
			// CheckoutException, no instance is created and nothing is reported.
			try {
				CheckOut ();
				
				// add the item to our internal collection!
				object newItem = editor.CreateInstance (newItemType);

				// Reached only when CreateInstance returns normally. If it throws, the general
				// catch shows the message and no changed notification is raised.
				CheckIn ();
				
				// A null result adds nothing to the list, even though both notifications have
				// already been sent.
				if (newItem != null) {
					itemListBox.Items.Add (newItem);
					itemListBox.Invalidate ();
					itemListBox.ClearSelected ();
					// Selecting the new item raises SelectedIndexChanged, which runs UpdateUI for
					// it.
					itemListBox.SelectedIndex = itemListBox.Items.IndexOf (newItem);
				}
			} catch (System.ComponentModel.Design.CheckoutException) {
				// Do nothing here if checkout exception.
			} catch (Exception e) {
				DesignerUtil.ShowError (ServiceProvider, e.Message);
			}
		}
#endregion Setup
		
		// Sets up all of the starting state for this dialog box.
		private void Initialize () {
			// if EditFormEnabled option is not set, we want to disable the Edit Button
			if ((editor.EditorOptions & OptionFlags.EditFormEnabled) != OptionFlags.EditFormEnabled) {
				editButton.Visible = false;
				// The remove button moves into the hidden edit button's slot so no gap is left.
				removeButton.Left = editButton.Left;
			}
			
			// add the drop down if there are multiple kinds of items we can add
			Type[] newItemTypes = editor.NewItemTypes;
			// With one type (or none), the default handler creates editor.CollectionItemType. Only
			// two or more types get the arrow image and the menu.
			if (newItemTypes.Length > 1) {
				Stream stream = typeof(BaseDataCollectionEditorForm).Assembly.GetManifestResourceStream( "downArrow.bmp" );
				// If the arrow bitmap is missing, the error is shown and addButton gets no Click
				// handler at all.
				if (stream == null) {
					DesignerUtil.ShowError (null, RM.GetString ("CNCE_BitmapNotLoaded"));
				} else {
					Bitmap downArrow = new Bitmap( stream );
					if (downArrow == null) {
						DesignerUtil.ShowError (null, RM.GetString ("CNCE_BitmapNotLoaded"));
					} else {
						// make sure that the bitmap is drawn transparently
						// so that it shows up against non-white backgrounds
						downArrow.MakeTransparent();
						
						addButton.Image = downArrow;
						
						// add a menu item for each kind of item
						string[] itemNames = editor.NewItemNames;
						EventHandler onClick = new EventHandler (OnSubMenuClick);
						// Names and types are paired by index, and the loop is bounded by the
						// names array, so NewItemTypes must be at least as long.
						for (int i=0; i < itemNames.Length; ++i) {
							addButtonMenu.MenuItems.Add (new AddTypeMenuItem (itemNames[i], onClick, newItemTypes[i]));
						}
						
						// This handler only opens the menu; items are created by OnSubMenuClick.
						addButton.Click += new EventHandler (addButton_Click);
					}
				}
			} else {
				addButton.Click += new System.EventHandler (this.addButton_Default_Click);
			}
			
			// The client size after layout becomes the smallest size the form may be resized to.
			MinimumSize = ClientSize;
			
			// The grid gets a site built from editor.Context; Dispose clears it again.
			propertiesGrid.Site = new PropertyGridSite (editor.Context, propertiesGrid);
		}
		
		// Updates the dialog box with the data from the editor.
		private void Update() {
			itemListBox.Items.Clear ();
			// -1 resets the scroll width, so OnDrawItem regrows it from the items drawn after the
			// refill.
			itemListBox.HorizontalExtent = -1;
			
			// Iterate through all of the items in the collection and insert them into our listbox.
			ArrayList items = editor.GetItems ();
			foreach (object item in items) {
				itemListBox.Items.Add (item);
			}
			
			// Select the first item by default
			itemListBox.SelectedIndex = (items.Count > 0) ? 0 : -1;
			
			// Called directly as well, because an empty list selects -1 and no item is shown in
			// the grid.
			UpdateUI ();
		}
		
		// Checks out the current component being edited.
		private void CheckOut() {
			// Paired with CheckIn around each change to the collection.
			editor.Context.OnComponentChanging ();
		}
		
		// Checks the component back in after editing.
		private void CheckIn() {
			editor.Context.OnComponentChanged ();
		}
		
		// Updates the UI based on the current state of things in the editor.
		private void UpdateUI() {
			// Only allow items to be edited if something is selected.
			editButton.Enabled = (itemListBox.SelectedItem != null);
			// Remove follows the edit button's state, which follows the selection, even when the
			// edit button is hidden.
			removeButton.Enabled = editButton.Enabled;
			
			// Must come after the line above, because CreatePropertiesLabel tests
			// editButton.Enabled.
			CreatePropertiesLabel ();
			
			// If something is selected, set it as our selected object.
			if (itemListBox.SelectedItem != null) {
				if ((editor.EditorOptions & OptionFlags.EditFormEnabled) == OptionFlags.EditFormEnabled) {
					readOnlyObj.CurrentObj = itemListBox.SelectedItem;
					propertiesGrid.SelectedObject = readOnlyObj;
				} else {
					propertiesGrid.SelectedObject = itemListBox.SelectedItem;
				}
			} else {
				propertiesGrid.SelectedObject = null;
			}
		}
		
		/// <summary>
		/// Row height depends on the font height, so a font change recomputes it and repaints.
		/// </summary>
		private void BaseDataCollectionEditor_FontChanged (object sender, System.EventArgs e) {
			setupItemListBoxSizes ();
			
			// force a refresh of the listbox
			itemListBox.Invalidate ();
		}
		
		// Once the UI is ready and setup, we are ready to load the data from the associated control's
		// template collection.
		private void BaseDataCollectionEditor_Load(object sender, System.EventArgs e) {
			propertiesGrid.CommandsVisibleIfAvailable = false;
			
			// Sizes rows before Update fills the list.
			setupItemListBoxSizes ();
			
			Update ();
		}
		
		// This takes care of drawing the items in our custom ListbBox
		private void OnDrawItem (object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (e.Index >= 0) {
				Graphics graphics = e.Graphics;
				Rectangle bounds = e.Bounds;
				
				// The number column is sized for the largest index. With 12 items, "11" is
				// measured, rounded up and multiplied by 1.3, so a measured width of 13.4 gives
				// 14, then 18.2, stored as 18.
				int itemCountMax = itemListBox.Items.Count - 1;
				
				// NOTE: The multiplier on the end is to add some space around the number to draw the button around it.
				int numWidth = Convert.ToInt32 (Math.Ceiling ((double) graphics.MeasureString (itemCountMax.ToString(), itemListBox.Font, bounds.Width).Width) * 1.3);

				// figure out how much space this string is going to take up
				string itemString = itemListBox.Items[e.Index].ToString ();
				int itemWidth = (int) graphics.MeasureString (itemString, Font).Width;
				
				// compare it to our current max and make sure that we keep track of the max
				int totalWidth = numWidth + itemWidth;
				// The extent only ever grows here, so it tracks the widest item drawn since it was
				// last reset to -1.
				if (totalWidth > bounds.Width && itemListBox.HorizontalExtent < totalWidth) {
					itemListBox.HorizontalExtent = totalWidth;
				}
				
				// create the rectangle for the number part of the item
				Rectangle numRect = new Rectangle (bounds.X, bounds.Y, numWidth, bounds.Height);
				// The index is drawn as a button face to the left of the text.
				ControlPaint.DrawButton (graphics, numRect, ButtonState.Normal);

				// figure out the format
				StringFormat numFormat = new StringFormat ();
				numFormat.Alignment = StringAlignment.Center;

				// paint it
				graphics.DrawString (e.Index.ToString(), itemListBox.Font, new SolidBrush (itemListBox.ForeColor), numRect, numFormat);
					
				// create the rectangle for the item string part
				Rectangle itemRect = new Rectangle (bounds.X + numWidth, bounds.Y, bounds.Width, bounds.Height);
				
				// draw it all white first
				graphics.FillRectangle (new SolidBrush (e.BackColor), itemRect);
				
				// draw the focus rect around it (must do this before changing the item rect)
				if ((e.State & DrawItemState.Focus) == DrawItemState.Focus) {
					ControlPaint.DrawFocusRectangle (e.Graphics, itemRect);
				}
				
				// figure out the format
				numFormat.Alignment = StringAlignment.Near;
				itemRect.X += 2;
				// The text box is shifted 2 pixels right and is never narrower than the text plus
				// 10, so long names are not clipped.
				itemRect.Width = Math.Max (itemRect.Width, itemWidth + 10);

				// paint it
				graphics.DrawString(itemListBox.Items[e.Index].ToString (), itemListBox.Font, new SolidBrush (e.ForeColor), itemRect, numFormat);
			}
		}
		
		private void helpButton_Click (object sender, System.EventArgs e) {
			// The editor's keyword is applied before ShowHelp so the help shown matches that
			// editor.
			HelpKeyword = editor.HelpKeyword;
			ShowHelp ();
		}
		
		private void removeButton_Click(object sender, System.EventArgs e) {
			// get the currently selected item and remove it from the collection
			int currIndex = itemListBox.SelectedIndex;
			// -1 means nothing is selected, so the click does nothing.
			if (currIndex > -1) {
				object selectedItem = itemListBox.SelectedItem;
				if (editor.CanRemoveInstance( selectedItem)) {
					try {
						CheckOut ();
						
						editor.DestroyInstance (selectedItem);

						CheckIn ();
						
						// The row is removed only after DestroyInstance and CheckIn both succeed;
						// a failure leaves the list unchanged.
						itemListBox.Items.RemoveAt (currIndex);

						// reset to the same spot if possible
						if (currIndex < itemListBox.Items.Count) {
							itemListBox.SelectedIndex = currIndex;
						} else {
							if (itemListBox.Items.Count > 0) {
								itemListBox.SelectedIndex = itemListBox.Items.Count - 1;
							}
						}
						
						// Needed when the list becomes empty and no new selection is set.
						UpdateUI ();
					} catch (System.ComponentModel.Design.CheckoutException) {
						// Do nothing here if checkout exception.
					} catch (Exception error) {
						ShowError (error.Message);
					}
				} else {
					ShowErrorRes ("BCE_ItemCannotBeRemoved", selectedItem.ToString ());
				}
			}
		}
		
		private void CreatePropertiesLabel () {
			if (editButton.Enabled) {
				string itemString = itemListBox.SelectedItem.ToString ();
				// A 25-character name becomes its first 20 characters plus "...".
				if (itemString.Length > 20) {
					itemString = itemString.Substring( 0, 20 ) + "...";
				}
				propertiesLabel.Text = RM.GetString ("BCE_ItemProperties", itemString);
			} else {
				// Used when nothing is selected.
				propertiesLabel.Text = RM.GetString ("BCE_Properties");
			}
		}
		
		private void addButton_Default_Click(object sender, System.EventArgs e) {
			// Reached only when there is at most one new item type.
			CreateNewInstance( editor.CollectionItemType );
		}
		
		private void addButton_Click(object sender, System.EventArgs e) {
			// show the sub menu, right aligned with the add button
			Point menuloc = addButton.Location;
			// The menu opens just below the add button, at its left edge, in form coordinates.
			menuloc.Y += addButton.Height;
			addButtonMenu.Show (this, menuloc);
		}
		
		private void OnSubMenuClick (object sender, EventArgs e) {
			// The sender is one of the menu items built in Initialize, each carrying its item
			// type.
			AddTypeMenuItem item = (AddTypeMenuItem) sender;
			CreateNewInstance (item.ItemType);
		}
		
		private void closeButton_Click(object sender, System.EventArgs e) {
			Close ();
		}
		
		private void editButton_Click(object sender, System.EventArgs e) {
			// Update then rebuilds the list from the editor and selects the first item, so the
			// previous selection is not kept.
			editor.OnEditButtonClicked (itemListBox.SelectedItem);
			
			// refresh the view of the items in the whole thing
			Update ();
		}
		
		private void setupItemListBoxSizes () {
			// figure out the reasonable size of the item numbering area so
			// that it is correct for the size we have
			itemListBox.ItemHeight = itemListBox.Font.Height + SystemInformation.BorderSize.Height * 3;
		}
		
		private void itemListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			UpdateUI();
		}
		
		private void propertiesGrid_PropertyValueChanged(object sender, System.Windows.Forms.PropertyValueChangedEventArgs e) {
			// If the ItemName property has been modified, redraw the list to reflect that change.
			if (e.ChangedItem.PropertyDescriptor.Name == editor.ItemNameProperty) {
				// A renamed item can change its drawn width, so the extent is reset, the list is
				// repainted and the label is rebuilt.
				itemListBox.HorizontalExtent = -1;
				itemListBox.Invalidate ();
				CreatePropertiesLabel ();
			}
		}
	}
}
