/*
 * Lets the user declare a variable for a symbol: Setup is called first with the symbol, a
 * suggested type text and context, and fills the type list, shows the symbol's name read-only, and
 * splits the suggestion into a base type plus array settings. Edits to the name or type text rerun
 * validation, which sets error-provider messages and enables or disables OK. GetTypeNameString
 * rebuilds the full type text from the combo text and the array settings, the reverse of what
 * Setup parses. The firstShow flag moves focus to the type box on the first activation after each
 * close.
 */
namespace Elrevia.Studio.Delphi
{
    #region Using directives

    using System;
    using System.Collections;
    using System.Resources;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Collections.Generic;

    using Elrevia.Delphi;
    using Elrevia.Studio.Refactoring;

    #endregion

    internal class BaseDelphiDeclareVariableForm : BaseCreateVariableForm
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set back to true by the Closed handler, so the type box takes focus again each time a
        /// reused form is shown.
        /// </summary>
        private bool firstShow = true;
        /// <summary>
        /// Stored by Setup for subclasses to use; nothing in this class reads them.
        /// </summary>
        protected DelphiFileSymbolManager manager;
        protected Symbol symbol;
        protected ScopedNode scope;
        protected Hashtable typeHash;

        public BaseDelphiDeclareVariableForm()
        {
            InitializeComponent();
        }

        public virtual void Setup(Symbol symbol, string typeSuggestion, DelphiFileSymbolManager manager, ScopedNode scope)
        {
            this.symbol = symbol;
            this.manager = manager;
            this.scope = scope;

            LoadDefaultTypes();
            textBoxName.Text = symbol.Name;

            // Reset before parsing so a reused form does not keep the array state from an earlier
            // Setup.
            checkBoxArray.Checked = false;
            updwnDimensions.Value = 1;

            string prefix = "array of ";
            // Each leading "array of" adds one to the dimension count, which starts at 1: "array
            // of array of Integer" leaves Value 3 and text "Integer".
            while ((typeSuggestion != null) && (typeSuggestion.StartsWith(prefix)))
            {
                this.checkBoxArray.Checked = true;
                this.updwnDimensions.Value++;
                typeSuggestion = typeSuggestion.Remove(0, prefix.Length);
            }
            // Drops the extra count the loop added on top of the starting 1, so the example ends
            // with 2 dimensions, one prefix with 1, and no prefix stays at 1 unchecked.
            if (this.updwnDimensions.Value > 1)
                this.updwnDimensions.Value--;

            // Removes each bracket group from the first '[' to the first ']' after it, so
            // "Integer[10]" becomes "Integer"; it stops when no '[' is left or the first ']' does
            // not come after it.
            while (typeSuggestion != null)
            {
                int first = typeSuggestion.IndexOf('[');
                if (first < 0)
                    break;

                int last = typeSuggestion.IndexOf(']');
                if (last <= first)
                    break;

                // Remove
                typeSuggestion = typeSuggestion.Remove(first, last - first + 1);
            }               

            this.comboBoxType.Text = typeSuggestion;
        }

