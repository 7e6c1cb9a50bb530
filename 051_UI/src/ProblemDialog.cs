/*
 * A modal dialog lists refactoring problems with severity icons. Selecting a row shows that
 * problem's description in a read-only text box. ShowProblems builds the dialog, shows it over a
 * parent form and reports whether the user chose Ignore. Ignore is offered only when no problem is
 * worse than an error.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.elrevia.refactoring.service;

using Elrevia.Together.Refactoring.Platform.UI;

/// <summary>
/// Summary description for ProblemDialog.
/// </summary>
internal class ProblemDialog : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label lblTitle;
	private System.Windows.Forms.Panel panProblems;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label lblQuestion;
	private System.Windows.Forms.ListView lvProblems;
	private System.Windows.Forms.RichTextBox trbProblem;
	private System.Windows.Forms.ImageList imageList;
	private System.Windows.Forms.ColumnHeader columnHeader1;
	private System.Windows.Forms.Button btnIgnore;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Returns true only when the dialog closes with DialogResult.Ignore, which is the Ignore
	/// button's result. Cancel, Escape and closing the window all return false.
	/// </summary>
	public static bool ShowProblems(ProblemList problems, Form parent)
	{
		ProblemDialog pd = new ProblemDialog(problems);
		return pd.ShowDialog(parent) == DialogResult.Ignore;
	}

	private ProblemDialog(ProblemList problems)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// A width of -1 makes the list view fit the column to its content.
		columnHeader1.Width = -1;
		FillProblemTable(problems);

		// adjust panProblems height
		lvProblems.Height = Math.Min(64,22*lvProblems.Items.Count)+4+22;

		// set selected item
		if (lvProblems.Items.Count > 0)
		{
			// Selecting the first row raises SelectedIndexChanged, which fills the description box
			// before the dialog is shown.
			lvProblems.Items[0].Selected = true;
		}

		// Ignore stays enabled only when the highest severity compares at or below ERROR, so a
		// FATAL problem blocks going ahead.
		bool refactorPossible = problems.getMaxSeverity().compareTo(Problem.Severity.ERROR) <= 0;
		btnIgnore.Enabled = refactorPossible;
	}

	private void FillProblemTable(ProblemList problems)
	{
		for (int i=0;i<problems.size();i++)
		{
			Problem prob = problems.get(i);
			// WARNING maps to image 0, ERROR to 1 and FATAL to 2. Any other severity falls back to
			// 0.
			int imageIndex = 
				prob.getSeverity() == Problem.Severity.WARNING?0:
				prob.getSeverity() == Problem.Severity.ERROR?1:
				prob.getSeverity() == Problem.Severity.FATAL?2:0;

			ListViewItem listViewItem = lvProblems.Items.Add(prob.getText(),imageIndex);
			// The Problem is stored in Tag so the selection handler can read its description.
			listViewItem.Tag = prob;
		}
	}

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

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProblemDialog));
		this.lblTitle = new System.Windows.Forms.Label();
		this.panProblems = new System.Windows.Forms.Panel();
		this.trbProblem = new System.Windows.Forms.RichTextBox();
		this.lvProblems = new System.Windows.Forms.ListView();
		this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
		this.imageList = new System.Windows.Forms.ImageList(this.components);
		this.btnCancel = new System.Windows.Forms.Button();
		this.btnIgnore = new System.Windows.Forms.Button();
		this.lblQuestion = new System.Windows.Forms.Label();
		this.panProblems.SuspendLayout();
		this.SuspendLayout();
		// 
		// lblTitle
		// 
		this.lblTitle.AccessibleDescription = resources.GetString("lblTitle.AccessibleDescription");
		this.lblTitle.AccessibleName = resources.GetString("lblTitle.AccessibleName");
		this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTitle.Anchor")));
		this.lblTitle.AutoSize = ((bool)(resources.GetObject("lblTitle.AutoSize")));
		this.lblTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTitle.Dock")));
		this.lblTitle.Enabled = ((bool)(resources.GetObject("lblTitle.Enabled")));
		this.lblTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblTitle.Font")));
		this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
		this.lblTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTitle.ImageAlign")));
		this.lblTitle.ImageIndex = ((int)(resources.GetObject("lblTitle.ImageIndex")));
		this.lblTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTitle.ImeMode")));
		this.lblTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblTitle.Location")));
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTitle.RightToLeft")));
		this.lblTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblTitle.Size")));
		this.lblTitle.TabIndex = ((int)(resources.GetObject("lblTitle.TabIndex")));
		this.lblTitle.Text = resources.GetString("lblTitle.Text");
		this.lblTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTitle.TextAlign")));
		this.lblTitle.Visible = ((bool)(resources.GetObject("lblTitle.Visible")));
		// 
		// panProblems
		// 
		this.panProblems.AccessibleDescription = resources.GetString("panProblems.AccessibleDescription");
		this.panProblems.AccessibleName = resources.GetString("panProblems.AccessibleName");
		this.panProblems.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panProblems.Anchor")));
		this.panProblems.AutoScroll = ((bool)(resources.GetObject("panProblems.AutoScroll")));
		this.panProblems.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panProblems.AutoScrollMargin")));
		this.panProblems.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panProblems.AutoScrollMinSize")));
		this.panProblems.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panProblems.BackgroundImage")));
		this.panProblems.Controls.Add(this.trbProblem);
		this.panProblems.Controls.Add(this.lvProblems);
		this.panProblems.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panProblems.Dock")));
		this.panProblems.Enabled = ((bool)(resources.GetObject("panProblems.Enabled")));
		this.panProblems.Font = ((System.Drawing.Font)(resources.GetObject("panProblems.Font")));
		this.panProblems.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panProblems.ImeMode")));
		this.panProblems.Location = ((System.Drawing.Point)(resources.GetObject("panProblems.Location")));
		this.panProblems.Name = "panProblems";
		this.panProblems.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panProblems.RightToLeft")));
		this.panProblems.Size = ((System.Drawing.Size)(resources.GetObject("panProblems.Size")));
		this.panProblems.TabIndex = ((int)(resources.GetObject("panProblems.TabIndex")));
		this.panProblems.Text = resources.GetString("panProblems.Text");
		this.panProblems.Visible = ((bool)(resources.GetObject("panProblems.Visible")));
		// 
		// trbProblem
		// 
		this.trbProblem.AccessibleDescription = resources.GetString("trbProblem.AccessibleDescription");
		this.trbProblem.AccessibleName = resources.GetString("trbProblem.AccessibleName");
		this.trbProblem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trbProblem.Anchor")));
		this.trbProblem.AutoSize = ((bool)(resources.GetObject("trbProblem.AutoSize")));
		this.trbProblem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbProblem.BackgroundImage")));
		this.trbProblem.BulletIndent = ((int)(resources.GetObject("trbProblem.BulletIndent")));
		this.trbProblem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trbProblem.Dock")));
		this.trbProblem.Enabled = ((bool)(resources.GetObject("trbProblem.Enabled")));
		this.trbProblem.Font = ((System.Drawing.Font)(resources.GetObject("trbProblem.Font")));
		this.trbProblem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trbProblem.ImeMode")));
		this.trbProblem.Location = ((System.Drawing.Point)(resources.GetObject("trbProblem.Location")));
		this.trbProblem.MaxLength = ((int)(resources.GetObject("trbProblem.MaxLength")));
		this.trbProblem.Multiline = ((bool)(resources.GetObject("trbProblem.Multiline")));
		this.trbProblem.Name = "trbProblem";
		this.trbProblem.ReadOnly = true;
		this.trbProblem.RightMargin = ((int)(resources.GetObject("trbProblem.RightMargin")));
		this.trbProblem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trbProblem.RightToLeft")));
		this.trbProblem.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("trbProblem.ScrollBars")));
		this.trbProblem.Size = ((System.Drawing.Size)(resources.GetObject("trbProblem.Size")));
		this.trbProblem.TabIndex = ((int)(resources.GetObject("trbProblem.TabIndex")));
		this.trbProblem.Text = resources.GetString("trbProblem.Text");
		this.trbProblem.Visible = ((bool)(resources.GetObject("trbProblem.Visible")));
		this.trbProblem.WordWrap = ((bool)(resources.GetObject("trbProblem.WordWrap")));
		this.trbProblem.ZoomFactor = ((float)(resources.GetObject("trbProblem.ZoomFactor")));
		// 
		// lvProblems
		// 
		this.lvProblems.AccessibleDescription = resources.GetString("lvProblems.AccessibleDescription");
		this.lvProblems.AccessibleName = resources.GetString("lvProblems.AccessibleName");
		this.lvProblems.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvProblems.Alignment")));
		this.lvProblems.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvProblems.Anchor")));
		this.lvProblems.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvProblems.BackgroundImage")));
		this.lvProblems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader1});
		this.lvProblems.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvProblems.Dock")));
		this.lvProblems.Enabled = ((bool)(resources.GetObject("lvProblems.Enabled")));
		this.lvProblems.Font = ((System.Drawing.Font)(resources.GetObject("lvProblems.Font")));
		this.lvProblems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.lvProblems.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvProblems.ImeMode")));
		this.lvProblems.LabelWrap = ((bool)(resources.GetObject("lvProblems.LabelWrap")));
		this.lvProblems.LargeImageList = this.imageList;
		this.lvProblems.Location = ((System.Drawing.Point)(resources.GetObject("lvProblems.Location")));
		this.lvProblems.MultiSelect = false;
		this.lvProblems.Name = "lvProblems";
		this.lvProblems.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvProblems.RightToLeft")));
		this.lvProblems.Size = ((System.Drawing.Size)(resources.GetObject("lvProblems.Size")));
		this.lvProblems.SmallImageList = this.imageList;
		this.lvProblems.StateImageList = this.imageList;
		this.lvProblems.TabIndex = ((int)(resources.GetObject("lvProblems.TabIndex")));
		this.lvProblems.Text = resources.GetString("lvProblems.Text");
		this.lvProblems.View = System.Windows.Forms.View.Details;
		this.lvProblems.Visible = ((bool)(resources.GetObject("lvProblems.Visible")));
		this.lvProblems.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedItems);
		// 
		// columnHeader1
		// 
		this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
		this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
		this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
		// 
		// imageList
		// 
		this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
		this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
		this.imageList.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// btnCancel
		// 
		this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
		this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
		this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
		this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
		this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
		this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
		this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
		this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
		this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
		this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
		this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
		this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
		this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
		this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
		this.btnCancel.Text = resources.GetString("btnCancel.Text");
		this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
		this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
		// 
		// btnIgnore
		// 
		this.btnIgnore.AccessibleDescription = resources.GetString("btnIgnore.AccessibleDescription");
		this.btnIgnore.AccessibleName = resources.GetString("btnIgnore.AccessibleName");
		this.btnIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnIgnore.Anchor")));
		this.btnIgnore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIgnore.BackgroundImage")));
		this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
		this.btnIgnore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnIgnore.Dock")));
		this.btnIgnore.Enabled = ((bool)(resources.GetObject("btnIgnore.Enabled")));
		this.btnIgnore.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnIgnore.FlatStyle")));
		this.btnIgnore.Font = ((System.Drawing.Font)(resources.GetObject("btnIgnore.Font")));
		this.btnIgnore.Image = ((System.Drawing.Image)(resources.GetObject("btnIgnore.Image")));
		this.btnIgnore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnIgnore.ImageAlign")));
		this.btnIgnore.ImageIndex = ((int)(resources.GetObject("btnIgnore.ImageIndex")));
		this.btnIgnore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnIgnore.ImeMode")));
		this.btnIgnore.Location = ((System.Drawing.Point)(resources.GetObject("btnIgnore.Location")));
		this.btnIgnore.Name = "btnIgnore";
		this.btnIgnore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnIgnore.RightToLeft")));
		this.btnIgnore.Size = ((System.Drawing.Size)(resources.GetObject("btnIgnore.Size")));
		this.btnIgnore.TabIndex = ((int)(resources.GetObject("btnIgnore.TabIndex")));
		this.btnIgnore.Text = resources.GetString("btnIgnore.Text");
		this.btnIgnore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnIgnore.TextAlign")));
		this.btnIgnore.Visible = ((bool)(resources.GetObject("btnIgnore.Visible")));
		// 
		// lblQuestion
		// 
		this.lblQuestion.AccessibleDescription = resources.GetString("lblQuestion.AccessibleDescription");
		this.lblQuestion.AccessibleName = resources.GetString("lblQuestion.AccessibleName");
		this.lblQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblQuestion.Anchor")));
		this.lblQuestion.AutoSize = ((bool)(resources.GetObject("lblQuestion.AutoSize")));
		this.lblQuestion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblQuestion.Dock")));
		this.lblQuestion.Enabled = ((bool)(resources.GetObject("lblQuestion.Enabled")));
		this.lblQuestion.Font = ((System.Drawing.Font)(resources.GetObject("lblQuestion.Font")));
		this.lblQuestion.Image = ((System.Drawing.Image)(resources.GetObject("lblQuestion.Image")));
		this.lblQuestion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQuestion.ImageAlign")));
		this.lblQuestion.ImageIndex = ((int)(resources.GetObject("lblQuestion.ImageIndex")));
		this.lblQuestion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblQuestion.ImeMode")));
		this.lblQuestion.Location = ((System.Drawing.Point)(resources.GetObject("lblQuestion.Location")));
		this.lblQuestion.Name = "lblQuestion";
		this.lblQuestion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblQuestion.RightToLeft")));
		this.lblQuestion.Size = ((System.Drawing.Size)(resources.GetObject("lblQuestion.Size")));
		this.lblQuestion.TabIndex = ((int)(resources.GetObject("lblQuestion.TabIndex")));
		this.lblQuestion.Text = resources.GetString("lblQuestion.Text");
		this.lblQuestion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQuestion.TextAlign")));
		this.lblQuestion.Visible = ((bool)(resources.GetObject("lblQuestion.Visible")));
		// 
		// ProblemDialog
		// 
		this.AcceptButton = this.btnCancel;
		this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		this.AccessibleName = resources.GetString("$this.AccessibleName");
		this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
		this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		this.CancelButton = this.btnCancel;
		this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
		this.Controls.Add(this.lblQuestion);
		this.Controls.Add(this.btnIgnore);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.panProblems);
		this.Controls.Add(this.lblTitle);
		this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		this.MaximizeBox = false;
		this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
		this.MinimizeBox = false;
		this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
		this.Name = "ProblemDialog";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
		this.Text = resources.GetString("$this.Text");
		this.panProblems.ResumeLayout(false);
		this.ResumeLayout(false);

	}
	#endregion

	private void HandleSelectedItems(object sender, System.EventArgs e)
	{
		// MultiSelect is off, so the loop runs at most once. A row whose Tag is not a Problem
		// clears the text box.
		foreach (ListViewItem viewItem in lvProblems.SelectedItems)
		{
			Problem prob = viewItem.Tag as Problem;
			string text = prob == null?"":prob.getDescription();
			trbProblem.Text = text;
		}
	}
}
