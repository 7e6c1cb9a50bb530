/*
 * A Windows Forms debug window with four tabs: a model tree over a model-event grid, a trace grid
 * with a detail pane, trace and profiler options, and a profiler grid with a text report. Callers
 * push data in through AddTrace, AddException, AddTraceModel and FillFromModel, which build list
 * rows or tree nodes. Trace rows keep a TraceItemInfo or ExceptionItemInfo in Tag so the detail
 * pane can rebuild their text on selection, and profile rows keep a TgClocking in Tag for
 * ProfileListviewComparer to sort on. The Options and Profiler tabs read and write DebugMonitor's
 * static settings. The constructor must run InitializeComponent before initOptions and
 * initProfile, because both use controls it creates.
 */
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Diagnostics.Profile;

namespace Elrevia.Together.InternalAPI.Diagnostics.UI
{
	public class TgDebugView : System.Windows.Forms.Form
	{
		#region Designer stuff.
		private System.Windows.Forms.TabControl tabctrlMain;
		private System.Windows.Forms.TabPage tabPageModel;
		private System.Windows.Forms.TabPage tabPageTrace;
		private System.Windows.Forms.TreeView tvwModel;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlModelTrace;
		private System.Windows.Forms.ListView lvwModelTrace;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button btnClearModel;
		private System.Windows.Forms.ListView lvwTrace;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel pnlTrace;
		private System.Windows.Forms.ColumnHeader columnHeader0;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.TextBox tbxDetail;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnClearTrace;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.TabPage tabpgOptions;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckedListBox chklbxTraceOptions;
		private System.Windows.Forms.TabPage tbpgProfile;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ListView lvwProfile;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.TextBox txtProfileReport;
		private System.Windows.Forms.Button btnProfileCopy;
		private System.Windows.Forms.Button btnProfileReport;
		private System.Windows.Forms.Button btnProfileReset;
		private System.Windows.Forms.CheckBox chxProfilerEnabled;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.TreeView tvwProfileTree;
		private System.Windows.Forms.CheckBox chxTraceEnabled;
		private System.Windows.Forms.Button ClearAllTrace;
		private System.Windows.Forms.Button selectAllTrace;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Managed components are released only on an explicit dispose (disposing true);
		/// base.Dispose runs in both cases.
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

		/// <summary>
		/// Layout is suspended while controls are created and docked, then resumed once at the end.
		/// Each page adds its Fill panel, then its splitter, then its Top view; WinForms docks in
		/// reverse z-order, so the top view is placed first, the splitter under it, and the panel
		/// takes the rest.
		/// </summary>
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
			this.selectAllTrace = new System.Windows.Forms.Button();
			this.ClearAllTrace = new System.Windows.Forms.Button();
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