        /// <summary>
        /// Maps each built-in type name to a Delphi literal for its default value, with lookups
        /// ignoring case. Hashtable enumeration does not keep insertion order, so the combo list is
        /// not in the order written here.
        /// </summary>
        private void LoadDefaultTypes()
        {
            typeHash = new Hashtable(StringComparer.CurrentCultureIgnoreCase);
            typeHash["Boolean"] = "True";
            typeHash["Char"] = "''";
            typeHash["Cardinal"] = "0";
            typeHash["WideChar"] = "''";
            typeHash["Integer"] = "0";
            typeHash["Byte"] = "0";
            typeHash["Pointer"] = "nil";
            typeHash["TObject"] = "nil";
            typeHash["Double"] = "0.0";
            typeHash["Real"] = "0.0";
            typeHash["string"] = "''";
            typeHash["AnsiString"] = "''";
            typeHash["WideString"] = "''";
            typeHash["Variant"] = "0";

            comboBoxType.Items.Clear();
            foreach (string entry in typeHash.Keys)
                comboBoxType.Items.Add(entry);
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseDelphiDeclareVariableForm));
            ((System.ComponentModel.ISupportInitialize)(this.updwnDimensions)).BeginInit();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Name = "buttonHelp";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOk
            // 
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelName
            // 
            this.labelName.Name = "labelName";
            this.labelName.Size = ((System.Drawing.Size)(resources.GetObject("labelName.Size")));
            // 
            // textBoxName
            // 
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = ((System.Drawing.Size)(resources.GetObject("textBoxName.Size")));
            this.textBoxName.TabStop = false;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            // 
            // comboBoxType
            // 
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.TextChanged += new System.EventHandler(this.comboBoxType_TextChanged);
            // 
            // checkBoxArray
            // 
            this.checkBoxArray.Name = "checkBoxArray";
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
            // 
            // updwnDimensions
            // 
            this.updwnDimensions.Name = "updwnDimensions";
            this.updwnDimensions.Size = ((System.Drawing.Size)(resources.GetObject("updwnDimensions.Size")));
            // 
            // $this
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "BaseDelphiDeclareVariableForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closed += new System.EventHandler(this.BaseDelphiDeclareVariableForm_Closed);
            this.Activated += new System.EventHandler(this.BaseDelphiDeclareVariableForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.updwnDimensions)).EndInit();

        }
        #endregion

        /// <summary>
        /// With the box checked and 2 dimensions, "Integer" becomes "array of array of Integer";
        /// unchecked, the combo text is returned as it is.
        /// </summary>
        protected string GetTypeNameString()
        {
            string typeName = comboBoxType.Text;
            if (checkBoxArray.Checked)
                for (int i = 0; i < updwnDimensions.Value; i++)
                    typeName = "array of " + typeName;
            return typeName;
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {

        }

        private void comboBoxType_TextChanged(object sender, System.EventArgs e)
        {
            // Both boxes share one handler so any change revalidates both fields together.
            this.textBoxName_TextChanged(sender, e);
        }

        bool IsValidIdentifier(string text)
        {
            return ASTUpdater.IsValidIdentifier(text);
        }

        bool IsValidType(string text)
        {
            return ASTUpdater.IsValidType(text);
        }

        /// <summary>
        /// Checks the name first and returns false as soon as it fails, so the type's error icon is
        /// left as it was until the name becomes valid.
        /// </summary>
        protected virtual bool GetButtonOkEnabled()
        {
            string name = textBoxName.Text;
            if (!IsValidIdentifier(name))
            {
                // Blank text is swapped for a resource string so the formatted message does not
                // show an empty name.
                if (name == null || name == "")
                    name = GlobalResources.GetString("strBlankName");
                errorProvider.SetError(textBoxName, string.Format(GlobalResources.GetString("strInvalidIdentifier"), name));
                return false;
            }
            // An empty message clears the error icon shown on the field.
            errorProvider.SetError(textBoxName, "");
               
            string type = comboBoxType.Text;
            if (!IsValidType(type))
            {
                if (type == null || type == "")
                    type = GlobalResources.GetString("strBlankName");
                errorProvider.SetError(comboBoxType, string.Format(GlobalResources.GetString("strInvalidTypeIdentifier"), type));
                return false;
            }
            errorProvider.SetError(comboBoxType, "");

            return true;
        }

        private void textBoxName_TextChanged(object sender, System.EventArgs e)
        {
            buttonOk.Enabled = GetButtonOkEnabled();
        }

        private void BaseDelphiDeclareVariableForm_Activated(object sender, System.EventArgs e)
        {
            // Only the first activation moves focus; later activations, such as switching back
            // from another window, leave focus where the user put it.
            if (firstShow)
            {
                firstShow = false;
                this.comboBoxType.Focus();
            }               
        }

        private void BaseDelphiDeclareVariableForm_Closed(object sender, System.EventArgs e)
        {
            firstShow = true;
        }
    }
}
