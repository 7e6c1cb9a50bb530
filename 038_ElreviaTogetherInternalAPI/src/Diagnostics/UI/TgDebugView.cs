using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Diagnostics.Profile;

namespace Elrevia.Together.InternalAPI.Diagnostics.UI
{
	/// <summary>
	/// Diagnostics form with four tabs: model tree plus model events, trace and exception list with
	/// detail text, trace category options, and profiler timings with a report. Handlers run on the
	/// UI thread, so callers on other threads must marshal to it before calling the Add methods.
	/// </summary>
	public class TgDebugView : System.Windows.Forms.Form
	{
		#region Designer stuff.
		private System.Windows.Forms.TabControl cu;
		private System.Windows.Forms.TabPage cv;
		private System.Windows.Forms.TabPage cw;
		private System.Windows.Forms.TreeView cx;
		private System.Windows.Forms.Splitter cy;
		private System.Windows.Forms.Panel cz;
		private System.Windows.Forms.ListView da;
		private System.Windows.Forms.ColumnHeader db;
		private System.Windows.Forms.ColumnHeader dc;
		private System.Windows.Forms.ColumnHeader dd;
		private System.Windows.Forms.ColumnHeader de;
		private System.Windows.Forms.Button df;
		private System.Windows.Forms.ListView dg;
		private System.Windows.Forms.Splitter dh;
		private System.Windows.Forms.Panel di;
		private System.Windows.Forms.ColumnHeader dj;
		private System.Windows.Forms.ColumnHeader dk;
		private System.Windows.Forms.ColumnHeader dl;
		private System.Windows.Forms.ColumnHeader dm;
		private System.Windows.Forms.TextBox dn;
		private System.Windows.Forms.Button dp;
		private System.Windows.Forms.Button dq;
		private System.Windows.Forms.ColumnHeader dr;
		private System.Windows.Forms.ColumnHeader ds;
		private System.Windows.Forms.TabPage dt;
		private System.Windows.Forms.GroupBox du;
		private System.Windows.Forms.CheckedListBox dv;
		private System.Windows.Forms.TabPage dw;
		private System.Windows.Forms.Panel dx;
		private System.Windows.Forms.Splitter dy;
		private System.Windows.Forms.Panel dz;
		private System.Windows.Forms.ListView ea;
		private System.Windows.Forms.ColumnHeader eb;
		private System.Windows.Forms.ColumnHeader ec;
		private System.Windows.Forms.ColumnHeader m;
		private System.Windows.Forms.ColumnHeader n;
		private System.Windows.Forms.TextBox ed;
		private System.Windows.Forms.Button ee;
		private System.Windows.Forms.Button ef;
		private System.Windows.Forms.Button eg;
		private System.Windows.Forms.CheckBox eh;
		private System.Windows.Forms.Splitter ei;
		private System.Windows.Forms.TreeView ej;
		private System.Windows.Forms.CheckBox ek;
		private System.Windows.Forms.Button el;
		private System.Windows.Forms.Button em;

		private System.ComponentModel.Container en = null;

