/*
 * A Windows Forms dialog collects search options and a scope for a set of selected code elements
 * and writes the user's choices back into an SfuParameters object. The caller constructs it and
 * then calls set, which fills the element text, builds the scope list and binds each option
 * checkbox to getter, setter and enabled delegates from the parameters and its helper. Every
 * checkbox change re-runs setEnabled, which refreshes each option and enables Find only while at
 * least one option is checked. A scope change is written straight back to the parameters, and
 * closing the dialog clears the option list.
 */
namespace Elrevia.Together.Refactoring.Manager.Sfu{
	using System;
	using System.Windows.Forms;

	using System.Collections;

	using com.elrevia.refactoring.service;
	using com.elrevia.refactoring.service.sfu;
	using com.elrevia.tg.sci;
	using com.elrevia.tg.sci.enums;
	using Elrevia.Together.InternalAPI.IDEInterop;
	using Elrevia.Together.OpenAPI3.ServiceProvider;
	using System.Text;


	public class SfuDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// These are element kind codes compared with SciElement.getKind(). The namespace code
		/// narrows the scope list in set, and both codes choose the cbDerived caption in
		/// makeElementsLabel.
		/// </summary>
		const int KIND_INTERFACE = 3;
		const int KIND_NAMESPACE = 21;

		SfuParameters mParameters;
		/// <summary>
		/// Holds one Option per option checkbox, built by set. It stays null until set runs, which
		/// is why OnClosed checks it.
		/// </summary>
		IList mOptions;

		System.Windows.Forms.TextBox tbElements;
		System.Windows.Forms.GroupBox grpOptions;
		System.Windows.Forms.ComboBox cbScope;
		System.Windows.Forms.Label lblScope;
		System.Windows.Forms.Button btnFind;
		System.Windows.Forms.Button btnCancel;
		System.Windows.Forms.CheckBox cbUsages;
		System.Windows.Forms.CheckBox cbMembers;
		System.Windows.Forms.CheckBox cbImplementations;
		System.Windows.Forms.CheckBox cbSkipSelf;
		System.Windows.Forms.CheckBox cbImports;
		System.Windows.Forms.CheckBox cbOverriding;
		System.Windows.Forms.CheckBox cbDerived;
		System.Windows.Forms.Button btnHelp;
		System.ComponentModel.Container sfuComponents;


		/// <summary>
		/// Constructor
		/// </summary>
		public SfuDialog()
		{
			InitializeComponent();
			// This limits the characters to the box width divided by the font size in points,
			// truncated by the cast. For example, a width of 300 with an 8.25 pt font gives 36.36,
			// so the limit is 36.
			tbElements.MaxLength = (int)(tbElements.Width / tbElements.Font.SizeInPoints);
		}

		/// <summary>
		/// Wraps a Scope so the combo box shows a localized name through ToString while keeping the
		/// enum value for the parameters.
		/// </summary>
		private class ScopeItem
		{
			public ScopeItem(SfuParameters.Scope value)
			{
				mValue = value;
			}

			public override string ToString()
			{
				if(mValue == SfuParameters.Scope.CURRENT_FILE)
				{
					return I18n.getInstance().loadString("sfu.scope.file");
				}
				if(mValue == SfuParameters.Scope.PROJECT)
				{
					return I18n.getInstance().loadString("sfu.scope.project");
				}
				if(mValue == SfuParameters.Scope.SOLUTION)
				{
					return I18n.getInstance().loadString("sfu.scope.solution");
				}

				// Any scope other than the three known ones shows this placeholder.
				return "???";
			}

			public SfuParameters.Scope Value
			{
				get
				{
					return mValue;
				}
			}

			SfuParameters.Scope mValue;
		}

