/*
 * A dialog base for adding or editing one parameter. It has name and default-value text boxes,
 * four radio buttons in one group that choose value, ref, out or const passing, and a search list
 * for picking a data type. The constructor builds the controls, then hands the search list a
 * delegate to a virtual handler, which is empty here. The three bool properties read and write the
 * radio buttons directly, so the passing mode is held only in the controls. OK and Cancel set the
 * dialog result through AcceptButton and CancelButton.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Studio.Refactoring
{
	public class BaseChangeParamsAddEditForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label labelName;
		protected System.Windows.Forms.Label labelDefValue;
		protected System.Windows.Forms.TextBox textBoxName;
		protected System.Windows.Forms.TextBox textBoxDefValue;
		protected System.Windows.Forms.Button buttonOK;
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonHelp;
		protected System.Windows.Forms.GroupBox groupBoxOptions;
		protected System.Windows.Forms.RadioButton radioButtonValue;
		protected System.Windows.Forms.RadioButton radioButtonRef;
		protected System.Windows.Forms.RadioButton radioButtonOut;
		protected System.Windows.Forms.RadioButton radioButtonConst;
		protected SearchListBoxControl searchList;
		protected SearchListBoxActionHandler actionHandler;
		/// <summary>
		/// This class never assigns this field, so it stays null unless a subclass sets it.
		/// </summary>
		protected BaseImportStruct dataType;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BaseChangeParamsAddEditForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // This must follow InitializeComponent, because searchList only exists after that
            // call. The delegate binds to the virtual method, so a subclass override receives the
            // search list's actions.
            actionHandler = new SearchListBoxActionHandler(searchListActionHandler);
            searchList.setActionHandler(actionHandler);
            searchList.setSearchCaption(Elrevia.Studio.GlobalResources.GetString("strDataTypeCaption"));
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseChangeParamsAddEditForm));
            this.labelName = new System.Windows.Forms.Label();
            this.labelDefValue = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxDefValue = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.radioButtonConst = new System.Windows.Forms.RadioButton();
            this.radioButtonOut = new System.Windows.Forms.RadioButton();
            this.radioButtonRef = new System.Windows.Forms.RadioButton();
            this.radioButtonValue = new System.Windows.Forms.RadioButton();
            this.searchList = new Elrevia.Studio.Refactoring.SearchListBoxControl();
            this.groupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            this.labelName.UseCompatibleTextRendering = true;
            // 
            // labelDefValue
            // 
            resources.ApplyResources(this.labelDefValue, "labelDefValue");
            this.labelDefValue.Name = "labelDefValue";
            this.labelDefValue.UseCompatibleTextRendering = true;
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // textBoxDefValue
            // 
            resources.ApplyResources(this.textBoxDefValue, "textBoxDefValue");
            this.textBoxDefValue.Name = "textBoxDefValue";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseCompatibleTextRendering = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseCompatibleTextRendering = true;
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseCompatibleTextRendering = true;
            // 
            // groupBoxOptions
            // 
            resources.ApplyResources(this.groupBoxOptions, "groupBoxOptions");
            this.groupBoxOptions.Controls.Add(this.radioButtonConst);
            this.groupBoxOptions.Controls.Add(this.radioButtonOut);
            this.groupBoxOptions.Controls.Add(this.radioButtonRef);
            this.groupBoxOptions.Controls.Add(this.radioButtonValue);
            this.groupBoxOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.UseCompatibleTextRendering = true;
            // 
            // radioButtonConst
            // 
            resources.ApplyResources(this.radioButtonConst, "radioButtonConst");
            this.radioButtonConst.Name = "radioButtonConst";
            this.radioButtonConst.UseCompatibleTextRendering = true;
            // 
            // radioButtonOut
            // 
            resources.ApplyResources(this.radioButtonOut, "radioButtonOut");
            this.radioButtonOut.Name = "radioButtonOut";
            this.radioButtonOut.UseCompatibleTextRendering = true;
            // 
            // radioButtonRef
            // 
            resources.ApplyResources(this.radioButtonRef, "radioButtonRef");
            this.radioButtonRef.Name = "radioButtonRef";
            this.radioButtonRef.UseCompatibleTextRendering = true;
            // 
            // radioButtonValue
            // 
            this.radioButtonValue.Checked = true;
            resources.ApplyResources(this.radioButtonValue, "radioButtonValue");
            this.radioButtonValue.Name = "radioButtonValue";
            this.radioButtonValue.TabStop = true;
            this.radioButtonValue.UseCompatibleTextRendering = true;
            // 
            // searchList
            // 
            resources.ApplyResources(this.searchList, "searchList");
            this.searchList.Name = "searchList";
            this.searchList.typeName = "";
            // 
            // BaseChangeParamsAddEditForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxDefValue);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelDefValue);
            this.Controls.Add(this.searchList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseChangeParamsAddEditForm";
            this.ShowInTaskbar = false;
            this.groupBoxOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		#region Misc
        /// <summary>
        /// The radio buttons share one group box, so setting one true unchecks the others. Setting
        /// it false can leave none checked, and then all three properties read false.
        /// </summary>
        public bool isRefParam
        {
            get { return radioButtonRef.Checked; }
            set { radioButtonRef.Checked = value; }
        }

        public bool isOutParam
        {
            get { return radioButtonOut.Checked; }
            set { radioButtonOut.Checked = value; }
        }

        public bool isConstParam
        {
            get { return radioButtonConst.Checked; }
            set { radioButtonConst.Checked = value; }
        }

        /// <summary>
        /// This is empty in the base, so search-list actions are ignored unless a subclass
        /// overrides it.
        /// </summary>
        protected virtual void searchListActionHandler(SearchListBoxActionType type, BaseImportStruct item)
        {

        }

        #endregion
    }
}
