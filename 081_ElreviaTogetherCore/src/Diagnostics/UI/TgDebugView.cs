/*
 * A debug window with four tabs. The Model tab shows a model tree and a list of model events. The
 * Trace tab lists traces and exceptions and shows the text of the selected one. The Options tab
 * switches trace categories, tracing and profiling in DebugMonitor. The Profiler tab lists
 * profiler timings and shows a text report. Other code pushes entries in through AddTrace,
 * AddException, AddTraceModel and FillFromModel. The option handlers write back into
 * DebugMonitor's static settings. Sorting of the profile list goes through one shared comparer,
 * whose SortBy is switched on each column click.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.Core.Diagnostics.Profile;

using Elrevia.Together.Core.Storage;

namespace Elrevia.Together.Core.Diagnostics.UI {
	//**************************************************************************
	// TgDebugView
	//**************************************************************************
	
	public class TgDebugView : System.Windows.Forms.Form 
	{
		//--------------------------------------------------------------------------
		// UI Controls
		//--------------------------------------------------------------------------
		
		private TabControl tabctrlMain;
		
		private TabPage		 tabPageModel;
		private Panel pnlModelTrace;
		private ListView lvwModelTrace;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private Button btnClearModel;
		private TreeView tvwModel;
		private Splitter splitter1;

		private TabPage tabPageTrace;		
		private ListView lvwTrace;
		private Panel pnlTrace;
		private Splitter splitter2;
		private TextBox tbxDetail;
		private Button btnCopy;
		private Button btnClearTrace;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader0;

		private TabPage tabpgOptions;
		private GroupBox groupBox1;
		private CheckedListBox chklbxTraceOptions;
		private TabPage tbpgProfile;
		private Panel panel1;
		private TreeView tvwProfileTree;
		private Splitter splitter4;
		private ListView lvwProfile;
		private ColumnHeader columnHeader6;
		private ColumnHeader columnHeader7;
		private ColumnHeader columnHeader8;
		private ColumnHeader columnHeader9;
		private ColumnHeader columnHeader10;
		private ColumnHeader columnHeader11;
		private ColumnHeader columnHeader12;
		private ColumnHeader columnHeader13;
		private Panel panel2;
		private Button btnProfileReset;
		private Button btnProfileReport;
		private Button btnProfileCopy;
		private TextBox txtProfileReport;
		private Splitter splitter3;
		private CheckBox chxProfilerEnabled;
		private CheckBox chxTraceEnabled;
		private Button ClearAllTrace;
		private Button selectAllTrace;

		//--------------------------------------------------------------------------
		// Private data members
		//--------------------------------------------------------------------------
		private ProfileListviewComparer m_listviewComparer = new ProfileListviewComparer();

		//--------------------------------------------------------------------------
		// Private data members
		//--------------------------------------------------------------------------
		private System.ComponentModel.Container components = null;
		
		//--------------------------------------------------------------------------
		// Constructor/destructor.
		//--------------------------------------------------------------------------
		public TgDebugView()
		{
			// InitializeComponent must run first, since the two calls after it use
			// chklbxTraceOptions and lvwProfile, which it creates.
			InitializeComponent();
			InitializeTraceOptions();
			InitializeProfileView();
		}

		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		//--------------------------------------------------------------------------
		// Component initialization
		//--------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.tabctrlMain = new System.Windows.Forms.TabControl();
			this.tabPageModel = new System.Windows.Forms.TabPage();
			this.pnlModelTrace = new System.Windows.Forms.Panel();
			this.btnClearModel = new System.Windows.Forms.Button();
			this.lvwModelTrace = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tvwModel = new System.Windows.Forms.TreeView();
			this.tabPageTrace = new System.Windows.Forms.TabPage();
			this.pnlTrace = new System.Windows.Forms.Panel();
			this.btnClearTrace = new System.Windows.Forms.Button();
			this.btnCopy = new System.Windows.Forms.Button();
			this.tbxDetail = new System.Windows.Forms.TextBox();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.lvwTrace = new System.Windows.Forms.ListView();
			this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.tabpgOptions = new System.Windows.Forms.TabPage();
			this.ClearAllTrace = new System.Windows.Forms.Button();
			this.selectAllTrace = new System.Windows.Forms.Button();
			this.chxTraceEnabled = new System.Windows.Forms.CheckBox();
			this.chxProfilerEnabled = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chklbxTraceOptions = new System.Windows.Forms.CheckedListBox();
			this.tbpgProfile = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnProfileReset = new System.Windows.Forms.Button();
			this.btnProfileReport = new System.Windows.Forms.Button();
			this.btnProfileCopy = new System.Windows.Forms.Button();
			this.txtProfileReport = new System.Windows.Forms.TextBox();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tvwProfileTree = new System.Windows.Forms.TreeView();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.lvwProfile = new System.Windows.Forms.ListView();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.tabctrlMain.SuspendLayout();
			this.tabPageModel.SuspendLayout();
			this.pnlModelTrace.SuspendLayout();
			this.tabPageTrace.SuspendLayout();
			this.pnlTrace.SuspendLayout();
			this.tabpgOptions.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tbpgProfile.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabctrlMain
			// 
			this.tabctrlMain.Controls.Add(this.tabPageModel);
			this.tabctrlMain.Controls.Add(this.tabPageTrace);
			this.tabctrlMain.Controls.Add(this.tabpgOptions);
			this.tabctrlMain.Controls.Add(this.tbpgProfile);
			this.tabctrlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabctrlMain.Name = "tabctrlMain";
			this.tabctrlMain.SelectedIndex = 0;
			this.tabctrlMain.Size = new System.Drawing.Size(448, 365);
			this.tabctrlMain.TabIndex = 0;
			// 
			// tabPageModel
			// 
			this.tabPageModel.Controls.Add(this.pnlModelTrace);
			this.tabPageModel.Controls.Add(this.splitter1);
			this.tabPageModel.Controls.Add(this.tvwModel);
			this.tabPageModel.Location = new System.Drawing.Point(4, 22);
			this.tabPageModel.Name = "tabPageModel";
			this.tabPageModel.Size = new System.Drawing.Size(440, 339);
			this.tabPageModel.TabIndex = 0;
			this.tabPageModel.Text = "Model";
			// 
			// pnlModelTrace
			// 
			this.pnlModelTrace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlModelTrace.Controls.Add(this.btnClearModel);
			this.pnlModelTrace.Controls.Add(this.lvwModelTrace);
			this.pnlModelTrace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlModelTrace.Location = new System.Drawing.Point(0, 163);
			this.pnlModelTrace.Name = "pnlModelTrace";
			this.pnlModelTrace.Size = new System.Drawing.Size(440, 176);
			this.pnlModelTrace.TabIndex = 2;
			// 
			// btnClearModel
			// 
			this.btnClearModel.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClearModel.Location = new System.Drawing.Point(352, 144);
			this.btnClearModel.Name = "btnClearModel";
			this.btnClearModel.TabIndex = 1;
			this.btnClearModel.Text = "Clear";
			this.btnClearModel.Click += new System.EventHandler(this.btnClearModel_Click);
			// 
			// lvwModelTrace
			// 
			this.lvwModelTrace.AllowColumnReorder = true;
			this.lvwModelTrace.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwModelTrace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader1,
																							this.columnHeader2,
																							this.columnHeader3,
																							this.columnHeader4,
																							this.columnHeader5});
			this.lvwModelTrace.GridLines = true;
			this.lvwModelTrace.Location = new System.Drawing.Point(8, 8);
			this.lvwModelTrace.Name = "lvwModelTrace";
			this.lvwModelTrace.Size = new System.Drawing.Size(424, 128);
			this.lvwModelTrace.TabIndex = 0;
			this.lvwModelTrace.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Time";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Category";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Event";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Detail";
			this.columnHeader4.Width = 100;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Sender";
			this.columnHeader5.Width = 100;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 160);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(440, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// tvwModel
			// 
			this.tvwModel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tvwModel.ImageIndex = -1;
			this.tvwModel.Name = "tvwModel";
			this.tvwModel.SelectedImageIndex = -1;
			this.tvwModel.Size = new System.Drawing.Size(440, 160);
			this.tvwModel.TabIndex = 0;
			// 
			// tabPageTrace
			// 
			this.tabPageTrace.Controls.Add(this.pnlTrace);
			this.tabPageTrace.Controls.Add(this.splitter2);
			this.tabPageTrace.Controls.Add(this.lvwTrace);
			this.tabPageTrace.Location = new System.Drawing.Point(4, 22);
			this.tabPageTrace.Name = "tabPageTrace";
			this.tabPageTrace.Size = new System.Drawing.Size(440, 339);
			this.tabPageTrace.TabIndex = 1;
			this.tabPageTrace.Text = "Trace";
			// 
			// pnlTrace
			// 
			this.pnlTrace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlTrace.Controls.Add(this.btnClearTrace);
			this.pnlTrace.Controls.Add(this.btnCopy);
			this.pnlTrace.Controls.Add(this.tbxDetail);
			this.pnlTrace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTrace.Location = new System.Drawing.Point(0, 163);
			this.pnlTrace.Name = "pnlTrace";
			this.pnlTrace.Size = new System.Drawing.Size(440, 176);
			this.pnlTrace.TabIndex = 2;
			// 
			// btnClearTrace
			// 
			this.btnClearTrace.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClearTrace.Location = new System.Drawing.Point(264, 144);
			this.btnClearTrace.Name = "btnClearTrace";
			this.btnClearTrace.TabIndex = 2;
			this.btnClearTrace.Text = "Clear";
			this.btnClearTrace.Click += new System.EventHandler(this.btnClearTrace_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCopy.Location = new System.Drawing.Point(352, 144);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.TabIndex = 1;
			this.btnCopy.Text = "Copy";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// tbxDetail
			// 
			this.tbxDetail.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbxDetail.Location = new System.Drawing.Point(8, 8);
			this.tbxDetail.Multiline = true;
			this.tbxDetail.Name = "tbxDetail";
			this.tbxDetail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbxDetail.Size = new System.Drawing.Size(424, 128);
			this.tbxDetail.TabIndex = 0;
			this.tbxDetail.Text = "";
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 160);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(440, 3);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// lvwTrace
			// 
			this.lvwTrace.AllowColumnReorder = true;
			this.lvwTrace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader0,
																					   this.columnHeader6,
																					   this.columnHeader7,
																					   this.columnHeader9,
																					   this.columnHeader8});
			this.lvwTrace.Dock = System.Windows.Forms.DockStyle.Top;
			this.lvwTrace.GridLines = true;
			this.lvwTrace.Name = "lvwTrace";
			this.lvwTrace.Size = new System.Drawing.Size(440, 160);
			this.lvwTrace.TabIndex = 0;
			this.lvwTrace.View = System.Windows.Forms.View.Details;
			this.lvwTrace.ItemActivate += new System.EventHandler(this.lvwTrace_ItemActivate);
			this.lvwTrace.SelectedIndexChanged += new System.EventHandler(this.lvwTrace_SelectedIndexChanged);
			// 
			// columnHeader0
			// 
			this.columnHeader0.Text = "Time";
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Sender";
			this.columnHeader6.Width = 100;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Category";
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Title";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Text";
			this.columnHeader8.Width = 100;
			// 
			// tabpgOptions
			// 
			this.tabpgOptions.Controls.Add(this.selectAllTrace);
			this.tabpgOptions.Controls.Add(this.ClearAllTrace);
			this.tabpgOptions.Controls.Add(this.chxTraceEnabled);
			this.tabpgOptions.Controls.Add(this.chxProfilerEnabled);
			this.tabpgOptions.Controls.Add(this.groupBox1);
			this.tabpgOptions.Location = new System.Drawing.Point(4, 22);
			this.tabpgOptions.Name = "tabpgOptions";
			this.tabpgOptions.Size = new System.Drawing.Size(440, 339);
			this.tabpgOptions.TabIndex = 2;
			this.tabpgOptions.Text = "Options";
			// 
			// ClearAllTrace
			// 
			this.ClearAllTrace.Location = new System.Drawing.Point(280, 136);
			this.ClearAllTrace.Name = "ClearAllTrace";
			this.ClearAllTrace.Size = new System.Drawing.Size(136, 23);
			this.ClearAllTrace.TabIndex = 3;
			this.ClearAllTrace.Text = "Clear all trace options";
			this.ClearAllTrace.Click += new System.EventHandler(this.ClearAllTrace_Click);
			// 
			// selectAllTrace
			// 
			this.selectAllTrace.Location = new System.Drawing.Point(280, 176);
			this.selectAllTrace.Name = "selectAllTrace";
			this.selectAllTrace.Size = new System.Drawing.Size(136, 23);
			this.selectAllTrace.TabIndex = 4;
			this.selectAllTrace.Text = "Select all trace options";
			this.selectAllTrace.Click += new System.EventHandler(this.selectAllTrace_Click);
			// 
			// chxTraceEnabled
			// 
			this.chxTraceEnabled.Checked = true;
			this.chxTraceEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chxTraceEnabled.Location = new System.Drawing.Point(280, 80);
			this.chxTraceEnabled.Name = "chxTraceEnabled";
			this.chxTraceEnabled.TabIndex = 2;
			this.chxTraceEnabled.Text = "Trace Enabled";
			this.chxTraceEnabled.CheckedChanged += new System.EventHandler(this.OnTraceChecked);
			// 
			// chxProfilerEnabled
			// 
			this.chxProfilerEnabled.Checked = true;
			this.chxProfilerEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chxProfilerEnabled.Location = new System.Drawing.Point(280, 40);
			this.chxProfilerEnabled.Name = "chxProfilerEnabled";
			this.chxProfilerEnabled.TabIndex = 1;
			this.chxProfilerEnabled.Text = "Profiler Enabled";
			this.chxProfilerEnabled.CheckedChanged += new System.EventHandler(this.OnProfileChecked);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.chklbxTraceOptions);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(248, 304);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Trace Options";
			// 
			// chklbxTraceOptions
			// 
			this.chklbxTraceOptions.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.chklbxTraceOptions.Location = new System.Drawing.Point(16, 24);
			this.chklbxTraceOptions.Name = "chklbxTraceOptions";
			this.chklbxTraceOptions.Size = new System.Drawing.Size(216, 259);
			this.chklbxTraceOptions.TabIndex = 0;
			this.chklbxTraceOptions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnTraceCategoryItemChecked);
			// 
			// tbpgProfile
			// 
			this.tbpgProfile.Controls.Add(this.panel2);
			this.tbpgProfile.Controls.Add(this.splitter3);
			this.tbpgProfile.Controls.Add(this.panel1);
			this.tbpgProfile.Location = new System.Drawing.Point(4, 22);
			this.tbpgProfile.Name = "tbpgProfile";
			this.tbpgProfile.Size = new System.Drawing.Size(440, 339);
			this.tbpgProfile.TabIndex = 3;
			this.tbpgProfile.Text = "Profiler";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.btnProfileReset);
			this.panel2.Controls.Add(this.btnProfileReport);
			this.panel2.Controls.Add(this.btnProfileCopy);
			this.panel2.Controls.Add(this.txtProfileReport);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 163);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(440, 176);
			this.panel2.TabIndex = 2;
			// 
			// btnProfileReset
			// 
			this.btnProfileReset.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnProfileReset.Location = new System.Drawing.Point(192, 144);
			this.btnProfileReset.Name = "btnProfileReset";
			this.btnProfileReset.TabIndex = 3;
			this.btnProfileReset.Text = "Reset";
			this.btnProfileReset.Click += new System.EventHandler(this.btnProfileReset_Click);
			// 
			// btnProfileReport
			// 
			this.btnProfileReport.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnProfileReport.Location = new System.Drawing.Point(352, 144);
			this.btnProfileReport.Name = "btnProfileReport";
			this.btnProfileReport.TabIndex = 2;
			this.btnProfileReport.Text = "Report";
			this.btnProfileReport.Click += new System.EventHandler(this.btnProfileReport_Click);
			// 
			// btnProfileCopy
			// 
			this.btnProfileCopy.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnProfileCopy.Location = new System.Drawing.Point(272, 144);
			this.btnProfileCopy.Name = "btnProfileCopy";
			this.btnProfileCopy.TabIndex = 1;
			this.btnProfileCopy.Text = "Copy";
			this.btnProfileCopy.Click += new System.EventHandler(this.btnProfileCopy_Click);
			// 
			// txtProfileReport
			// 
			this.txtProfileReport.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtProfileReport.Location = new System.Drawing.Point(8, 8);
			this.txtProfileReport.Multiline = true;
			this.txtProfileReport.Name = "txtProfileReport";
			this.txtProfileReport.Size = new System.Drawing.Size(424, 128);
			this.txtProfileReport.TabIndex = 0;
			this.txtProfileReport.Text = "";
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Location = new System.Drawing.Point(0, 160);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(440, 3);
			this.splitter3.TabIndex = 1;
			this.splitter3.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.tvwProfileTree);
			this.panel1.Controls.Add(this.splitter4);
			this.panel1.Controls.Add(this.lvwProfile);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 160);
			this.panel1.TabIndex = 0;
			// 
			// tvwProfileTree
			// 
			this.tvwProfileTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwProfileTree.ImageIndex = -1;
			this.tvwProfileTree.Location = new System.Drawing.Point(219, 0);
			this.tvwProfileTree.Name = "tvwProfileTree";
			this.tvwProfileTree.SelectedImageIndex = -1;
			this.tvwProfileTree.Size = new System.Drawing.Size(217, 156);
			this.tvwProfileTree.TabIndex = 2;
			// 
			// splitter4
			// 
			this.splitter4.Location = new System.Drawing.Point(216, 0);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(3, 156);
			this.splitter4.TabIndex = 1;
			this.splitter4.TabStop = false;
			// 
			// lvwProfile
			// 
			this.lvwProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeader10,
																						 this.columnHeader11,
																						 this.columnHeader12,
																						 this.columnHeader13});
			this.lvwProfile.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwProfile.GridLines = true;
			this.lvwProfile.Name = "lvwProfile";
			this.lvwProfile.Size = new System.Drawing.Size(216, 156);
			this.lvwProfile.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvwProfile.TabIndex = 0;
			this.lvwProfile.View = System.Windows.Forms.View.Details;
			this.lvwProfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwProfile_ColumnClick);
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Name";
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Calls";
			this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "Time [sec]";
			this.columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "Per One Call [sec]";
			this.columnHeader13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TgDebugView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 365);
			this.Controls.Add(this.tabctrlMain);
			this.Name = "TgDebugView";
			this.Text = "Tg Debug View";
			this.tabctrlMain.ResumeLayout(false);
			this.tabPageModel.ResumeLayout(false);
			this.pnlModelTrace.ResumeLayout(false);
			this.tabPageTrace.ResumeLayout(false);
			this.pnlTrace.ResumeLayout(false);
			this.tabpgOptions.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tbpgProfile.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		//--------------------------------------------------------------------------
		// UI event handler -- model
		//--------------------------------------------------------------------------
		private void btnClearModel_Click(object sender, System.EventArgs e)
		{
			// BeginUpdate/EndUpdate around the change stops the list repainting while its items
			// are removed.
			lvwModelTrace.BeginUpdate();

			lvwModelTrace.Items.Clear();

			lvwModelTrace.EndUpdate();
		}


		//--------------------------------------------------------------------------
		// UI event handler -- trace 
		//--------------------------------------------------------------------------
		private void btnClearTrace_Click(object sender, System.EventArgs e)
		{
			lvwTrace.BeginUpdate();

			lvwTrace.Items.Clear();

			lvwTrace.EndUpdate();
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			tbxDetail.SelectAll();
			tbxDetail.Copy();
		}

		private void lvwTrace_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the first selected item is shown. When the selection becomes empty, or the Tag
			// holds neither info type, the detail box keeps its previous text.
			if(null != lvwTrace.SelectedItems && lvwTrace.SelectedItems.Count > 0) {
				ListViewItem item = lvwTrace.SelectedItems[0];

				// Tag was set by AddTrace or AddException, so it is one of these two types. Each
				// branch returns so that only one of them fills the box.
				TraceItemInfo trace = item.Tag as TraceItemInfo;
				if(null != trace) {
					tbxDetail.Text = trace.AsText;
					return;
				}

				ExceptionItemInfo exception = item.Tag as ExceptionItemInfo;
				if(null != exception) {
					tbxDetail.Text = exception.AsText;
					return;
				}
			}
		}

		private void lvwTrace_ItemActivate(object sender, System.EventArgs e)
		{
		}

		//--------------------------------------------------------------------------
		// Interface
		//--------------------------------------------------------------------------
		public void AddTrace(object objSender, string sCategory, string sTitle, string sText) {
			TraceItemInfo info = new TraceItemInfo(objSender, sCategory, sTitle, sText);

			// Subitems are added in the same order as the Trace columns: Time, Sender, Category,
			// Title, Text. The info object goes into Tag so the selection handler can show its
			// full text later.
			ListViewItem item = new ListViewItem(info.m_sTime,0);
			item.SubItems.Add(info.m_sSender);
			item.SubItems.Add(info.m_sCategory);
			item.SubItems.Add(info.m_sTitle);
			item.SubItems.Add(info.m_sText);
			item.Tag = info;

			lvwTrace.BeginUpdate();
			lvwTrace.Items.Add(item);
			lvwTrace.EndUpdate();
		}

		public void AddException(object objSender, Exception objException) {
			ExceptionItemInfo info = new ExceptionItemInfo(objSender, objException);

			// An exception uses the same five columns as a trace: its message fills the Title
			// column and its source fills the Text column.
			ListViewItem item = new ListViewItem(info.m_sTime,0);
			item.SubItems.Add(info.m_sSender);
			item.SubItems.Add(info.m_sCategory);
			item.SubItems.Add(info.m_sMessage);
			item.SubItems.Add(info.m_sSource);
			item.Tag = info;

			lvwTrace.BeginUpdate();
			lvwTrace.Items.Add(item);
			lvwTrace.EndUpdate();
		}

		public void AddTraceModel(object objSender, string sCategory, string sEvent, string sText) {

			// The columns here are Time, Category, Event, Detail, Sender. The timestamp is taken
			// on the spot, and the sender is shown as its full type name. objSender must therefore
			// not be null, because GetType is called on it.
			ListViewItem item = new ListViewItem(DateTime.Now.ToLongTimeString(),0);
			item.SubItems.Add(sCategory);
			item.SubItems.Add(sEvent);
			item.SubItems.Add(sText);
			item.SubItems.Add(objSender.GetType().FullName);

			lvwModelTrace.BeginUpdate();
			lvwModelTrace.Items.Add(item);
			lvwModelTrace.EndUpdate();
		}

		public void FillFromModel(Model objModel) {

			tvwModel.BeginUpdate();
			tvwModel.Nodes.Clear();
			AddNodes((Element)objModel, null);
			tvwModel.EndUpdate();
		}

		public void FillFromModel(DebugModelTree mtree) {
			tvwModel.BeginUpdate();
			tvwModel.Nodes.Clear();
			// All top-level children of the debug tree hang under one root node labelled "Model".
			// The view is cleared first, so each call replaces the previous tree.
			TreeNode node = tvwModel.Nodes.Add("Model");
			
			IList  chds = mtree.getChildren();
			int  chdNum = chds.Count;
			
			for ( int i = 0 ; i < chdNum ; i++ ) {
				AddNodes( chds[i] as DebugTreeNode ,  node);
			}
			tvwModel.EndUpdate();
		}

		/// <summary>
		/// Depth-first recursion. Each node's text is its element's ToString(), and its children
		/// are added beneath it in list order. parent must not be null, since the new node is added
		/// to parent.Nodes.
		/// </summary>
		private void AddNodes(DebugTreeNode root , TreeNode parent) {
			Element element = root.getElement();
			TreeNode node = parent.Nodes.Add(element.ToString());
			
			IList chds = root.getChildren();
			int  chdNum = chds.Count;
			
			for ( int i = 0 ; i < chdNum ; i++ ) {
				AddNodes((DebugTreeNode)chds[i], node);
			}
		}
		
		private void AddNodes(Element element, TreeNode parent) {
		}
		
		//--------------------------------------------------------------------------
		// Options
		//--------------------------------------------------------------------------
		private void InitializeTraceOptions()
		{
			// Adds one checkbox per category, in the order GetTraceCategories returns them. Each
			// box starts in the category's current enabled state. The checklist index equals the
			// index in that list, which OnTraceCategoryItemChecked and SelectAllTraceCategories
			// rely on.
			ArrayList lst = DebugMonitor.GetTraceCategories();

			for(int i=0; i < lst.Count; i++) {

				DebugMonitor.TraceCategory category = (DebugMonitor.TraceCategory)lst[i];

				chklbxTraceOptions.Items.Add(DebugMonitor.CategoryName(category), 
					DebugMonitor.IsCategoryEnabled(category));
			}
		}

		/// <summary>
		/// ItemCheck fires before the box changes, so e.NewValue, not the list's current state,
		/// holds the new setting. For example, e.Index 2 maps to lst[2]. This works only while
		/// GetTraceCategories returns the same order each call. An Indeterminate value leaves the
		/// category unchanged.
		/// </summary>
		private void OnTraceCategoryItemChecked(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			ArrayList lst = DebugMonitor.GetTraceCategories();

			for(int i=0; i < lst.Count; i++) {
				if(e.Index == i) {
					DebugMonitor.TraceCategory category = (DebugMonitor.TraceCategory)lst[i];
					if(e.NewValue == CheckState.Checked) {
						DebugMonitor.EnableTraceCategory(category, true);
					}
					else if(e.NewValue == CheckState.Unchecked){
						DebugMonitor.EnableTraceCategory(category, false);
					}
					break;
				}
			}
		}

		//--------------------------------------------------------------------------
		// Profile
		//--------------------------------------------------------------------------
		private void btnProfileReset_Click(object sender, System.EventArgs e)
		{
			// Clears the monitor's collected data first, then the listed rows and the report text,
			// so the window does not show stale timings.
			DebugMonitor.Monitor.Reset();

			lvwProfile.BeginUpdate();
			lvwProfile.Items.Clear();
			lvwProfile.EndUpdate();

			txtProfileReport.Clear();
		}

		private void btnProfileCopy_Click(object sender, System.EventArgs e)
		{
			txtProfileReport.SelectAll();
			txtProfileReport.Copy();
		}

		private void btnProfileReport_Click(object sender, System.EventArgs e)
		{
			lvwProfile.BeginUpdate();
			lvwProfile.Items.Clear();

			// Each clocking becomes one row with Name, Calls, total time and time per call. The
			// times are formatted by FormatTimeString. The clocking object is kept in Tag.
			ArrayList lst = DebugMonitor.Monitor.GetClockings();

			for(int i=0; i < lst.Count; i++) {

				TgClocking clocking = lst[i] as TgClocking;

				ListViewItem item = new ListViewItem(clocking.Name,0);
				item.SubItems.Add(clocking.Calls.ToString());
				item.SubItems.Add(TgClocking.FormatTimeString(clocking.ExpendedTime));
				item.SubItems.Add(TgClocking.FormatTimeString(clocking.TimePerCall));
				item.Tag = clocking;

				lvwProfile.Items.Add(item);
			}
			
			lvwProfile.EndUpdate();

			// The profile tree view is handed to Report together with the monitor's data, and the
			// returned string fills the report box.
			txtProfileReport.Text = DebugMonitor.Monitor.Report(tvwProfileTree);
		}

		//--------------------------------------------------------------------------
		// Trace / Profiling
		//--------------------------------------------------------------------------
		private void OnProfileChecked(object sender, System.EventArgs e)
		{
			// The designer sets Checked to true before hooking this handler. Opening the window
			// therefore does not push the initial state into DebugMonitor; only a later user
			// toggle does.
			DebugMonitor.EnableProfile(chxProfilerEnabled.Checked);
		}

		private void OnTraceChecked(object sender, System.EventArgs e)
		{
			// Switching tracing off only greys out the category list. Each category keeps its own
			// enabled state for when tracing is switched back on.
			DebugMonitor.EnableTrace(chxTraceEnabled.Checked);

			chklbxTraceOptions.Enabled = chxTraceEnabled.Checked;
		}

		//--------------------------------------------------------------------------
		// Profile
		//--------------------------------------------------------------------------	

		private void InitializeProfileView()
		{
			// The designer already sets Sorting to Ascending. From here on the list orders its
			// rows through this comparer.
			lvwProfile.ListViewItemSorter = m_listviewComparer;
		}

		private void lvwProfile_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Column indexes follow the profile columns Name, Calls, Time [sec], Per One Call
			// [sec]. Any other index leaves SortBy as it was, but the list is still re-sorted.
			switch(e.Column) {
                case 0: {
                    m_listviewComparer.SortBy = ProfileListviewComparer.SortKind.Name;
                    break;
				}
                case 1: {
                     m_listviewComparer.SortBy = ProfileListviewComparer.SortKind.Calls;
                     break;
				}
                case 2: {
                     m_listviewComparer.SortBy = ProfileListviewComparer.SortKind.Time;
                     break;
				}
                case 3: {
                     m_listviewComparer.SortBy = ProfileListviewComparer.SortKind.PerOneCall;
                     break;
				}
			}
			lvwProfile.Sort();
		}

		private void ClearAllTrace_Click(object sender, System.EventArgs e)
		{
			SelectAllTraceCategories(false);
		}

		private void selectAllTrace_Click(object sender, System.EventArgs e)
		{
			SelectAllTraceCategories(true);
		}

		//--------------------------------------------------------------------------
		// Utility
		//--------------------------------------------------------------------------	
		private void SelectAllTraceCategories(bool bSelect) {
			// DebugMonitor is updated directly first. Each SetItemChecked below then raises
			// ItemCheck, so OnTraceCategoryItemChecked applies the same value to the same category
			// a second time.
			ArrayList lst = DebugMonitor.GetTraceCategories();
			for(int i=0; i < lst.Count; i++) {
				DebugMonitor.TraceCategory category = (DebugMonitor.TraceCategory)lst[i];
				DebugMonitor.EnableTraceCategory(category, bSelect);
			}
			// This updates the checkboxes so they match the categories just changed; it assumes
			// the list holds one box per category in the same order.
			for(int i=0; i < chklbxTraceOptions.Items.Count; i++) {
				chklbxTraceOptions.SetItemChecked(i, bSelect);
			}
		}
	}
}