		/// <summary>
		/// Call this once per dialog instance. It appends to cbScope.Items and adds CheckedChanged
		/// handlers without removing earlier ones.
		/// </summary>
		internal void set(SfuParameters param)
		{
			mParameters = param;
			// This needs mParameters assigned just above. It also relabels cbDerived according to
			// the first element's kind.
			tbElements.Text = makeElementsLabel();
			SfuParametersHelper parametersHelper = SfuEngine.getInstance().getParametersHelper(param);

			ScopeItem[] scopes;
			{
				// If any selected element is a namespace, the current-file scope is left out, so
				// only project and solution are offered.
				bool nSpaceScope = false;
				SciElementEnumeration e = param.getElements();
				while(e.hasMoreElements())
				{
					SciElement element = e.nextSciElement();
					if(element.getKind() == KIND_NAMESPACE)
					{
						nSpaceScope = true;
						break;
					}
				}

				if(nSpaceScope)
				{
					scopes = new ScopeItem[] {new ScopeItem(SfuParameters.Scope.PROJECT), new ScopeItem(SfuParameters.Scope.SOLUTION)};
				}
				else
				{
					scopes = new ScopeItem[] {new ScopeItem(SfuParameters.Scope.CURRENT_FILE), new ScopeItem(SfuParameters.Scope.PROJECT), new ScopeItem(SfuParameters.Scope.SOLUTION)};
				}
			}
			foreach(ScopeItem item in scopes)
			{
				cbScope.Items.Add(item);
				// If the stored scope is not among the offered items, nothing is selected.
				// Selecting an item fires cbScope_SelectedIndexChanged, which stores the same
				// value back.
				if(item.Value.Equals(param.getScope()))
				{
					cbScope.SelectedItem = item;
				}
			}
			cbScope.Enabled = param.getScopeEnabled();

			mOptions = new System.Collections.ArrayList();
			mOptions.Add(new Option(cbUsages, new Option.GetDelegate(param.getOptionUsages), new Option.SetDelegate(param.setOptionUsages), new Option.EnabledDelegate(parametersHelper.isUsagesEnabled)));
			mOptions.Add(new Option(cbMembers, new Option.GetDelegate(param.getOptionMembers), new Option.SetDelegate(param.setOptionMembers), new Option.EnabledDelegate(parametersHelper.isMembersEnabled)));
			mOptions.Add(new Option(cbDerived, new Option.GetDelegate(param.getOptionDerived), new Option.SetDelegate(param.setOptionDerived), new Option.EnabledDelegate(parametersHelper.isDerivedEnabled)));
			mOptions.Add(new Option(cbImplementations, new Option.GetDelegate(param.getOptionImplementing), new Option.SetDelegate(param.setOptionImplementing), new Option.EnabledDelegate(parametersHelper.isImplementingEnabled)));
			mOptions.Add(new Option(cbOverriding, new Option.GetDelegate(param.getOptionOverriding), new Option.SetDelegate(param.setOptionOverriding), new Option.EnabledDelegate(parametersHelper.isOverridingEnabled)));
			mOptions.Add(new Option(cbImports, new Option.GetDelegate(param.getOptionImports), new Option.SetDelegate(param.setOptionImports), new Option.EnabledDelegate(parametersHelper.isImportsEnabled)));
			mOptions.Add(new Option(cbSkipSelf, new Option.GetDelegate(param.getOptionSkipSelf), new Option.SetDelegate(param.setOptionSkipSelf), new Option.EnabledDelegate(parametersHelper.isSkipSelfEnabled)));

			// The enabled states and the Find button are computed once before the handlers below
			// are attached.
			setEnabled();

			foreach(Option option in mOptions)
			{
				option.CheckBox.CheckedChanged += new System.EventHandler(this.cbOptions_CheckedChanged);
			}

			// Every enabled option except skip-self is pre-checked. Each change fires
			// cbOptions_CheckedChanged, so setEnabled re-runs after every box is checked and later
			// options see the updated state.
			foreach(Option option in mOptions)
			{
				CheckBox checkBox = option.CheckBox;
				if(checkBox.Enabled && checkBox != cbSkipSelf)
				{
					checkBox.Checked = true;
				}
			}
		}

		/// <summary>
		/// Releases the options.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);

