/*
 * Provides the dialog for editing a method's parameter list before a change-parameters refactoring
 * runs. The constructor fills a list view with one ParameterItem per existing parameter and builds
 * the original signature text from them. The Add, Edit, Remove and Move buttons then change that
 * list in place, so its row order becomes the new parameter order. On OK, validate checks
 * identifiers, case-insensitive uniqueness and default-value ordering; the rows are then copied
 * into an array, the form closes, and a ChangeParamsRefactoring is created for the method looked
 * up again by its stored source offset. ParameterItem keeps each row's symbol, original position,
 * default text and var/out/const mode in step with its visible columns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;

using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// Implementation of the change params form.
	/// </summary>
    internal class ChangeParamsForm : BaseChangeParamsForm
	{
		private System.ComponentModel.Container components = null;

		private DelphiFileSymbolManager manager;
        /// <summary>
        /// Source offset of the method's declaration node; the method symbol is looked up again
        /// from this offset when the type list is built and when the refactoring starts, instead of
        /// keeping the symbol that was passed in.
        /// </summary>
        private int symbolOffset;
		private string origSignature;
		/// <summary>
		/// Types offered in the add/edit dialog; built on the first Add or Edit click and reused
		/// after that.
		/// </summary>
		private TypeItem[] availTypes;
		/// <summary>
		/// Result of the last validate call; the Closing handler refuses to close while it is
		/// false, unless the dialog result is Cancel.
		/// </summary>
		private bool formDataValid;
		/// <summary>
		/// Number of parameters whose type is an ArrayType; passed by reference to the add/edit
		/// dialog, so that dialog can both read and change it.
		/// </summary>
		private int openArrayParamCount;

        public ChangeParamsForm(DelphiFileSymbolManager manager, Symbol symbol)
		{
            this.InitializeComponent();

			// manager
			this.manager = manager;
            this.symbolOffset = symbol.GetSymbolsNode().startLoc;

			// generate original signature
            ProcedureType sym = symbol.SymType as ProcedureType;

			// method info
			this.textBoxMethod.Text = symbol.DisplayName;
			this.textBoxScope.Text = symbol.Container.DisplayFullName;

			// parameters
			// setup procedures list view
			this.listViewParams.View = View.Details;
			this.buttonMoveUp.Enabled = false;
			this.buttonMoveDown.Enabled = false;

			// count the number of open array parameters
			this.openArrayParamCount = 0;

			// Each existing parameter becomes an 'existing' row whose original position is its
			// index, which the refactoring later uses to carry over the argument at that position
			// in each call; the following parameter, or null for the last one, is passed along
			// when appending to the original signature.
			for (int i=0; i < sym.Parameters.Count; i++)
			{
                Symbol parSym = (Symbol)sym.Parameters[i];

				ParameterItem item = new ParameterItem(
					manager, parSym, "", i, true);
				item.defaultValue = RefactoringUtils.GetDefaultValue(parSym, manager);

				if (item.isOpenArrayType)
				{
					this.openArrayParamCount++;
				}

				// insert entry
				this.listViewParams.Items.Add(item);

				// add entry to original signature
				RefactoringUtils.AddSymbolToSignature(
					parSym, 
					i+1 < sym.Parameters.Count ? (Symbol)sym.Parameters[i+1] : null, 
					item.defaultValue, 
                    ref this.origSignature);
			}
		}

		
		/// <summary>
		/// Disposes the component container only on explicit disposal, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Designer

		#region InitializeComponent
		/// <summary>
		/// Sets control names, sizes, positions and form properties from the resource manager, and
		/// connects the button, selection, closing and help handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChangeParamsForm));
			this.labelClass.Name = "labelClass";
			this.labelMethod.Name = "labelMethod";
			this.textBoxScope.Name = "textBoxScope";
			this.textBoxScope.Size = ((System.Drawing.Size)(resources.GetObject("textBoxScope.Size")));
			this.textBoxMethod.Name = "textBoxMethod";
			this.textBoxMethod.Size = ((System.Drawing.Size)(resources.GetObject("textBoxMethod.Size")));
			this.labelParams.Name = "labelParams";
			this.buttonAdd.Location = ((System.Drawing.Point)(resources.GetObject("buttonAdd.Location")));
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			this.buttonEdit.Location = ((System.Drawing.Point)(resources.GetObject("buttonEdit.Location")));
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			this.buttonRemove.Location = ((System.Drawing.Point)(resources.GetObject("buttonRemove.Location")));
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Visible = ((bool)(resources.GetObject("groupBoxOptions.Visible")));
			this.checkBoxAncestors.Name = "checkBoxAncestors";
			this.checkBoxCreateFwdMethod.Name = "checkBoxCreateFwdMethod";
			this.buttonMoveUp.Location = ((System.Drawing.Point)(resources.GetObject("buttonMoveUp.Location")));
			this.buttonMoveUp.Name = "buttonMoveUp";
			this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
			this.buttonMoveDown.Location = ((System.Drawing.Point)(resources.GetObject("buttonMoveDown.Location")));
			this.buttonMoveDown.Name = "buttonMoveDown";
			this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
			this.listViewParams.Name = "listViewParams";
			this.listViewParams.SelectedIndexChanged += new EventHandler(listViewParams_SelectedIndexChanged);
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
			this.Name = "ChangeParamsForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");

			// event handling
			this.Closing += new System.ComponentModel.CancelEventHandler(ChangeParamsForm_Closing);
			this.HelpRequested += new HelpEventHandler(this.ChangeParamsForm_HelpRequested);
		}
		#endregion
		#endregion Designer

		/// <summary>
		/// Returns false when any other row has the same name under an invariant-culture
		/// case-insensitive comparison, so 'Count' and 'count' clash. Skipping the given index lets
		/// a row be checked against the list without matching itself.
		/// </summary>
		bool isNameUnique(string varname, int index)
		{
			// cidb compare symbol without case sensitivity
            CaseInsensitiveComparer comparer = new CaseInsensitiveComparer(CultureInfo.InvariantCulture);

			for (int i=0; i < this.listViewParams.Items.Count; i++)
			{
				if (i != index && comparer.Compare(((ParameterItem)this.listViewParams.Items[i]).name, varname) == 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Checks rows in list order and stops at the first failure, putting a formatted message in
		/// emsg: an invalid identifier, a duplicate name, or a row without SF_INITIALIZED after a
		/// row that has it. For example, rows A, B (initialized) and C (not) fail at C with the
		/// illegal-parameter-list message. An empty list passes. The outcome is also stored in
		/// formDataValid for the Closing handler.
		/// </summary>
		bool validate(out string emsg)
		{
			emsg = "";
			bool ok = true;
			bool lastViaConst = false;
			this.listViewParams.Items.GetEnumerator();
			for (int i=0; i < this.listViewParams.Items.Count; i++)
			{
				ParameterItem p = (ParameterItem)this.listViewParams.Items[i];

				if (!ASTUpdater.IsValidIdentifier(p.name))
				{
					emsg = string.Format(GlobalResources.GetString("strInvalidIdentifier"), p.name);
					ok = false;
					break;
				}

				// if not case sensitive ?
				if (!isNameUnique(p.name, i))
				{
					emsg = string.Format(GlobalResources.GetString("strIdentifierRedeclared"), p.name);
					ok = false;
					break;
				}

                if (lastViaConst && ((p.symbol.Flags & SymFlags.SF_INITIALIZED) == 0))
                {
					emsg = GlobalResources.GetString("strIllegalParameterList");
					ok = false;
					break;
				}

                if ((p.symbol.Flags & SymFlags.SF_INITIALIZED) != 0)
				{
					lastViaConst = true;
				}
			}

			this.formDataValid = ok;
			return ok;
		}

		/// <summary>
		/// Runs only after validation passes: copies the rows in their current order, closes the
		/// form, pumps pending messages so the form is gone from the screen, then creates the
		/// refactoring with execNow false. If validation fails, a warning box shows the message and
		/// the form stays open.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			string msg;
			if (validate(out msg))
			{
				// copy the modified params
				IEnumerator enumParams = this.listViewParams.Items.GetEnumerator();
				ParameterItem[] newParams = 
					new ParameterItem[this.listViewParams.Items.Count];
				int count = 0;
				while (enumParams.MoveNext())
				{
					newParams[count++] = (ParameterItem)enumParams.Current;
				}

				this.Close();

				// let it close before doing the refactoring
				Application.DoEvents();

				new ChangeParamsRefactoring(
					this.manager, 
					this.manager.GetSymbolAtPos(this.symbolOffset), 
					newParams, 
					this.origSignature, 
					false);
			}
			else
			{
				MessageBox.Show(msg, 
					GlobalResources.GetString("strValidationError"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// F1 opens the same help keyword as the Help button; marking the event handled stops any
		/// further processing of the request.
		/// </summary>
		private void ChangeParamsForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			IHelpService help = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
			help.ShowHelpFromKeyword("13406");
			hlpevent.Handled = true;
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			IHelpService help = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
			help.ShowHelpFromKeyword("13406");
		}

		/// <summary>
		/// Adds a 'new' row with original position -1 only when the dialog returns OK with a
		/// non-blank trimmed name and a chosen type. The fresh symbol takes the chosen type's
		/// SymType, and the dialog's default text becomes the row's static value.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// get the list of types based on current context
			if (this.availTypes == null)
			{
				this.availTypes = RefactoringUtils.GetTypeList(this.manager, 
					RefactoringUtils.EXCL_SY_PROC | RefactoringUtils.EXCL_SY_NAMESPACE | RefactoringUtils.EXCL_SY_CONST, 
					true, 
                    this.manager.GetSymbolAtPos(this.symbolOffset));
			}

			// show the change params form
			ChangeParamsAddEditForm dlgForm = new ChangeParamsAddEditForm(
				GlobalResources.GetString("strAddParameter"), this.availTypes, ref this.openArrayParamCount);
			DialogResult result = ElreviaIDE.UIService.ShowDialog(dlgForm);

			if (result == DialogResult.OK)
			{
				Symbol paramType = dlgForm.paramType;
				string paramName = dlgForm.paramName.Trim();

				if (paramName != "" && paramType != null)
				{
					// create a new fake symbol for the item
                    Symbol sym = new Symbol(paramName);
					sym.SymType = paramType.SymType;

					ParameterItem item = new ParameterItem(
						this.manager, sym, dlgForm.defValue, -1, false);

					// set the param type
					item.isVarParam = dlgForm.isVarParam;
					item.isOutParam = dlgForm.isOutParam;
					item.isConstParam = dlgForm.isConstParam;

					// insert entry
					this.listViewParams.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Edits the first selected row, which the selection handler makes possible only for a
		/// 'new' row. On OK the row gets a new symbol and its default text, and its mode is reset
		/// to value before the dialog's var/out/const choices are applied.
		/// </summary>
		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			// get the list of types based on current context
			if (this.availTypes == null)
			{
				this.availTypes = RefactoringUtils.GetTypeList(this.manager, 
					RefactoringUtils.EXCL_SY_PROC | RefactoringUtils.EXCL_SY_NAMESPACE | RefactoringUtils.EXCL_SY_CONST, 
					true, 
                    this.manager.GetSymbolAtPos(this.symbolOffset));
			}

			int index = this.listViewParams.SelectedIndices[0];
			ParameterItem item = (ParameterItem)this.listViewParams.Items[index];

			// show the change params form
			ChangeParamsAddEditForm dlgForm = new ChangeParamsAddEditForm(
				GlobalResources.GetString("strEditParameter"), item, this.availTypes, ref this.openArrayParamCount);
			dlgForm.isConstParam = item.isConstParam;
			dlgForm.isVarParam = item.isVarParam;
			dlgForm.isOutParam = item.isOutParam;
			DialogResult result = dlgForm.ShowDialog(this);

			if (result == DialogResult.OK)
			{
				// update item info
                Symbol sym = new Symbol(dlgForm.paramName);
				sym.SymType = dlgForm.paramType.SymType;

				item.symbol = sym;
				item.staticValue = dlgForm.defValue;
				item.flags = ParameterItem.PARAMTYPE_VALUE;
				item.SubItems[4].Text = "value";
				item.isVarParam = dlgForm.isVarParam; 
				item.isOutParam = dlgForm.isOutParam; 
				item.isConstParam = dlgForm.isConstParam;

				this.listViewParams.Refresh();
			}
		}

		/// <summary>
		/// Recomputes button states from scratch on every selection change. All three buttons are
		/// disabled first; then Move Down is enabled unless the first selected row is last, and
		/// Move Up unless it is first. With three rows and row 0 selected, Move Down is the only
		/// move button enabled. Edit is enabled only when the row carries the 'new' label.
		/// </summary>
		protected override void listViewParams_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView list = (ListView)sender;

			ListViewItem item = null;

			this.buttonEdit.Enabled = false;
			this.buttonMoveDown.Enabled = false;
			this.buttonMoveUp.Enabled = false;

			if (list.SelectedIndices.Count > 0)
			{
				int index = list.SelectedIndices[0];

				if (index < list.Items.Count)
				{
					item = list.Items[index];

					// enable if not last
					if (index < (list.Items.Count - 1))
					{
						this.buttonMoveDown.Enabled = true;
					}

					// enable if not first
					if (index > 0)
					{
						this.buttonMoveUp.Enabled = true;
					}
				}
			}

			if (item != null)
			{
				this.buttonEdit.Enabled = (item.SubItems[0].Text == ParameterItem.NewParamLabel) ? true : false;
			}
		}

		/// <summary>
		/// Removes the first selected row repeatedly until none remain, because each removal shifts
		/// the indices of the rows after it; this handles multi-selection.
		/// </summary>
		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			while (this.listViewParams.SelectedIndices.Count > 0)
			{
				this.listViewParams.Items.RemoveAt(this.listViewParams.SelectedIndices[0]);
			}
		}

		/// <summary>
		/// Removes the selected row and reinserts it at index-1, then selects and focuses it so
		/// repeated clicks keep moving the same row. The button is enabled only when the row is not
		/// first.
		/// </summary>
		private void buttonMoveUp_Click(object sender, System.EventArgs e)
		{
			int index = this.listViewParams.SelectedIndices[0];
			ListViewItem item = this.listViewParams.SelectedItems[0];

			// remove
			this.listViewParams.Items.RemoveAt(index);
			
			// insert above
			this.listViewParams.Items.Insert(index-1, item);
			this.listViewParams.Items[index-1].Selected = true;
			this.listViewParams.Items[index-1].Focused = true;
		}

		/// <summary>
		/// Removes the selected row and inserts it after the row that took its index, then
		/// reselects it at index+1.
		/// </summary>
		private void buttonMoveDown_Click(object sender, System.EventArgs e)
		{
			int index = this.listViewParams.SelectedIndices[0];
			ListViewItem item = this.listViewParams.SelectedItems[0];

			// remove
			this.listViewParams.Items.RemoveAt(index);

			// insert below
			if (index >= this.listViewParams.Items.Count)
			{
				// just add
				this.listViewParams.Items.Add(item);
			}
			else
			{
				// insert in the middle
				this.listViewParams.Items.Insert(index+1, item);
			}
			this.listViewParams.Items[index+1].Selected = true;
			this.listViewParams.Items[index+1].Focused = true;
		}

		/// <summary>
		/// Keeps the form open on any close attempt other than Cancel while the last validation
		/// failed or has not run yet.
		/// </summary>
		private void ChangeParamsForm_Closing(object sender, CancelEventArgs e)
		{
			if (!formDataValid && DialogResult != DialogResult.Cancel)
			{
				e.Cancel = true;
			}
		}
	}

	#region Auxiliary Classes
	/// <summary>
	/// List view row for one parameter. Text shows whether the parameter is existing or new;
	/// sub-items 1 to 4 show its name, type, default text and mode (value, var, out or const). The
	/// mode setters update the symbol's kind and flags together with the mode column.
	/// </summary>
	internal class ParameterItem : ListViewItem
	{
		public static string NewParamLabel = GlobalResources.GetString("strNew");
		public static string ExistingParamLabel = GlobalResources.GetString("strExisting");

		/// <summary>
		/// Mode values are value 0, var 1, out 2 and const 4. The setters assign one value rather
		/// than combining them, so a row holds a single mode.
		/// </summary>
		public static uint PARAMTYPE_VALUE = 0;
		public static uint PARAMTYPE_REF = 1;
		public static uint PARAMTYPE_OUT = PARAMTYPE_REF<<1;
		public static uint PARAMTYPE_CONST =  PARAMTYPE_REF<<2;

		// fields
        private Symbol sym;
		private string sval;
		private bool exist;
		private int origPos;
		private uint _flags;
		private object defval;
        private int offset;
        private DelphiFileSymbolManager manager;

		// ctor
        public ParameterItem(DelphiFileSymbolManager manager, Symbol sym, string val, int origPos, bool exist)
		{
            this.manager = manager;
			this.sym = sym;

			// offset will be used for determining if we need to re-acquire the symbol
            Node n = sym.GetSymbolsNode();
			// The offset is -1 when the symbol has no declaration node.
			this.offset = (n != null) ? n.startLoc : -1;

			this.sval = val;
			this.origPos = origPos;
			this.exist = exist;

			this.Text = exist ? ParameterItem.ExistingParamLabel : ParameterItem.NewParamLabel; 
			this.SubItems.Add(sym.Name);
			this.SubItems.Add(this.type);
			this.SubItems.Add(this.sval);
			this.SubItems.Add("value");

			// Infers the mode from the symbol kind; a var parameter marked SF_OUTPAR counts as
			// out, not var.
			if (sym.Kind == SymKind.SY_VARPAR && !sym.ContainsFlag(SymFlags.SF_OUTPAR))
			{
				this.isVarParam = true;
			}
			else if (sym.Kind == SymKind.SY_CONSTPAR)
			{
				this.isConstParam = true;
			}
			else if (sym.Kind == SymKind.SY_OUTPAR || (sym.Kind == SymKind.SY_VARPAR && sym.ContainsFlag(SymFlags.SF_OUTPAR)))
			{
				this.isOutParam = true;
			}
		}

		// read & write
		public string staticValue
		{
			get {return this.sval;}
			set
			{
				this.sval = value;
				this.SubItems[3].Text = value;
			}
		}

		public string name
		{
			get {return this.sym.Name;}
		}

		public string type
		{
			get {return RefactoringUtils.GetSymbolTypeName(this.sym);}
		}

		public int origPosition
		{
			get {return this.origPos;}
		}

		public Symbol symbol
		{
			get
			{
                // When the stored symbol has no containing unit and an offset is known, it is
                // replaced by the symbol the manager finds at that offset.
                if ((sym.ContainingUnit == null) && (this.offset > 0))
                {
                    sym = manager.GetSymbolAtPos(this.offset);
                }

				return this.sym;
			}
			// Replacing the symbol also refreshes the name and type columns.
			set
			{
				this.sym = value;
				this.SubItems[1].Text = this.name;
				this.SubItems[2].Text = this.type;
			}
		}

		public uint flags
		{
			get {return this._flags;}
			set {this._flags = value;}
		}

		public bool isVarParam
		{
			get {return (this._flags & PARAMTYPE_REF) != 0;}
			set
			{
				if (value)
				{
					this._flags = PARAMTYPE_REF;    // var parameter
                    this.sym.Kind = SymKind.SY_VARPAR;
					this.SubItems[4].Text = "var";
				}
			}
		}

		public bool isOutParam
		{
			get {return (this._flags & PARAMTYPE_OUT) != 0;}
			set
			{
				if (value)
				{
					this._flags = PARAMTYPE_OUT;    // out parameter
                    this.sym.Kind = SymKind.SY_VARPAR;
                    this.sym.SetFlag(SymFlags.SF_OUTPAR);
					this.SubItems[4].Text = "out";
				}
			}
		}

		public bool isConstParam
		{
			get {return (this._flags & PARAMTYPE_CONST) != 0;}
			set
			{
				if (value)
				{
					this._flags = PARAMTYPE_CONST;  // const parameter
                    this.sym.Kind = SymKind.SY_CONSTPAR;
                    this.sym.SetFlag(SymFlags.SF_CONST);
					this.SubItems[4].Text = "const";
				}
			}
		}

		/// <summary>
		/// True whenever the symbol's type is an ArrayType.
		/// </summary>
		public bool isOpenArrayType
		{
            get { return (this.sym.SymType is ArrayType); }
		}

		public object defaultValue
		{
            get { return this.defval; }
            set { this.defval = value; }
		}
	}
    #endregion
}
