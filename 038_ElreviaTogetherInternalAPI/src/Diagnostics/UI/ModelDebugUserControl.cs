/*
 * A Windows Forms diagnostics panel with a model tree view on top and a trace list with a Clear
 * button below. FillFromModel rebuilds the tree under a single "Model" root, and AddNode
 * recursively adds one TreeNode per DebugTreeNode, labelled with its element's ToString. At each
 * level the child list is copied into an ArrayList while holding a lock on the ModelAccess
 * instance, and the lock is released before the copy is walked. AddTraceModel appends one
 * timestamped row per call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model.Elements;



namespace Elrevia.Together.InternalAPI.Diagnostics.UI
{
	internal class ModelDebugUserControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.TreeView tvwModel;
		private System.Windows.Forms.Panel pnlModelTrace;
		private System.Windows.Forms.Button btnClearModel;
		private System.Windows.Forms.ListView lvwModelTrace;
		private System.Windows.Forms.ColumnHeader colTime;
		private System.Windows.Forms.ColumnHeader colCategory;
		private System.Windows.Forms.ColumnHeader colEvent;
		private System.Windows.Forms.ColumnHeader colDetail;
		private System.Windows.Forms.ColumnHeader colSender;
		
		public void AddTraceModel(System.Object objSender, System.String sCategory, System.String sEvent, System.String sText)
		{
			// Sub-items follow the column order set in InitializeComponent: time, category, event,
			// detail, sender.
			System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(System.DateTime.Now.ToLongTimeString(), 0);
			item.SubItems.Add(sCategory);
			item.SubItems.Add(sEvent);
			item.SubItems.Add(sText);
			// objSender must be non-null, because its runtime type name fills the Sender column.
			item.SubItems.Add(objSender.GetType().FullName);
			this.lvwModelTrace.BeginUpdate();
			this.lvwModelTrace.Items.Add(item);
			this.lvwModelTrace.EndUpdate();
		}
		
		public void FillFromModel(DebugModelTree mtree)
		{
			try
			{
				this.tvwModel.BeginUpdate();
				this.tvwModel.Nodes.Clear();
				System.Windows.Forms.TreeNode rootNode = this.tvwModel.Nodes.Add("Model");
				System.Collections.IList children;
				int count;
				int index;
				Elrevia.Together.OpenAPI3.Model.Elements.Model model;
				// Locking on the shared model instance means the child list is read while other
				// code locked on the same object is held off.
				System.Threading.Monitor.Enter((model = ModelAccess.getInstance()));
				try
				{
					// The ArrayList copy lets the loop below run after the lock is released.
					children = new System.Collections.ArrayList((System.Collections.ICollection) mtree.getChildren());
				}
				finally
				{
					System.Threading.Monitor.Exit(model);
				}
				for (count = children.Count, index = 0; index < count; index++)
				{
					this.AddNode(children[index] as DebugTreeNode, rootNode);
				}
			}
			catch (System.Exception ex)
			{
				// Any failure is logged and the tree keeps whatever nodes were added before it.
				GlobalLog.Instance.TraceException("Diagnoctics", this, ex);
			}
			finally
			{
				// EndUpdate sits in finally so drawing resumes even after an exception.
				this.tvwModel.EndUpdate();
			}
		}
		
		private void AddNode(DebugTreeNode debugNode, System.Windows.Forms.TreeNode parentNode)
		{
			Element element = debugNode.getElement();
			// parentNode now refers to the new node, so this element's children nest beneath it.
			parentNode = parentNode.Nodes.Add(element.ToString());
			System.Collections.IList children;
			int count;
			int index;
			Elrevia.Together.OpenAPI3.Model.Elements.Model model;
			System.Threading.Monitor.Enter((model = ModelAccess.getInstance()));
			try
			{
				children = new System.Collections.ArrayList((System.Collections.ICollection) debugNode.getChildren());
			}
			finally
			{
				System.Threading.Monitor.Exit(model);
			}
			if (children != null)
			{
				for (count = children.Count, index = 0; index < count; index++)
				{
					this.AddNode((DebugTreeNode) children[index], parentNode);
				}
			}
		}
		
		public ModelDebugUserControl()
		{
			this.InitializeComponent();
			// The handler is attached after InitializeComponent because the button is created
			// there.
			this.btnClearModel.Click += new System.EventHandler(this.btnClearModel_Click);
		}
		
		private void  btnClearModel_Click(System.Object sender, System.EventArgs e)
		{
			this.lvwModelTrace.BeginUpdate();
			this.lvwModelTrace.Items.Clear();
			this.lvwModelTrace.EndUpdate();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The horizontal splitter puts the tree in the top 131 pixels. The list is anchored on all
		/// four sides so it resizes with the panel, while the button stays at the bottom right.
		/// </summary>
		private void  InitializeComponent()
		{
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.lvwModelTrace = new System.Windows.Forms.ListView();
			this.colTime = new System.Windows.Forms.ColumnHeader();
			this.colCategory = new System.Windows.Forms.ColumnHeader();
			this.colEvent = new System.Windows.Forms.ColumnHeader();
			this.colDetail = new System.Windows.Forms.ColumnHeader();
			this.colSender = new System.Windows.Forms.ColumnHeader();
			this.btnClearModel = new System.Windows.Forms.Button();
			this.pnlModelTrace = new System.Windows.Forms.Panel();
			this.tvwModel = new System.Windows.Forms.TreeView();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.pnlModelTrace.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer1";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.tvwModel);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.pnlModelTrace);
			this.splitContainer.Size = new System.Drawing.Size(377, 343);
			this.splitContainer.SplitterDistance = 131;
			this.splitContainer.TabIndex = 0;
			// 
			// lvwModelTrace
			// 
			this.lvwModelTrace.AllowColumnReorder = true;
			this.lvwModelTrace.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.lvwModelTrace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				 this.colTime,
																				 this.colCategory,
																				 this.colEvent,
																				 this.colDetail,
																				 this.colSender}
				);
			this.lvwModelTrace.GridLines = true;
			this.lvwModelTrace.Location = new System.Drawing.Point(8, 8);
			this.lvwModelTrace.Name = "lvwModelTrace";
			this.lvwModelTrace.Size = new System.Drawing.Size(361, 160);
			this.lvwModelTrace.TabIndex = 0;
			this.lvwModelTrace.UseCompatibleStateImageBehavior = false;
			this.lvwModelTrace.View = System.Windows.Forms.View.Details;
			// 
			// colTime
			// 
			this.colTime.Text = "Time";
			// 
			// colCategory
			// 
			this.colCategory.Text = "Category";
			// 
			// colEvent
			// 
			this.colEvent.Text = "Event";
			this.colEvent.Width = 100;
			// 
			// colDetail
			// 
			this.colDetail.Text = "Detail";
			this.colDetail.Width = 100;
			// 
			// colSender
			// 
			this.colSender.Text = "Sender";
			this.colSender.Width = 100;
			// 
			// btnClearModel
			// 
			this.btnClearModel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearModel.Location = new System.Drawing.Point(289, 176);
			this.btnClearModel.Name = "btnClearModel";
			this.btnClearModel.Size = new System.Drawing.Size(75, 23);
			this.btnClearModel.TabIndex = 1;
			this.btnClearModel.Text = "Clear";
			// 
			// pnlModelTrace
			// 
			this.pnlModelTrace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlModelTrace.Controls.Add(this.btnClearModel);
			this.pnlModelTrace.Controls.Add(this.lvwModelTrace);
			this.pnlModelTrace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlModelTrace.Location = new System.Drawing.Point(0, 0);
			this.pnlModelTrace.Name = "pnlModelTrace";
			this.pnlModelTrace.Size = new System.Drawing.Size(377, 208);
			this.pnlModelTrace.TabIndex = 6;
			// 
			// tvwModel
			// 
			this.tvwModel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwModel.Location = new System.Drawing.Point(0, 0);
			this.tvwModel.Name = "tvwModel";
			this.tvwModel.Size = new System.Drawing.Size(377, 131);
			this.tvwModel.TabIndex = 6;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Name = "ModelDebugUserControl";
			this.Size = new System.Drawing.Size(377, 343);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.pnlModelTrace.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
