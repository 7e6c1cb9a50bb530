/*
 * A dialog base for changing a method's parameter list. It has read-only scope and method boxes, a
 * five-column details list of parameters, buttons to add, edit, remove and reorder, and two option
 * check boxes. Only two behaviours are coded here: Cancel closes the form, and any list selection
 * change copies editEnabled into the Edit button. Because editEnabled is protected and both
 * handlers are virtual, subclasses decide when editing is allowed.
 */
using System;
using System.ComponentModel;

namespace Elrevia.Studio.Refactoring
{
	public class BaseChangeParamsForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label labelClass;
		protected System.Windows.Forms.Label labelMethod;
        protected System.Windows.Forms.TextBox textBoxScope;
		protected System.Windows.Forms.TextBox textBoxMethod;
		protected System.Windows.Forms.Label labelParams;
		protected System.Windows.Forms.Button buttonAdd;
		protected System.Windows.Forms.Button buttonEdit;
		protected System.Windows.Forms.Button buttonRemove;
		protected System.Windows.Forms.Button buttonHelp;
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonOk;
		protected System.Windows.Forms.GroupBox groupBoxOptions;
		protected System.Windows.Forms.CheckBox checkBoxAncestors;
		protected System.Windows.Forms.CheckBox checkBoxCreateFwdMethod;
		protected System.Windows.Forms.Button buttonMoveUp;
		protected System.Windows.Forms.Button buttonMoveDown;
		protected System.Windows.Forms.ColumnHeader columnHeaderDefValue;
		protected System.Windows.Forms.ListView listViewParams;
		protected System.Windows.Forms.ColumnHeader columnHeaderNew;
		protected System.Windows.Forms.ColumnHeader columnHeaderName;
		protected System.Windows.Forms.ColumnHeader columnHeaderType;
		protected System.Windows.Forms.ColumnHeader columnHeaderValRefOut;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This is only copied into buttonEdit.Enabled in the constructor and on selection changes.
		/// Changing it alone does not update the button until the next selection change.
		/// </summary>
		protected bool editEnabled = false;