			if(mOptions != null)
			{
				// mOptions is null here if set was never called.
				mOptions.Clear();
			}
		}

		/// <summary>
		/// Make the right text for the tbElements text box.
		/// </summary>
		string makeElementsLabel()
		{
			// The result is the localized prefix, then the first element in full form through
			// makeElement, then every other element by name only. For elements f(int a) and g, the
			// text is the prefix followed by "f(int a), g".
			StringBuilder builder = new StringBuilder(I18n.getInstance().loadString("sfu.label.elements"));
			bool isFirst = true;
      
			SciElementEnumeration e = mParameters.getElements();
			while(e.hasMoreElements())
			{
				if(isFirst)
				{
					SciElement element1 = e.nextSciElement();
					// Only the first element's kind picks the cbDerived caption. Other kinds keep
					// the caption from resources.
					switch(element1.getKind())
					{
						case KIND_INTERFACE:
							cbDerived.Text = I18n.getInstance().loadString("cbDerived.Text.ForInterfaces");
							break;
						case KIND_NAMESPACE:
							cbDerived.Text = I18n.getInstance().loadString("cbDerived.Text.ForNamespaces");
							break;
					}
					builder.Append(makeElement(element1));
					isFirst = false;
				}
				else
				{
					SciElement element = e.nextSciElement();
					builder.Append(", ").Append(element.getName());
				}
			}
      
			return builder.ToString();
		}


		/// <summary>
		/// Make the right string for the element.
		/// </summary>
		static string makeElement(SciElement element)
		{
			// A function gets its parameters' declaration texts in parentheses, joined by ", ".
			// With no parameters it shows "name()", and any other element shows just its name.
			StringBuilder result = new StringBuilder(element.getName());
			
			if(element is SciFunction)
			{
				SciFunction func = (SciFunction)element;
				result.Append('(');
				
				SciParameterEnumeration e = func.getParameterList().parameters();
				if(e.hasMoreElements())
				{
					result.Append(((SciElement)e.nextSciParameter()).getDeclarationText());
					while(e.hasMoreElements())
					{
						result.Append(", ").Append(((SciElement)e.nextSciParameter()).getDeclarationText());
					}
				}

				result.Append(')');
			}

			return result.ToString();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(sfuComponents != null)
				{
					sfuComponents.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SfuDialog));
			this.tbElements = new System.Windows.Forms.TextBox();
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.cbSkipSelf = new System.Windows.Forms.CheckBox();
			this.cbImports = new System.Windows.Forms.CheckBox();
			this.cbOverriding = new System.Windows.Forms.CheckBox();
			this.cbImplementations = new System.Windows.Forms.CheckBox();
			this.cbDerived = new System.Windows.Forms.CheckBox();
			this.cbMembers = new System.Windows.Forms.CheckBox();
			this.cbUsages = new System.Windows.Forms.CheckBox();
			this.cbScope = new System.Windows.Forms.ComboBox();
			this.lblScope = new System.Windows.Forms.Label();
			this.btnFind = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.grpOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbElements
			// 
			this.tbElements.AccessibleDescription = resources.GetString("tbElements.AccessibleDescription");
			this.tbElements.AccessibleName = resources.GetString("tbElements.AccessibleName");
			this.tbElements.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbElements.Anchor")));
			this.tbElements.AutoSize = ((bool)(resources.GetObject("tbElements.AutoSize")));
			this.tbElements.BackColor = System.Drawing.SystemColors.Control;
			this.tbElements.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbElements.BackgroundImage")));
			this.tbElements.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbElements.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbElements.Dock")));
			this.tbElements.Enabled = ((bool)(resources.GetObject("tbElements.Enabled")));
			this.tbElements.Font = ((System.Drawing.Font)(resources.GetObject("tbElements.Font")));
			this.tbElements.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbElements.ImeMode")));
			this.tbElements.Location = ((System.Drawing.Point)(resources.GetObject("tbElements.Location")));
			this.tbElements.MaxLength = ((int)(resources.GetObject("tbElements.MaxLength")));
			this.tbElements.Multiline = ((bool)(resources.GetObject("tbElements.Multiline")));
			this.tbElements.Name = "tbElements";
			this.tbElements.PasswordChar = ((char)(resources.GetObject("tbElements.PasswordChar")));
			this.tbElements.ReadOnly = true;
			this.tbElements.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbElements.RightToLeft")));
			this.tbElements.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbElements.ScrollBars")));
			this.tbElements.Size = ((System.Drawing.Size)(resources.GetObject("tbElements.Size")));
			this.tbElements.TabIndex = ((int)(resources.GetObject("tbElements.TabIndex")));
			this.tbElements.TabStop = false;
			this.tbElements.Text = resources.GetString("tbElements.Text");
			this.tbElements.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbElements.TextAlign")));
			this.tbElements.Visible = ((bool)(resources.GetObject("tbElements.Visible")));
			this.tbElements.WordWrap = ((bool)(resources.GetObject("tbElements.WordWrap")));
			// 
			// grpOptions
			// 
			this.grpOptions.AccessibleDescription = resources.GetString("grpOptions.AccessibleDescription");
			this.grpOptions.AccessibleName = resources.GetString("grpOptions.AccessibleName");
			this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpOptions.Anchor")));
			this.grpOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpOptions.BackgroundImage")));
			this.grpOptions.Controls.Add(this.cbSkipSelf);
			this.grpOptions.Controls.Add(this.cbImports);
			this.grpOptions.Controls.Add(this.cbOverriding);
			this.grpOptions.Controls.Add(this.cbImplementations);
			this.grpOptions.Controls.Add(this.cbDerived);
			this.grpOptions.Controls.Add(this.cbMembers);
			this.grpOptions.Controls.Add(this.cbUsages);
			this.grpOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpOptions.Dock")));
			this.grpOptions.Enabled = ((bool)(resources.GetObject("grpOptions.Enabled")));
			this.grpOptions.Font = ((System.Drawing.Font)(resources.GetObject("grpOptions.Font")));
			this.grpOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpOptions.ImeMode")));
			this.grpOptions.Location = ((System.Drawing.Point)(resources.GetObject("grpOptions.Location")));
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpOptions.RightToLeft")));
			this.grpOptions.Size = ((System.Drawing.Size)(resources.GetObject("grpOptions.Size")));
			this.grpOptions.TabIndex = ((int)(resources.GetObject("grpOptions.TabIndex")));
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = resources.GetString("grpOptions.Text");
			this.grpOptions.Visible = ((bool)(resources.GetObject("grpOptions.Visible")));
			// 
			// cbSkipSelf
			// 
			this.cbSkipSelf.AccessibleDescription = resources.GetString("cbSkipSelf.AccessibleDescription");
			this.cbSkipSelf.AccessibleName = resources.GetString("cbSkipSelf.AccessibleName");
			this.cbSkipSelf.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbSkipSelf.Anchor")));
			this.cbSkipSelf.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbSkipSelf.Appearance")));
			this.cbSkipSelf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbSkipSelf.BackgroundImage")));
			this.cbSkipSelf.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSkipSelf.CheckAlign")));
			this.cbSkipSelf.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbSkipSelf.Dock")));
			this.cbSkipSelf.Enabled = ((bool)(resources.GetObject("cbSkipSelf.Enabled")));
			this.cbSkipSelf.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbSkipSelf.FlatStyle")));
			this.cbSkipSelf.Font = ((System.Drawing.Font)(resources.GetObject("cbSkipSelf.Font")));
			this.cbSkipSelf.Image = ((System.Drawing.Image)(resources.GetObject("cbSkipSelf.Image")));
			this.cbSkipSelf.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSkipSelf.ImageAlign")));
			this.cbSkipSelf.ImageIndex = ((int)(resources.GetObject("cbSkipSelf.ImageIndex")));
			this.cbSkipSelf.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbSkipSelf.ImeMode")));
			this.cbSkipSelf.Location = ((System.Drawing.Point)(resources.GetObject("cbSkipSelf.Location")));
			this.cbSkipSelf.Name = "cbSkipSelf";
			this.cbSkipSelf.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbSkipSelf.RightToLeft")));
			this.cbSkipSelf.Size = ((System.Drawing.Size)(resources.GetObject("cbSkipSelf.Size")));
			this.cbSkipSelf.TabIndex = ((int)(resources.GetObject("cbSkipSelf.TabIndex")));
			this.cbSkipSelf.Text = resources.GetString("cbSkipSelf.Text");
			this.cbSkipSelf.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSkipSelf.TextAlign")));
			this.cbSkipSelf.Visible = ((bool)(resources.GetObject("cbSkipSelf.Visible")));
			this.cbSkipSelf.CheckedChanged += new System.EventHandler(this.cbSkipSelf_CheckedChanged);
			// 
			// cbImports
			// 
			this.cbImports.AccessibleDescription = resources.GetString("cbImports.AccessibleDescription");
			this.cbImports.AccessibleName = resources.GetString("cbImports.AccessibleName");
			this.cbImports.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbImports.Anchor")));
			this.cbImports.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbImports.Appearance")));
			this.cbImports.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbImports.BackgroundImage")));
			this.cbImports.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbImports.CheckAlign")));
			this.cbImports.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbImports.Dock")));
			this.cbImports.Enabled = ((bool)(resources.GetObject("cbImports.Enabled")));
			this.cbImports.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbImports.FlatStyle")));
			this.cbImports.Font = ((System.Drawing.Font)(resources.GetObject("cbImports.Font")));
			this.cbImports.Image = ((System.Drawing.Image)(resources.GetObject("cbImports.Image")));
			this.cbImports.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbImports.ImageAlign")));
			this.cbImports.ImageIndex = ((int)(resources.GetObject("cbImports.ImageIndex")));
			this.cbImports.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbImports.ImeMode")));
			this.cbImports.Location = ((System.Drawing.Point)(resources.GetObject("cbImports.Location")));
			this.cbImports.Name = "cbImports";
			this.cbImports.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbImports.RightToLeft")));
			this.cbImports.Size = ((System.Drawing.Size)(resources.GetObject("cbImports.Size")));
			this.cbImports.TabIndex = ((int)(resources.GetObject("cbImports.TabIndex")));
			this.cbImports.Text = resources.GetString("cbImports.Text");
			this.cbImports.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbImports.TextAlign")));
			this.cbImports.Visible = ((bool)(resources.GetObject("cbImports.Visible")));
			this.cbImports.CheckedChanged += new System.EventHandler(this.cbImports_CheckedChanged);
			// 
			// cbOverriding
			// 
			this.cbOverriding.AccessibleDescription = resources.GetString("cbOverriding.AccessibleDescription");
			this.cbOverriding.AccessibleName = resources.GetString("cbOverriding.AccessibleName");
			this.cbOverriding.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbOverriding.Anchor")));
			this.cbOverriding.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbOverriding.Appearance")));
			this.cbOverriding.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbOverriding.BackgroundImage")));
			this.cbOverriding.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbOverriding.CheckAlign")));
			this.cbOverriding.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbOverriding.Dock")));
			this.cbOverriding.Enabled = ((bool)(resources.GetObject("cbOverriding.Enabled")));
			this.cbOverriding.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbOverriding.FlatStyle")));
			this.cbOverriding.Font = ((System.Drawing.Font)(resources.GetObject("cbOverriding.Font")));
			this.cbOverriding.Image = ((System.Drawing.Image)(resources.GetObject("cbOverriding.Image")));
			this.cbOverriding.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbOverriding.ImageAlign")));
			this.cbOverriding.ImageIndex = ((int)(resources.GetObject("cbOverriding.ImageIndex")));
			this.cbOverriding.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbOverriding.ImeMode")));
			this.cbOverriding.Location = ((System.Drawing.Point)(resources.GetObject("cbOverriding.Location")));
			this.cbOverriding.Name = "cbOverriding";
			this.cbOverriding.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbOverriding.RightToLeft")));
			this.cbOverriding.Size = ((System.Drawing.Size)(resources.GetObject("cbOverriding.Size")));
			this.cbOverriding.TabIndex = ((int)(resources.GetObject("cbOverriding.TabIndex")));
			this.cbOverriding.Text = resources.GetString("cbOverriding.Text");
			this.cbOverriding.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbOverriding.TextAlign")));
			this.cbOverriding.Visible = ((bool)(resources.GetObject("cbOverriding.Visible")));
			this.cbOverriding.CheckedChanged += new System.EventHandler(this.cbOverriding_CheckedChanged);
			// 
			// cbImplementations
			// 
			this.cbImplementations.AccessibleDescription = resources.GetString("cbImplementations.AccessibleDescription");
			this.cbImplementations.AccessibleName = resources.GetString("cbImplementations.AccessibleName");
			this.cbImplementations.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbImplementations.Anchor")));
			this.cbImplementations.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbImplementations.Appearance")));
			this.cbImplementations.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbImplementations.BackgroundImage")));
			this.cbImplementations.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbImplementations.CheckAlign")));
			this.cbImplementations.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbImplementations.Dock")));
			this.cbImplementations.Enabled = ((bool)(resources.GetObject("cbImplementations.Enabled")));
			this.cbImplementations.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbImplementations.FlatStyle")));
			this.cbImplementations.Font = ((System.Drawing.Font)(resources.GetObject("cbImplementations.Font")));
			this.cbImplementations.Image = ((System.Drawing.Image)(resources.GetObject("cbImplementations.Image")));
			this.cbImplementations.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbImplementations.ImageAlign")));
			this.cbImplementations.ImageIndex = ((int)(resources.GetObject("cbImplementations.ImageIndex")));
			this.cbImplementations.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbImplementations.ImeMode")));
			this.cbImplementations.Location = ((System.Drawing.Point)(resources.GetObject("cbImplementations.Location")));
			this.cbImplementations.Name = "cbImplementations";
			this.cbImplementations.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbImplementations.RightToLeft")));
			this.cbImplementations.Size = ((System.Drawing.Size)(resources.GetObject("cbImplementations.Size")));
			this.cbImplementations.TabIndex = ((int)(resources.GetObject("cbImplementations.TabIndex")));
			this.cbImplementations.Text = resources.GetString("cbImplementations.Text");
			this.cbImplementations.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbImplementations.TextAlign")));
			this.cbImplementations.Visible = ((bool)(resources.GetObject("cbImplementations.Visible")));
			this.cbImplementations.CheckedChanged += new System.EventHandler(this.cbImplementations_CheckedChanged);
			// 
			// cbDerived
			// 
			this.cbDerived.AccessibleDescription = resources.GetString("cbDerived.AccessibleDescription");
			this.cbDerived.AccessibleName = resources.GetString("cbDerived.AccessibleName");
			this.cbDerived.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbDerived.Anchor")));
			this.cbDerived.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbDerived.Appearance")));
			this.cbDerived.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbDerived.BackgroundImage")));
			this.cbDerived.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbDerived.CheckAlign")));
			this.cbDerived.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbDerived.Dock")));
			this.cbDerived.Enabled = ((bool)(resources.GetObject("cbDerived.Enabled")));
			this.cbDerived.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbDerived.FlatStyle")));
			this.cbDerived.Font = ((System.Drawing.Font)(resources.GetObject("cbDerived.Font")));
			this.cbDerived.Image = ((System.Drawing.Image)(resources.GetObject("cbDerived.Image")));
			this.cbDerived.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbDerived.ImageAlign")));
			this.cbDerived.ImageIndex = ((int)(resources.GetObject("cbDerived.ImageIndex")));
			this.cbDerived.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbDerived.ImeMode")));
			this.cbDerived.Location = ((System.Drawing.Point)(resources.GetObject("cbDerived.Location")));
			this.cbDerived.Name = "cbDerived";
			this.cbDerived.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbDerived.RightToLeft")));
			this.cbDerived.Size = ((System.Drawing.Size)(resources.GetObject("cbDerived.Size")));
			this.cbDerived.TabIndex = ((int)(resources.GetObject("cbDerived.TabIndex")));
			this.cbDerived.Text = resources.GetString("cbDerived.Text");
			this.cbDerived.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbDerived.TextAlign")));
			this.cbDerived.Visible = ((bool)(resources.GetObject("cbDerived.Visible")));
			this.cbDerived.CheckedChanged += new System.EventHandler(this.cbDerived_CheckedChanged);
			// 
			// cbMembers
			// 
			this.cbMembers.AccessibleDescription = resources.GetString("cbMembers.AccessibleDescription");
			this.cbMembers.AccessibleName = resources.GetString("cbMembers.AccessibleName");
			this.cbMembers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbMembers.Anchor")));
			this.cbMembers.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbMembers.Appearance")));
			this.cbMembers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbMembers.BackgroundImage")));
			this.cbMembers.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMembers.CheckAlign")));
			this.cbMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbMembers.Dock")));
			this.cbMembers.Enabled = ((bool)(resources.GetObject("cbMembers.Enabled")));
			this.cbMembers.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbMembers.FlatStyle")));
			this.cbMembers.Font = ((System.Drawing.Font)(resources.GetObject("cbMembers.Font")));
			this.cbMembers.Image = ((System.Drawing.Image)(resources.GetObject("cbMembers.Image")));
			this.cbMembers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMembers.ImageAlign")));
			this.cbMembers.ImageIndex = ((int)(resources.GetObject("cbMembers.ImageIndex")));
			this.cbMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbMembers.ImeMode")));
			this.cbMembers.Location = ((System.Drawing.Point)(resources.GetObject("cbMembers.Location")));
			this.cbMembers.Name = "cbMembers";
			this.cbMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbMembers.RightToLeft")));
			this.cbMembers.Size = ((System.Drawing.Size)(resources.GetObject("cbMembers.Size")));
			this.cbMembers.TabIndex = ((int)(resources.GetObject("cbMembers.TabIndex")));
			this.cbMembers.Text = resources.GetString("cbMembers.Text");
			this.cbMembers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMembers.TextAlign")));
			this.cbMembers.Visible = ((bool)(resources.GetObject("cbMembers.Visible")));
			this.cbMembers.CheckedChanged += new System.EventHandler(this.cbMembers_CheckedChanged);
			// 
			// cbUsages
			// 
			this.cbUsages.AccessibleDescription = resources.GetString("cbUsages.AccessibleDescription");
			this.cbUsages.AccessibleName = resources.GetString("cbUsages.AccessibleName");
			this.cbUsages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbUsages.Anchor")));
			this.cbUsages.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbUsages.Appearance")));
			this.cbUsages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbUsages.BackgroundImage")));
			this.cbUsages.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUsages.CheckAlign")));
			this.cbUsages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbUsages.Dock")));
			this.cbUsages.Enabled = ((bool)(resources.GetObject("cbUsages.Enabled")));
			this.cbUsages.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbUsages.FlatStyle")));
			this.cbUsages.Font = ((System.Drawing.Font)(resources.GetObject("cbUsages.Font")));
			this.cbUsages.Image = ((System.Drawing.Image)(resources.GetObject("cbUsages.Image")));
			this.cbUsages.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUsages.ImageAlign")));
			this.cbUsages.ImageIndex = ((int)(resources.GetObject("cbUsages.ImageIndex")));
			this.cbUsages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbUsages.ImeMode")));
			this.cbUsages.Location = ((System.Drawing.Point)(resources.GetObject("cbUsages.Location")));
			this.cbUsages.Name = "cbUsages";
			this.cbUsages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbUsages.RightToLeft")));
			this.cbUsages.Size = ((System.Drawing.Size)(resources.GetObject("cbUsages.Size")));
			this.cbUsages.TabIndex = ((int)(resources.GetObject("cbUsages.TabIndex")));
			this.cbUsages.Text = resources.GetString("cbUsages.Text");
			this.cbUsages.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUsages.TextAlign")));
			this.cbUsages.Visible = ((bool)(resources.GetObject("cbUsages.Visible")));
			// 
			// cbScope
			// 
			this.cbScope.AccessibleDescription = resources.GetString("cbScope.AccessibleDescription");
			this.cbScope.AccessibleName = resources.GetString("cbScope.AccessibleName");
			this.cbScope.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbScope.Anchor")));
			this.cbScope.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbScope.BackgroundImage")));
			this.cbScope.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbScope.Dock")));
			this.cbScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbScope.Enabled = ((bool)(resources.GetObject("cbScope.Enabled")));
			this.cbScope.Font = ((System.Drawing.Font)(resources.GetObject("cbScope.Font")));
			this.cbScope.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbScope.ImeMode")));
			this.cbScope.IntegralHeight = ((bool)(resources.GetObject("cbScope.IntegralHeight")));
			this.cbScope.ItemHeight = ((int)(resources.GetObject("cbScope.ItemHeight")));
			this.cbScope.Location = ((System.Drawing.Point)(resources.GetObject("cbScope.Location")));
			this.cbScope.MaxDropDownItems = ((int)(resources.GetObject("cbScope.MaxDropDownItems")));
			this.cbScope.MaxLength = ((int)(resources.GetObject("cbScope.MaxLength")));
			this.cbScope.Name = "cbScope";
			this.cbScope.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbScope.RightToLeft")));
			this.cbScope.Size = ((System.Drawing.Size)(resources.GetObject("cbScope.Size")));
			this.cbScope.TabIndex = ((int)(resources.GetObject("cbScope.TabIndex")));
			this.cbScope.Text = resources.GetString("cbScope.Text");
			this.cbScope.Visible = ((bool)(resources.GetObject("cbScope.Visible")));
			this.cbScope.SelectedIndexChanged += new System.EventHandler(this.cbScope_SelectedIndexChanged);
			// 
			// lblScope
			// 
			this.lblScope.AccessibleDescription = resources.GetString("lblScope.AccessibleDescription");
			this.lblScope.AccessibleName = resources.GetString("lblScope.AccessibleName");
			this.lblScope.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblScope.Anchor")));
			this.lblScope.AutoSize = ((bool)(resources.GetObject("lblScope.AutoSize")));
			this.lblScope.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblScope.Dock")));
			this.lblScope.Enabled = ((bool)(resources.GetObject("lblScope.Enabled")));
			this.lblScope.Font = ((System.Drawing.Font)(resources.GetObject("lblScope.Font")));
			this.lblScope.Image = ((System.Drawing.Image)(resources.GetObject("lblScope.Image")));
			this.lblScope.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblScope.ImageAlign")));
			this.lblScope.ImageIndex = ((int)(resources.GetObject("lblScope.ImageIndex")));
			this.lblScope.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblScope.ImeMode")));
			this.lblScope.Location = ((System.Drawing.Point)(resources.GetObject("lblScope.Location")));
			this.lblScope.Name = "lblScope";
			this.lblScope.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblScope.RightToLeft")));
			this.lblScope.Size = ((System.Drawing.Size)(resources.GetObject("lblScope.Size")));
			this.lblScope.TabIndex = ((int)(resources.GetObject("lblScope.TabIndex")));
			this.lblScope.Text = resources.GetString("lblScope.Text");
			this.lblScope.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblScope.TextAlign")));
			this.lblScope.Visible = ((bool)(resources.GetObject("lblScope.Visible")));
			this.lblScope.Click += new System.EventHandler(this.lblScope_Click);
			// 
			// btnFind
			// 
			this.btnFind.AccessibleDescription = resources.GetString("btnFind.AccessibleDescription");
			this.btnFind.AccessibleName = resources.GetString("btnFind.AccessibleName");
			this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnFind.Anchor")));
			this.btnFind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFind.BackgroundImage")));
			this.btnFind.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnFind.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnFind.Dock")));
			this.btnFind.Enabled = ((bool)(resources.GetObject("btnFind.Enabled")));
			this.btnFind.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnFind.FlatStyle")));
			this.btnFind.Font = ((System.Drawing.Font)(resources.GetObject("btnFind.Font")));
			this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
			this.btnFind.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFind.ImageAlign")));
			this.btnFind.ImageIndex = ((int)(resources.GetObject("btnFind.ImageIndex")));
			this.btnFind.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnFind.ImeMode")));
			this.btnFind.Location = ((System.Drawing.Point)(resources.GetObject("btnFind.Location")));
			this.btnFind.Name = "btnFind";
			this.btnFind.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnFind.RightToLeft")));
			this.btnFind.Size = ((System.Drawing.Size)(resources.GetObject("btnFind.Size")));
			this.btnFind.TabIndex = ((int)(resources.GetObject("btnFind.TabIndex")));
			this.btnFind.Text = resources.GetString("btnFind.Text");
			this.btnFind.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFind.TextAlign")));
			this.btnFind.Visible = ((bool)(resources.GetObject("btnFind.Visible")));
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
			// btnHelp
			// 
			this.btnHelp.AccessibleDescription = resources.GetString("btnHelp.AccessibleDescription");
			this.btnHelp.AccessibleName = resources.GetString("btnHelp.AccessibleName");
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnHelp.Anchor")));
			this.btnHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.BackgroundImage")));
			this.btnHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnHelp.Dock")));
			this.btnHelp.Enabled = ((bool)(resources.GetObject("btnHelp.Enabled")));
			this.btnHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnHelp.FlatStyle")));
			this.btnHelp.Font = ((System.Drawing.Font)(resources.GetObject("btnHelp.Font")));
			this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
			this.btnHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.ImageAlign")));
			this.btnHelp.ImageIndex = ((int)(resources.GetObject("btnHelp.ImageIndex")));
			this.btnHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnHelp.ImeMode")));
			this.btnHelp.Location = ((System.Drawing.Point)(resources.GetObject("btnHelp.Location")));
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnHelp.RightToLeft")));
			this.btnHelp.Size = ((System.Drawing.Size)(resources.GetObject("btnHelp.Size")));
			this.btnHelp.TabIndex = ((int)(resources.GetObject("btnHelp.TabIndex")));
			this.btnHelp.Text = resources.GetString("btnHelp.Text");
			this.btnHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.TextAlign")));
			this.btnHelp.Visible = ((bool)(resources.GetObject("btnHelp.Visible")));
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// SfuDialog
			// 
			this.AcceptButton = this.btnFind;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.cbScope);
			this.Controls.Add(this.grpOptions);
			this.Controls.Add(this.tbElements);
			this.Controls.Add(this.lblScope);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SfuDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.SfuDialog_Load);
			this.grpOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// SelectedItem is null when nothing is selected, and in that case the parameters are left
		/// unchanged.
		/// </summary>
		private void cbScope_SelectedIndexChanged(object sender, EventArgs e)
		{
			ScopeItem item = cbScope.SelectedItem as ScopeItem;
			if(item != null)
			{
				mParameters.setScope(item.Value);
			}
		}

		private void cbOptions_CheckedChanged(object sender, System.EventArgs e)
		{
			setEnabled();
		}

		/// <summary>
		/// The loop does not stop at the first checked box, so CheckEnabled runs on every option.
		/// Find is enabled only if at least one box ends up checked.
		/// </summary>
		void setEnabled()
		{
			bool isEnabled = false;

			foreach(Option option in mOptions)
			{
				option.CheckEnabled();
				isEnabled |= option.CheckBox.Checked;
			}

			btnFind.Enabled = isEnabled;
		}

		void onHelp()
		{
			// The service is resolved on each request and asked to show the topic for this
			// dialog's help keyword.
			IIdeService ideService = ServiceProvider.Instance.GetService (typeof(IIdeService)) as IIdeService;
			ideService.ShowHelpTopicFromKeyword("Help.Topic.SearchForUsagesDialog");
		}

		/// <summary>
		/// Handle help requests made from the OS or forms.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// F1 and other help requests reach the same topic as the Help button.
			base.OnHelpRequested (hevent);
			onHelp();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			onHelp();
		}

		private void lblScope_Click(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// These handlers are wired in InitializeComponent but do nothing. Option changes are
		/// handled through cbOptions_CheckedChanged, which set attaches.
		/// </summary>
		private void cbSkipSelf_CheckedChanged(object sender, EventArgs e)
		{
		
		}

		private void cbImports_CheckedChanged(object sender, EventArgs e)
		{
		
		}

		private void cbOverriding_CheckedChanged(object sender, EventArgs e)
		{
		
		}

		private void cbImplementations_CheckedChanged(object sender, EventArgs e)
		{
		
		}

		private void cbDerived_CheckedChanged(object sender, EventArgs e)
		{
		
		}

		private void cbMembers_CheckedChanged(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Nothing happens on Load, so all setup is done by the constructor and set.
		/// </summary>
		private void SfuDialog_Load(object sender, EventArgs e)
		{
			
		}
	}
}
