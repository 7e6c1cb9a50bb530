/*
 * Dialog for adding or editing one parameter in a change-parameters refactoring. Both public
 * constructors store the available types and the open-array counter and load the types into the
 * search list; the edit constructor also prefills name, type text and default value from the
 * ParameterItem. The caller reads the result through paramName, paramType, defValue and
 * isVarParam. paramType either returns the symbol of a type picked from the list or builds an open
 * array type from typed "array of X" text. FormClosing keeps the dialog open until a name is
 * entered and the type resolves, unless the result is Cancel.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Elrevia.Studio.Delphi
{
    internal class ChangeParamsAddEditForm : BaseChangeParamsAddEditForm
    {
        private System.ComponentModel.Container components;
        private ParameterItem item;
        private TypeItem[] availTypes;
        /// <summary>
        /// Copied from the ref argument, so numbers taken inside paramType advance only this field,
        /// not the caller's variable.
        /// </summary>
        private int openArrayParamCount;

        /// <summary>
        /// Private, so every instance has to be made with a title and type list through the public
        /// constructors.
        /// </summary>
        private ChangeParamsAddEditForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setup dialog to add new parameter.  Type (or drop-down)
        /// auto completion is provided by the passed availTypes list.
        /// </summary>
        public ChangeParamsAddEditForm(string title, TypeItem[] availTypes, ref int openArrayParamCount)
            : this()
        {
            this.Text = title;
            this.availTypes = availTypes;
            this.openArrayParamCount = openArrayParamCount;
            fillTypeList();
        }

        /// <summary>
        /// Setup dialog to edit an existing parameter.
        /// </summary>
        /// <remarks>Type (or drop-down) auto completion is provided
        /// by the passed availTypes list.</remarks>
        public ChangeParamsAddEditForm(string title, ParameterItem item, TypeItem[] availTypes, ref int openArrayParamCount)
            : this()
        {
            this.item = item;
            this.Text = title;
            this.textBoxName.Text = item.name;
            this.searchList.typeName = item.type;
            this.textBoxDefValue.Text = item.staticValue;
            this.availTypes = availTypes;
            this.openArrayParamCount = openArrayParamCount;
            fillTypeList();
        }

        /// <summary>
        /// Fill the type (or drop-down) list with the passed available types.
        /// </summary>
        private void fillTypeList()
        {
            // BeginUpdate and EndUpdate bracket the loop so the list is not redrawn for each added
            // type.
            searchList.BeginUpdate();

            for (int i = 0; i < availTypes.Length; i++)
            {
                searchList.AddItem(availTypes[i]);
            }

            searchList.EndUpdate();
        }

        public string paramName
        {
            get { return textBoxName.Text; }
        }

        public Symbol paramType
        {
            get
            {
                Symbol symbol = null;
                // A null ImportInfo means the type text did not come from a list entry, so the
                // text is parsed as an array type instead.
                BaseImportStruct iStruct = this.searchList.get_ImportInfo();
                if (iStruct == null)
                {
                    // Create a new import if need to support "array of"
                    string typeName = searchList.typeName;
                    // For "array of Integer", group 3 is "Integer"; without the "array of" form
                    // the text does not match and paramType stays null.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(array of)(\s+)(\w+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    System.Text.RegularExpressions.Match m = r.Match(typeName);
                    if (m.Success)
                    {
                        // If it's an "array of" check to see if the second param is valid
                        string arrayType = m.Groups[3].ToString();
                        if (arrayType != null)
                        {
                            // Verify the type is a valid typeitem
                            TypeItem item = null;
                            for (int index = 0; index < availTypes.Length; ++index)
                            {
                                // Matches the element type against the available type names,
                                // ignoring case; an unknown element type leaves paramType null.
                                if (System.String.Compare(arrayType, availTypes[index].TypeName, true) == 0)
                                {
                                    item = availTypes[index];
                                    break;
                                }
                            }

                            if (item != null)
                            {
                                symbol = new Symbol(paramName);
                                // The open array's symbol is named from the pre-incremented
                                // counter, so a field of 0 gives "$1". Each read that reaches this
                                // line takes a new number, including the read in FormClosing.
                                symbol.SymType = ArrayType.NewOpenArrayType(new Symbol("$" + String.Format("{0}", ++openArrayParamCount)), item.symbol.SymType, null, null);
                            }
                        }
                    }
                }
                else
                {
                    symbol = (iStruct as TypeItem).symbol;
                }
                return symbol;
            }
        }

        public string defValue
        {
            get { return textBoxDefValue.Text; }
        }

        public bool isVarParam
        {
            // Maps onto the base form's isRefParam, whose radio button this form labels "Var".
            get { return isRefParam; }
            set { isRefParam = value; }
        }

        #region IDispose Render

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.groupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // radioButtonRef
            // 
            this.radioButtonRef.Text = "Var";
            // 
            // ChangeParamsAddEditForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(312, 419);
            this.Name = "ChangeParamsAddEditForm";
            this.FormClosing += new FormClosingEventHandler(ChangeParamsAddEditForm_FormClosing);
            this.HelpRequested += new HelpEventHandler(ChangeParamsAddEditForm_HelpRequested);
            this.groupBoxOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void searchListActionHandler(SearchListBoxActionType type, BaseImportStruct item)
        {
            switch (type)
            {
                case SearchListBoxActionType.atDoubleClick:
                    {
                        // A double-click copies the picked type into the type text and moves on to
                        // the default value; other action types are ignored.
                        searchList.typeName = item.TypeName;
                        textBoxDefValue.Focus();
                        break;
                    }
            }
        }
        /// <summary>
        /// F1 and the Help button open the same help keyword; marking the event handled stops the
        /// default help handling from also running.
        /// </summary>
        private void ChangeParamsAddEditForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            System.ComponentModel.Design.IHelpService helpService =
                (System.ComponentModel.Design.IHelpService)ElreviaIDE.GetService(typeof(System.ComponentModel.Design.IHelpService));
            helpService.ShowHelpFromKeyword("13403");
            hlpevent.Handled = true;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.ComponentModel.Design.IHelpService helpService =
                (System.ComponentModel.Design.IHelpService)ElreviaIDE.GetService(typeof(System.ComponentModel.Design.IHelpService));
            helpService.ShowHelpFromKeyword("13403");
        }

        private void ChangeParamsAddEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with an empty name or an unresolved type is refused, for example OK with
            // "array of Foo" when Foo is not an available type, unless DialogResult is Cancel.
            e.Cancel = ((this.paramName == "") || (this.paramType == null)) && this.DialogResult != DialogResult.Cancel;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
