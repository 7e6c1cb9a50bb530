/*
 * Modal dialog for editing a list of strings held behind a ListEditingIntf. The constructor loads
 * the editable values and the merge flag, and can also load an inherited list shown beside a
 * checkbox. Each edit or selection change ends by calling updateButtons, which keeps the buttons
 * in line with the text box and the selection. OK writes the merge flag and then the list back. If
 * that fails, the dialog stays open. For directory lists, entries whose directory is missing are
 * drawn grey and can be removed all at once.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.env;
using com.elrevia.cbuilder.node;
using java.io;
using java.util;
using DirectoryInfo = System.IO.DirectoryInfo;

using com.elrevia.cbuilder;
namespace com.elrevia.cbuilder {
	
	public partial class InheritedListEditor: Form {
		System.Windows.Forms.Panel panel2;
		System.Windows.Forms.Button btnOk;
		System.Windows.Forms.Button btnHelp;
		System.Windows.Forms.Button btnCancel;
		System.Windows.Forms.Panel panel1;
		System.ComponentModel.IContainer components;
		System.Windows.Forms.GroupBox gbValues;
		System.Windows.Forms.ImageList imageList1;
		System.Windows.Forms.Button bAdd;
		System.Windows.Forms.Button bDelete;
		System.Windows.Forms.Button bUp;
		System.Windows.Forms.Button bDown;
		System.Windows.Forms.CheckBox cbInherit;
		System.Windows.Forms.TextBox tbValue;
		System.Windows.Forms.Button bReplace;
		System.Windows.Forms.Button bBrowse;
		System.Windows.Forms.ListBox lbValues;
		System.Windows.Forms.ListBox lbInherited;
		ListEditingIntf listIntf = null;
		System.Windows.Forms.Panel pInherited;
		System.Windows.Forms.GroupBox gbInherited;
		IProjectNode project = null;
		System.Windows.Forms.Button bDeleteInvalid;

		bool showInherited;
		/// <summary>
		/// One brush is shared by every owner-drawn row; lbValues_DrawItem sets its colour before
		/// each draw.
		/// </summary>
		System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.WindowText));

		public InheritedListEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns true only when the dialog ends with OK; btnOk_Click can cancel that close by
		/// resetting DialogResult to None.
		/// </summary>
		public static bool ShowInheritedListEditor(ListEditingIntf listIntf,  String caption, String desc, String filter, IProjectNode project, bool showInherited) {
			
			InheritedListEditor editor = new InheritedListEditor(listIntf, caption, desc, filter, project, showInherited);

			if (editor.ShowDialog()==DialogResult.OK)
				return true;
			else 
				return false;
			
		}

		/// <summary>
		/// Chains to this() so that InitializeComponent has created the controls before they are
		/// filled.
		/// </summary>
		public InheritedListEditor(ListEditingIntf listIntf,  String caption, String desc, String filter, IProjectNode project, bool showInherited) : this()
		{
			this.listIntf = listIntf;
			Text = caption;
			this.project = project;
			this.showInherited = showInherited;

			this.gbValues.Text = desc;
			// The inherited list starts enabled only when merging is on; cbInherit_CheckedChanged
			// keeps the two in step afterwards.
			this.cbInherit.Checked = listIntf.getMergeState();
			this.lbInherited.Enabled = listIntf.getMergeState();
			String[] items=listIntf.getEditableList();

			if (items!=null) {
				for (int i=0; i < items.Length; i ++) 
					lbValues.Items.Add(items[i]);
			}

			if (showInherited) {
				String[] inheritedItems=listIntf.getInheritedList();
				if (inheritedItems!=null) {
					for (int i=0; i < inheritedItems.Length; i ++) 
						lbInherited.Items.Add(inheritedItems[i]);
				}
			} else {
				// With no inherited list, the form shrinks by the hidden panel's height so that no
				// empty band is left.
				Size size=ClientSize;
				int h=pInherited.Height;

				size.Height-=h;

				pInherited.Visible=false;
				ClientSize=size;
			}

			// Browse appears for file or directory lists; Delete Invalid appears only for
			// directory lists, because isValidDir tests directories only.
			bBrowse.Visible = listIntf.isDirectoryList() || listIntf.isFileList();
			bDeleteInvalid.Visible = listIntf.isDirectoryList();
			
			updateButtons();
			// Set after any shrinking, so the user cannot resize the form below its starting size.
			MinimumSize=this.Size;
			ActiveControl = tbValue;
		}

		void addNewItem(String value)
		{
			try {

				if (listIntf.isDirectoryList() || listIntf.isFileList()) {
					File file = new File(value);
				}

				Object previouslySelected=null;

				System.Windows.Forms.ListBox.SelectedObjectCollection selectedObjects=lbValues.SelectedItems;

				if (selectedObjects!=null && selectedObjects.Count>0) {
					previouslySelected=selectedObjects[0];
				}

					
				// Inserts before the first selected item, otherwise appends; with [a,b,c] and b
				// selected, adding x gives [a,x,b,c].
				if (previouslySelected!=null)
					lbValues.Items.Insert(lbValues.Items.IndexOf(previouslySelected),value);
				else
					lbValues.Items.Add(value);
				// Selects the text box contents so the next typed value replaces them.
				tbValue.SelectAll();
			}
			catch(Exception e) 
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
			updateButtons();
		}
			
		/// <summary>
		/// Copies the list box items, in display order, into a String array; each item is cast to
		/// String.
		/// </summary>
		public String[] getEditableList()
		{
			IEnumerator it = lbValues.Items.GetEnumerator();
			java.util.ArrayList values = new java.util.ArrayList();
			while(it.MoveNext())
				values.add((String)it.Current);
			return (String[])(values.toArray(new String[values.size()]));		
		}

		void updateButtons() 
		{
			// Add needs non-empty text not already in the list (an exact IndexOf match); Replace
			// also needs exactly one selection. With three items and index 2 selected, Up is
			// enabled and Down is not, since 2 < 2 is false.
			bAdd.Enabled 		= !"".Equals(tbValue.Text) && lbValues.Items.IndexOf(tbValue.Text) < 0;
			bDelete.Enabled 	= lbValues.SelectedItems.Count > 0;
			bReplace.Enabled 	= bAdd.Enabled && lbValues.SelectedItems.Count == 1;
			bUp.Enabled 		= bDelete.Enabled && lbValues.SelectedIndex > 0;
			bDown.Enabled 		= bDelete.Enabled && lbValues.SelectedIndex < lbValues.Items.Count - 1;
		}

		/// <summary>
		/// Removes only the first selected item, then selects the same index so the next item
		/// becomes current; removing the last item leaves oldIndex equal to Count, so nothing is
		/// selected.
		/// </summary>
		void removeSelected() {

			System.Windows.Forms.ListBox.SelectedObjectCollection selectedObjects=lbValues.SelectedItems;
			
			if (selectedObjects!=null && selectedObjects.Count>0) {
				Object toRemove=selectedObjects[0];
				int oldIndex=lbValues.Items.IndexOf(toRemove);
				lbValues.Items.Remove(toRemove);

				if (oldIndex<lbValues.Items.Count && oldIndex>=0)
					lbValues.SelectedIndex=oldIndex;
			}
			updateButtons();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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


		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			#region Resources
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InheritedListEditor));
			#endregion
			this.components = new System.ComponentModel.Container();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pInherited = new System.Windows.Forms.Panel();
			this.gbInherited = new System.Windows.Forms.GroupBox();
			this.lbInherited = new System.Windows.Forms.ListBox();
			this.cbInherit = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbValues = new System.Windows.Forms.GroupBox();
			this.bDeleteInvalid = new System.Windows.Forms.Button();
			this.lbValues = new System.Windows.Forms.ListBox();
			this.bBrowse = new System.Windows.Forms.Button();
			this.bReplace = new System.Windows.Forms.Button();
			this.tbValue = new System.Windows.Forms.TextBox();
			this.bDown = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.bUp = new System.Windows.Forms.Button();
			this.bDelete = new System.Windows.Forms.Button();
			this.bAdd = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.pInherited.SuspendLayout();
			this.gbInherited.SuspendLayout();
			this.panel1.SuspendLayout();
			this.gbValues.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			#region panel2.AccessibleDescription
			this.panel2.AccessibleDescription = ((string)(resources.GetObject("panel2.AccessibleDescription")));
			#endregion
			#region panel2.AccessibleName
			this.panel2.AccessibleName = ((string)(resources.GetObject("panel2.AccessibleName")));
			#endregion
			#region panel2.Anchor
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			#endregion
			#region panel2.AutoScroll
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			#endregion
			#region panel2.AutoScrollMargin
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			#endregion
			#region panel2.AutoScrollMinSize
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			#endregion
			#region panel2.BackgroundImage
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			#endregion
			this.panel2.Controls.Add(this.btnOk);
			this.panel2.Controls.Add(this.btnHelp);
			this.panel2.Controls.Add(this.btnCancel);
			#region panel2.Dock
			this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
			#endregion
			#region panel2.Enabled
			this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
			#endregion
			#region panel2.Font
			this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
			#endregion
			#region panel2.ImeMode
			this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
			#endregion
			#region panel2.Location
			this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
			#endregion
			this.panel2.Name = "panel2";
			#region panel2.RightToLeft
			this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
			#endregion
			#region panel2.Size
			this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
			#endregion
			#region panel2.TabIndex
			this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
			#endregion
			this.panel2.Text = resources.GetString("panel2.Text");
			#region panel2.Visible
			this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
			#endregion
			// 
			// btnOk
			// 
			#region btnOk.AccessibleDescription
			this.btnOk.AccessibleDescription = ((string)(resources.GetObject("btnOk.AccessibleDescription")));
			#endregion
			#region btnOk.AccessibleName
			this.btnOk.AccessibleName = ((string)(resources.GetObject("btnOk.AccessibleName")));
			#endregion
			#region btnOk.Anchor
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOk.Anchor")));
			#endregion
			#region btnOk.BackgroundImage
			this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
			#endregion
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			#region btnOk.Dock
			this.btnOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOk.Dock")));
			#endregion
			#region btnOk.Enabled
			this.btnOk.Enabled = ((bool)(resources.GetObject("btnOk.Enabled")));
			#endregion
			#region btnOk.FlatStyle
			this.btnOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOk.FlatStyle")));
			#endregion
			#region btnOk.Font
			this.btnOk.Font = ((System.Drawing.Font)(resources.GetObject("btnOk.Font")));
			#endregion
			#region btnOk.Image
			this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
			#endregion
			#region btnOk.ImageAlign
			this.btnOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.ImageAlign")));
			#endregion
			#region btnOk.ImageIndex
			this.btnOk.ImageIndex = ((int)(resources.GetObject("btnOk.ImageIndex")));
			#endregion
			#region btnOk.ImeMode
			this.btnOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOk.ImeMode")));
			#endregion
			#region btnOk.Location
			this.btnOk.Location = ((System.Drawing.Point)(resources.GetObject("btnOk.Location")));
			#endregion
			this.btnOk.Name = "btnOk";
			#region btnOk.RightToLeft
			this.btnOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOk.RightToLeft")));
			#endregion
			#region btnOk.Size
			this.btnOk.Size = ((System.Drawing.Size)(resources.GetObject("btnOk.Size")));
			#endregion
			#region btnOk.TabIndex
			this.btnOk.TabIndex = ((int)(resources.GetObject("btnOk.TabIndex")));
			#endregion
			this.btnOk.Text = resources.GetString("btnOk.Text");
			#region btnOk.TextAlign
			this.btnOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.TextAlign")));
			#endregion
			#region btnOk.Visible
			this.btnOk.Visible = ((bool)(resources.GetObject("btnOk.Visible")));
			#endregion
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnHelp
			// 
			#region btnHelp.AccessibleDescription
			this.btnHelp.AccessibleDescription = ((string)(resources.GetObject("btnHelp.AccessibleDescription")));
			#endregion
			#region btnHelp.AccessibleName
			this.btnHelp.AccessibleName = ((string)(resources.GetObject("btnHelp.AccessibleName")));
			#endregion
			#region btnHelp.Anchor
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnHelp.Anchor")));
			#endregion
			#region btnHelp.BackgroundImage
			this.btnHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.BackgroundImage")));
			#endregion
			#region btnHelp.Dock
			this.btnHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnHelp.Dock")));
			#endregion
			#region btnHelp.Enabled
			this.btnHelp.Enabled = ((bool)(resources.GetObject("btnHelp.Enabled")));
			#endregion
			#region btnHelp.FlatStyle
			this.btnHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnHelp.FlatStyle")));
			#endregion
			#region btnHelp.Font
			this.btnHelp.Font = ((System.Drawing.Font)(resources.GetObject("btnHelp.Font")));
			#endregion
			#region btnHelp.Image
			this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
			#endregion
			#region btnHelp.ImageAlign
			this.btnHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.ImageAlign")));
			#endregion
			#region btnHelp.ImageIndex
			this.btnHelp.ImageIndex = ((int)(resources.GetObject("btnHelp.ImageIndex")));
			#endregion
			#region btnHelp.ImeMode
			this.btnHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnHelp.ImeMode")));
			#endregion
			#region btnHelp.Location
			this.btnHelp.Location = ((System.Drawing.Point)(resources.GetObject("btnHelp.Location")));
			#endregion
			this.btnHelp.Name = "btnHelp";
			#region btnHelp.RightToLeft
			this.btnHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnHelp.RightToLeft")));
			#endregion
			#region btnHelp.Size
			this.btnHelp.Size = ((System.Drawing.Size)(resources.GetObject("btnHelp.Size")));
			#endregion
			#region btnHelp.TabIndex
			this.btnHelp.TabIndex = ((int)(resources.GetObject("btnHelp.TabIndex")));
			#endregion
			this.btnHelp.Text = resources.GetString("btnHelp.Text");
			#region btnHelp.TextAlign
			this.btnHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.TextAlign")));
			#endregion
			#region btnHelp.Visible
			this.btnHelp.Visible = ((bool)(resources.GetObject("btnHelp.Visible")));
			#endregion
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnCancel
			// 
			#region btnCancel.AccessibleDescription
			this.btnCancel.AccessibleDescription = ((string)(resources.GetObject("btnCancel.AccessibleDescription")));
			#endregion
			#region btnCancel.AccessibleName
			this.btnCancel.AccessibleName = ((string)(resources.GetObject("btnCancel.AccessibleName")));
			#endregion
			#region btnCancel.Anchor
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			#endregion
			#region btnCancel.BackgroundImage
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			#endregion
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			#region btnCancel.Dock
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			#endregion
			#region btnCancel.Enabled
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			#endregion
			#region btnCancel.FlatStyle
			this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
			#endregion
			#region btnCancel.Font
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			#endregion
			#region btnCancel.Image
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			#endregion
			#region btnCancel.ImageAlign
			this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
			#endregion
			#region btnCancel.ImageIndex
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			#endregion
			#region btnCancel.ImeMode
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			#endregion
			#region btnCancel.Location
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			#endregion
			this.btnCancel.Name = "btnCancel";
			#region btnCancel.RightToLeft
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			#endregion
			#region btnCancel.Size
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			#endregion
			#region btnCancel.TabIndex
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			#endregion
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			#region btnCancel.TextAlign
			this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
			#endregion
			#region btnCancel.Visible
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			#endregion
			// 
			// pInherited
			// 
			#region pInherited.AccessibleDescription
			this.pInherited.AccessibleDescription = ((string)(resources.GetObject("pInherited.AccessibleDescription")));
			#endregion
			#region pInherited.AccessibleName
			this.pInherited.AccessibleName = ((string)(resources.GetObject("pInherited.AccessibleName")));
			#endregion
			#region pInherited.Anchor
			this.pInherited.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pInherited.Anchor")));
			#endregion
			#region pInherited.AutoScroll
			this.pInherited.AutoScroll = ((bool)(resources.GetObject("pInherited.AutoScroll")));
			#endregion
			#region pInherited.AutoScrollMargin
			this.pInherited.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pInherited.AutoScrollMargin")));
			#endregion
			#region pInherited.AutoScrollMinSize
			this.pInherited.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pInherited.AutoScrollMinSize")));
			#endregion
			#region pInherited.BackgroundImage
			this.pInherited.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pInherited.BackgroundImage")));
			#endregion
			this.pInherited.Controls.Add(this.gbInherited);
			#region pInherited.Dock
			this.pInherited.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pInherited.Dock")));
			#endregion
			this.pInherited.DockPadding.All = 6;
			#region pInherited.Enabled
			this.pInherited.Enabled = ((bool)(resources.GetObject("pInherited.Enabled")));
			#endregion
			#region pInherited.Font
			this.pInherited.Font = ((System.Drawing.Font)(resources.GetObject("pInherited.Font")));
			#endregion
			#region pInherited.ImeMode
			this.pInherited.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pInherited.ImeMode")));
			#endregion
			#region pInherited.Location
			this.pInherited.Location = ((System.Drawing.Point)(resources.GetObject("pInherited.Location")));
			#endregion
			this.pInherited.Name = "pInherited";
			#region pInherited.RightToLeft
			this.pInherited.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pInherited.RightToLeft")));
			#endregion
			#region pInherited.Size
			this.pInherited.Size = ((System.Drawing.Size)(resources.GetObject("pInherited.Size")));
			#endregion
			#region pInherited.TabIndex
			this.pInherited.TabIndex = ((int)(resources.GetObject("pInherited.TabIndex")));
			#endregion
			this.pInherited.Text = resources.GetString("pInherited.Text");
			#region pInherited.Visible
			this.pInherited.Visible = ((bool)(resources.GetObject("pInherited.Visible")));
			#endregion
			// 
			// gbInherited
			// 
			#region gbInherited.AccessibleDescription
			this.gbInherited.AccessibleDescription = ((string)(resources.GetObject("gbInherited.AccessibleDescription")));
			#endregion
			#region gbInherited.AccessibleName
			this.gbInherited.AccessibleName = ((string)(resources.GetObject("gbInherited.AccessibleName")));
			#endregion
			#region gbInherited.Anchor
			this.gbInherited.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbInherited.Anchor")));
			#endregion
			#region gbInherited.BackgroundImage
			this.gbInherited.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbInherited.BackgroundImage")));
			#endregion
			this.gbInherited.Controls.Add(this.lbInherited);
			this.gbInherited.Controls.Add(this.cbInherit);
			#region gbInherited.Dock
			this.gbInherited.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbInherited.Dock")));
			#endregion
			#region gbInherited.Enabled
			this.gbInherited.Enabled = ((bool)(resources.GetObject("gbInherited.Enabled")));
			#endregion
			#region gbInherited.Font
			this.gbInherited.Font = ((System.Drawing.Font)(resources.GetObject("gbInherited.Font")));
			#endregion
			#region gbInherited.ImeMode
			this.gbInherited.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbInherited.ImeMode")));
			#endregion
			#region gbInherited.Location
			this.gbInherited.Location = ((System.Drawing.Point)(resources.GetObject("gbInherited.Location")));
			#endregion
			this.gbInherited.Name = "gbInherited";
			#region gbInherited.RightToLeft
			this.gbInherited.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbInherited.RightToLeft")));
			#endregion
			#region gbInherited.Size
			this.gbInherited.Size = ((System.Drawing.Size)(resources.GetObject("gbInherited.Size")));
			#endregion
			#region gbInherited.TabIndex
			this.gbInherited.TabIndex = ((int)(resources.GetObject("gbInherited.TabIndex")));
			#endregion
			this.gbInherited.TabStop = false;
			this.gbInherited.Text = resources.GetString("gbInherited.Text");
			#region gbInherited.Visible
			this.gbInherited.Visible = ((bool)(resources.GetObject("gbInherited.Visible")));
			#endregion
			// 
			// lbInherited
			// 
			#region lbInherited.AccessibleDescription
			this.lbInherited.AccessibleDescription = ((string)(resources.GetObject("lbInherited.AccessibleDescription")));
			#endregion
			#region lbInherited.AccessibleName
			this.lbInherited.AccessibleName = ((string)(resources.GetObject("lbInherited.AccessibleName")));
			#endregion
			#region lbInherited.Anchor
			this.lbInherited.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbInherited.Anchor")));
			#endregion
			this.lbInherited.BackColor = System.Drawing.SystemColors.Control;
			#region lbInherited.BackgroundImage
			this.lbInherited.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbInherited.BackgroundImage")));
			#endregion
			#region lbInherited.ColumnWidth
			this.lbInherited.ColumnWidth = ((int)(resources.GetObject("lbInherited.ColumnWidth")));
			#endregion
			#region lbInherited.Dock
			this.lbInherited.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbInherited.Dock")));
			#endregion
			#region lbInherited.Enabled
			this.lbInherited.Enabled = ((bool)(resources.GetObject("lbInherited.Enabled")));
			#endregion
			#region lbInherited.Font
			this.lbInherited.Font = ((System.Drawing.Font)(resources.GetObject("lbInherited.Font")));
			#endregion
			#region lbInherited.HorizontalExtent
			this.lbInherited.HorizontalExtent = ((int)(resources.GetObject("lbInherited.HorizontalExtent")));
			#endregion
			#region lbInherited.HorizontalScrollbar
			this.lbInherited.HorizontalScrollbar = ((bool)(resources.GetObject("lbInherited.HorizontalScrollbar")));
			#endregion
			#region lbInherited.ImeMode
			this.lbInherited.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbInherited.ImeMode")));
			#endregion
			#region lbInherited.IntegralHeight
			this.lbInherited.IntegralHeight = ((bool)(resources.GetObject("lbInherited.IntegralHeight")));
			#endregion
			#region lbInherited.ItemHeight
			this.lbInherited.ItemHeight = ((int)(resources.GetObject("lbInherited.ItemHeight")));
			#endregion
			#region lbInherited.Location
			this.lbInherited.Location = ((System.Drawing.Point)(resources.GetObject("lbInherited.Location")));
			#endregion
			this.lbInherited.Name = "lbInherited";
			#region lbInherited.RightToLeft
			this.lbInherited.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbInherited.RightToLeft")));
			#endregion
			#region lbInherited.ScrollAlwaysVisible
			this.lbInherited.ScrollAlwaysVisible = ((bool)(resources.GetObject("lbInherited.ScrollAlwaysVisible")));
			#endregion
			#region lbInherited.Size
			this.lbInherited.Size = ((System.Drawing.Size)(resources.GetObject("lbInherited.Size")));
			#endregion
			#region lbInherited.TabIndex
			this.lbInherited.TabIndex = ((int)(resources.GetObject("lbInherited.TabIndex")));
			#endregion
			this.lbInherited.TabStop = false;
			#region lbInherited.Visible
			this.lbInherited.Visible = ((bool)(resources.GetObject("lbInherited.Visible")));
			#endregion
			// 
			// cbInherit
			// 
			#region cbInherit.AccessibleDescription
			this.cbInherit.AccessibleDescription = ((string)(resources.GetObject("cbInherit.AccessibleDescription")));
			#endregion
			#region cbInherit.AccessibleName
			this.cbInherit.AccessibleName = ((string)(resources.GetObject("cbInherit.AccessibleName")));
			#endregion
			#region cbInherit.Anchor
			this.cbInherit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbInherit.Anchor")));
			#endregion
			#region cbInherit.Appearance
			this.cbInherit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbInherit.Appearance")));
			#endregion
			#region cbInherit.BackgroundImage
			this.cbInherit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbInherit.BackgroundImage")));
			#endregion
			#region cbInherit.CheckAlign
			this.cbInherit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbInherit.CheckAlign")));
			#endregion
			#region cbInherit.Dock
			this.cbInherit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbInherit.Dock")));
			#endregion
			#region cbInherit.Enabled
			this.cbInherit.Enabled = ((bool)(resources.GetObject("cbInherit.Enabled")));
			#endregion
			#region cbInherit.FlatStyle
			this.cbInherit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbInherit.FlatStyle")));
			#endregion
			#region cbInherit.Font
			this.cbInherit.Font = ((System.Drawing.Font)(resources.GetObject("cbInherit.Font")));
			#endregion
			#region cbInherit.Image
			this.cbInherit.Image = ((System.Drawing.Image)(resources.GetObject("cbInherit.Image")));
			#endregion
			#region cbInherit.ImageAlign
			this.cbInherit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbInherit.ImageAlign")));
			#endregion
			#region cbInherit.ImageIndex
			this.cbInherit.ImageIndex = ((int)(resources.GetObject("cbInherit.ImageIndex")));
			#endregion
			#region cbInherit.ImeMode
			this.cbInherit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbInherit.ImeMode")));
			#endregion
			#region cbInherit.Location
			this.cbInherit.Location = ((System.Drawing.Point)(resources.GetObject("cbInherit.Location")));
			#endregion
			this.cbInherit.Name = "cbInherit";
			#region cbInherit.RightToLeft
			this.cbInherit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbInherit.RightToLeft")));
			#endregion
			#region cbInherit.Size
			this.cbInherit.Size = ((System.Drawing.Size)(resources.GetObject("cbInherit.Size")));
			#endregion
			#region cbInherit.TabIndex
			this.cbInherit.TabIndex = ((int)(resources.GetObject("cbInherit.TabIndex")));
			#endregion
			this.cbInherit.Text = resources.GetString("cbInherit.Text");
			#region cbInherit.TextAlign
			this.cbInherit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbInherit.TextAlign")));
			#endregion
			#region cbInherit.Visible
			this.cbInherit.Visible = ((bool)(resources.GetObject("cbInherit.Visible")));
			#endregion
			this.cbInherit.CheckedChanged += new System.EventHandler(this.cbInherit_CheckedChanged);
			// 
			// panel1
			// 
			#region panel1.AccessibleDescription
			this.panel1.AccessibleDescription = ((string)(resources.GetObject("panel1.AccessibleDescription")));
			#endregion
			#region panel1.AccessibleName
			this.panel1.AccessibleName = ((string)(resources.GetObject("panel1.AccessibleName")));
			#endregion
			#region panel1.Anchor
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			#endregion
			#region panel1.AutoScroll
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			#endregion
			#region panel1.AutoScrollMargin
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			#endregion
			#region panel1.AutoScrollMinSize
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			#endregion
			#region panel1.BackgroundImage
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			#endregion
			this.panel1.Controls.Add(this.gbValues);
			#region panel1.Dock
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			#endregion
			this.panel1.DockPadding.Bottom = 6;
			this.panel1.DockPadding.Left = 7;
			this.panel1.DockPadding.Right = 7;
			this.panel1.DockPadding.Top = 6;
			#region panel1.Enabled
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			#endregion
			#region panel1.Font
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			#endregion
			#region panel1.ImeMode
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			#endregion
			#region panel1.Location
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			#endregion
			this.panel1.Name = "panel1";
			#region panel1.RightToLeft
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			#endregion
			#region panel1.Size
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			#endregion
			#region panel1.TabIndex
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			#endregion
			this.panel1.Text = resources.GetString("panel1.Text");
			#region panel1.Visible
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			#endregion
			// 
			// gbValues
			// 
			#region gbValues.AccessibleDescription
			this.gbValues.AccessibleDescription = ((string)(resources.GetObject("gbValues.AccessibleDescription")));
			#endregion
			#region gbValues.AccessibleName
			this.gbValues.AccessibleName = ((string)(resources.GetObject("gbValues.AccessibleName")));
			#endregion
			#region gbValues.Anchor
			this.gbValues.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbValues.Anchor")));
			#endregion
			#region gbValues.BackgroundImage
			this.gbValues.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbValues.BackgroundImage")));
			#endregion
			this.gbValues.Controls.Add(this.bDeleteInvalid);
			this.gbValues.Controls.Add(this.lbValues);
			this.gbValues.Controls.Add(this.bBrowse);
			this.gbValues.Controls.Add(this.bReplace);
			this.gbValues.Controls.Add(this.tbValue);
			this.gbValues.Controls.Add(this.bDown);
			this.gbValues.Controls.Add(this.bUp);
			this.gbValues.Controls.Add(this.bDelete);
			this.gbValues.Controls.Add(this.bAdd);
			#region gbValues.Dock
			this.gbValues.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbValues.Dock")));
			#endregion
			#region gbValues.Enabled
			this.gbValues.Enabled = ((bool)(resources.GetObject("gbValues.Enabled")));
			#endregion
			#region gbValues.Font
			this.gbValues.Font = ((System.Drawing.Font)(resources.GetObject("gbValues.Font")));
			#endregion
			#region gbValues.ImeMode
			this.gbValues.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbValues.ImeMode")));
			#endregion
			#region gbValues.Location
			this.gbValues.Location = ((System.Drawing.Point)(resources.GetObject("gbValues.Location")));
			#endregion
			this.gbValues.Name = "gbValues";
			#region gbValues.RightToLeft
			this.gbValues.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbValues.RightToLeft")));
			#endregion
			#region gbValues.Size
			this.gbValues.Size = ((System.Drawing.Size)(resources.GetObject("gbValues.Size")));
			#endregion
			#region gbValues.TabIndex
			this.gbValues.TabIndex = ((int)(resources.GetObject("gbValues.TabIndex")));
			#endregion
			this.gbValues.TabStop = false;
			this.gbValues.Text = resources.GetString("gbValues.Text");
			#region gbValues.Visible
			this.gbValues.Visible = ((bool)(resources.GetObject("gbValues.Visible")));
			#endregion
			// 
			// bDeleteInvalid
			// 
			#region bDeleteInvalid.AccessibleDescription
			this.bDeleteInvalid.AccessibleDescription = ((string)(resources.GetObject("bDeleteInvalid.AccessibleDescription")));
			#endregion
			#region bDeleteInvalid.AccessibleName
			this.bDeleteInvalid.AccessibleName = ((string)(resources.GetObject("bDeleteInvalid.AccessibleName")));
			#endregion
			#region bDeleteInvalid.Anchor
			this.bDeleteInvalid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bDeleteInvalid.Anchor")));
			#endregion
			#region bDeleteInvalid.BackgroundImage
			this.bDeleteInvalid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bDeleteInvalid.BackgroundImage")));
			#endregion
			#region bDeleteInvalid.Dock
			this.bDeleteInvalid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bDeleteInvalid.Dock")));
			#endregion
			#region bDeleteInvalid.Enabled
			this.bDeleteInvalid.Enabled = ((bool)(resources.GetObject("bDeleteInvalid.Enabled")));
			#endregion
			#region bDeleteInvalid.FlatStyle
			this.bDeleteInvalid.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bDeleteInvalid.FlatStyle")));
			#endregion
			#region bDeleteInvalid.Font
			this.bDeleteInvalid.Font = ((System.Drawing.Font)(resources.GetObject("bDeleteInvalid.Font")));
			#endregion
			#region bDeleteInvalid.Image
			this.bDeleteInvalid.Image = ((System.Drawing.Image)(resources.GetObject("bDeleteInvalid.Image")));
			#endregion
			#region bDeleteInvalid.ImageAlign
			this.bDeleteInvalid.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bDeleteInvalid.ImageAlign")));
			#endregion
			#region bDeleteInvalid.ImageIndex
			this.bDeleteInvalid.ImageIndex = ((int)(resources.GetObject("bDeleteInvalid.ImageIndex")));
			#endregion
			#region bDeleteInvalid.ImeMode
			this.bDeleteInvalid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bDeleteInvalid.ImeMode")));
			#endregion
			#region bDeleteInvalid.Location
			this.bDeleteInvalid.Location = ((System.Drawing.Point)(resources.GetObject("bDeleteInvalid.Location")));
			#endregion
			this.bDeleteInvalid.Name = "bDeleteInvalid";
			#region bDeleteInvalid.RightToLeft
			this.bDeleteInvalid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bDeleteInvalid.RightToLeft")));
			#endregion
			#region bDeleteInvalid.Size
			this.bDeleteInvalid.Size = ((System.Drawing.Size)(resources.GetObject("bDeleteInvalid.Size")));
			#endregion
			#region bDeleteInvalid.TabIndex
			this.bDeleteInvalid.TabIndex = ((int)(resources.GetObject("bDeleteInvalid.TabIndex")));
			#endregion
			this.bDeleteInvalid.Text = resources.GetString("bDeleteInvalid.Text");
			#region bDeleteInvalid.TextAlign
			this.bDeleteInvalid.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bDeleteInvalid.TextAlign")));
			#endregion
			#region bDeleteInvalid.Visible
			this.bDeleteInvalid.Visible = ((bool)(resources.GetObject("bDeleteInvalid.Visible")));
			#endregion
			this.bDeleteInvalid.Click += new System.EventHandler(this.bDeleteInvalid_Click);
			// 
			// lbValues
			// 
			#region lbValues.AccessibleDescription
			this.lbValues.AccessibleDescription = ((string)(resources.GetObject("lbValues.AccessibleDescription")));
			#endregion
			#region lbValues.AccessibleName
			this.lbValues.AccessibleName = ((string)(resources.GetObject("lbValues.AccessibleName")));
			#endregion
			#region lbValues.Anchor
			this.lbValues.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbValues.Anchor")));
			#endregion
			#region lbValues.BackgroundImage
			this.lbValues.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbValues.BackgroundImage")));
			#endregion
			#region lbValues.ColumnWidth
			this.lbValues.ColumnWidth = ((int)(resources.GetObject("lbValues.ColumnWidth")));
			#endregion
			#region lbValues.Dock
			this.lbValues.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbValues.Dock")));
			#endregion
			this.lbValues.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			#region lbValues.Enabled
			this.lbValues.Enabled = ((bool)(resources.GetObject("lbValues.Enabled")));
			#endregion
			#region lbValues.Font
			this.lbValues.Font = ((System.Drawing.Font)(resources.GetObject("lbValues.Font")));
			#endregion
			#region lbValues.HorizontalExtent
			this.lbValues.HorizontalExtent = ((int)(resources.GetObject("lbValues.HorizontalExtent")));
			#endregion
			#region lbValues.HorizontalScrollbar
			this.lbValues.HorizontalScrollbar = ((bool)(resources.GetObject("lbValues.HorizontalScrollbar")));
			#endregion
			#region lbValues.ImeMode
			this.lbValues.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbValues.ImeMode")));
			#endregion
			#region lbValues.IntegralHeight
			this.lbValues.IntegralHeight = ((bool)(resources.GetObject("lbValues.IntegralHeight")));
			#endregion
			#region lbValues.ItemHeight
			this.lbValues.ItemHeight = ((int)(resources.GetObject("lbValues.ItemHeight")));
			#endregion
			#region lbValues.Location
			this.lbValues.Location = ((System.Drawing.Point)(resources.GetObject("lbValues.Location")));
			#endregion
			this.lbValues.Name = "lbValues";
			#region lbValues.RightToLeft
			this.lbValues.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbValues.RightToLeft")));
			#endregion
			#region lbValues.ScrollAlwaysVisible
			this.lbValues.ScrollAlwaysVisible = ((bool)(resources.GetObject("lbValues.ScrollAlwaysVisible")));
			#endregion
			#region lbValues.Size
			this.lbValues.Size = ((System.Drawing.Size)(resources.GetObject("lbValues.Size")));
			#endregion
			#region lbValues.TabIndex
			this.lbValues.TabIndex = ((int)(resources.GetObject("lbValues.TabIndex")));
			#endregion
			#region lbValues.Visible
			this.lbValues.Visible = ((bool)(resources.GetObject("lbValues.Visible")));
			#endregion
			this.lbValues.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbValues_DrawItem);
			this.lbValues.SelectedIndexChanged += new System.EventHandler(this.lbValues_SelectedIndexChanged);
			// 
			// bBrowse
			// 
			#region bBrowse.AccessibleDescription
			this.bBrowse.AccessibleDescription = ((string)(resources.GetObject("bBrowse.AccessibleDescription")));
			#endregion
			#region bBrowse.AccessibleName
			this.bBrowse.AccessibleName = ((string)(resources.GetObject("bBrowse.AccessibleName")));
			#endregion
			#region bBrowse.Anchor
			this.bBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bBrowse.Anchor")));
			#endregion
			#region bBrowse.BackgroundImage
			this.bBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bBrowse.BackgroundImage")));
			#endregion
			#region bBrowse.Dock
			this.bBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bBrowse.Dock")));
			#endregion
			#region bBrowse.Enabled
			this.bBrowse.Enabled = ((bool)(resources.GetObject("bBrowse.Enabled")));
			#endregion
			#region bBrowse.FlatStyle
			this.bBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bBrowse.FlatStyle")));
			#endregion
			#region bBrowse.Font
			this.bBrowse.Font = ((System.Drawing.Font)(resources.GetObject("bBrowse.Font")));
			#endregion
			#region bBrowse.Image
			this.bBrowse.Image = ((System.Drawing.Image)(resources.GetObject("bBrowse.Image")));
			#endregion
			#region bBrowse.ImageAlign
			this.bBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bBrowse.ImageAlign")));
			#endregion
			#region bBrowse.ImageIndex
			this.bBrowse.ImageIndex = ((int)(resources.GetObject("bBrowse.ImageIndex")));
			#endregion
			#region bBrowse.ImeMode
			this.bBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bBrowse.ImeMode")));
			#endregion
			#region bBrowse.Location
			this.bBrowse.Location = ((System.Drawing.Point)(resources.GetObject("bBrowse.Location")));
			#endregion
			this.bBrowse.Name = "bBrowse";
			#region bBrowse.RightToLeft
			this.bBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bBrowse.RightToLeft")));
			#endregion
			#region bBrowse.Size
			this.bBrowse.Size = ((System.Drawing.Size)(resources.GetObject("bBrowse.Size")));
			#endregion
			#region bBrowse.TabIndex
			this.bBrowse.TabIndex = ((int)(resources.GetObject("bBrowse.TabIndex")));
			#endregion
			this.bBrowse.Text = resources.GetString("bBrowse.Text");
			#region bBrowse.TextAlign
			this.bBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bBrowse.TextAlign")));
			#endregion
			#region bBrowse.Visible
			this.bBrowse.Visible = ((bool)(resources.GetObject("bBrowse.Visible")));
			#endregion
			this.bBrowse.Click += new System.EventHandler(this.bBrowse_Click);
			// 
			// bReplace
			// 
			#region bReplace.AccessibleDescription
			this.bReplace.AccessibleDescription = ((string)(resources.GetObject("bReplace.AccessibleDescription")));
			#endregion
			#region bReplace.AccessibleName
			this.bReplace.AccessibleName = ((string)(resources.GetObject("bReplace.AccessibleName")));
			#endregion
			#region bReplace.Anchor
			this.bReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bReplace.Anchor")));
			#endregion
			#region bReplace.BackgroundImage
			this.bReplace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bReplace.BackgroundImage")));
			#endregion
			#region bReplace.Dock
			this.bReplace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bReplace.Dock")));
			#endregion
			#region bReplace.Enabled
			this.bReplace.Enabled = ((bool)(resources.GetObject("bReplace.Enabled")));
			#endregion
			#region bReplace.FlatStyle
			this.bReplace.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bReplace.FlatStyle")));
			#endregion
			#region bReplace.Font
			this.bReplace.Font = ((System.Drawing.Font)(resources.GetObject("bReplace.Font")));
			#endregion
			#region bReplace.Image
			this.bReplace.Image = ((System.Drawing.Image)(resources.GetObject("bReplace.Image")));
			#endregion
			#region bReplace.ImageAlign
			this.bReplace.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bReplace.ImageAlign")));
			#endregion
			#region bReplace.ImageIndex
			this.bReplace.ImageIndex = ((int)(resources.GetObject("bReplace.ImageIndex")));
			#endregion
			#region bReplace.ImeMode
			this.bReplace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bReplace.ImeMode")));
			#endregion
			#region bReplace.Location
			this.bReplace.Location = ((System.Drawing.Point)(resources.GetObject("bReplace.Location")));
			#endregion
			this.bReplace.Name = "bReplace";
			#region bReplace.RightToLeft
			this.bReplace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bReplace.RightToLeft")));
			#endregion
			#region bReplace.Size
			this.bReplace.Size = ((System.Drawing.Size)(resources.GetObject("bReplace.Size")));
			#endregion
			#region bReplace.TabIndex
			this.bReplace.TabIndex = ((int)(resources.GetObject("bReplace.TabIndex")));
			#endregion
			this.bReplace.Text = resources.GetString("bReplace.Text");
			#region bReplace.TextAlign
			this.bReplace.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bReplace.TextAlign")));
			#endregion
			#region bReplace.Visible
			this.bReplace.Visible = ((bool)(resources.GetObject("bReplace.Visible")));
			#endregion
			this.bReplace.Click += new System.EventHandler(this.bReplace_Click);
			// 
			// tbValue
			// 
			#region tbValue.AccessibleDescription
			this.tbValue.AccessibleDescription = ((string)(resources.GetObject("tbValue.AccessibleDescription")));
			#endregion
			#region tbValue.AccessibleName
			this.tbValue.AccessibleName = ((string)(resources.GetObject("tbValue.AccessibleName")));
			#endregion
			#region tbValue.Anchor
			this.tbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbValue.Anchor")));
			#endregion
			#region tbValue.AutoSize
			this.tbValue.AutoSize = ((bool)(resources.GetObject("tbValue.AutoSize")));
			#endregion
			#region tbValue.BackgroundImage
			this.tbValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbValue.BackgroundImage")));
			#endregion
			#region tbValue.Dock
			this.tbValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbValue.Dock")));
			#endregion
			#region tbValue.Enabled
			this.tbValue.Enabled = ((bool)(resources.GetObject("tbValue.Enabled")));
			#endregion
			#region tbValue.Font
			this.tbValue.Font = ((System.Drawing.Font)(resources.GetObject("tbValue.Font")));
			#endregion
			#region tbValue.ImeMode
			this.tbValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbValue.ImeMode")));
			#endregion
			#region tbValue.Location
			this.tbValue.Location = ((System.Drawing.Point)(resources.GetObject("tbValue.Location")));
			#endregion
			#region tbValue.MaxLength
			this.tbValue.MaxLength = ((int)(resources.GetObject("tbValue.MaxLength")));
			#endregion
			#region tbValue.Multiline
			this.tbValue.Multiline = ((bool)(resources.GetObject("tbValue.Multiline")));
			#endregion
			this.tbValue.Name = "tbValue";
			#region tbValue.PasswordChar
			this.tbValue.PasswordChar = ((char)(resources.GetObject("tbValue.PasswordChar")));
			#endregion
			#region tbValue.RightToLeft
			this.tbValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbValue.RightToLeft")));
			#endregion
			#region tbValue.ScrollBars
			this.tbValue.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbValue.ScrollBars")));
			#endregion
			#region tbValue.Size
			this.tbValue.Size = ((System.Drawing.Size)(resources.GetObject("tbValue.Size")));
			#endregion
			#region tbValue.TabIndex
			this.tbValue.TabIndex = ((int)(resources.GetObject("tbValue.TabIndex")));
			#endregion
			this.tbValue.Text = resources.GetString("tbValue.Text");
			#region tbValue.TextAlign
			this.tbValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbValue.TextAlign")));
			#endregion
			#region tbValue.Visible
			this.tbValue.Visible = ((bool)(resources.GetObject("tbValue.Visible")));
			#endregion
			#region tbValue.WordWrap
			this.tbValue.WordWrap = ((bool)(resources.GetObject("tbValue.WordWrap")));
			#endregion
			this.tbValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValue_KeyDown);
			this.tbValue.TextChanged += new System.EventHandler(this.tbValue_TextChanged);
			this.tbValue.Leave += new System.EventHandler(this.tbValue_Leave);
			this.tbValue.Enter += new System.EventHandler(this.tbValue_Enter);
			// 
			// bDown
			// 
			#region bDown.AccessibleDescription
			this.bDown.AccessibleDescription = ((string)(resources.GetObject("bDown.AccessibleDescription")));
			#endregion
			#region bDown.AccessibleName
			this.bDown.AccessibleName = ((string)(resources.GetObject("bDown.AccessibleName")));
			#endregion
			#region bDown.Anchor
			this.bDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bDown.Anchor")));
			#endregion
			#region bDown.BackgroundImage
			this.bDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bDown.BackgroundImage")));
			#endregion
			#region bDown.Dock
			this.bDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bDown.Dock")));
			#endregion
			#region bDown.Enabled
			this.bDown.Enabled = ((bool)(resources.GetObject("bDown.Enabled")));
			#endregion
			#region bDown.FlatStyle
			this.bDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bDown.FlatStyle")));
			#endregion
			#region bDown.Font
			this.bDown.Font = ((System.Drawing.Font)(resources.GetObject("bDown.Font")));
			#endregion
			#region bDown.Image
			this.bDown.Image = ((System.Drawing.Image)(resources.GetObject("bDown.Image")));
			#endregion
			#region bDown.ImageAlign
			this.bDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bDown.ImageAlign")));
			#endregion
			#region bDown.ImageIndex
			this.bDown.ImageIndex = ((int)(resources.GetObject("bDown.ImageIndex")));
			#endregion
			this.bDown.ImageList = this.imageList1;
			#region bDown.ImeMode
			this.bDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bDown.ImeMode")));
			#endregion
			#region bDown.Location
			this.bDown.Location = ((System.Drawing.Point)(resources.GetObject("bDown.Location")));
			#endregion
			this.bDown.Name = "bDown";
			#region bDown.RightToLeft
			this.bDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bDown.RightToLeft")));
			#endregion
			#region bDown.Size
			this.bDown.Size = ((System.Drawing.Size)(resources.GetObject("bDown.Size")));
			#endregion
			#region bDown.TabIndex
			this.bDown.TabIndex = ((int)(resources.GetObject("bDown.TabIndex")));
			#endregion
			this.bDown.Text = resources.GetString("bDown.Text");
			#region bDown.TextAlign
			this.bDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bDown.TextAlign")));
			#endregion
			#region bDown.Visible
			this.bDown.Visible = ((bool)(resources.GetObject("bDown.Visible")));
			#endregion
			this.bDown.Click += new System.EventHandler(this.bDown_Click);
			// 
			// imageList1
			// 
			#region imageList1.ImageSize
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			#endregion
			#region imageList1.ImageStream
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			#endregion
			this.imageList1.TransparentColor = System.Drawing.Color.Olive;
			// 
			// bUp
			// 
			#region bUp.AccessibleDescription
			this.bUp.AccessibleDescription = ((string)(resources.GetObject("bUp.AccessibleDescription")));
			#endregion
			#region bUp.AccessibleName
			this.bUp.AccessibleName = ((string)(resources.GetObject("bUp.AccessibleName")));
			#endregion
			#region bUp.Anchor
			this.bUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bUp.Anchor")));
			#endregion
			#region bUp.BackgroundImage
			this.bUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bUp.BackgroundImage")));
			#endregion
			#region bUp.Dock
			this.bUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bUp.Dock")));
			#endregion
			#region bUp.Enabled
			this.bUp.Enabled = ((bool)(resources.GetObject("bUp.Enabled")));
			#endregion
			#region bUp.FlatStyle
			this.bUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bUp.FlatStyle")));
			#endregion
			#region bUp.Font
			this.bUp.Font = ((System.Drawing.Font)(resources.GetObject("bUp.Font")));
			#endregion
			#region bUp.Image
			this.bUp.Image = ((System.Drawing.Image)(resources.GetObject("bUp.Image")));
			#endregion
			#region bUp.ImageAlign
			this.bUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bUp.ImageAlign")));
			#endregion
			#region bUp.ImageIndex
			this.bUp.ImageIndex = ((int)(resources.GetObject("bUp.ImageIndex")));
			#endregion
			this.bUp.ImageList = this.imageList1;
			#region bUp.ImeMode
			this.bUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bUp.ImeMode")));
			#endregion
			#region bUp.Location
			this.bUp.Location = ((System.Drawing.Point)(resources.GetObject("bUp.Location")));
			#endregion
			this.bUp.Name = "bUp";
			#region bUp.RightToLeft
			this.bUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bUp.RightToLeft")));
			#endregion
			#region bUp.Size
			this.bUp.Size = ((System.Drawing.Size)(resources.GetObject("bUp.Size")));
			#endregion
			#region bUp.TabIndex
			this.bUp.TabIndex = ((int)(resources.GetObject("bUp.TabIndex")));
			#endregion
			this.bUp.Text = resources.GetString("bUp.Text");
			#region bUp.TextAlign
			this.bUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bUp.TextAlign")));
			#endregion
			#region bUp.Visible
			this.bUp.Visible = ((bool)(resources.GetObject("bUp.Visible")));
			#endregion
			this.bUp.Click += new System.EventHandler(this.bUp_Click);
			// 
			// bDelete
			// 
			#region bDelete.AccessibleDescription
			this.bDelete.AccessibleDescription = ((string)(resources.GetObject("bDelete.AccessibleDescription")));
			#endregion
			#region bDelete.AccessibleName
			this.bDelete.AccessibleName = ((string)(resources.GetObject("bDelete.AccessibleName")));
			#endregion
			#region bDelete.Anchor
			this.bDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bDelete.Anchor")));
			#endregion
			#region bDelete.BackgroundImage
			this.bDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bDelete.BackgroundImage")));
			#endregion
			#region bDelete.Dock
			this.bDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bDelete.Dock")));
			#endregion
			#region bDelete.Enabled
			this.bDelete.Enabled = ((bool)(resources.GetObject("bDelete.Enabled")));
			#endregion
			#region bDelete.FlatStyle
			this.bDelete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bDelete.FlatStyle")));
			#endregion
			#region bDelete.Font
			this.bDelete.Font = ((System.Drawing.Font)(resources.GetObject("bDelete.Font")));
			#endregion
			#region bDelete.Image
			this.bDelete.Image = ((System.Drawing.Image)(resources.GetObject("bDelete.Image")));
			#endregion
			#region bDelete.ImageAlign
			this.bDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bDelete.ImageAlign")));
			#endregion
			#region bDelete.ImageIndex
			this.bDelete.ImageIndex = ((int)(resources.GetObject("bDelete.ImageIndex")));
			#endregion
			#region bDelete.ImeMode
			this.bDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bDelete.ImeMode")));
			#endregion
			#region bDelete.Location
			this.bDelete.Location = ((System.Drawing.Point)(resources.GetObject("bDelete.Location")));
			#endregion
			this.bDelete.Name = "bDelete";
			#region bDelete.RightToLeft
			this.bDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bDelete.RightToLeft")));
			#endregion
			#region bDelete.Size
			this.bDelete.Size = ((System.Drawing.Size)(resources.GetObject("bDelete.Size")));
			#endregion
			#region bDelete.TabIndex
			this.bDelete.TabIndex = ((int)(resources.GetObject("bDelete.TabIndex")));
			#endregion
			this.bDelete.Text = resources.GetString("bDelete.Text");
			#region bDelete.TextAlign
			this.bDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bDelete.TextAlign")));
			#endregion
			#region bDelete.Visible
			this.bDelete.Visible = ((bool)(resources.GetObject("bDelete.Visible")));
			#endregion
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// bAdd
			// 
			#region bAdd.AccessibleDescription
			this.bAdd.AccessibleDescription = ((string)(resources.GetObject("bAdd.AccessibleDescription")));
			#endregion
			#region bAdd.AccessibleName
			this.bAdd.AccessibleName = ((string)(resources.GetObject("bAdd.AccessibleName")));
			#endregion
			#region bAdd.Anchor
			this.bAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bAdd.Anchor")));
			#endregion
			#region bAdd.BackgroundImage
			this.bAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bAdd.BackgroundImage")));
			#endregion
			#region bAdd.Dock
			this.bAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bAdd.Dock")));
			#endregion
			#region bAdd.Enabled
			this.bAdd.Enabled = ((bool)(resources.GetObject("bAdd.Enabled")));
			#endregion
			#region bAdd.FlatStyle
			this.bAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bAdd.FlatStyle")));
			#endregion
			#region bAdd.Font
			this.bAdd.Font = ((System.Drawing.Font)(resources.GetObject("bAdd.Font")));
			#endregion
			#region bAdd.Image
			this.bAdd.Image = ((System.Drawing.Image)(resources.GetObject("bAdd.Image")));
			#endregion
			#region bAdd.ImageAlign
			this.bAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bAdd.ImageAlign")));
			#endregion
			#region bAdd.ImageIndex
			this.bAdd.ImageIndex = ((int)(resources.GetObject("bAdd.ImageIndex")));
			#endregion
			this.bAdd.ImageList = this.imageList1;
			#region bAdd.ImeMode
			this.bAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bAdd.ImeMode")));
			#endregion
			#region bAdd.Location
			this.bAdd.Location = ((System.Drawing.Point)(resources.GetObject("bAdd.Location")));
			#endregion
			this.bAdd.Name = "bAdd";
			#region bAdd.RightToLeft
			this.bAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bAdd.RightToLeft")));
			#endregion
			#region bAdd.Size
			this.bAdd.Size = ((System.Drawing.Size)(resources.GetObject("bAdd.Size")));
			#endregion
			#region bAdd.TabIndex
			this.bAdd.TabIndex = ((int)(resources.GetObject("bAdd.TabIndex")));
			#endregion
			this.bAdd.Text = resources.GetString("bAdd.Text");
			#region bAdd.TextAlign
			this.bAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bAdd.TextAlign")));
			#endregion
			#region bAdd.Visible
			this.bAdd.Visible = ((bool)(resources.GetObject("bAdd.Visible")));
			#endregion
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// InheritedListEditor
			// 
			this.AcceptButton = this.btnOk;
			#region $this.AccessibleDescription
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			#endregion
			#region $this.AccessibleName
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			#endregion
			#region $this.AutoScaleBaseSize
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			#endregion
			#region $this.AutoScroll
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			#endregion
			#region $this.AutoScrollMargin
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			#endregion
			#region $this.AutoScrollMinSize
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			#endregion
			#region $this.BackgroundImage
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			#endregion
			this.CancelButton = this.btnCancel;
			#region $this.ClientSize
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			#endregion
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pInherited);
			this.Controls.Add(this.panel2);
			#region $this.Enabled
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			#endregion
			#region $this.Font
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			#endregion
			#region $this.Icon
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			#endregion
			#region $this.ImeMode
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			#endregion
			#region $this.Location
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			#endregion
			this.MaximizeBox = false;
			#region $this.MaximumSize
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			#endregion
			this.MinimizeBox = false;
			#region $this.MinimumSize
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			#endregion
			this.Name = "InheritedListEditor";
			#region $this.RightToLeft
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			#endregion
			this.ShowInTaskbar = false;
			#region $this.StartPosition
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			#endregion
			#region $this.Text
			this.Text = resources.GetString("$this.Text");
			#endregion
			this.panel2.ResumeLayout(false);
			this.pInherited.ResumeLayout(false);
			this.gbInherited.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.gbValues.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		void bAdd_Click(object sender, System.EventArgs e)
		{
			if (!"".Equals(tbValue.Text)) {
				addNewItem(tbValue.Text);
			}
		}

		void tbValue_TextChanged(object sender, System.EventArgs e)
		{
			updateButtons();
		}

		void bDelete_Click(object sender, System.EventArgs e)
		{
			removeSelected();
		}

		/// <summary>
		/// Copying the selection into the text box makes it a duplicate, so Add and Replace stay
		/// disabled until the text is edited.
		/// </summary>
		void lbValues_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Object selectedObject=lbValues.SelectedItem;

			if (selectedObject!=null) {
				tbValue.Text=(String)selectedObject;
			}

			updateButtons();
		}

		void bReplace_Click(object sender, System.EventArgs e)
		{
			int selectedIndex=lbValues.SelectedIndex;
			if (selectedIndex>=0 && !"".Equals(tbValue.Text)) {
				lbValues.Items.Remove(lbValues.Items[selectedIndex]);
				lbValues.Items.Insert(selectedIndex,tbValue.Text);
				// The remove and insert clear the selection, so this assignment raises
				// SelectedIndexChanged, which refreshes the text box and the buttons.
				lbValues.SelectedIndex=selectedIndex;
			}
		}

		void tbValue_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{		
		}

		void tbValue_Enter(object sender, System.EventArgs e)
		{
			// While the text box has focus, Enter triggers Add instead of OK.
			AcceptButton = bAdd;
		}
		
		void tbValue_Leave(object sender, System.EventArgs e)
		{
			// Gives Enter back to OK once focus leaves the text box.
			AcceptButton = btnOk;						  
		}

		void cbInherit_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lbInherited.Enabled=cbInherit.Checked;
		}

		/// <summary>
		/// Moves the item up by removing and reinserting it, then reselects it at its new index.
		/// </summary>
		void bUp_Click(object sender, System.EventArgs e)
		{
			int selectedIndex=lbValues.SelectedIndex;
			if (selectedIndex > 0) {
				Object temp = lbValues.Items[selectedIndex];
				lbValues.Items.RemoveAt(selectedIndex);
				lbValues.Items.Insert(selectedIndex - 1, temp);
				lbValues.SelectedIndex = selectedIndex - 1;
			}
		}

		/// <summary>
		/// Mirror of bUp_Click: moves the selected item one place down and keeps it selected.
		/// </summary>
		void bDown_Click(object sender, System.EventArgs e)
		{
			int selectedIndex=lbValues.SelectedIndex;
			if (selectedIndex < lbValues.Items.Count - 1) {
				Object temp = lbValues.Items[selectedIndex];
				lbValues.Items.RemoveAt(selectedIndex);
				lbValues.Items.Insert(selectedIndex + 1, temp);
				lbValues.SelectedIndex = selectedIndex + 1;
			}
		}
		
		void btnHelp_Click(object sender, System.EventArgs e)
		{
			Interop.showHelp("HC_cpp_InheritedListEditor");
		}

		/// <summary>
		/// Expands macros and resolves a relative name against the parent of the project URL. Any
		/// exception counts as not valid.
		/// </summary>
		bool isValidDir(String dirName) {
			try {
				File file=new File(EnvironmentManager.expandMacro(dirName));
				if (!file.isAbsolute()) file=new File(project.getUrl().getParent(), dirName);
				DirectoryInfo dirInfo=new DirectoryInfo(file.getAbsolutePath());
				return dirInfo.Exists;
			} catch(Exception ) {
				return false;
			}
		}

		void lbValues_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();
			int index = e.Index;
			// Skips indexes outside the list.
			if (index<0 || index>=lbValues.Items.Count) return;
			// Selected rows use the highlight text colour. Other rows are grey only when this is a
			// directory list and the directory does not exist.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
				brush.Color = Color.FromKnownColor(KnownColor.HighlightText);
			} else if (!listIntf.isDirectoryList() || isValidDir(""+lbValues.Items[index])) {
				brush.Color = Color.FromKnownColor(KnownColor.WindowText);
			} else {
				brush.Color = Color.FromKnownColor(KnownColor.GrayText);
			}
			e.Graphics.DrawString("" + lbValues.Items[index], e.Font, brush, e.Bounds.X, e.Bounds.Y, System.Drawing.StringFormat.GenericDefault);
			e.DrawFocusRectangle();
		}

		void bDeleteInvalid_Click(object sender, System.EventArgs e)
		{
			// Walks backwards so that each RemoveAt leaves the indexes still to be visited
			// unchanged.
			for (int index=lbValues.Items.Count-1; index>=0; --index) {
				if (!isValidDir(""+lbValues.Items[index])) {
					lbValues.Items.RemoveAt(index);
				}
			}
		}

		void btnOk_Click(object sender, System.EventArgs e)
		{
			// The merge flag is written before the list; if either call throws, DialogResult None
			// keeps the dialog open for correction.
			try {
				listIntf.setMergeState(cbInherit.Checked);
				listIntf.setEditableList(getEditableList());
			} catch(Exception ex) {
				MessageBox.Show(this, ex.Message);
				DialogResult = DialogResult.None;
			}
		}

		#endregion
	}
}