			this.tabctrlMain.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.tabPageModel,this.tabPageTrace,this.tabpgOptions,this.tbpgProfile});
			this.tabctrlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabctrlMain.Name = "tabctrlMain";
			this.tabctrlMain.SelectedIndex = 0;
			this.tabctrlMain.Size = new System.Drawing.Size(448, 365);
			this.tabctrlMain.TabIndex = 0;

			this.tabPageModel.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.pnlModelTrace,this.splitter1,this.tvwModel});
			this.tabPageModel.Location = new System.Drawing.Point(4, 22);
			this.tabPageModel.Name = "tabPageModel";
			this.tabPageModel.Size = new System.Drawing.Size(440, 339);
			this.tabPageModel.TabIndex = 0;
			this.tabPageModel.Text = "Model";

			this.pnlModelTrace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlModelTrace.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.btnClearModel,this.lvwModelTrace});
			this.pnlModelTrace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlModelTrace.Location = new System.Drawing.Point(0, 163);
			this.pnlModelTrace.Name = "pnlModelTrace";
			this.pnlModelTrace.Size = new System.Drawing.Size(440, 176);
			this.pnlModelTrace.TabIndex = 2;

			this.btnClearModel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClearModel.Location = new System.Drawing.Point(352, 144);
			this.btnClearModel.Name = "btnClearModel";
			this.btnClearModel.TabIndex = 1;
			this.btnClearModel.Text = "Clear";
			this.btnClearModel.Click += new System.EventHandler(this.btnClearModel_Click);

			this.lvwModelTrace.AllowColumnReorder = true;
			this.lvwModelTrace.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lvwModelTrace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
				this.columnHeader1,this.columnHeader2,this.columnHeader3,this.columnHeader4,this.columnHeader5});
			this.lvwModelTrace.GridLines = true;
			this.lvwModelTrace.Location = new System.Drawing.Point(8, 8);
			this.lvwModelTrace.Name = "lvwModelTrace";
			this.lvwModelTrace.Size = new System.Drawing.Size(424, 128);
			this.lvwModelTrace.TabIndex = 0;
			this.lvwModelTrace.View = System.Windows.Forms.View.Details;

			this.columnHeader1.Text = "Time";

			this.columnHeader2.Text = "Category";

			this.columnHeader3.Text = "Event";
			this.columnHeader3.Width = 100;

			this.columnHeader4.Text = "Detail";
			this.columnHeader4.Width = 100;

			this.columnHeader5.Text = "Sender";
			this.columnHeader5.Width = 100;

			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 160);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(440, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;

			this.tvwModel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tvwModel.ImageIndex = -1;
			this.tvwModel.Name = "tvwModel";
			this.tvwModel.SelectedImageIndex = -1;
			this.tvwModel.Size = new System.Drawing.Size(440, 160);
			this.tvwModel.TabIndex = 0;

			this.tabPageTrace.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.pnlTrace,this.splitter2,this.lvwTrace});
			this.tabPageTrace.Location = new System.Drawing.Point(4, 22);
			this.tabPageTrace.Name = "tabPageTrace";
			this.tabPageTrace.Size = new System.Drawing.Size(440, 339);
			this.tabPageTrace.TabIndex = 1;
			this.tabPageTrace.Text = "Trace";

			this.pnlTrace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlTrace.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.btnClearTrace,this.btnCopy,this.tbxDetail});
			this.pnlTrace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTrace.Location = new System.Drawing.Point(0, 163);
			this.pnlTrace.Name = "pnlTrace";
			this.pnlTrace.Size = new System.Drawing.Size(440, 176);
			this.pnlTrace.TabIndex = 2;

			this.btnClearTrace.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClearTrace.Location = new System.Drawing.Point(264, 144);
			this.btnClearTrace.Name = "btnClearTrace";
			this.btnClearTrace.TabIndex = 2;
			this.btnClearTrace.Text = "Clear";
			this.btnClearTrace.Click += new System.EventHandler(this.btnClearTrace_Click);

			this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCopy.Location = new System.Drawing.Point(352, 144);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.TabIndex = 1;
			this.btnCopy.Text = "Copy";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);

			this.tbxDetail.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tbxDetail.Location = new System.Drawing.Point(8, 8);
			this.tbxDetail.Multiline = true;
			this.tbxDetail.Name = "tbxDetail";
			this.tbxDetail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbxDetail.Size = new System.Drawing.Size(424, 128);
			this.tbxDetail.TabIndex = 0;
			this.tbxDetail.Text = "";

			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 160);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(440, 3);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;

			this.lvwTrace.AllowColumnReorder = true;
			this.lvwTrace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
				this.columnHeader0,this.columnHeader6,this.columnHeader7,this.columnHeader9,this.columnHeader8});
			this.lvwTrace.Dock = System.Windows.Forms.DockStyle.Top;
			this.lvwTrace.GridLines = true;
			this.lvwTrace.Name = "lvwTrace";
			this.lvwTrace.Size = new System.Drawing.Size(440, 160);
			this.lvwTrace.TabIndex = 0;
			this.lvwTrace.View = System.Windows.Forms.View.Details;
			this.lvwTrace.ItemActivate += new System.EventHandler(this.lvwTrace_ItemActivate);
			this.lvwTrace.SelectedIndexChanged += new System.EventHandler(this.lvwTrace_SelectedIndexChanged);

			this.columnHeader0.Text = "Time";

			this.columnHeader6.Text = "Sender";
			this.columnHeader6.Width = 100;

			this.columnHeader7.Text = "Category";

			this.columnHeader9.Text = "Title";

			this.columnHeader8.Text = "Text";
			this.columnHeader8.Width = 100;

			this.tabpgOptions.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.selectAllTrace,this.ClearAllTrace,this.chxTraceEnabled,this.chxProfilerEnabled,this.groupBox1});
			this.tabpgOptions.Location = new System.Drawing.Point(4, 22);
			this.tabpgOptions.Name = "tabpgOptions";
			this.tabpgOptions.Size = new System.Drawing.Size(440, 339);
			this.tabpgOptions.TabIndex = 2;
			this.tabpgOptions.Text = "Options";

			this.selectAllTrace.Location = new System.Drawing.Point(280, 176);
			this.selectAllTrace.Name = "selectAllTrace";
			this.selectAllTrace.Size = new System.Drawing.Size(136, 23);
			this.selectAllTrace.TabIndex = 4;
			this.selectAllTrace.Text = "Select all trace options";
			this.selectAllTrace.Click += new System.EventHandler(this.otherButton_Click);

			this.ClearAllTrace.Location = new System.Drawing.Point(280, 136);
			this.ClearAllTrace.Name = "ClearAllTrace";
			this.ClearAllTrace.Size = new System.Drawing.Size(136, 23);
			this.ClearAllTrace.TabIndex = 3;
			this.ClearAllTrace.Text = "Clear all trace options";
			this.ClearAllTrace.Click += new System.EventHandler(this.unsetAllButton_Click);

			this.chxTraceEnabled.Checked = true;
			this.chxTraceEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chxTraceEnabled.Location = new System.Drawing.Point(280, 80);
			this.chxTraceEnabled.Name = "chxTraceEnabled";
			this.chxTraceEnabled.TabIndex = 2;
			this.chxTraceEnabled.Text = "Trace Enabled";
			this.chxTraceEnabled.CheckedChanged += new System.EventHandler(this.chxTraceEnabled_CheckedChanged);

			this.chxProfilerEnabled.Checked = true;
			this.chxProfilerEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chxProfilerEnabled.Location = new System.Drawing.Point(280, 40);
			this.chxProfilerEnabled.Name = "chxProfilerEnabled";
			this.chxProfilerEnabled.TabIndex = 1;
			this.chxProfilerEnabled.Text = "Profiler Enabled";
			this.chxProfilerEnabled.CheckedChanged += new System.EventHandler(this.chxProfilerEnabled_CheckedChanged);

			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.chklbxTraceOptions});
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(248, 304);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Trace Options";

			this.chklbxTraceOptions.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.chklbxTraceOptions.Location = new System.Drawing.Point(16, 24);
			this.chklbxTraceOptions.Name = "chklbxTraceOptions";
			this.chklbxTraceOptions.Size = new System.Drawing.Size(216, 259);
			this.chklbxTraceOptions.TabIndex = 0;
			this.chklbxTraceOptions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklbxTraceOptions_ItemCheck);

			this.tbpgProfile.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.panel2,this.splitter3,this.panel1});
			this.tbpgProfile.Location = new System.Drawing.Point(4, 22);
			this.tbpgProfile.Name = "tbpgProfile";
			this.tbpgProfile.Size = new System.Drawing.Size(440, 339);
			this.tbpgProfile.TabIndex = 3;
			this.tbpgProfile.Text = "Profiler";

			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.btnProfileReset,this.btnProfileReport,this.btnProfileCopy,this.txtProfileReport});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 163);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(440, 176);
			this.panel2.TabIndex = 2;

			this.btnProfileReset.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnProfileReset.Location = new System.Drawing.Point(192, 144);
			this.btnProfileReset.Name = "btnProfileReset";
			this.btnProfileReset.TabIndex = 3;
			this.btnProfileReset.Text = "Reset";
			this.btnProfileReset.Click += new System.EventHandler(this.btnReset_Click);

			this.btnProfileReport.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnProfileReport.Location = new System.Drawing.Point(352, 144);
			this.btnProfileReport.Name = "btnProfileReport";
			this.btnProfileReport.TabIndex = 2;
			this.btnProfileReport.Text = "Report";
			this.btnProfileReport.Click += new System.EventHandler(this.btnReport_Click);

			this.btnProfileCopy.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnProfileCopy.Location = new System.Drawing.Point(272, 144);
			this.btnProfileCopy.Name = "btnProfileCopy";
			this.btnProfileCopy.TabIndex = 1;
			this.btnProfileCopy.Text = "Copy";
			this.btnProfileCopy.Click += new System.EventHandler(this.btnProfileCopy_Click);

			this.txtProfileReport.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtProfileReport.Location = new System.Drawing.Point(8, 8);
			this.txtProfileReport.Multiline = true;
			this.txtProfileReport.Name = "txtProfileReport";
			this.txtProfileReport.Size = new System.Drawing.Size(424, 128);
			this.txtProfileReport.TabIndex = 0;
			this.txtProfileReport.Text = "";

			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Location = new System.Drawing.Point(0, 160);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(440, 3);
			this.splitter3.TabIndex = 1;
			this.splitter3.TabStop = false;

			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.tvwProfileTree,this.splitter4,this.lvwProfile});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 160);
			this.panel1.TabIndex = 0;

			this.tvwProfileTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwProfileTree.ImageIndex = -1;
			this.tvwProfileTree.Location = new System.Drawing.Point(219, 0);
			this.tvwProfileTree.Name = "tvwProfileTree";
			this.tvwProfileTree.SelectedImageIndex = -1;
			this.tvwProfileTree.Size = new System.Drawing.Size(217, 156);
			this.tvwProfileTree.TabIndex = 2;

			this.splitter4.Location = new System.Drawing.Point(216, 0);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(3, 156);
			this.splitter4.TabIndex = 1;
			this.splitter4.TabStop = false;

			this.lvwProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
				this.columnHeader10,this.columnHeader11,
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

			this.columnHeader10.Text = "Name";

			this.columnHeader11.Text = "Calls";
			this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

			this.columnHeader12.Text = "Time [sec]";
			this.columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

			this.columnHeader13.Text = "Per One Call [sec]";
			this.columnHeader13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;


			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 365);
			this.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.tabctrlMain});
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
		#endregion


		/// <summary>
		/// Shared by initProfile, which installs it as the profile list's sorter, and
		/// lvwProfile_ColumnClick, which changes its key; because the list holds this same
		/// instance, a new SortBy takes effect on the next Sort.
		/// </summary>
		ProfileListviewComparer m_listviewComparer = new ProfileListviewComparer();

		public TgDebugView()
		{
			InitializeComponent();
			initOptions();
			initProfile();
		}

		/// <summary>
		/// Only the grid is emptied; nothing in DebugMonitor is reset, unlike the profiler Reset
		/// button.
		/// </summary>
		private void btnClearModel_Click(object sender, System.EventArgs e)
		{
			// Clear the model trace grid
			lvwModelTrace.BeginUpdate();
			lvwModelTrace.Items.Clear();
			lvwModelTrace.EndUpdate();
		}

		private void btnClearTrace_Click(object sender, System.EventArgs e)
		{
			// Clear the trace grid
			lvwTrace.BeginUpdate();
			lvwTrace.Items.Clear();
			lvwTrace.EndUpdate();
		}

		/// <summary>
		/// Copy takes only the current selection, so the whole text is selected first.
		/// </summary>
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			// Copy the trace detail to the clipboard
			tbxDetail.SelectAll();
			tbxDetail.Copy();
		}

		/// <summary>
		/// The row's Tag picks the format: AddTrace rows carry a TraceItemInfo and AddException
		/// rows an ExceptionItemInfo. Any other Tag, or a cleared selection, leaves the previous
		/// detail text in place.
		/// </summary>
		private void lvwTrace_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Show the detail of the selected trace
			if (lvwTrace.SelectedItems.Count>0)
			{
				ListViewItem objItem = lvwTrace.SelectedItems[0];
				TraceItemInfo objTraceItem = objItem.Tag as TraceItemInfo;
				if (objTraceItem!=null)
				{
					tbxDetail.Text = objTraceItem.AsText;
				}
				else
				{
					ExceptionItemInfo objExItem = objItem.Tag as ExceptionItemInfo;
					if (objExItem!=null)
					{
						tbxDetail.Text = objExItem.AsText;
					}
				}
			}
		}

		private void lvwTrace_ItemActivate(object sender, System.EventArgs e)
		{
		}




		#region Add trace interface

		/// <summary>
		/// Sub-items are added in the grid's column order: Time, Sender, Category, Title, Text.
		/// </summary>
		public void AddTrace(object objSender, string sCategory, string sTitle, string sText)
		{
			// Add a message to the trace list
			TraceItemInfo objItem = new TraceItemInfo(objSender, sCategory, sTitle, sText);
			
			ListViewItem item = new ListViewItem(objItem.m_sTime, 0);
			item.SubItems.Add(objItem.m_sSender);
			item.SubItems.Add(objItem.m_sCategory);
			item.SubItems.Add(objItem.m_sTitle);
			item.SubItems.Add(objItem.m_sText);
			item.Tag = objItem;

			lvwTrace.BeginUpdate();
			lvwTrace.Items.Add(item);
			lvwTrace.EndUpdate();
		}


		/// <summary>
		/// Exceptions reuse the trace columns, so Title shows the message and Text shows the
		/// source; the stack trace appears only in the detail pane through AsText.
		/// </summary>
		public void AddException(object objSender, System.Exception objException)
		{
			// Add an exception to the trace list
			ExceptionItemInfo objItem = new ExceptionItemInfo(objSender, objException);
			
			ListViewItem item = new ListViewItem(objItem.m_sTime, 0);
			item.SubItems.Add(objItem.m_sSender);
			item.SubItems.Add(objItem.m_sCategory);
			item.SubItems.Add(objItem.m_sMessage);
			item.SubItems.Add(objItem.m_sSource);
			item.Tag = objItem;

			lvwTrace.BeginUpdate();
			lvwTrace.Items.Add(item);
			lvwTrace.EndUpdate();
		}


		/// <summary>
		/// Unlike AddTrace, no info object goes into Tag, and the sender's type is read directly,
		/// so objSender must not be null. Columns follow the model grid's order: Time, Category,
		/// Event, Detail, Sender.
		/// </summary>
		public void AddTraceModel(object objSender, string sCategory, string sEvent, string sText)
		{
			// Add a message to the model trace list
			ListViewItem item = new ListViewItem(System.DateTime.Now.ToLongTimeString(), 0);
			item.SubItems.Add(sCategory);
			item.SubItems.Add(sEvent);
			item.SubItems.Add(sText);
			item.SubItems.Add(objSender.GetType().FullName);

			lvwModelTrace.BeginUpdate();
			lvwModelTrace.Items.Add(item);
			lvwModelTrace.EndUpdate();
		}
		#endregion Add trace interface




		#region Add model interface

		/// <summary>
		/// The tree is cleared, and the model is passed to FillTreeElement with no parent node,
		/// inside a single BeginUpdate/EndUpdate pair.
		/// </summary>
		public void FillFromModel(Elrevia.Together.OpenAPI3.Model.Elements.Model objModel)
		{
			// clear
			tvwModel.BeginUpdate();
			tvwModel.Nodes.Clear();

			// fill from this model
			FillTreeElement(objModel, null);

			tvwModel.EndUpdate();
		}


		/// <summary>
		/// Every top-level child goes under a single "Model" root. Any exception while filling is
		/// sent to DebugMonitor.TraceException, and the finally block ensures EndUpdate runs so the
		/// tree is not left frozen.
		/// </summary>
		public void FillFromModel(DebugModelTree mtree)
		{
		    System.Collections.IList nodes;
			try
			{
				// clear
				tvwModel.BeginUpdate();
				tvwModel.Nodes.Clear();

				// fill from the debug model tree
				System.Windows.Forms.TreeNode node = tvwModel.Nodes.Add("Model");
				nodes = mtree.getChildren();
				for (int i = 0, size = nodes.Count; i < size; i++)
				    FillTreeNode(nodes[i] as DebugTreeNode, node);
			}
			catch (System.Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
			finally
			{
				tvwModel.EndUpdate();
			}
		}

		
		
		/// <summary>
		/// Utility to Fill the Tree From a tree of Debug elements
		/// </summary>
		private void FillTreeNode(DebugTreeNode debugTreeElement, System.Windows.Forms.TreeNode tvwElement)
		{
		    // Depth-first copy of the debug tree. tvwElement is reassigned to the new node, so
		    // children attach beneath it; a null child list marks a leaf. Example: A with children
		    // B and C, and B with child D, gives Model > A > B > D, with C also under A.
		    Elrevia.Together.OpenAPI3.Model.Elements.Element objElement = debugTreeElement.getElement();

		    tvwElement = tvwElement.Nodes.Add(objElement.ToString());
		    //Create the node

		    System.Collections.IList doubles = debugTreeElement.getChildren();
            
		    if(doubles != null)
		    {
		        // Recurse the trees
		        for(int i=0,size=doubles.Count; i < size; i++)
		        {
		            FillTreeNode((DebugTreeNode)doubles[i], tvwElement);
		        }
		    }
		}

		private void FillTreeElement(Elrevia.Together.OpenAPI3.Model.Elements.Element objElement, System.Windows.Forms.TreeNode tvwElement)
		{
		}
		#endregion Add model interface




		#region Options tab

		/// <summary>
		/// Item i of the checked list corresponds to entry i of GetEnabledTraceCategoryList; the
		/// ItemCheck handler and selectOptionCheckBoxes depend on that list keeping the same order
		/// between calls.
		/// </summary>
		void initOptions()
		{
		    System.Collections.ArrayList alCategories = DebugMonitor.GetEnabledTraceCategoryList();
			for (int i=0;i<alCategories.Count;i++)
			{
				DebugMonitor.TraceCategory sCategory = (DebugMonitor.TraceCategory)alCategories[i];
				chklbxTraceOptions.Items.Add(DebugMonitor.TraceCategoryToString(sCategory), DebugMonitor.GetTraceCategoryDisplayed(sCategory));
			}
		}
		/// <summary>
		/// ItemCheck fires before the box changes, so e.NewValue is used rather than the control's
		/// state. The loop maps e.Index back to its category, and an Indeterminate value changes
		/// nothing.
		/// </summary>
		private void chklbxTraceOptions_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Enable/disable tracing for this category
			System.Collections.ArrayList alCategories = DebugMonitor.GetEnabledTraceCategoryList();
			for (int i=0;i<alCategories.Count;i++)
			{
				if (e.Index==i)
				{
					DebugMonitor.TraceCategory sCategory = (DebugMonitor.TraceCategory)alCategories[i];
					if (e.NewValue==CheckState.Checked)
					{
						DebugMonitor.SetTraceCategoryDisplayed(sCategory, true);
						break;
					}
					if (e.NewValue==CheckState.Unchecked)
					{
						DebugMonitor.SetTraceCategoryDisplayed(sCategory, false);
						break;
					}
				}
			}
		}

		#endregion




		#region Profiler tab
		/// <summary>
		/// Because lvwProfile.Sorting is Ascending, rows are ordered by this comparer as they are
		/// added; its key starts as Name, the enum's first value.
		/// </summary>
		void initProfile()
		{
		    lvwProfile.ListViewItemSorter = m_listviewComparer;
		}
		/// <summary>
		/// The grid and report text are emptied with the profiler data, but tvwProfileTree keeps
		/// its content until the next Report.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Reset the profile data
			DebugMonitor.GetProfiler().Reset();
			lvwProfile.BeginUpdate();
			lvwProfile.Items.Clear();
			lvwProfile.EndUpdate();
			txtProfileReport.Clear();
		}
		private void btnProfileCopy_Click(object sender, System.EventArgs e)
		{
			// Copy the profile data to the clipboard
			txtProfileReport.SelectAll();
			txtProfileReport.Copy();
		}
		/// <summary>
		/// The grid is rebuilt from scratch on every press. Keeping the TgClocking in Tag lets the
		/// comparer sort on raw numbers rather than on formatted strings, where text order would
		/// put "9" after "10".
		/// </summary>
		private void btnReport_Click(object sender, System.EventArgs e)
		{
			// Make a profiling report
			lvwProfile.BeginUpdate();
			lvwProfile.Items.Clear();
		    System.Collections.ArrayList results = DebugMonitor.GetProfiler().GetClockings();
		    for (int i =0; i < results.Count; i++)
			{
				TgClocking clocking = results[i] as TgClocking;
			    ListViewItem line = new ListViewItem(clocking.Name,0);
				line.SubItems.Add(clocking.Calls.ToString());
				line.SubItems.Add(TgClocking.ConvertDoubleToStringF3(clocking.ExpendedTime));
				line.SubItems.Add(TgClocking.ConvertDoubleToStringF3(clocking.TimePerCall));
				line.Tag = clocking;

				// add to grid
				lvwProfile.Items.Add(line);
			}
			lvwProfile.EndUpdate();
			// The report text fills the profile tree tvwProfileTree as well as returning text, so the tree and
			// the list show the same clocking data.
			txtProfileReport.Text = DebugMonitor.GetProfiler().Report(tvwProfileTree);
		}
		/// <summary>
		/// The designer sets Checked before attaching this handler, so the initial state is never
		/// sent to DebugMonitor; only user changes are.
		/// </summary>
		private void chxProfilerEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			DebugMonitor.SetProfiling(chxProfilerEnabled.Checked);

		}
		/// <summary>
		/// Turning tracing off only disables the category list; each category's setting is kept.
		/// </summary>
		private void chxTraceEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			DebugMonitor.SetTracing(chxTraceEnabled.Checked);
			chklbxTraceOptions.Enabled = chxTraceEnabled.Checked;
		}
		#endregion


		/// <summary>
		/// Column indexes 0 to 3 map to Name, Calls, Time and PerOneCall, matching the header
		/// order. Sorting is always ascending, so clicking the same column again does not reverse
		/// it, and any other index keeps the previous key.
		/// </summary>
		private void lvwProfile_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			switch (e.Column)
			{
				case 0:
					m_listviewComparer.SortBy = ProfileListviewComparer.SortKind.Name;
					break;
				case 1:
					m_listviewComparer.SortBy = ProfileListviewComparer.SortKind.Calls;
					break;
				case 2:
					m_listviewComparer.SortBy = ProfileListviewComparer.SortKind.Time;
					break;
				case 3:
					m_listviewComparer.SortBy = ProfileListviewComparer.SortKind.PerOneCall;
					break;
				default:
					break;
			}

			lvwProfile.Sort();
	
		}

		private void unsetAllButton_Click(object sender, System.EventArgs e)
		{
			selectOptionCheckBoxes(false);
		}

		private void otherButton_Click(object sender, System.EventArgs e)
		{
			selectOptionCheckBoxes(true);
		}

		/// <summary>
		/// DebugMonitor is updated first and the boxes second. SetItemChecked raises ItemCheck when
		/// a state changes, which writes the same value to DebugMonitor again, so both sides agree.
		/// </summary>
		void selectOptionCheckBoxes(bool b)
		{
			System.Collections.ArrayList categories = DebugMonitor.GetEnabledTraceCategoryList();
			for (int i=0;i<categories.Count;i++)
			{
				DebugMonitor.TraceCategory category = (DebugMonitor.TraceCategory)categories[i];
				
				DebugMonitor.SetTraceCategoryDisplayed(category, b) ;
			}
			for (int j=0;j<chklbxTraceOptions.Items.Count;j++)
			{
				chklbxTraceOptions.SetItemChecked(j,b);
			}
		}
	}

	#region Internal classes
	/// <summary>
	/// Information about a trace
	/// </summary>
	internal class TraceItemInfo
	{
		/// <summary>
		/// Values are captured once, when the trace is added. m_sSender stays null when no sender
		/// is given.
		/// </summary>
		public string				m_sTime;
		public string				m_sSender;
		public string				m_sCategory;
		public string				m_sTitle;
		public string				m_sText;
		public TraceItemInfo(object objSender, string sCategory, string sTitle, string sText)
		{
			m_sTime = System.DateTime.Now.ToLongTimeString();
			if (objSender!=null)
			{
				m_sSender = objSender.GetType().FullName;
			}
			m_sCategory = sCategory;
			m_sTitle = sTitle;
			m_sText = sText;
		}
		/// <summary>
		/// Lines end in CRLF so the multiline detail box breaks them; the last line has no trailing
		/// break.
		/// </summary>
		public string AsText
		{
			get 
			{
				string sTrace = "";
				sTrace += "TRACE EVENT\r\n";
				sTrace += "Time: " + m_sTime + "\r\n";
				sTrace += "From: " + m_sSender + "\r\n";
				sTrace += "Category: " + m_sCategory + "\r\n";
				sTrace += "Title: " + m_sTitle + "\r\n";
				sTrace += "Details: " + m_sText;
				return sTrace;
			}
		}
	}







	/// <summary>
	/// Information about an exception
	/// </summary>
	internal class ExceptionItemInfo
	{
		public string					m_sTime;
		public string					m_sSender;
		public string					m_sCategory;
		public string					m_sMessage;
		public string					m_sSource;
		public string					m_sStack;
		/// <summary>
		/// Unlike TraceItemInfo, the sender is shown with ToString rather than its type name, and
		/// as "static" when null; objException must not be null.
		/// </summary>
		public ExceptionItemInfo(object objSender, System.Exception objException)
		{
			m_sTime = System.DateTime.Now.ToLongTimeString();
			m_sSender = (objSender==null) ? "static" : objSender.ToString();
			m_sCategory = "EXCEPTION";
			m_sMessage = objException.Message;
			m_sSource = objException.Source;
			m_sStack = objException.StackTrace;
		}
		/// <summary>
		/// Source and Stack each start on a new line after their label, with a blank line between
		/// them.
		/// </summary>
		public string AsText
		{
			get 
			{
				string sTrace = "";
				sTrace += "EXCEPTION\r\n";
				sTrace += "Time: " + m_sTime + "\r\n";
				sTrace += "From: " + m_sSender + "\r\n";
				sTrace += "Message: " + m_sMessage + "\r\n";
				sTrace += "Source: \r\n" + m_sSource + "\r\n\r\n";
				sTrace += "Stack: \r\n" + m_sStack;
				return sTrace;
			}
		}
	}

	/// <summary>
	/// Compares two profile rows by the TgClocking in their Tag, using the key chosen by SortBy.
	/// </summary>
	internal class ProfileListviewComparer : System.Collections.IComparer
	{
		public enum SortKind{Name,Calls,Time,PerOneCall};
		SortKind sortBy;
		public SortKind SortBy
		{
			get {return sortBy;}
			set {sortBy = value;}
		}
		/// <summary>
		/// Both arguments must be ListViewItems. If either row lacks a TgClocking, 0 is returned
		/// and the pair counts as equal; numeric keys give -1, 0 or 1, and names use
		/// string.Compare.
		/// </summary>
		public int Compare (object x, object y) 
		{
			int retval = 0;
										
			ListViewItem xLine = x as ListViewItem;
			ListViewItem yLine = y as ListViewItem;
			TgClocking xTag = xLine.Tag as TgClocking;
			TgClocking yTag = yLine.Tag as TgClocking;

			if ((xTag != null) && (yTag != null))
			{
				switch (sortBy)
				{
					case SortKind.Name:
						retval = string.Compare (xTag.Name,yTag.Name);
						break;
					case SortKind.Calls:
						if (xTag.Calls < yTag.Calls)
							retval = -1;
						else if (xTag.Calls > yTag.Calls)
							retval = 1;
						else 
							retval = 0;
						break;
					case SortKind.Time:
						if (xTag.ExpendedTime < yTag.ExpendedTime)
							retval = -1;
						else if (xTag.ExpendedTime > yTag.ExpendedTime)
							retval = 1;
						else 
							retval = 0;
						break;
					case SortKind.PerOneCall:
						if (xTag.TimePerCall < yTag.TimePerCall)
							retval = -1;
						else if (xTag.TimePerCall > yTag.TimePerCall)
							retval = 1;
						else 
							retval = 0;
						break;
					default:
						break;
				}
			}

			return retval;
		}
	}
	#endregion Internal classes
}