		/// <summary>
		/// Only the components container is disposed here; child controls are disposed by the base
		/// Form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(en != null)
					en.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.cu = new System.Windows.Forms.TabControl();
			this.cv = new System.Windows.Forms.TabPage();
			this.cz = new System.Windows.Forms.Panel();
			this.df = new System.Windows.Forms.Button();
			this.da = new System.Windows.Forms.ListView();
			this.db = new System.Windows.Forms.ColumnHeader();
			this.dc = new System.Windows.Forms.ColumnHeader();
			this.dd = new System.Windows.Forms.ColumnHeader();
			this.de = new System.Windows.Forms.ColumnHeader();
			this.dr = new System.Windows.Forms.ColumnHeader();
			this.cy = new System.Windows.Forms.Splitter();
			this.cx = new System.Windows.Forms.TreeView();
			this.cw = new System.Windows.Forms.TabPage();
			this.di = new System.Windows.Forms.Panel();
			this.dq = new System.Windows.Forms.Button();
			this.dp = new System.Windows.Forms.Button();
			this.dn = new System.Windows.Forms.TextBox();
			this.dh = new System.Windows.Forms.Splitter();
			this.dg = new System.Windows.Forms.ListView();
			this.dj = new System.Windows.Forms.ColumnHeader();
			this.dk = new System.Windows.Forms.ColumnHeader();
			this.dl = new System.Windows.Forms.ColumnHeader();
			this.ds = new System.Windows.Forms.ColumnHeader();
			this.dm = new System.Windows.Forms.ColumnHeader();
			this.dt = new System.Windows.Forms.TabPage();
			this.em = new System.Windows.Forms.Button();
			this.el = new System.Windows.Forms.Button();
			this.ek = new System.Windows.Forms.CheckBox();
			this.eh = new System.Windows.Forms.CheckBox();
			this.du = new System.Windows.Forms.GroupBox();
			this.dv = new System.Windows.Forms.CheckedListBox();
			this.dw = new System.Windows.Forms.TabPage();
			this.dz = new System.Windows.Forms.Panel();
			this.eg = new System.Windows.Forms.Button();
			this.ef = new System.Windows.Forms.Button();
			this.ee = new System.Windows.Forms.Button();
			this.ed = new System.Windows.Forms.TextBox();
			this.dy = new System.Windows.Forms.Splitter();
			this.dx = new System.Windows.Forms.Panel();
			this.ej = new System.Windows.Forms.TreeView();
			this.ei = new System.Windows.Forms.Splitter();
			this.ea = new System.Windows.Forms.ListView();
			this.eb = new System.Windows.Forms.ColumnHeader();
			this.ec = new System.Windows.Forms.ColumnHeader();
			this.m = new System.Windows.Forms.ColumnHeader();
			this.n = new System.Windows.Forms.ColumnHeader();

			this.cu.SuspendLayout();
			this.cv.SuspendLayout();
			this.cz.SuspendLayout();
			this.cw.SuspendLayout();
			this.di.SuspendLayout();
			this.dt.SuspendLayout();
			this.du.SuspendLayout();
			this.dw.SuspendLayout();
			this.dz.SuspendLayout();
			this.dx.SuspendLayout();
			this.SuspendLayout();

