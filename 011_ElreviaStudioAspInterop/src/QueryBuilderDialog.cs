/*
 * Modal dialog that lets the user build a SQL query against the tables and views of a designer
 * data schema; the caller shows it and reads QueryText after it closes with OK.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Data;
using System.Drawing;
using System.Windows.Forms;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
// using Elrevia.Studio.DbLib; (a library in no part, of which this file uses nothing)
using ZaldeTix.Design;
using ZaldeTix.Provider;
using System.ComponentModel.Design;

namespace Elrevia.Studio.AspInterop
{
	public class QueryBuilderDialog : Form
	{
		private System.ComponentModel.IContainer components;
		private QueryBuilder queryBuilder1;
		private SQL92SyntaxProvider sqL92SyntaxProvider1;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button CancelBtn;
		private Button OKButton;

		public QueryBuilderDialog(IDesignerDataSchema connectionSchema, string connectionName, string initialQueryText)
		{
			// Must run first, since InitializeQueryBuilder uses the query builder control created
			// there.
			InitializeComponent();

			InitializeQueryBuilder(connectionSchema, "(current database)", initialQueryText);
		}

		private void InitializeQueryBuilder(IDesignerDataSchema connectionSchema, string connectionName, string initialQueryText)
		{
            // foreach casts every Tables item to WebFormDesignerDataTable, and every Views item
            // below to WebFormDesignerDataView, so any other item type throws
            // InvalidCastException; each column becomes a field of its table or view.
            foreach (WebFormDesignerDataTable table in connectionSchema.GetSchemaItems(DesignerDataSchemaClass.Tables))
            {
				MetadataTable mt = queryBuilder1.MetadataContainer.AddTable("", table.Name, false, null);
                foreach (DesignerDataColumn field in table.Columns)
                    mt.Fields.AddField(field.Name);
            }

            foreach (WebFormDesignerDataView view in connectionSchema.GetSchemaItems(DesignerDataSchemaClass.Views))
            {
				MetadataView mt = queryBuilder1.MetadataContainer.AddView("", view.Name, false, null);
                foreach (DesignerDataColumn field in view.Columns)
                    mt.Fields.AddField(field.Name);
            }
				
			try
			{
				queryBuilder1.SQL = initialQueryText;
			}
			catch {
				//syntax provider failed to convert the sql statement into parsing structure.
			}
		}


		/// <summary>
		/// The complete query text.
		/// </summary>
		public string QueryText
		{
			get { return queryBuilder1.SQL; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The button panel flows right to left with Cancel added first, so Cancel sits at the
		/// right edge and OK to its left; AcceptButton and CancelButton tie Enter and Esc to those
		/// buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.queryBuilder1 = new QueryBuilder();
			this.sqL92SyntaxProvider1 = new SQL92SyntaxProvider();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.OKButton = new Button();
			this.CancelBtn = new Button();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// queryBuilder1
			// 
			this.queryBuilder1.AddObjectFormOptions.Height = 342;
			this.queryBuilder1.AddObjectFormOptions.MinimumSize = new Size(430, 430);
			this.queryBuilder1.AddObjectFormOptions.Width = 294;
			this.queryBuilder1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.queryBuilder1.DiagramObjectColor = SystemColors.Window;
			this.queryBuilder1.LayoutSQL = "<ActiveQueryBuilderLayout><SQL>Select * From</SQL><SubQueries><SubQuery SQL=\"Select * From\"><UnionSubQuery /></SubQuery></SubQueries></ActiveQueryBuilderLayout>";
			this.queryBuilder1.Location = new Point(0, 0);
			this.queryBuilder1.MetadataTreeOptions.ImageList = null;
			this.queryBuilder1.Name = "queryBuilder1";
			this.queryBuilder1.QueryStructureTreeOptions.ImageList = null;
			this.queryBuilder1.Size = new Size(881, 453);
			this.queryBuilder1.SyntaxProvider = this.sqL92SyntaxProvider1;
			this.queryBuilder1.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.CancelBtn);
			this.flowLayoutPanel1.Controls.Add(this.OKButton);
			this.flowLayoutPanel1.Dock = DockStyle.Bottom;
			this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new Point(0, 459);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Padding = new Padding(5);
			this.flowLayoutPanel1.Size = new Size(881, 39);
			this.flowLayoutPanel1.TabIndex = 1;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = DialogResult.OK;
			this.OKButton.Location = new Point(712, 8);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new Size(75, 23);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = DialogResult.Cancel;
			this.CancelBtn.Location = new Point(793, 8);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// QueryBuilderDialog
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new Size(881, 498);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.queryBuilder1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QueryBuilderDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Query Builder";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
