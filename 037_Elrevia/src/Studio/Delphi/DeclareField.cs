/*
 * Adds a new field to the class that encloses the method holding an unresolved symbol, with a menu
 * item and a dialog working together. DeclareFieldItem accepts a current symbol only when it is an
 * error symbol inside a procedure whose enclosing type is not a namespace. On Invoke it finds the
 * method node and a suggested type, then shows one shared DeclareFieldForm. When a protected or
 * wider visibility is first chosen, the form searches for descendant types on a worker thread
 * behind a status dialog. The types it finds feed the name-conflict check that enables OK, and OK
 * builds a DeclareFieldRefactoring with the chosen visibility.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using System.Threading;

namespace Elrevia.Studio.Delphi
{
	internal class DeclareFieldForm : BaseDelphiDeclareVariableForm
	{
		#region Designer stuff...
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxVisibility;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxScope;
		/// <summary>
		/// Set once the descendant search has started, so it runs at most once per showing of the
		/// form; the Closed handler resets it.
		/// </summary>
		private bool nonPrivateItemSelected;
		private AggregateType container;
		/// <summary>
		/// Descendant types found by TypeFinder; while this is null, GetButtonOkEnabled skips the
		/// conflict check.
		/// </summary>
		private ArrayList childScopes;
		/// <summary>
		/// Status dialog shown during the search; the worker sets this to null before it asks the
		/// dialog to close.
		/// </summary>
		private Studio.Interop.StatusForm sf = null;

		private void InitializeComponent()
		{
          System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeclareFieldForm));
          this.label3 = new System.Windows.Forms.Label();
          this.comboBoxVisibility = new System.Windows.Forms.ComboBox();
          this.label4 = new System.Windows.Forms.Label();
          this.textBoxScope = new System.Windows.Forms.TextBox();
          ((System.ComponentModel.ISupportInitialize)(this.updwnDimensions)).BeginInit();
          this.SuspendLayout();
          // 
          // buttonHelp
          // 
          this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
          this.buttonHelp.Name = "buttonHelp";
          this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
          // 
          // buttonCancel
          // 
          this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
          this.buttonCancel.Name = "buttonCancel";
          // 
          // buttonOk
          // 
          this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
          this.buttonOk.Name = "buttonOk";
          this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
          // 
          // labelName
          // 
          this.labelName.Location = ((System.Drawing.Point)(resources.GetObject("labelName.Location")));
          this.labelName.Name = "labelName";
          this.labelName.Size = ((System.Drawing.Size)(resources.GetObject("labelName.Size")));
          this.labelName.Text = resources.GetString("labelName.Text");
          // 
          // textBoxName
          // 
          this.textBoxName.Location = ((System.Drawing.Point)(resources.GetObject("textBoxName.Location")));
          this.textBoxName.Name = "textBoxName";
          // 
          // label1
          // 
          this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
          this.label1.Name = "label1";
          // 
          // comboBoxType
          // 
          this.comboBoxType.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxType.Location")));
          this.comboBoxType.Name = "comboBoxType";
          // 
          // checkBoxArray
          // 
          this.checkBoxArray.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxArray.Location")));
          this.checkBoxArray.Name = "checkBoxArray";
          // 
          // label2
          // 
          this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
          this.label2.Name = "label2";
          // 
          // updwnDimensions
          // 
          this.updwnDimensions.Location = ((System.Drawing.Point)(resources.GetObject("updwnDimensions.Location")));
          this.updwnDimensions.Name = "updwnDimensions";
          // 
          // label3
          // 
          this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
          this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
          this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
          this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
          this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
          this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
          this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
          this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
          this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
          this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
          this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
          this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
          this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
          this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
          this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
          this.label3.Name = "label3";
          this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
          this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
          this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
          this.label3.Text = resources.GetString("label3.Text");
          this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
          this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
          // 
          // comboBoxVisibility
          // 
          this.comboBoxVisibility.AccessibleDescription = resources.GetString("comboBoxVisibility.AccessibleDescription");
          this.comboBoxVisibility.AccessibleName = resources.GetString("comboBoxVisibility.AccessibleName");
          this.comboBoxVisibility.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxVisibility.Anchor")));
          this.comboBoxVisibility.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxVisibility.BackgroundImage")));
          this.comboBoxVisibility.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxVisibility.Dock")));
          this.comboBoxVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.comboBoxVisibility.Enabled = ((bool)(resources.GetObject("comboBoxVisibility.Enabled")));
          this.errorProvider.SetError(this.comboBoxVisibility, resources.GetString("comboBoxVisibility.Error"));
          this.comboBoxVisibility.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxVisibility.Font")));
          this.errorProvider.SetIconAlignment(this.comboBoxVisibility, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxVisibility.IconAlignment"))));
          this.errorProvider.SetIconPadding(this.comboBoxVisibility, ((int)(resources.GetObject("comboBoxVisibility.IconPadding"))));
          this.comboBoxVisibility.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxVisibility.ImeMode")));
          this.comboBoxVisibility.IntegralHeight = ((bool)(resources.GetObject("comboBoxVisibility.IntegralHeight")));
          this.comboBoxVisibility.ItemHeight = ((int)(resources.GetObject("comboBoxVisibility.ItemHeight")));
          this.comboBoxVisibility.Items.AddRange(new object[] {
                                                                  resources.GetString("comboBoxVisibility.Items"),
                                                                  resources.GetString("comboBoxVisibility.Items1"),
                                                                  resources.GetString("comboBoxVisibility.Items2"),
                                                                  resources.GetString("comboBoxVisibility.Items3"),
                                                                  resources.GetString("comboBoxVisibility.Items4"),
                                                                  resources.GetString("comboBoxVisibility.Items5")});
          this.comboBoxVisibility.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxVisibility.Location")));
          this.comboBoxVisibility.MaxDropDownItems = ((int)(resources.GetObject("comboBoxVisibility.MaxDropDownItems")));
          this.comboBoxVisibility.MaxLength = ((int)(resources.GetObject("comboBoxVisibility.MaxLength")));
          this.comboBoxVisibility.Name = "comboBoxVisibility";
          this.comboBoxVisibility.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxVisibility.RightToLeft")));
          this.comboBoxVisibility.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxVisibility.Size")));
          this.comboBoxVisibility.TabIndex = ((int)(resources.GetObject("comboBoxVisibility.TabIndex")));
          this.comboBoxVisibility.Text = resources.GetString("comboBoxVisibility.Text");
          this.comboBoxVisibility.Visible = ((bool)(resources.GetObject("comboBoxVisibility.Visible")));
          this.comboBoxVisibility.SelectedIndexChanged += new System.EventHandler(this.comboBoxVisibility_SelectedIndexChanged);
          // 
          // label4
          // 
          this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
          this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
          this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
          this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
          this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
          this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
          this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
          this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
          this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
          this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
          this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
          this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
          this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
          this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
          this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
          this.label4.Name = "label4";
          this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
          this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
          this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
          this.label4.Text = resources.GetString("label4.Text");
          this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
          this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
          // 
          // textBoxScope
          // 
          this.textBoxScope.AccessibleDescription = resources.GetString("textBoxScope.AccessibleDescription");
          this.textBoxScope.AccessibleName = resources.GetString("textBoxScope.AccessibleName");
          this.textBoxScope.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxScope.Anchor")));
          this.textBoxScope.AutoSize = ((bool)(resources.GetObject("textBoxScope.AutoSize")));
          this.textBoxScope.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxScope.BackgroundImage")));
          this.textBoxScope.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxScope.Dock")));
          this.textBoxScope.Enabled = ((bool)(resources.GetObject("textBoxScope.Enabled")));
          this.errorProvider.SetError(this.textBoxScope, resources.GetString("textBoxScope.Error"));
          this.textBoxScope.Font = ((System.Drawing.Font)(resources.GetObject("textBoxScope.Font")));
          this.errorProvider.SetIconAlignment(this.textBoxScope, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxScope.IconAlignment"))));
          this.errorProvider.SetIconPadding(this.textBoxScope, ((int)(resources.GetObject("textBoxScope.IconPadding"))));
          this.textBoxScope.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxScope.ImeMode")));
          this.textBoxScope.Location = ((System.Drawing.Point)(resources.GetObject("textBoxScope.Location")));
          this.textBoxScope.MaxLength = ((int)(resources.GetObject("textBoxScope.MaxLength")));
          this.textBoxScope.Multiline = ((bool)(resources.GetObject("textBoxScope.Multiline")));
          this.textBoxScope.Name = "textBoxScope";
          this.textBoxScope.PasswordChar = ((char)(resources.GetObject("textBoxScope.PasswordChar")));
          this.textBoxScope.ReadOnly = true;
          this.textBoxScope.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxScope.RightToLeft")));
          this.textBoxScope.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxScope.ScrollBars")));
          this.textBoxScope.Size = ((System.Drawing.Size)(resources.GetObject("textBoxScope.Size")));
          this.textBoxScope.TabIndex = ((int)(resources.GetObject("textBoxScope.TabIndex")));
          this.textBoxScope.TabStop = false;
          this.textBoxScope.Text = resources.GetString("textBoxScope.Text");
          this.textBoxScope.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxScope.TextAlign")));
          this.textBoxScope.Visible = ((bool)(resources.GetObject("textBoxScope.Visible")));
          this.textBoxScope.WordWrap = ((bool)(resources.GetObject("textBoxScope.WordWrap")));
          // 
          // DeclareFieldForm
          // 
          this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
          this.AccessibleName = resources.GetString("$this.AccessibleName");
          this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
          this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
          this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
          this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
          this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
          this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
          this.Controls.Add(this.textBoxScope);
          this.Controls.Add(this.label4);
          this.Controls.Add(this.comboBoxVisibility);
          this.Controls.Add(this.label3);
          this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
          this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
          this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
          this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
          this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
          this.Name = "DeclareFieldForm";
          this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
          this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
          this.Text = resources.GetString("$this.Text");
          this.Load += new System.EventHandler(this.DeclareFieldForm_Load);
          this.Closed += new System.EventHandler(this.DeclareFieldForm_Closed);
          this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DeclareFieldForm_HelpRequested);
          this.Controls.SetChildIndex(this.labelName, 0);
          this.Controls.SetChildIndex(this.label1, 0);
          this.Controls.SetChildIndex(this.label2, 0);
          this.Controls.SetChildIndex(this.label3, 0);
          this.Controls.SetChildIndex(this.comboBoxVisibility, 0);
          this.Controls.SetChildIndex(this.buttonOk, 0);
          this.Controls.SetChildIndex(this.buttonCancel, 0);
          this.Controls.SetChildIndex(this.buttonHelp, 0);
          this.Controls.SetChildIndex(this.comboBoxType, 0);
          this.Controls.SetChildIndex(this.checkBoxArray, 0);
          this.Controls.SetChildIndex(this.updwnDimensions, 0);
          this.Controls.SetChildIndex(this.textBoxName, 0);
          this.Controls.SetChildIndex(this.label4, 0);
          this.Controls.SetChildIndex(this.textBoxScope, 0);
          ((System.ComponentModel.ISupportInitialize)(this.updwnDimensions)).EndInit();
          this.ResumeLayout(false);

		}
		#endregion

		public DeclareFieldForm()
		{
			InitializeComponent();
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

		/// <summary>
		/// The setter also shows the type's FullName in the read-only scope box, so a null value
		/// throws there.
		/// </summary>
		public AggregateType ContainerType
		{
			set
			{
				container = value;				
				textBoxScope.Text = value.FullName;
			}
			get
			{
				return container;
			}
		}

		/// <summary>
		/// For combo indexes 2 to 5 it rejects a name that any found descendant already declares,
		/// ignoring access, and puts the error on the visibility box. For example, choosing Public
		/// for a name a subclass already has disables OK. Indexes 0 and 1 skip the check.
		/// </summary>
		protected override bool GetButtonOkEnabled()
		{
			if(!base.GetButtonOkEnabled())
				return false;

			if(childScopes != null)
			{
				if(comboBoxVisibility.SelectedIndex > 1) // NOT Private!
				{															// classes must not have two symbols with the same name!
					foreach(AggregateType aggregateType in childScopes)
					{
						if(aggregateType.FindSymbolIgnoreAccess(textBoxName.Text) != null)
						{
							errorProvider.SetError(comboBoxVisibility, 
									String.Format(GlobalResources.GetString("strNameConflictError"), textBoxName.Text, aggregateType.FullName));
							return false;
						}
					}
				}
			}

			errorProvider.SetError(comboBoxVisibility, "");
			return true;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			string typeName = GetTypeNameString();
			Close();
			System.Windows.Forms.Application.DoEvents();
			// Combo positions 1 to 5 map in order to the listed visibilities; index 0, or any
			// other index, keeps Private.
			Elrevia.Delphi.Visibility visibility = Elrevia.Delphi.Visibility.Private;
			switch(comboBoxVisibility.SelectedIndex)
			{
				case 1: visibility = Elrevia.Delphi.Visibility.StrictPrivate; break;
				case 2: visibility = Elrevia.Delphi.Visibility.Protected; break;
				case 3: visibility = Elrevia.Delphi.Visibility.StrictProtected; break;
				case 4: visibility = Elrevia.Delphi.Visibility.Public; break;
				case 5: visibility = Elrevia.Delphi.Visibility.Published; break;
			}

			// The object is built and not kept; manager, symbol and scope come from the base
			// form's setup.
			new DeclareFieldRefactoring(manager, symbol, container, manager.CompiledNode, scope, typeName, textBoxName.Text, visibility);
		}

		private void comboBoxVisibility_SelectedIndexChanged(object sender, EventArgs e)
		{
			// ShowDialog blocks until the worker closes the status form, so the OK state below is
			// computed with the found types.
			if((comboBoxVisibility.SelectedIndex > 1) &&													// visibility "Private" won't allow children to see new field. Check if necessary
				!nonPrivateItemSelected)																						// only do this once
			{	
				nonPrivateItemSelected = true;
				sf = new Studio.Interop.StatusForm();
				sf.Text = GlobalResources.GetString("strFindingChildClasses");
				sf.labelMessage.Text = sf.Text;
				Studio.Interop.StatusForm clsf = sf;
				clsf.Load += new EventHandler(StatusForm_Load);
				ElreviaIDE.UIService.ShowDialog(clsf);
		}
			buttonOk.Enabled = GetButtonOkEnabled();
		}

		/// <summary>
		/// The search starts only once the status form has loaded, so its handle exists when the
		/// worker posts the close.
		/// </summary>
		private void StatusForm_Load(object sender, EventArgs e)
		{
			Thread t = new Thread(new ThreadStart(DoFindDescentants));
			t.Start();
		}

		/// <summary>
		/// Runs on the worker thread. On an exception the error is shown and childScopes is left as
		/// it was. The close is posted with BeginInvoke to the status form's own thread.
		/// </summary>
		private void DoFindDescentants()
		{
			try
			{
			TypeFinder finder = new TypeFinder(sf);
			childScopes = finder.FindTypes(container.Symbol);
			}
			catch(Exception e)
{
				ElreviaIDE.UIService.ShowError(e);
			}		
			finally
			{
				if((sf != null) && sf.IsHandleCreated)
				{
					Studio.Interop.StatusForm clsf = sf;
					sf = null;
					clsf.BeginInvoke(new System.Windows.Forms.MethodInvoker(clsf.Close));
				}
			}
		}

		/// <summary>
		/// The form instance is reused, so visibility, found types and the search flag are reset
		/// for the next showing.
		/// </summary>
		private void DeclareFieldForm_Closed(object sender, System.EventArgs e)
		{
			comboBoxVisibility.SelectedIndex = 0;
			childScopes = null;
			nonPrivateItemSelected = false;
		}

		private void DeclareFieldForm_Load(object sender, System.EventArgs e)
		{
			comboBoxVisibility.SelectedIndex = 0;
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			System.ComponentModel.Design.IHelpService helpService = (System.ComponentModel.Design.IHelpService)ElreviaIDE.GetService(typeof(System.ComponentModel.Design.IHelpService));
			helpService.ShowHelpFromKeyword("hcDelphiDeclareField");
		}

		private void DeclareFieldForm_HelpRequested(Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			System.ComponentModel.Design.IHelpService helpService = (System.ComponentModel.Design.IHelpService)ElreviaIDE.GetService(typeof(System.ComponentModel.Design.IHelpService));
			helpService.ShowHelpFromKeyword("hcDelphiDeclareField");
			hlpevent.Handled = true;
		}
	}

	internal class DeclareFieldItem : BaseRefactoringItem
	{
		private AggregateType lastContainerType;
		/// <summary>
		/// A single form is shared by every item and is created on the first Invoke.
		/// </summary>
		private static DeclareFieldForm cvf;

		public DeclareFieldItem(DelphiFileSymbolManager manager) : base(manager)
		{
		}

		public override Elrevia.Delphi.Symbol CurrentSymbol
		{
			set
			{
				// Remembers the enclosing class for Invoke. Any symbol that is not an error symbol
				// directly inside a procedure clears the base symbol.
				Symbol sym = value;							
				if((sym is ErrorSymbol) && (sym.Container != null) 
																&& (sym.Container.SymType is ProcedureType))
				{																												// are we inside a procedure
					lastContainerType = GetContainer(value);			// find the enclosing class
					if(lastContainerType != null)
					{																											// it should be a class except in syntactically incorrect code
						base.CurrentSymbol = value;
					}
					else
					{
						base.CurrentSymbol = null;
					}
				}
				else
				{
					base.CurrentSymbol = null;
				}
			}
			get
			{
				return base.CurrentSymbol;
			}
		}

		/// <summary>
		/// Climbs out of nested procedures to the first type that is not a procedure. For example,
		/// a procedure nested in a method of TFoo climbs two levels to TFoo. A namespace result
		/// yields null.
		/// </summary>
		private AggregateType GetContainer(Symbol sym)
		{
			AggregateType at = (AggregateType)(sym.Container.SymType);
			while((at != null) && (at is ProcedureType))
			{
				at = at.Container;
			}
			if((at != null) && (at.Form == TypeForm.TF_NAMESPACE))
			{
				at = null;
			}
			return at;
		}

		protected override string Caption
		{
			get { return GlobalResources.GetString("strDeclareField"); }
		}

		protected override string Shortcut
		{
			get { return GlobalResources.GetString("strDeclareFieldShortcut"); }
		}

		protected override void Invoke()
		{
			Update();
			Node funcNode = (Node)CurrentSymbol.Data;
			// Throws when the symbol's node has no enclosing method node.
			MethodNode mn = ASTUpdater.FindScopeForNode(Manager.CompiledNode, funcNode) as MethodNode;
			if(mn == null)
			{
				throw new Elrevia.Studio.Refactoring.RefactoringException(GlobalResources.GetString("strDeclareFieldBeginEndError"));
			}
			string suggestedType = ASTUpdater.SuggestType(mn.body, funcNode);
			if(cvf == null)
			{
				cvf = new DeclareFieldForm();					// only create one copy.
			}
			cvf.Setup(CurrentSymbol, suggestedType, Manager, mn);
			cvf.ContainerType = lastContainerType;
			ElreviaIDE.UIService.ShowDialog(cvf);
		}

		protected override string GetKind()
		{
			return Elrevia.Studio.Refactoring.RefactoringKinds.CreateFieldKind;
		}

		protected override int HelpContextId
		{
			get { return Elrevia.Studio.Refactoring.RefactoringHelpContextIds.CreateFieldHelpContextId; }
		}
	}
}