			this.cu.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.cv,this.cw,this.dt,this.dw});
			this.cu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cu.Name = "tabctrlMain";
			this.cu.SelectedIndex = 0;
			this.cu.Size = new System.Drawing.Size(448, 365);
			this.cu.TabIndex = 0;

			this.cv.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.cz,this.cy,this.cx});
			this.cv.Location = new System.Drawing.Point(4, 22);
			this.cv.Name = "tabPageModel";
			this.cv.Size = new System.Drawing.Size(440, 339);
			this.cv.TabIndex = 0;
			this.cv.Text = "Model";

			this.cz.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.cz.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.df,this.da});
			this.cz.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cz.Location = new System.Drawing.Point(0, 163);
			this.cz.Name = "pnlModelTrace";
			this.cz.Size = new System.Drawing.Size(440, 176);
			this.cz.TabIndex = 2;

			this.df.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.df.Location = new System.Drawing.Point(352, 144);
			this.df.Name = "btnClearModel";
			this.df.TabIndex = 1;
			this.df.Text = "Clear";
			this.df.Click += new System.EventHandler(this.btnClearModel_Click);

			this.da.AllowColumnReorder = true;
			this.da.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.da.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
				this.db,this.dc,this.dd,this.de,this.dr});
			this.da.GridLines = true;
			this.da.Location = new System.Drawing.Point(8, 8);
			this.da.Name = "lvwModelTrace";
			this.da.Size = new System.Drawing.Size(424, 128);
			this.da.TabIndex = 0;
			this.da.View = System.Windows.Forms.View.Details;

			this.db.Text = "Time";

			this.dc.Text = "Category";

			this.dd.Text = "Event";
			this.dd.Width = 100;

			this.de.Text = "Detail";
			this.de.Width = 100;

			this.dr.Text = "Sender";
			this.dr.Width = 100;

			this.cy.Dock = System.Windows.Forms.DockStyle.Top;
			this.cy.Location = new System.Drawing.Point(0, 160);
			this.cy.Name = "splitter1";
			this.cy.Size = new System.Drawing.Size(440, 3);
			this.cy.TabIndex = 1;
			this.cy.TabStop = false;

			this.cx.Dock = System.Windows.Forms.DockStyle.Top;
			this.cx.ImageIndex = -1;
			this.cx.Name = "tvwModel";
			this.cx.SelectedImageIndex = -1;
			this.cx.Size = new System.Drawing.Size(440, 160);
			this.cx.TabIndex = 0;

			this.cw.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.di,this.dh,this.dg});
			this.cw.Location = new System.Drawing.Point(4, 22);
			this.cw.Name = "tabPageTrace";
			this.cw.Size = new System.Drawing.Size(440, 339);
			this.cw.TabIndex = 1;
			this.cw.Text = "Trace";

			this.di.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.di.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.dq,this.dp,this.dn});
			this.di.Dock = System.Windows.Forms.DockStyle.Fill;
			this.di.Location = new System.Drawing.Point(0, 163);
			this.di.Name = "pnlTrace";
			this.di.Size = new System.Drawing.Size(440, 176);
			this.di.TabIndex = 2;

			this.dq.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.dq.Location = new System.Drawing.Point(264, 144);
			this.dq.Name = "btnClearTrace";
			this.dq.TabIndex = 2;
			this.dq.Text = "Clear";
			this.dq.Click += new System.EventHandler(this.btnClearTrace_Click);

			this.dp.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.dp.Location = new System.Drawing.Point(352, 144);
			this.dp.Name = "btnCopy";
			this.dp.TabIndex = 1;
			this.dp.Text = "Copy";
			this.dp.Click += new System.EventHandler(this.btnCopy_Click);

			this.dn.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.dn.Location = new System.Drawing.Point(8, 8);
			this.dn.Multiline = true;
			this.dn.Name = "tbxDetail";
			this.dn.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.dn.Size = new System.Drawing.Size(424, 128);
			this.dn.TabIndex = 0;
			this.dn.Text = "";

			this.dh.Dock = System.Windows.Forms.DockStyle.Top;
			this.dh.Location = new System.Drawing.Point(0, 160);
			this.dh.Name = "splitter2";
			this.dh.Size = new System.Drawing.Size(440, 3);
			this.dh.TabIndex = 1;
			this.dh.TabStop = false;

			this.dg.AllowColumnReorder = true;
			this.dg.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
				this.dj,this.dk,this.dl,this.ds,this.dm});
			this.dg.Dock = System.Windows.Forms.DockStyle.Top;
			this.dg.GridLines = true;
			this.dg.Name = "lvwTrace";
			this.dg.Size = new System.Drawing.Size(440, 160);
			this.dg.TabIndex = 0;
			this.dg.View = System.Windows.Forms.View.Details;
			this.dg.ItemActivate += new System.EventHandler(this.lvwTrace_ItemActivate);
			this.dg.SelectedIndexChanged += new System.EventHandler(this.lvwTrace_SelectedIndexChanged);

			this.dj.Text = "Time";

			this.dk.Text = "Sender";
			this.dk.Width = 100;

			this.dl.Text = "Category";

			this.ds.Text = "Title";

			this.dm.Text = "Text";
			this.dm.Width = 100;

			this.dt.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.em,this.el,this.ek,this.eh,this.du});
			this.dt.Location = new System.Drawing.Point(4, 22);
			this.dt.Name = "tabpgOptions";
			this.dt.Size = new System.Drawing.Size(440, 339);
			this.dt.TabIndex = 2;
			this.dt.Text = "Options";

			this.em.Location = new System.Drawing.Point(280, 176);
			this.em.Name = "selectAllTrace";
			this.em.Size = new System.Drawing.Size(136, 23);
			this.em.TabIndex = 4;
			this.em.Text = "Select all trace options";
			this.em.Click += new System.EventHandler(this.otherButton_Click);

			this.el.Location = new System.Drawing.Point(280, 136);
			this.el.Name = "ClearAllTrace";
			this.el.Size = new System.Drawing.Size(136, 23);
			this.el.TabIndex = 3;
			this.el.Text = "Clear all trace options";
			this.el.Click += new System.EventHandler(this.unsetAllButton_Click);

			this.ek.Checked = true;
			this.ek.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ek.Location = new System.Drawing.Point(280, 80);
			this.ek.Name = "chxTraceEnabled";
			this.ek.TabIndex = 2;
			this.ek.Text = "Trace Enabled";
			this.ek.CheckedChanged += new System.EventHandler(this.chxTraceEnabled_CheckedChanged);

			this.eh.Checked = true;
			this.eh.CheckState = System.Windows.Forms.CheckState.Checked;
			this.eh.Location = new System.Drawing.Point(280, 40);
			this.eh.Name = "chxProfilerEnabled";
			this.eh.TabIndex = 1;
			this.eh.Text = "Profiler Enabled";
			this.eh.CheckedChanged += new System.EventHandler(this.chxProfilerEnabled_CheckedChanged);

			this.du.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.du.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.dv});
			this.du.Location = new System.Drawing.Point(16, 16);
			this.du.Name = "groupBox1";
			this.du.Size = new System.Drawing.Size(248, 304);
			this.du.TabIndex = 0;
			this.du.TabStop = false;
			this.du.Text = "Trace Options";

			this.dv.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.dv.Location = new System.Drawing.Point(16, 24);
			this.dv.Name = "chklbxTraceOptions";
			this.dv.Size = new System.Drawing.Size(216, 259);
			this.dv.TabIndex = 0;
			this.dv.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklbxTraceOptions_ItemCheck);

			this.dw.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.dz,this.dy,this.dx});
			this.dw.Location = new System.Drawing.Point(4, 22);
			this.dw.Name = "tbpgProfile";
			this.dw.Size = new System.Drawing.Size(440, 339);
			this.dw.TabIndex = 3;
			this.dw.Text = "Profiler";

			this.dz.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dz.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.eg,this.ef,this.ee,this.ed});
			this.dz.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dz.Location = new System.Drawing.Point(0, 163);
			this.dz.Name = "panel2";
			this.dz.Size = new System.Drawing.Size(440, 176);
			this.dz.TabIndex = 2;

			this.eg.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.eg.Location = new System.Drawing.Point(192, 144);
			this.eg.Name = "btnProfileReset";
			this.eg.TabIndex = 3;
			this.eg.Text = "Reset";
			this.eg.Click += new System.EventHandler(this.btnReset_Click);

			this.ef.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.ef.Location = new System.Drawing.Point(352, 144);
			this.ef.Name = "btnProfileReport";
			this.ef.TabIndex = 2;
			this.ef.Text = "Report";
			this.ef.Click += new System.EventHandler(this.btnReport_Click);

			this.ee.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.ee.Location = new System.Drawing.Point(272, 144);
			this.ee.Name = "btnProfileCopy";
			this.ee.TabIndex = 1;
			this.ee.Text = "Copy";
			this.ee.Click += new System.EventHandler(this.btnProfileCopy_Click);

			this.ed.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ed.Location = new System.Drawing.Point(8, 8);
			this.ed.Multiline = true;
			this.ed.Name = "txtProfileReport";
			this.ed.Size = new System.Drawing.Size(424, 128);
			this.ed.TabIndex = 0;
			this.ed.Text = "";

			this.dy.Dock = System.Windows.Forms.DockStyle.Top;
			this.dy.Location = new System.Drawing.Point(0, 160);
			this.dy.Name = "splitter3";
			this.dy.Size = new System.Drawing.Size(440, 3);
			this.dy.TabIndex = 1;
			this.dy.TabStop = false;

			this.dx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dx.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.ej,this.ei,this.ea});
			this.dx.Dock = System.Windows.Forms.DockStyle.Top;
			this.dx.Name = "panel1";
			this.dx.Size = new System.Drawing.Size(440, 160);
			this.dx.TabIndex = 0;

			this.ej.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ej.ImageIndex = -1;
			this.ej.Location = new System.Drawing.Point(219, 0);
			this.ej.Name = "tvwProfileTree";
			this.ej.SelectedImageIndex = -1;
			this.ej.Size = new System.Drawing.Size(217, 156);
			this.ej.TabIndex = 2;

			this.ei.Location = new System.Drawing.Point(216, 0);
			this.ei.Name = "splitter4";
			this.ei.Size = new System.Drawing.Size(3, 156);
			this.ei.TabIndex = 1;
			this.ei.TabStop = false;

			this.ea.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{
				this.eb,this.ec,
				this.m,
				this.n});
			this.ea.Dock = System.Windows.Forms.DockStyle.Left;
			this.ea.GridLines = true;
			this.ea.Name = "lvwProfile";
			this.ea.Size = new System.Drawing.Size(216, 156);
			this.ea.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.ea.TabIndex = 0;
			this.ea.View = System.Windows.Forms.View.Details;
			this.ea.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwProfile_ColumnClick);

			this.eb.Text = "Name";

			this.ec.Text = "Calls";
			this.ec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

			this.m.Text = "Time [sec]";
			this.m.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

			this.n.Text = "Per One Call [sec]";
			this.n.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;


			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 365);
			this.Controls.AddRange(new System.Windows.Forms.Control[]{
				this.cu});
			this.Name = "TgDebugView";
			this.Text = "Tg Debug View";
			this.cu.ResumeLayout(false);
			this.cv.ResumeLayout(false);
			this.cz.ResumeLayout(false);
			this.cw.ResumeLayout(false);
			this.di.ResumeLayout(false);
			this.dt.ResumeLayout(false);
			this.du.ResumeLayout(false);
			this.dw.ResumeLayout(false);
			this.dz.ResumeLayout(false);
			this.dx.ResumeLayout(false);
			this.ResumeLayout(false);
		
		}
		#endregion


		ProfileListviewComparer eo = new ProfileListviewComparer();

		public TgDebugView()
		{
			InitializeComponent();
			initOptions();
			initProfile();
		}

		private void btnClearModel_Click(object sender, System.EventArgs e)
		{
			// Clear the model trace grid
			da.BeginUpdate();
			da.Items.Clear();
			da.EndUpdate();
		}

		private void btnClearTrace_Click(object sender, System.EventArgs e)
		{
			// Clear the trace grid
			dg.BeginUpdate();
			dg.Items.Clear();
			dg.EndUpdate();
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			// Copy the trace detail to the clipboard
			dn.SelectAll();
			dn.Copy();
		}

		/// <summary>
		/// The Tag tells which kind of row this is. A row with neither kind of Tag leaves the
		/// previous detail text showing.
		/// </summary>
		private void lvwTrace_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Show the detail of the selected trace
			if (dg.SelectedItems.Count>0)
			{
				ListViewItem objItem = dg.SelectedItems[0];
				TraceItemInfo objTraceItem = objItem.Tag as TraceItemInfo;
				if (objTraceItem!=null)
				{
					dn.Text = objTraceItem.AsText;
				}
				else
				{
					ExceptionItemInfo objExItem = objItem.Tag as ExceptionItemInfo;
					if (objExItem!=null)
					{
						dn.Text = objExItem.AsText;
					}
				}
			}
		}

		private void lvwTrace_ItemActivate(object sender, System.EventArgs e)
		{
		}




		#region Add trace interface

		public void AddTrace(object objSender, string sCategory, string sTitle, string sText)
		{
			// Add a message to the trace list
			TraceItemInfo objItem = new TraceItemInfo(objSender, sCategory, sTitle, sText);
			
			// Subitem order must match the column order Time, Sender, Category, Title, Text; with
			// AllowColumnReorder only the display order moves, not the index.
			ListViewItem item = new ListViewItem(objItem.m_sTime, 0);
			item.SubItems.Add(objItem.m_sSender);
			item.SubItems.Add(objItem.m_sCategory);
			item.SubItems.Add(objItem.m_sTitle);
			item.SubItems.Add(objItem.m_sText);
			item.Tag = objItem;

			dg.BeginUpdate();
			dg.Items.Add(item);
			dg.EndUpdate();
		}


		public void AddException(object objSender, System.Exception objException)
		{
			// Add an exception to the trace list
			ExceptionItemInfo objItem = new ExceptionItemInfo(objSender, objException);
			
			// Subitems follow the trace list columns: the category always reads "EXCEPTION", the
			// message goes under Title and the source under Text.
			ListViewItem item = new ListViewItem(objItem.m_sTime, 0);
			item.SubItems.Add(objItem.m_sSender);
			item.SubItems.Add(objItem.m_sCategory);
			item.SubItems.Add(objItem.m_sMessage);
			item.SubItems.Add(objItem.m_sSource);
			item.Tag = objItem;

			dg.BeginUpdate();
			dg.Items.Add(item);
			dg.EndUpdate();
		}


		/// <summary>
		/// Unlike AddTrace, a null sender throws here because GetType is called on it directly.
		/// </summary>
		public void AddTraceModel(object objSender, string sCategory, string sEvent, string sText)
		{
			// Add a message to the model trace list
			ListViewItem item = new ListViewItem(System.DateTime.Now.ToLongTimeString(), 0);
			item.SubItems.Add(sCategory);
			item.SubItems.Add(sEvent);
			item.SubItems.Add(sText);
			item.SubItems.Add(objSender.GetType().FullName);

			da.BeginUpdate();
			da.Items.Add(item);
			da.EndUpdate();
		}
		#endregion Add trace interface




		#region Add model interface

		public void FillFromModel(Elrevia.Together.OpenAPI3.Model.Elements.Model objModel)
		{
			// clear
			cx.BeginUpdate();
			cx.Nodes.Clear();

			// fill from this model
			FillTreeElement(objModel, null);

			cx.EndUpdate();
		}


		/// <summary>
		/// Any failure while walking the debug tree is sent to the exception trace instead of being
		/// thrown, and the finally block always ends the update, so the tree never stays frozen.
		/// Nodes already added before the failure are kept.
		/// </summary>
		public void FillFromModel(DebugModelTree mtree)
		{
		    System.Collections.IList nodes;
			try
			{
				// clear
				cx.BeginUpdate();
				cx.Nodes.Clear();

				// fill from the debug model tree
				System.Windows.Forms.TreeNode node = cx.Nodes.Add("Model");
				// The root "Model" node is added before children are read, so an empty child list
				// still shows a single root.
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
				cx.EndUpdate();
			}
		}

		
		
		/// <summary>
		/// Utility to Fill the Tree From a tree of Debug elements
		/// </summary>
		private void FillTreeNode(DebugTreeNode debugTreeElement, System.Windows.Forms.TreeNode tvwElement)
		{
		    Elrevia.Together.OpenAPI3.Model.Elements.Element objElement = debugTreeElement.getElement();

		    // Rebinding the parameter makes the new node the parent for the recursive calls below.
		    // A null child list makes this node a leaf.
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
		/// Builds one checkbox per category in GetCategories order; the ItemCheck handler maps rows
		/// back to categories by index, so the two orders must stay in step.
		/// </summary>
		void initOptions()
		{
		    System.Collections.ArrayList alCategories = DebugMonitor.GetEnabledTraceCategoryList();
			for (int i=0;i<alCategories.Count;i++)
			{
				DebugMonitor.TraceCategory sCategory = (DebugMonitor.TraceCategory)alCategories[i];
				dv.Items.Add(DebugMonitor.TraceCategoryToString(sCategory), DebugMonitor.GetTraceCategoryDisplayed(sCategory));
			}
		}
		/// <summary>
		/// ItemCheck fires before the checked state changes, so e.NewValue is used instead of the
		/// list's current state. This relies on list items being in the same order as
		/// GetCategories, as set up in initOptions. Indeterminate leaves the category unchanged.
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
		void initProfile()
		{
		    // Assigning the sorter here, after InitializeComponent set Sorting to Ascending, makes
		    // rows added by the report follow the comparer, which starts by Name.
		    ea.ListViewItemSorter = eo;
		}
		/// <summary>
		/// Clears the collected profiler data as well as the list and the report text, so a later
		/// Report starts from zero.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Reset the profile data
			DebugMonitor.GetProfiler().Reset();
			ea.BeginUpdate();
			ea.Items.Clear();
			ea.EndUpdate();
			ed.Clear();
		}
		private void btnProfileCopy_Click(object sender, System.EventArgs e)
		{
			// Copy the profile data to the clipboard
			ed.SelectAll();
			ed.Copy();
		}
		private void btnReport_Click(object sender, System.EventArgs e)
		{
			// Make a profiling report
			ea.BeginUpdate();
			ea.Items.Clear();
		    System.Collections.ArrayList results = DebugMonitor.GetProfiler().GetClockings();
		    for (int i =0; i < results.Count; i++)
			{
				// An entry that is not a TgClocking gives null here, and reading Name on the next
				// line then throws.
				TgClocking clocking = results[i] as TgClocking;
			    ListViewItem line = new ListViewItem(clocking.Name,0);
				line.SubItems.Add(clocking.Calls.ToString());
				line.SubItems.Add(TgClocking.ConvertDoubleToStringF3(clocking.ExpendedTime));
				line.SubItems.Add(TgClocking.ConvertDoubleToStringF3(clocking.TimePerCall));
				line.Tag = clocking;

				// add to grid
				ea.Items.Add(line);
			}
			ea.EndUpdate();
			// The report text fills the profile tree ej as well as returning text, so the tree and
			// the list show the same clocking data.
			ed.Text = DebugMonitor.GetProfiler().Report(ej);
		}
		private void chxProfilerEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			DebugMonitor.SetProfiling(eh.Checked);

		}
		private void chxTraceEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			DebugMonitor.SetTracing(ek.Checked);
			// With tracing off the category list is greyed out, but each category keeps its own
			// enabled state for when tracing is turned back on.
			dv.Enabled = ek.Checked;
		}
		#endregion


		private void lvwProfile_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			switch (e.Column)
			{
				case 0:
					eo.SortBy = ProfileListviewComparer.SortKind.Name;
					break;
				case 1:
					eo.SortBy = ProfileListviewComparer.SortKind.Calls;
					break;
				case 2:
					eo.SortBy = ProfileListviewComparer.SortKind.Time;
					break;
				case 3:
					eo.SortBy = ProfileListviewComparer.SortKind.PerOneCall;
					break;
				default:
					break;
			}

			// The sorter is shared and only its key changes here, so Sort must be called again to
			// reorder rows already in the list. Sorting is always ascending; clicking the same
			// column twice does not reverse it.
			ea.Sort();
	
		}

		private void unsetAllButton_Click(object sender, System.EventArgs e)
		{
			selectOptionCheckBoxes(false);
		}

		private void otherButton_Click(object sender, System.EventArgs e)
		{
			selectOptionCheckBoxes(true);
		}

		void selectOptionCheckBoxes(bool b)
		{
			System.Collections.ArrayList categories = DebugMonitor.GetEnabledTraceCategoryList();
			for (int i=0;i<categories.Count;i++)
			{
				DebugMonitor.TraceCategory category = (DebugMonitor.TraceCategory)categories[i];
				
				DebugMonitor.SetTraceCategoryDisplayed(category, b) ;
			}
			// SetItemChecked raises ItemCheck for each row, which sets each category again through
			// the handler above. The result is the same, only done twice.
			for (int j=0;j<dv.Items.Count;j++)
			{
				dv.SetItemChecked(j,b);
			}
		}
	}

	#region Internal classes
	/// <summary>
	/// Information about a trace
	/// </summary>
	internal class TraceItemInfo
	{
		public string				m_sTime;
		public string				m_sSender;
		public string				m_sCategory;
		public string				m_sTitle;
		public string				m_sText;
		public TraceItemInfo(object objSender, string sCategory, string sTitle, string sText)
		{
			m_sTime = System.DateTime.Now.ToLongTimeString();
			// A null sender leaves m_sSender null, which prints as empty in the list and in
			// AsText; ExceptionItemInfo shows "static" instead.
			if (objSender!=null)
			{
				m_sSender = objSender.GetType().FullName;
			}
			m_sCategory = sCategory;
			m_sTitle = sTitle;
			m_sText = sText;
		}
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
		public ExceptionItemInfo(object objSender, System.Exception objException)
		{
			m_sTime = System.DateTime.Now.ToLongTimeString();
			// The exception sender uses ToString, while trace items use the type's full name, so
			// the Sender column can differ in form between the two kinds of rows.
			m_sSender = (objSender==null) ? "static" : objSender.ToString();
			m_sCategory = "EXCEPTION";
			m_sMessage = objException.Message;
			m_sSource = objException.Source;
			m_sStack = objException.StackTrace;
		}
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
		/// Items whose Tag is not a TgClocking compare as equal to everything, so they keep no
		/// stable place among the sorted rows. Name order uses string.Compare, which is culture
		/// sensitive.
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
						// Explicit three-way comparison rather than subtraction, so large call
						// counts or times cannot overflow or lose sign when turned into an int.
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
