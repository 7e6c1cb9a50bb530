/*
 * Dialog that lets the user pick one BaseImportStruct from a searchable list, with OK and Cancel
 * buttons. Callers fill the list between BeginUpdate and EndUpdate; EndUpdate also puts the simple
 * form of the constructor's type name into the search box. The list reports selection changes to
 * itemSelected, which enables OK only while an item is selected and treats a double click as OK.
 * The chosen item is read back through get_ImportInfo, and F1 opens the IDE help topic named by
 * HelpContext.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// Summary description for ImportForm.
	/// </summary>
	public class ImportForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button	button_Cancel;
		protected System.Windows.Forms.Button	button_OK;
		private string helpContext;
		private System.ComponentModel.Container components = null;
		private string initTypeName = "";
	    protected SearchListBoxControl searchList;

		public ImportForm(string typeName)
		{
			initTypeName = typeName;
			InitializeComponent();
			// The delegate is kept in a public field and also registered with the list control.
			itemSelectedHandler = new SearchListBoxActionHandler(itemSelected);
			searchList.setActionHandler(itemSelectedHandler);
			helpContext = "hcDelphiImportUnit";
		}

		public SearchListBoxActionHandler itemSelectedHandler;

		/// <summary>
		/// Keeps OK in step with the selection, so Enter through AcceptButton does nothing while no
		/// item is selected.
		/// </summary>
		private void itemSelected(SearchListBoxActionType type, BaseImportStruct item)
		{
			switch (type)
			{
				case SearchListBoxActionType.atItemSelected:
					button_OK.Enabled = true;
					break; 
				case SearchListBoxActionType.atNoItemSelected :
					button_OK.Enabled = false;
					break;
				case SearchListBoxActionType.atDoubleClick :
					button_OK.PerformClick();
					break;
			}
		}

		public void BeginUpdate()
		{
			searchList.BeginUpdate();
		}

		public void SetCaption(string Caption)
		{
			this.Text = Caption;
		}

		public void AddItem(BaseImportStruct obj)
		{
			searchList.AddItem(obj);
		}
		/// <summary>
		/// Call after all AddItem calls; the search text is set here with UpdateEnabled off, then
		/// the list's update is ended.
		/// </summary>
		public void EndUpdate()
		{
			searchList.UpdateEnabled = false;
			searchList.textBox1.Text = BaseImportStruct.GetSimpleName(initTypeName);
			searchList.UpdateEnabled = true;
			searchList.EndUpdate();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public string HelpContext
		{
			get
			{
				return helpContext;
			}
			set
			{
				helpContext = value;
			}
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Elrevia.Studio.Refactoring.ImportForm));
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
            this.searchList = new Elrevia.Studio.Refactoring.SearchListBoxControl();
			this.SuspendLayout();
			this.button_OK.AccessibleDescription = resources.GetString("button_OK.AccessibleDescription");
			this.button_OK.AccessibleName = resources.GetString("button_OK.AccessibleName");
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button_OK.Anchor")));
			this.button_OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_OK.BackgroundImage")));
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button_OK.Dock")));
			this.button_OK.Enabled = ((bool)(resources.GetObject("button_OK.Enabled")));
			this.button_OK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("button_OK.FlatStyle")));
			this.button_OK.Font = ((System.Drawing.Font)(resources.GetObject("button_OK.Font")));
			this.button_OK.Image = ((System.Drawing.Image)(resources.GetObject("button_OK.Image")));
			this.button_OK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button_OK.ImageAlign")));
			this.button_OK.ImageIndex = ((int)(resources.GetObject("button_OK.ImageIndex")));
			this.button_OK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button_OK.ImeMode")));
			this.button_OK.Location = ((System.Drawing.Point)(resources.GetObject("button_OK.Location")));
			this.button_OK.Name = "button_OK";
			this.button_OK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button_OK.RightToLeft")));
			this.button_OK.Size = ((System.Drawing.Size)(resources.GetObject("button_OK.Size")));
			this.button_OK.TabIndex = ((int)(resources.GetObject("button_OK.TabIndex")));
			this.button_OK.Text = resources.GetString("button_OK.Text");
			this.button_OK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button_OK.TextAlign")));
			this.button_OK.Visible = ((bool)(resources.GetObject("button_OK.Visible")));
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			this.button_Cancel.AccessibleDescription = resources.GetString("button_Cancel.AccessibleDescription");
			this.button_Cancel.AccessibleName = resources.GetString("button_Cancel.AccessibleName");
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button_Cancel.Anchor")));
			this.button_Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Cancel.BackgroundImage")));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button_Cancel.Dock")));
			this.button_Cancel.Enabled = ((bool)(resources.GetObject("button_Cancel.Enabled")));
			this.button_Cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("button_Cancel.FlatStyle")));
			this.button_Cancel.Font = ((System.Drawing.Font)(resources.GetObject("button_Cancel.Font")));
			this.button_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("button_Cancel.Image")));
			this.button_Cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button_Cancel.ImageAlign")));
			this.button_Cancel.ImageIndex = ((int)(resources.GetObject("button_Cancel.ImageIndex")));
			this.button_Cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button_Cancel.ImeMode")));
			this.button_Cancel.Location = ((System.Drawing.Point)(resources.GetObject("button_Cancel.Location")));
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button_Cancel.RightToLeft")));
			this.button_Cancel.Size = ((System.Drawing.Size)(resources.GetObject("button_Cancel.Size")));
			this.button_Cancel.TabIndex = ((int)(resources.GetObject("button_Cancel.TabIndex")));
			this.button_Cancel.Text = resources.GetString("button_Cancel.Text");
			this.button_Cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button_Cancel.TextAlign")));
			this.button_Cancel.Visible = ((bool)(resources.GetObject("button_Cancel.Visible")));
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			this.searchList.AccessibleDescription = resources.GetString("searchList.AccessibleDescription");
			this.searchList.AccessibleName = resources.GetString("searchList.AccessibleName");
			this.searchList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("searchList.Anchor")));
			this.searchList.AutoScroll = ((bool)(resources.GetObject("searchList.AutoScroll")));
			this.searchList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("searchList.AutoScrollMargin")));
			this.searchList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("searchList.AutoScrollMinSize")));
			this.searchList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("searchList.BackgroundImage")));
			this.searchList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("searchList.Dock")));
			this.searchList.Enabled = ((bool)(resources.GetObject("searchList.Enabled")));
			this.searchList.Font = ((System.Drawing.Font)(resources.GetObject("searchList.Font")));
			this.searchList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("searchList.ImeMode")));
			this.searchList.Location = ((System.Drawing.Point)(resources.GetObject("searchList.Location")));
			this.searchList.Name = "searchList";
			this.searchList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("searchList.RightToLeft")));
			this.searchList.Size = ((System.Drawing.Size)(resources.GetObject("searchList.Size")));
			this.searchList.TabIndex = ((int)(resources.GetObject("searchList.TabIndex")));
            this.searchList.typeName = "";
            this.searchList.Visible = ((bool)(resources.GetObject("searchList.Visible")));
			this.AcceptButton = this.button_OK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.button_Cancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.searchList);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ImportForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportForm_HelpRequested);
			this.ResumeLayout(false);

		}

		private class ImportList : ArrayList
		{
			public ImportList() : base()
			{
			}

			public BaseImportStruct getImport(int index)
			{
				return (BaseImportStruct) this[index];
			}
		}

		public BaseImportStruct get_ImportInfo() {
			return searchList.get_ImportInfo();
		}

		public void set_DefaultTypeName(string defaultType) {
			searchList.typeName = defaultType;
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// OK's DialogResult is set to OK in InitializeComponent, so a dialog closed here still
		/// returns OK to the caller.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Setting Handled stops the default WinForms help from also running.
		/// </summary>
		private void ImportForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Bring up the help.
			System.ComponentModel.Design.IHelpService helpService = (System.ComponentModel.Design.IHelpService)ElreviaIDE.GetService(typeof(System.ComponentModel.Design.IHelpService));
			  
			// Show the help topic for the keyword.
			helpService.ShowHelpFromKeyword(helpContext);
  
			// Set the Handled property to prevent the invocation of the 
			// standard help method.
			hlpevent.Handled = true;
		}
	}
}