		public BaseChangeParamsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Field initializers have run and a derived constructor body has not, so editEnabled
			// is false here and Edit starts disabled.
			buttonEdit.Enabled = editEnabled;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseChangeParamsForm));
            this.labelClass = new System.Windows.Forms.Label();
            this.labelMethod = new System.Windows.Forms.Label();
            this.textBoxScope = new System.Windows.Forms.TextBox();
            this.textBoxMethod = new System.Windows.Forms.TextBox();
            this.labelParams = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxCreateFwdMethod = new System.Windows.Forms.CheckBox();
            this.checkBoxAncestors = new System.Windows.Forms.CheckBox();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.columnHeaderDefValue = new System.Windows.Forms.ColumnHeader();
            this.listViewParams = new System.Windows.Forms.ListView();
            this.columnHeaderNew = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValRefOut = new System.Windows.Forms.ColumnHeader();
            this.groupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelClass
            // 
            resources.ApplyResources(this.labelClass, "labelClass");
            this.labelClass.Name = "labelClass";
            this.labelClass.UseCompatibleTextRendering = true;
            // 
            // labelMethod
            // 
            resources.ApplyResources(this.labelMethod, "labelMethod");
            this.labelMethod.Name = "labelMethod";
            this.labelMethod.UseCompatibleTextRendering = true;
            // 
            // textBoxScope
            // 
            resources.ApplyResources(this.textBoxScope, "textBoxScope");
            this.textBoxScope.Name = "textBoxScope";
            this.textBoxScope.ReadOnly = true;
            // 
            // textBoxMethod
            // 
            resources.ApplyResources(this.textBoxMethod, "textBoxMethod");
            this.textBoxMethod.Name = "textBoxMethod";
            this.textBoxMethod.ReadOnly = true;
            // 
            // labelParams
            // 
            resources.ApplyResources(this.labelParams, "labelParams");
            this.labelParams.Name = "labelParams";
            this.labelParams.UseCompatibleTextRendering = true;
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseCompatibleTextRendering = true;
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseCompatibleTextRendering = true;
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseCompatibleTextRendering = true;
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseCompatibleTextRendering = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseCompatibleTextRendering = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseCompatibleTextRendering = true;
            // 
            // groupBoxOptions
            // 
            resources.ApplyResources(this.groupBoxOptions, "groupBoxOptions");
            this.groupBoxOptions.Controls.Add(this.checkBoxCreateFwdMethod);
            this.groupBoxOptions.Controls.Add(this.checkBoxAncestors);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.UseCompatibleTextRendering = true;
            // 
            // checkBoxCreateFwdMethod
            // 
            resources.ApplyResources(this.checkBoxCreateFwdMethod, "checkBoxCreateFwdMethod");
            this.checkBoxCreateFwdMethod.Name = "checkBoxCreateFwdMethod";
            this.checkBoxCreateFwdMethod.UseCompatibleTextRendering = true;
            // 
            // checkBoxAncestors
            // 
            resources.ApplyResources(this.checkBoxAncestors, "checkBoxAncestors");
            this.checkBoxAncestors.Name = "checkBoxAncestors";
            this.checkBoxAncestors.UseCompatibleTextRendering = true;
            // 
            // buttonMoveUp
            // 
            resources.ApplyResources(this.buttonMoveUp, "buttonMoveUp");
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.UseCompatibleTextRendering = true;
            // 
            // buttonMoveDown
            // 
            resources.ApplyResources(this.buttonMoveDown, "buttonMoveDown");
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.UseCompatibleTextRendering = true;
            // 
            // columnHeaderDefValue
            // 
            resources.ApplyResources(this.columnHeaderDefValue, "columnHeaderDefValue");
            // 
            // listViewParams
            // 
            resources.ApplyResources(this.listViewParams, "listViewParams");
            this.listViewParams.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNew,
            this.columnHeaderName,
            this.columnHeaderType,
            this.columnHeaderDefValue,
            this.columnHeaderValRefOut});
            this.listViewParams.FullRowSelect = true;
            this.listViewParams.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewParams.MultiSelect = false;
            this.listViewParams.Name = "listViewParams";
            this.listViewParams.UseCompatibleStateImageBehavior = false;
            this.listViewParams.View = System.Windows.Forms.View.Details;
            this.listViewParams.SelectedIndexChanged += new System.EventHandler(this.listViewParams_SelectedIndexChanged);
            // 
            // columnHeaderNew
            // 
            resources.ApplyResources(this.columnHeaderNew, "columnHeaderNew");
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderType
            // 
            resources.ApplyResources(this.columnHeaderType, "columnHeaderType");
            // 
            // columnHeaderValRefOut
            // 
            resources.ApplyResources(this.columnHeaderValRefOut, "columnHeaderValRefOut");
            // 
            // BaseChangeParamsForm
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.listViewParams);
            this.Controls.Add(this.buttonMoveDown);
            this.Controls.Add(this.buttonMoveUp);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.labelParams);
            this.Controls.Add(this.textBoxMethod);
            this.Controls.Add(this.textBoxScope);
            this.Controls.Add(this.labelMethod);
            this.Controls.Add(this.labelClass);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseChangeParamsForm";
            this.ShowInTaskbar = false;
            this.groupBoxOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		#region misc

		/// <summary>
		/// Cancel already carries DialogResult.Cancel, which ends a modal dialog. Close also closes
		/// the form when it is shown modeless.
		/// </summary>
		protected virtual void buttonCancel_Click(object sender, System.EventArgs e)
		{
            Close();
		}

		protected virtual void listViewParams_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This fires when a row is deselected too, and it does not check whether any row is
			// selected.
			buttonEdit.Enabled = editEnabled;
		}

		#endregion
	}
}
