/*
 * An abstract Windows Forms dialog that lets the user pick model elements from a multi-select tree
 * and gather them in a list box, then works out how that list differs from the one it started
 * with. Subclasses turn each Element into a list item through CreateListBoxItem, and those items
 * serve both for display and for duplicate checks against _selectedItems. Items added with
 * addToExisting true form the starting set. Add, remove and double-click handlers change the list
 * and then call SetButtonStates. The OK click compares the starting set with the final list to
 * fill the added and removed sets, which subclasses read as copies.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.InternalAPI.UI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.InternalAPI.UI.Choosers
{
	public abstract class AdvancedChooserDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Items now shown in the list box; AddToListBox and RemoveFromListBox keep it in step with
		/// mySelectedListBox.
		/// </summary>
		private Hashset _selectedItems = new Hashset();
		/// <summary>
		/// The starting set, filled only by AddToListBox with addToExisting true and never shrunk,
		/// so removing an item from the list leaves it here for the OK diff to report as removed.
		/// </summary>
		private Hashset _originalSelectedItems = new Hashset();
		/// <summary>
		/// Filled only in OnButtonOKClick, like _removed below.
		/// </summary>
		private Hashset _added = new Hashset();
		private Hashset _removed = new Hashset();

		protected System.Windows.Forms.Button myButtonOK;
		protected System.Windows.Forms.Button myButtonCancel;
		protected System.Windows.Forms.Button myButtonHelp;
		protected System.Windows.Forms.Button myButtonAdd;
		protected System.Windows.Forms.Button myButtonRemove;
		protected System.Windows.Forms.Button myButtonRemoveAll;
		protected System.Windows.Forms.GroupBox myGroupBox;
		protected AdvancedListBox mySelectedListBox;
		protected System.Windows.Forms.TabControl mySelectedTabControl;
		protected System.Windows.Forms.TabPage mySelectedTabPage;
		protected System.Windows.Forms.TabControl myContentTabControl;
		protected System.Windows.Forms.TabPage myModelElementsTabPage;
		protected ElementTreeView myModelTree;

		protected System.ComponentModel.Container components = null;

		private string helpKeyword;

		/// <summary>
		/// Default constructor displaying referenced dlls
		/// </summary>
		public AdvancedChooserDialog() : this(new ModelTreeView(true, null))
		{
		}

		/// <summary>
		/// Builds the default ModelTreeView from the flag and anchor; the parameterless constructor
		/// passes true and null.
		/// </summary>
		public AdvancedChooserDialog(bool showReferenedDlls, Element anchor) : this(new ModelTreeView(showReferenedDlls, anchor))
		{
		}

		public AdvancedChooserDialog(Element anchor) : this(true, anchor)
		{
		}

		/// <summary>
		/// ShowDiagramContent is set before InitializeComponent places the tree in its tab page,
		/// and events are wired afterwards. SetButtonStates always enables OK, so OK is disabled
		/// again right after it; OK then stays disabled until an add, remove or double-click calls
		/// SetButtonStates again.
		/// </summary>
		public AdvancedChooserDialog(ElementTreeView tree)
		{
			IdeService.Instance.InitLocale();

			myModelTree = tree;
			myModelTree.ShowDiagramContent = true;

			InitializeComponent();

			myModelTree.MultiSelect = true;
			myModelTree.GotFocus += new EventHandler(OnModelTreeGotFocus);
			myModelTree.ElementDoubleClicked += new ElementDoubleClickHandler(OnElementDoubleClicked);
			myModelTree.SelectionChanged += new SelectionEventHandler(OnSelectionChanged);
			SetButtonStates();
			myButtonOK.Enabled =  false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedChooserDialog));
			this.mySelectedListBox = new AdvancedListBox();
			this.myButtonAdd = new System.Windows.Forms.Button();
			this.myButtonRemove = new System.Windows.Forms.Button();
			this.myButtonRemoveAll = new System.Windows.Forms.Button();
			this.myButtonOK = new System.Windows.Forms.Button();
			this.myButtonCancel = new System.Windows.Forms.Button();
			this.myButtonHelp = new System.Windows.Forms.Button();
			this.myGroupBox = new System.Windows.Forms.GroupBox();
			this.mySelectedTabControl = new System.Windows.Forms.TabControl();
			this.mySelectedTabPage = new System.Windows.Forms.TabPage();
			this.myContentTabControl = new System.Windows.Forms.TabControl();
			this.myModelElementsTabPage = new System.Windows.Forms.TabPage();
			this.mySelectedTabControl.SuspendLayout();
			this.mySelectedTabPage.SuspendLayout();
			this.myContentTabControl.SuspendLayout();
			this.myModelElementsTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// mySelectedListBox
			// 
			this.mySelectedListBox.AccessibleDescription = ((string)(resources.GetObject("mySelectedListBox.AccessibleDescription")));
			this.mySelectedListBox.AccessibleName = ((string)(resources.GetObject("mySelectedListBox.AccessibleName")));
			this.mySelectedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mySelectedListBox.Anchor")));
			this.mySelectedListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mySelectedListBox.BackgroundImage")));
			this.mySelectedListBox.ColumnWidth = ((int)(resources.GetObject("mySelectedListBox.ColumnWidth")));
			this.mySelectedListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mySelectedListBox.Dock")));
			this.mySelectedListBox.Enabled = ((bool)(resources.GetObject("mySelectedListBox.Enabled")));
			this.mySelectedListBox.Font = ((System.Drawing.Font)(resources.GetObject("mySelectedListBox.Font")));
			this.mySelectedListBox.HorizontalExtent = ((int)(resources.GetObject("mySelectedListBox.HorizontalExtent")));
			this.mySelectedListBox.HorizontalScrollbar = ((bool)(resources.GetObject("mySelectedListBox.HorizontalScrollbar")));
			this.mySelectedListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mySelectedListBox.ImeMode")));
			this.mySelectedListBox.IntegralHeight = ((bool)(resources.GetObject("mySelectedListBox.IntegralHeight")));
			this.mySelectedListBox.Location = ((System.Drawing.Point)(resources.GetObject("mySelectedListBox.Location")));
			this.mySelectedListBox.Name = "mySelectedListBox";
			this.mySelectedListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mySelectedListBox.RightToLeft")));
			this.mySelectedListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("mySelectedListBox.ScrollAlwaysVisible")));
			this.mySelectedListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.mySelectedListBox.Size = ((System.Drawing.Size)(resources.GetObject("mySelectedListBox.Size")));
			this.mySelectedListBox.TabIndex = ((int)(resources.GetObject("mySelectedListBox.TabIndex")));
			this.mySelectedListBox.Visible = ((bool)(resources.GetObject("mySelectedListBox.Visible")));
			this.mySelectedListBox.DoubleClick += new EventHandler(OnListboxItemDoubleClick);
			this.mySelectedListBox.SelectedIndexChanged += new EventHandler(OnListBoxSelectedIndexChanged);
			this.mySelectedListBox.SelectionMode = SelectionMode.MultiExtended;
			// 
			// myButtonAdd
			// 
			this.myButtonAdd.AccessibleDescription = ((string)(resources.GetObject("myButtonAdd.AccessibleDescription")));
			this.myButtonAdd.AccessibleName = ((string)(resources.GetObject("myButtonAdd.AccessibleName")));
			this.myButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonAdd.Anchor")));
			this.myButtonAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonAdd.BackgroundImage")));
			this.myButtonAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonAdd.Dock")));
			this.myButtonAdd.Enabled = ((bool)(resources.GetObject("myButtonAdd.Enabled")));
			this.myButtonAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonAdd.FlatStyle")));
			this.myButtonAdd.Font = ((System.Drawing.Font)(resources.GetObject("myButtonAdd.Font")));
			this.myButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("myButtonAdd.Image")));
			this.myButtonAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonAdd.ImageAlign")));
			this.myButtonAdd.ImageIndex = ((int)(resources.GetObject("myButtonAdd.ImageIndex")));
			this.myButtonAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonAdd.ImeMode")));
			this.myButtonAdd.Location = ((System.Drawing.Point)(resources.GetObject("myButtonAdd.Location")));
			this.myButtonAdd.Name = "myButtonAdd";
			this.myButtonAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonAdd.RightToLeft")));
			this.myButtonAdd.Size = ((System.Drawing.Size)(resources.GetObject("myButtonAdd.Size")));
			this.myButtonAdd.TabIndex = ((int)(resources.GetObject("myButtonAdd.TabIndex")));
			this.myButtonAdd.Text = resources.GetString("myButtonAdd.Text");
			this.myButtonAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonAdd.TextAlign")));
			this.myButtonAdd.Visible = ((bool)(resources.GetObject("myButtonAdd.Visible")));
			this.myButtonAdd.Click += new EventHandler(OnButtonAddClick);
			// 
			// myButtonRemove
			// 
			this.myButtonRemove.AccessibleDescription = ((string)(resources.GetObject("myButtonRemove.AccessibleDescription")));
			this.myButtonRemove.AccessibleName = ((string)(resources.GetObject("myButtonRemove.AccessibleName")));
			this.myButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonRemove.Anchor")));
			this.myButtonRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonRemove.BackgroundImage")));
			this.myButtonRemove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonRemove.Dock")));
			this.myButtonRemove.Enabled = ((bool)(resources.GetObject("myButtonRemove.Enabled")));
			this.myButtonRemove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonRemove.FlatStyle")));
			this.myButtonRemove.Font = ((System.Drawing.Font)(resources.GetObject("myButtonRemove.Font")));
			this.myButtonRemove.Image = ((System.Drawing.Image)(resources.GetObject("myButtonRemove.Image")));
			this.myButtonRemove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonRemove.ImageAlign")));
			this.myButtonRemove.ImageIndex = ((int)(resources.GetObject("myButtonRemove.ImageIndex")));
			this.myButtonRemove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonRemove.ImeMode")));
			this.myButtonRemove.Location = ((System.Drawing.Point)(resources.GetObject("myButtonRemove.Location")));
			this.myButtonRemove.Name = "myButtonRemove";
			this.myButtonRemove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonRemove.RightToLeft")));
			this.myButtonRemove.Size = ((System.Drawing.Size)(resources.GetObject("myButtonRemove.Size")));
			this.myButtonRemove.TabIndex = ((int)(resources.GetObject("myButtonRemove.TabIndex")));
			this.myButtonRemove.Text = resources.GetString("myButtonRemove.Text");
			this.myButtonRemove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonRemove.TextAlign")));
			this.myButtonRemove.Visible = ((bool)(resources.GetObject("myButtonRemove.Visible")));
			this.myButtonRemove.Click += new EventHandler(OnButtonRemoveClick);
			// 
			// myButtonRemoveAll
			// 
			this.myButtonRemoveAll.AccessibleDescription = ((string)(resources.GetObject("myButtonRemoveAll.AccessibleDescription")));
			this.myButtonRemoveAll.AccessibleName = ((string)(resources.GetObject("myButtonRemoveAll.AccessibleName")));
			this.myButtonRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonRemoveAll.Anchor")));
			this.myButtonRemoveAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonRemoveAll.BackgroundImage")));
			this.myButtonRemoveAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonRemoveAll.Dock")));
			this.myButtonRemoveAll.Enabled = ((bool)(resources.GetObject("myButtonRemoveAll.Enabled")));
			this.myButtonRemoveAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonRemoveAll.FlatStyle")));
			this.myButtonRemoveAll.Font = ((System.Drawing.Font)(resources.GetObject("myButtonRemoveAll.Font")));
			this.myButtonRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("myButtonRemoveAll.Image")));
			this.myButtonRemoveAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonRemoveAll.ImageAlign")));
			this.myButtonRemoveAll.ImageIndex = ((int)(resources.GetObject("myButtonRemoveAll.ImageIndex")));
			this.myButtonRemoveAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonRemoveAll.ImeMode")));
			this.myButtonRemoveAll.Location = ((System.Drawing.Point)(resources.GetObject("myButtonRemoveAll.Location")));
			this.myButtonRemoveAll.Name = "myButtonRemoveAll";
			this.myButtonRemoveAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonRemoveAll.RightToLeft")));
			this.myButtonRemoveAll.Size = ((System.Drawing.Size)(resources.GetObject("myButtonRemoveAll.Size")));
			this.myButtonRemoveAll.TabIndex = ((int)(resources.GetObject("myButtonRemoveAll.TabIndex")));
			this.myButtonRemoveAll.Text = resources.GetString("myButtonRemoveAll.Text");
			this.myButtonRemoveAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonRemoveAll.TextAlign")));
			this.myButtonRemoveAll.Visible = ((bool)(resources.GetObject("myButtonRemoveAll.Visible")));
			this.myButtonRemoveAll.Click += new EventHandler(OnButtonRemoveAllClick);
			// 
			// myButtonOK
			// 
			this.myButtonOK.AccessibleDescription = ((string)(resources.GetObject("myButtonOK.AccessibleDescription")));
			this.myButtonOK.AccessibleName = ((string)(resources.GetObject("myButtonOK.AccessibleName")));
			this.myButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonOK.Anchor")));
			this.myButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonOK.BackgroundImage")));
			this.myButtonOK.DialogResult = DialogResult.OK;
			this.myButtonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonOK.Dock")));
			this.myButtonOK.Enabled = ((bool)(resources.GetObject("myButtonOK.Enabled")));
			this.myButtonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonOK.FlatStyle")));
			this.myButtonOK.Font = ((System.Drawing.Font)(resources.GetObject("myButtonOK.Font")));
			this.myButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("myButtonOK.Image")));
			this.myButtonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonOK.ImageAlign")));
			this.myButtonOK.ImageIndex = ((int)(resources.GetObject("myButtonOK.ImageIndex")));
			this.myButtonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonOK.ImeMode")));
			this.myButtonOK.Location = ((System.Drawing.Point)(resources.GetObject("myButtonOK.Location")));
			this.myButtonOK.Name = "myButtonOK";
			this.myButtonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonOK.RightToLeft")));
			this.myButtonOK.Size = ((System.Drawing.Size)(resources.GetObject("myButtonOK.Size")));
			this.myButtonOK.TabIndex = ((int)(resources.GetObject("myButtonOK.TabIndex")));
			this.myButtonOK.Text = resources.GetString("myButtonOK.Text");
			this.myButtonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonOK.TextAlign")));
			this.myButtonOK.Visible = ((bool)(resources.GetObject("myButtonOK.Visible")));
			this.myButtonOK.Click += new EventHandler(OnButtonOKClick);
			// 
			// myButtonCancel
			// 
			this.myButtonCancel.AccessibleDescription = ((string)(resources.GetObject("myButtonCancel.AccessibleDescription")));
			this.myButtonCancel.AccessibleName = ((string)(resources.GetObject("myButtonCancel.AccessibleName")));
			this.myButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonCancel.Anchor")));
			this.myButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonCancel.BackgroundImage")));
			this.myButtonCancel.DialogResult = DialogResult.Cancel;
			this.myButtonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonCancel.Dock")));
			this.myButtonCancel.Enabled = ((bool)(resources.GetObject("myButtonCancel.Enabled")));
			this.myButtonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonCancel.FlatStyle")));
			this.myButtonCancel.Font = ((System.Drawing.Font)(resources.GetObject("myButtonCancel.Font")));
			this.myButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("myButtonCancel.Image")));
			this.myButtonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonCancel.ImageAlign")));
			this.myButtonCancel.ImageIndex = ((int)(resources.GetObject("myButtonCancel.ImageIndex")));
			this.myButtonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonCancel.ImeMode")));
			this.myButtonCancel.Location = ((System.Drawing.Point)(resources.GetObject("myButtonCancel.Location")));
			this.myButtonCancel.Name = "myButtonCancel";
			this.myButtonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonCancel.RightToLeft")));
			this.myButtonCancel.Size = ((System.Drawing.Size)(resources.GetObject("myButtonCancel.Size")));
			this.myButtonCancel.TabIndex = ((int)(resources.GetObject("myButtonCancel.TabIndex")));
			this.myButtonCancel.Text = resources.GetString("myButtonCancel.Text");
			this.myButtonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonCancel.TextAlign")));
			this.myButtonCancel.Visible = ((bool)(resources.GetObject("myButtonCancel.Visible")));
			// 
			// myButtonHelp
			// 
			this.myButtonHelp.AccessibleDescription = ((string)(resources.GetObject("myButtonHelp.AccessibleDescription")));
			this.myButtonHelp.AccessibleName = ((string)(resources.GetObject("myButtonHelp.AccessibleName")));
			this.myButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonHelp.Anchor")));
			this.myButtonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonHelp.BackgroundImage")));
			this.myButtonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonHelp.Dock")));
			this.myButtonHelp.Enabled = ((bool)(resources.GetObject("myButtonHelp.Enabled")));
			this.myButtonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonHelp.FlatStyle")));
			this.myButtonHelp.Font = ((System.Drawing.Font)(resources.GetObject("myButtonHelp.Font")));
			this.myButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("myButtonHelp.Image")));
			this.myButtonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonHelp.ImageAlign")));
			this.myButtonHelp.ImageIndex = ((int)(resources.GetObject("myButtonHelp.ImageIndex")));
			this.myButtonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonHelp.ImeMode")));
			this.myButtonHelp.Location = ((System.Drawing.Point)(resources.GetObject("myButtonHelp.Location")));
			this.myButtonHelp.Name = "myButtonHelp";
			this.myButtonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonHelp.RightToLeft")));
			this.myButtonHelp.Size = ((System.Drawing.Size)(resources.GetObject("myButtonHelp.Size")));
			this.myButtonHelp.TabIndex = ((int)(resources.GetObject("myButtonHelp.TabIndex")));
			this.myButtonHelp.Text = resources.GetString("myButtonHelp.Text");
			this.myButtonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonHelp.TextAlign")));
			this.myButtonHelp.Visible = ((bool)(resources.GetObject("myButtonHelp.Visible")));
			this.myButtonHelp.Click += new EventHandler(OnButtonHelpClick);
			// 
			// myGroupBox
			// 
			this.myGroupBox.AccessibleDescription = ((string)(resources.GetObject("myGroupBox.AccessibleDescription")));
			this.myGroupBox.AccessibleName = ((string)(resources.GetObject("myGroupBox.AccessibleName")));
			this.myGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGroupBox.Anchor")));
			this.myGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGroupBox.BackgroundImage")));
			this.myGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myGroupBox.Dock")));
			this.myGroupBox.Enabled = ((bool)(resources.GetObject("myGroupBox.Enabled")));
			this.myGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("myGroupBox.Font")));
			this.myGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGroupBox.ImeMode")));
			this.myGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("myGroupBox.Location")));
			this.myGroupBox.Name = "myGroupBox";
			this.myGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myGroupBox.RightToLeft")));
			this.myGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("myGroupBox.Size")));
			this.myGroupBox.TabIndex = ((int)(resources.GetObject("myGroupBox.TabIndex")));
			this.myGroupBox.TabStop = false;
			this.myGroupBox.Text = resources.GetString("myGroupBox.Text");
			this.myGroupBox.Visible = ((bool)(resources.GetObject("myGroupBox.Visible")));
			//
			// mySelectedTabControl
			// 
			this.mySelectedTabControl.AccessibleDescription = ((string)(resources.GetObject("mySelectedTabControl.AccessibleDescription")));
			this.mySelectedTabControl.AccessibleName = ((string)(resources.GetObject("mySelectedTabControl.AccessibleName")));
			this.mySelectedTabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("mySelectedTabControl.Alignment")));
			this.mySelectedTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mySelectedTabControl.Anchor")));
			this.mySelectedTabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("mySelectedTabControl.Appearance")));
			this.mySelectedTabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mySelectedTabControl.BackgroundImage")));
			this.mySelectedTabControl.Controls.Add(this.mySelectedTabPage);
			this.mySelectedTabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mySelectedTabControl.Dock")));
			this.mySelectedTabControl.Enabled = ((bool)(resources.GetObject("mySelectedTabControl.Enabled")));
			this.mySelectedTabControl.Font = ((System.Drawing.Font)(resources.GetObject("mySelectedTabControl.Font")));
			this.mySelectedTabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mySelectedTabControl.ImeMode")));
			this.mySelectedTabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("mySelectedTabControl.ItemSize")));
			this.mySelectedTabControl.Location = ((System.Drawing.Point)(resources.GetObject("mySelectedTabControl.Location")));
			this.mySelectedTabControl.Name = "mySelectedTabControl";
			this.mySelectedTabControl.Padding = ((System.Drawing.Point)(resources.GetObject("mySelectedTabControl.Padding")));
			this.mySelectedTabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mySelectedTabControl.RightToLeft")));
			this.mySelectedTabControl.SelectedIndex = 0;
			this.mySelectedTabControl.ShowToolTips = ((bool)(resources.GetObject("mySelectedTabControl.ShowToolTips")));
			this.mySelectedTabControl.Size = ((System.Drawing.Size)(resources.GetObject("mySelectedTabControl.Size")));
			this.mySelectedTabControl.TabIndex = ((int)(resources.GetObject("mySelectedTabControl.TabIndex")));
			this.mySelectedTabControl.Text = resources.GetString("mySelectedTabControl.Text");
			this.mySelectedTabControl.Visible = ((bool)(resources.GetObject("mySelectedTabControl.Visible")));
			// 
			// mySelectedTabPage
			// 
			this.mySelectedTabPage.AccessibleDescription = ((string)(resources.GetObject("mySelectedTabPage.AccessibleDescription")));
			this.mySelectedTabPage.AccessibleName = ((string)(resources.GetObject("mySelectedTabPage.AccessibleName")));
			this.mySelectedTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mySelectedTabPage.Anchor")));
			this.mySelectedTabPage.AutoScroll = ((bool)(resources.GetObject("mySelectedTabPage.AutoScroll")));
			this.mySelectedTabPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mySelectedTabPage.AutoScrollMargin")));
			this.mySelectedTabPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mySelectedTabPage.AutoScrollMinSize")));
			this.mySelectedTabPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mySelectedTabPage.BackgroundImage")));
			this.mySelectedTabPage.Controls.Add(this.mySelectedListBox);
			this.mySelectedTabPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mySelectedTabPage.Dock")));
			this.mySelectedTabPage.Enabled = ((bool)(resources.GetObject("mySelectedTabPage.Enabled")));
			this.mySelectedTabPage.Font = ((System.Drawing.Font)(resources.GetObject("mySelectedTabPage.Font")));
			this.mySelectedTabPage.ImageIndex = ((int)(resources.GetObject("mySelectedTabPage.ImageIndex")));
			this.mySelectedTabPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mySelectedTabPage.ImeMode")));
			this.mySelectedTabPage.Location = ((System.Drawing.Point)(resources.GetObject("mySelectedTabPage.Location")));
			this.mySelectedTabPage.Name = "mySelectedTabPage";
			this.mySelectedTabPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mySelectedTabPage.RightToLeft")));
			this.mySelectedTabPage.Size = ((System.Drawing.Size)(resources.GetObject("mySelectedTabPage.Size")));
			this.mySelectedTabPage.TabIndex = ((int)(resources.GetObject("mySelectedTabPage.TabIndex")));
			this.mySelectedTabPage.Text = resources.GetString("mySelectedTabPage.Text");
			this.mySelectedTabPage.ToolTipText = resources.GetString("mySelectedTabPage.ToolTipText");
			this.mySelectedTabPage.Visible = ((bool)(resources.GetObject("mySelectedTabPage.Visible")));
			// 
			// myContentTabControl
			// 
			this.myContentTabControl.AccessibleDescription = ((string)(resources.GetObject("myContentTabControl.AccessibleDescription")));
			this.myContentTabControl.AccessibleName = ((string)(resources.GetObject("myContentTabControl.AccessibleName")));
			this.myContentTabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("myContentTabControl.Alignment")));
			this.myContentTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myContentTabControl.Anchor")));
			this.myContentTabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("myContentTabControl.Appearance")));
			this.myContentTabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myContentTabControl.BackgroundImage")));
			this.myContentTabControl.Controls.Add(this.myModelElementsTabPage);
			this.myContentTabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myContentTabControl.Dock")));
			this.myContentTabControl.Enabled = ((bool)(resources.GetObject("myContentTabControl.Enabled")));
			this.myContentTabControl.Font = ((System.Drawing.Font)(resources.GetObject("myContentTabControl.Font")));
			this.myContentTabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myContentTabControl.ImeMode")));
			this.myContentTabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("myContentTabControl.ItemSize")));
			this.myContentTabControl.Location = ((System.Drawing.Point)(resources.GetObject("myContentTabControl.Location")));
			this.myContentTabControl.Name = "myContentTabControl";
			this.myContentTabControl.Padding = ((System.Drawing.Point)(resources.GetObject("myContentTabControl.Padding")));
			this.myContentTabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myContentTabControl.RightToLeft")));
			this.myContentTabControl.SelectedIndex = 0;
			this.myContentTabControl.ShowToolTips = ((bool)(resources.GetObject("myContentTabControl.ShowToolTips")));
			this.myContentTabControl.Size = ((System.Drawing.Size)(resources.GetObject("myContentTabControl.Size")));
			this.myContentTabControl.TabIndex = ((int)(resources.GetObject("myContentTabControl.TabIndex")));
			this.myContentTabControl.Text = resources.GetString("myContentTabControl.Text");
			this.myContentTabControl.Visible = ((bool)(resources.GetObject("myContentTabControl.Visible")));
			// 
			// myModelElementsTabPage
			// 
			this.myModelElementsTabPage.AccessibleDescription = ((string)(resources.GetObject("myModelElementsTabPage.AccessibleDescription")));
			this.myModelElementsTabPage.AccessibleName = ((string)(resources.GetObject("myModelElementsTabPage.AccessibleName")));
			this.myModelElementsTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myModelElementsTabPage.Anchor")));
			this.myModelElementsTabPage.AutoScroll = ((bool)(resources.GetObject("myModelElementsTabPage.AutoScroll")));
			this.myModelElementsTabPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("myModelElementsTabPage.AutoScrollMargin")));
			this.myModelElementsTabPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("myModelElementsTabPage.AutoScrollMinSize")));
			this.myModelElementsTabPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myModelElementsTabPage.BackgroundImage")));
			this.myModelElementsTabPage.Controls.Add(this.myModelTree);
			this.myModelElementsTabPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myModelElementsTabPage.Dock")));
			this.myModelElementsTabPage.Enabled = ((bool)(resources.GetObject("myModelElementsTabPage.Enabled")));
			this.myModelElementsTabPage.Font = ((System.Drawing.Font)(resources.GetObject("myModelElementsTabPage.Font")));
			this.myModelElementsTabPage.ImageIndex = ((int)(resources.GetObject("myModelElementsTabPage.ImageIndex")));
			this.myModelElementsTabPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myModelElementsTabPage.ImeMode")));
			this.myModelElementsTabPage.Location = ((System.Drawing.Point)(resources.GetObject("myModelElementsTabPage.Location")));
			this.myModelElementsTabPage.Name = "myModelElementsTabPage";
			this.myModelElementsTabPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myModelElementsTabPage.RightToLeft")));
			this.myModelElementsTabPage.Size = ((System.Drawing.Size)(resources.GetObject("myModelElementsTabPage.Size")));
			this.myModelElementsTabPage.TabIndex = ((int)(resources.GetObject("myModelElementsTabPage.TabIndex")));
			this.myModelElementsTabPage.Text = resources.GetString("myModelElementsTabPage.Text");
			this.myModelElementsTabPage.ToolTipText = resources.GetString("myModelElementsTabPage.ToolTipText");
			this.myModelElementsTabPage.Visible = ((bool)(resources.GetObject("myModelElementsTabPage.Visible")));
			// 
			// myModelTree
			// 
			this.myModelTree.AccessibleDescription = ((string)(resources.GetObject("myModelTree.AccessibleDescription")));
			this.myModelTree.AccessibleName = ((string)(resources.GetObject("myModelTree.AccessibleName")));
			this.myModelTree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myModelTree.Anchor")));
			this.myModelTree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myModelTree.BackgroundImage")));
			this.myModelTree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myModelTree.Dock")));
			this.myModelTree.Enabled = ((bool)(resources.GetObject("myModelTree.Enabled")));
			this.myModelTree.Font = ((System.Drawing.Font)(resources.GetObject("myModelTree.Font")));
			this.myModelTree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myModelTree.ImeMode")));
			this.myModelTree.Location = ((System.Drawing.Point)(resources.GetObject("myModelTree.Location")));
			this.myModelTree.Name = "myModelTree";
			this.myModelTree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myModelTree.RightToLeft")));
			this.myModelTree.Size = ((System.Drawing.Size)(resources.GetObject("myModelTree.Size")));
			this.myModelTree.TabIndex = ((int)(resources.GetObject("myModelTree.TabIndex")));
			this.myModelTree.Text = resources.GetString("myModelTree.Text");
			this.myModelTree.Visible = ((bool)(resources.GetObject("myModelTree.Visible")));
			// 
			// AdvancedChooserDialog
			// 
			this.AcceptButton = this.myButtonOK;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.myButtonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.myContentTabControl);
			this.Controls.Add(this.mySelectedTabControl);
			this.Controls.Add(this.myGroupBox);
			this.Controls.Add(this.myButtonHelp);
			this.Controls.Add(this.myButtonCancel);
			this.Controls.Add(this.myButtonOK);
			this.Controls.Add(this.myButtonRemoveAll);
			this.Controls.Add(this.myButtonRemove);
			this.Controls.Add(this.myButtonAdd);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "HyperLinksDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.mySelectedTabControl.ResumeLayout(false);
			this.mySelectedTabPage.ResumeLayout(false);
			this.myContentTabControl.ResumeLayout(false);
			this.myModelElementsTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Called for real adds and also by CanAddToSelected for a probe item that is thrown away
		/// after the membership check.
		/// </summary>
		protected abstract IAdvancedListBoxItem CreateListBoxItem(Element element);

		/// <summary>
		/// Remove needs a list box selection and Remove All needs at least one item; focus then
		/// returns to the tree.
		/// </summary>
		protected virtual void SetButtonStates()
		{
			this.myButtonOK.Enabled = true;
			this.myButtonAdd.Enabled = IsAddButtonEnabled();
			this.myButtonRemove.Enabled = (this.mySelectedListBox.SelectedIndex > -1);
			this.myButtonRemoveAll.Enabled = (this.mySelectedListBox.Items.Count > 0);
			this.myModelTree.Focus();
		}

		/// <summary>
		/// addToExisting marks the item as part of the starting set, so the OK diff does not report
		/// it as added.
		/// </summary>
		protected void AddToListBox(IAdvancedListBoxItem item, bool addToExisting)
		{
			_selectedItems.Add(item);
			this.mySelectedListBox.AddItem(item);

			if (addToExisting)
			{
				_originalSelectedItems.Add(item);
			}
		}

		protected void AddToListBox(Element element, bool addToExisting)
		{
			this.AddToListBox(CreateListBoxItem(element), addToExisting);
		}

		protected virtual void RemoveFromListBox(IAdvancedListBoxItem item)
		{
			_selectedItems.Remove(item);
			this.mySelectedListBox.RemoveItem(item);
		}

		/// <summary>
		/// Callers pass a copied list so that removing items does not change the collection they
		/// were enumerating.
		/// </summary>
		protected void RemoveFromListBox(ArrayList itemsToRemove)
		{
			IEnumerator itemsToRemoveEnumerator = itemsToRemove.GetEnumerator();
			while (itemsToRemoveEnumerator.MoveNext())
			{
				IAdvancedListBoxItem item = (IAdvancedListBoxItem)itemsToRemoveEnumerator.Current;
				this.RemoveFromListBox(item);
			}
		}

		/// <summary>
		/// True only when the tree selection is non-empty and every selected element can be added.
		/// For example, with three selected ids where the second is already listed, the loop
		/// returns false at the second. With nothing selected the loop never runs and the result
		/// stays false.
		/// </summary>
		protected virtual bool IsAddButtonEnabled()
		{
			bool result = false;

			IIdEnumerator selectionEnumerator = this.ModelTree.Selection.SelectedElementIds.IdEnumerator;
			while (selectionEnumerator.MoveNext())
			{
				result = true;

				Element element = ModelAccess.getInstance().findElement(selectionEnumerator.CurrentId);
				if (!CanAddToSelected(element))
				{
					result = false;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// The delta is ignored; the whole current selection is checked again.
		/// </summary>
		protected virtual void OnSelectionChanged(IIdCollection deltaElemIds)
		{
			this.myButtonAdd.Enabled = IsAddButtonEnabled();
		}

		/// <summary>
		/// Elements that are null or already listed are skipped one by one, so a mixed selection
		/// still adds the rest even though IsAddButtonEnabled would have disabled the button for
		/// it.
		/// </summary>
		protected virtual void OnButtonAddClick(object sender, System.EventArgs e)
		{
			IIdEnumerator selectionEnumerator = this.ModelTree.Selection.SelectedElementIds.IdEnumerator;
			while (selectionEnumerator.MoveNext())
			{
				Element element = ModelAccess.getInstance().findElement(selectionEnumerator.CurrentId);
				if (CanAddToSelected(element))
				{
					this.AddToListBox(element, false);
				}
			}
			this.SetButtonStates();
		}

		/// <summary>
		/// Selected items are copied first, then removed through the overridable single-item
		/// RemoveFromListBox.
		/// </summary>
		protected virtual void OnButtonRemoveClick(object sender, System.EventArgs e)
		{
			ArrayList itemsToRemove = new ArrayList();
			IEnumerator selectedListBoxEnumerator = this.mySelectedListBox.SelectedItems.GetEnumerator();
			while (selectedListBoxEnumerator.MoveNext())
			{
				IAdvancedListBoxItem item = (IAdvancedListBoxItem)selectedListBoxEnumerator.Current;
				itemsToRemove.Add(item);
			}
			this.RemoveFromListBox(itemsToRemove);
			this.SetButtonStates();
		}

		/// <summary>
		/// Copies every list item, not just the selected ones.
		/// </summary>
		protected virtual void OnButtonRemoveAllClick(object sender, System.EventArgs e)
		{
			ArrayList itemsToRemove = new ArrayList();
			IEnumerator selectedListBoxEnumerator = this.mySelectedListBox.Items.GetEnumerator();
			while (selectedListBoxEnumerator.MoveNext())
			{
				IAdvancedListBoxItem item = (IAdvancedListBoxItem)selectedListBoxEnumerator.Current;
				itemsToRemove.Add(item);
			}
			this.RemoveFromListBox(itemsToRemove);
			this.SetButtonStates();
		}

		/// <summary>
		/// Same as the Remove button: a double-click removes every selected item, not only the one
		/// clicked.
		/// </summary>
		protected virtual void OnListboxItemDoubleClick(object sender, System.EventArgs e)
		{
			ArrayList itemsToRemove = new ArrayList();
			IEnumerator selectedListBoxEnumerator = this.mySelectedListBox.SelectedItems.GetEnumerator();
			while (selectedListBoxEnumerator.MoveNext())
			{
				IAdvancedListBoxItem item = (IAdvancedListBoxItem)selectedListBoxEnumerator.Current;
				itemsToRemove.Add(item);
			}
			this.RemoveFromListBox(itemsToRemove);
			this.SetButtonStates();
		}

		/// <summary>
		/// Rejects null, which findElement can yield for an id it does not resolve, and any element
		/// whose probe item _selectedItems already contains. Duplicate detection therefore rests on
		/// how Hashset compares two items made for the same element.
		/// </summary>
		protected virtual bool CanAddToSelected(Element element)
		{
			if (element == null)
			{
				return false;
			}

			IAdvancedListBoxItem tempItem = this.CreateListBoxItem(element);
			return (!this.IsSelected(tempItem));
		}

		protected bool IsSelected(IAdvancedListBoxItem item)
		{
			return _selectedItems.Contains(item);
		}

		/// <summary>
		/// Double-clicking in the tree adds that single element, following the same rules as the
		/// Add button.
		/// </summary>
		protected virtual void OnElementDoubleClicked(int elementId)
		{
			Element element = ModelAccess.getInstance().findElement(elementId);
			if (this.CanAddToSelected(element))
			{
				this.AddToListBox(element, false);
			}
			this.SetButtonStates();
		}

		protected virtual void OnListBoxSelectedIndexChanged(object sender, System.EventArgs args)
		{
			this.myButtonRemove.Enabled = (this.mySelectedListBox.SelectedIndex > -1);
		}

		private void PerformHelp()
		{
			IIdeService ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
			ideService.ShowHelpTopicFromKeyword(this.HelpKeyword);
		}

		/// <summary>
		/// Marking the event handled keeps the base form from doing its own help handling as well.
		/// </summary>
		protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
		{
			this.PerformHelp();
			hevent.Handled = true;
		}

		protected virtual void OnButtonHelpClick(object sender, System.EventArgs e)
		{
			this.PerformHelp();
		}

		/// <summary>
		/// Set differences. For example, with starting set {A, B} and final list {B, C}, _removed
		/// gets A and _added gets C. The dialog closes through the button's DialogResult.OK, not
		/// through this method.
		/// </summary>
		protected virtual void OnButtonOKClick(System.Object sender, System.EventArgs e)
		{
			IEnumerator originalItemsEnumerator = _originalSelectedItems.GetEnumerator();
			while (originalItemsEnumerator.MoveNext())
			{
				IAdvancedListBoxItem iterationItem = (IAdvancedListBoxItem)originalItemsEnumerator.Current;
				if (!_selectedItems.Contains(iterationItem))
				{
					_removed.Add(iterationItem);
				}
			}

			IEnumerator selectedItemsEnumerator = _selectedItems.GetEnumerator();
			while (selectedItemsEnumerator.MoveNext())
			{
				IAdvancedListBoxItem iterationItem = (IAdvancedListBoxItem)selectedItemsEnumerator.Current;
				if (!_originalSelectedItems.Contains(iterationItem))
				{
					_added.Add(iterationItem);
				}
			}
		}

		private void OnModelTreeGotFocus(object sender, EventArgs e)
		{
			myButtonAdd.Enabled = IsAddButtonEnabled();
		}

		public IModelElementTree ModelTree
		{
			get
			{
				return this.myModelTree;
			}
		}

		public string HelpKeyword
		{
			get
			{
				return this.helpKeyword;
			}
			set
			{
				this.helpKeyword = value;
			}
		}

		/// <summary>
		/// Each of these properties returns a new ArrayList, so callers cannot change the dialog's
		/// sets through it.
		/// </summary>
		protected IList AddedItems
		{
			get
			{
				return new ArrayList(_added);
			}
		}

		protected IList RemovedItems
		{
			get
			{
				return new ArrayList(_removed);
			}
		}

		protected IList SelectedItems
		{
			get
			{
				return new ArrayList(_selectedItems);
			}
		}

		/// <summary>
		/// A Reference resolves to its entity; any other element is cast, giving null when it is
		/// not an Entity.
		/// </summary>
		protected Entity GetEntity(Element element)
		{
			Entity entity = element is Reference ? ((Reference)element).getEntity() : element as Entity;
			return entity;
		}
	}
}
