namespace Elrevia.Studio.Refactoring
{
    public class BaseRenameRefactoringForm : System.Windows.Forms.Form
    {
        public BaseRenameRefactoringForm()
        {
            InitializeComponent();
            LoadState();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseRenameRefactoringForm));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.labelScope = new System.Windows.Forms.Label();
			this.textBoxScope = new System.Windows.Forms.TextBox();
			this.labelOldName = new System.Windows.Forms.Label();
			this.labelNewName = new System.Windows.Forms.Label();
			this.textBoxOldName = new System.Windows.Forms.TextBox();
			this.textBoxNewName = new System.Windows.Forms.TextBox();
			this.checkBoxViewRefs = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleDescription = resources.GetString("buttonOk.AccessibleDescription");
			this.buttonOk.AccessibleName = resources.GetString("buttonOk.AccessibleName");
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOk.Anchor")));
			this.buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.BackgroundImage")));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOk.Dock")));
			this.buttonOk.Enabled = ((bool)(resources.GetObject("buttonOk.Enabled")));
			this.buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOk.FlatStyle")));
			this.buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("buttonOk.Font")));
			this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
			this.buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.ImageAlign")));
			this.buttonOk.ImageIndex = ((int)(resources.GetObject("buttonOk.ImageIndex")));
			this.buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOk.ImeMode")));
			this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOk.RightToLeft")));
			this.buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("buttonOk.Size")));
			this.buttonOk.TabIndex = ((int)(resources.GetObject("buttonOk.TabIndex")));
			this.buttonOk.Text = resources.GetString("buttonOk.Text");
			this.buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.TextAlign")));
			this.buttonOk.Visible = ((bool)(resources.GetObject("buttonOk.Visible")));
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			this.buttonCancel.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.AccessibleDescription = resources.GetString("buttonHelp.AccessibleDescription");
			this.buttonHelp.AccessibleName = resources.GetString("buttonHelp.AccessibleName");
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonHelp.Anchor")));
			this.buttonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHelp.BackgroundImage")));
			this.buttonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonHelp.Dock")));
			this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
			this.buttonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonHelp.FlatStyle")));
			this.buttonHelp.Font = ((System.Drawing.Font)(resources.GetObject("buttonHelp.Font")));
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.ImageAlign")));
			this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
			this.buttonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonHelp.ImeMode")));
			this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonHelp.RightToLeft")));
			this.buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject("buttonHelp.Size")));
			this.buttonHelp.TabIndex = ((int)(resources.GetObject("buttonHelp.TabIndex")));
			this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
			this.buttonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.TextAlign")));
			this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// labelScope
			// 
			this.labelScope.AccessibleDescription = resources.GetString("labelScope.AccessibleDescription");
			this.labelScope.AccessibleName = resources.GetString("labelScope.AccessibleName");
			this.labelScope.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelScope.Anchor")));
			this.labelScope.AutoSize = ((bool)(resources.GetObject("labelScope.AutoSize")));
			this.labelScope.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelScope.Dock")));
			this.labelScope.Enabled = ((bool)(resources.GetObject("labelScope.Enabled")));
			this.labelScope.Font = ((System.Drawing.Font)(resources.GetObject("labelScope.Font")));
			this.labelScope.Image = ((System.Drawing.Image)(resources.GetObject("labelScope.Image")));
			this.labelScope.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelScope.ImageAlign")));
			this.labelScope.ImageIndex = ((int)(resources.GetObject("labelScope.ImageIndex")));
			this.labelScope.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelScope.ImeMode")));
			this.labelScope.Location = ((System.Drawing.Point)(resources.GetObject("labelScope.Location")));
			this.labelScope.Name = "labelScope";
			this.labelScope.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelScope.RightToLeft")));
			this.labelScope.Size = ((System.Drawing.Size)(resources.GetObject("labelScope.Size")));
			this.labelScope.TabIndex = ((int)(resources.GetObject("labelScope.TabIndex")));
			this.labelScope.Text = resources.GetString("labelScope.Text");
			this.labelScope.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelScope.TextAlign")));
			this.labelScope.Visible = ((bool)(resources.GetObject("labelScope.Visible")));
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
			this.textBoxScope.Font = ((System.Drawing.Font)(resources.GetObject("textBoxScope.Font")));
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
			this.textBoxScope.Text = resources.GetString("textBoxScope.Text");
			this.textBoxScope.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxScope.TextAlign")));
			this.textBoxScope.Visible = ((bool)(resources.GetObject("textBoxScope.Visible")));
			this.textBoxScope.WordWrap = ((bool)(resources.GetObject("textBoxScope.WordWrap")));
			// 
			// labelOldName
			// 
			this.labelOldName.AccessibleDescription = resources.GetString("labelOldName.AccessibleDescription");
			this.labelOldName.AccessibleName = resources.GetString("labelOldName.AccessibleName");
			this.labelOldName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelOldName.Anchor")));
			this.labelOldName.AutoSize = ((bool)(resources.GetObject("labelOldName.AutoSize")));
			this.labelOldName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelOldName.Dock")));
			this.labelOldName.Enabled = ((bool)(resources.GetObject("labelOldName.Enabled")));
			this.labelOldName.Font = ((System.Drawing.Font)(resources.GetObject("labelOldName.Font")));
			this.labelOldName.Image = ((System.Drawing.Image)(resources.GetObject("labelOldName.Image")));
			this.labelOldName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelOldName.ImageAlign")));
			this.labelOldName.ImageIndex = ((int)(resources.GetObject("labelOldName.ImageIndex")));
			this.labelOldName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelOldName.ImeMode")));
			this.labelOldName.Location = ((System.Drawing.Point)(resources.GetObject("labelOldName.Location")));
			this.labelOldName.Name = "labelOldName";
			this.labelOldName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelOldName.RightToLeft")));
			this.labelOldName.Size = ((System.Drawing.Size)(resources.GetObject("labelOldName.Size")));
			this.labelOldName.TabIndex = ((int)(resources.GetObject("labelOldName.TabIndex")));
			this.labelOldName.Text = resources.GetString("labelOldName.Text");
			this.labelOldName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelOldName.TextAlign")));
			this.labelOldName.Visible = ((bool)(resources.GetObject("labelOldName.Visible")));
			// 
			// labelNewName
			// 
			this.labelNewName.AccessibleDescription = resources.GetString("labelNewName.AccessibleDescription");
			this.labelNewName.AccessibleName = resources.GetString("labelNewName.AccessibleName");
			this.labelNewName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNewName.Anchor")));
			this.labelNewName.AutoSize = ((bool)(resources.GetObject("labelNewName.AutoSize")));
			this.labelNewName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNewName.Dock")));
			this.labelNewName.Enabled = ((bool)(resources.GetObject("labelNewName.Enabled")));
			this.labelNewName.Font = ((System.Drawing.Font)(resources.GetObject("labelNewName.Font")));
			this.labelNewName.Image = ((System.Drawing.Image)(resources.GetObject("labelNewName.Image")));
			this.labelNewName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNewName.ImageAlign")));
			this.labelNewName.ImageIndex = ((int)(resources.GetObject("labelNewName.ImageIndex")));
			this.labelNewName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNewName.ImeMode")));
			this.labelNewName.Location = ((System.Drawing.Point)(resources.GetObject("labelNewName.Location")));
			this.labelNewName.Name = "labelNewName";
			this.labelNewName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNewName.RightToLeft")));
			this.labelNewName.Size = ((System.Drawing.Size)(resources.GetObject("labelNewName.Size")));
			this.labelNewName.TabIndex = ((int)(resources.GetObject("labelNewName.TabIndex")));
			this.labelNewName.Text = resources.GetString("labelNewName.Text");
			this.labelNewName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNewName.TextAlign")));
			this.labelNewName.Visible = ((bool)(resources.GetObject("labelNewName.Visible")));
			// 
			// textBoxOldName
			// 
			this.textBoxOldName.AccessibleDescription = resources.GetString("textBoxOldName.AccessibleDescription");
			this.textBoxOldName.AccessibleName = resources.GetString("textBoxOldName.AccessibleName");
			this.textBoxOldName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxOldName.Anchor")));
			this.textBoxOldName.AutoSize = ((bool)(resources.GetObject("textBoxOldName.AutoSize")));
			this.textBoxOldName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxOldName.BackgroundImage")));
			this.textBoxOldName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxOldName.Dock")));
			this.textBoxOldName.Enabled = ((bool)(resources.GetObject("textBoxOldName.Enabled")));
			this.textBoxOldName.Font = ((System.Drawing.Font)(resources.GetObject("textBoxOldName.Font")));
			this.textBoxOldName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxOldName.ImeMode")));
			this.textBoxOldName.Location = ((System.Drawing.Point)(resources.GetObject("textBoxOldName.Location")));
			this.textBoxOldName.MaxLength = ((int)(resources.GetObject("textBoxOldName.MaxLength")));
			this.textBoxOldName.Multiline = ((bool)(resources.GetObject("textBoxOldName.Multiline")));
			this.textBoxOldName.Name = "textBoxOldName";
			this.textBoxOldName.PasswordChar = ((char)(resources.GetObject("textBoxOldName.PasswordChar")));
			this.textBoxOldName.ReadOnly = true;
			this.textBoxOldName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxOldName.RightToLeft")));
			this.textBoxOldName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxOldName.ScrollBars")));
			this.textBoxOldName.Size = ((System.Drawing.Size)(resources.GetObject("textBoxOldName.Size")));
			this.textBoxOldName.TabIndex = ((int)(resources.GetObject("textBoxOldName.TabIndex")));
			this.textBoxOldName.Text = resources.GetString("textBoxOldName.Text");
			this.textBoxOldName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxOldName.TextAlign")));
			this.textBoxOldName.Visible = ((bool)(resources.GetObject("textBoxOldName.Visible")));
			this.textBoxOldName.WordWrap = ((bool)(resources.GetObject("textBoxOldName.WordWrap")));
			// 
			// textBoxNewName
			// 
			this.textBoxNewName.AccessibleDescription = resources.GetString("textBoxNewName.AccessibleDescription");
			this.textBoxNewName.AccessibleName = resources.GetString("textBoxNewName.AccessibleName");
			this.textBoxNewName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxNewName.Anchor")));
			this.textBoxNewName.AutoSize = ((bool)(resources.GetObject("textBoxNewName.AutoSize")));
			this.textBoxNewName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxNewName.BackgroundImage")));
			this.textBoxNewName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxNewName.Dock")));
			this.textBoxNewName.Enabled = ((bool)(resources.GetObject("textBoxNewName.Enabled")));
			this.textBoxNewName.Font = ((System.Drawing.Font)(resources.GetObject("textBoxNewName.Font")));
			this.textBoxNewName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxNewName.ImeMode")));
			this.textBoxNewName.Location = ((System.Drawing.Point)(resources.GetObject("textBoxNewName.Location")));
			this.textBoxNewName.MaxLength = ((int)(resources.GetObject("textBoxNewName.MaxLength")));
			this.textBoxNewName.Multiline = ((bool)(resources.GetObject("textBoxNewName.Multiline")));
			this.textBoxNewName.Name = "textBoxNewName";
			this.textBoxNewName.PasswordChar = ((char)(resources.GetObject("textBoxNewName.PasswordChar")));
			this.textBoxNewName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxNewName.RightToLeft")));
			this.textBoxNewName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxNewName.ScrollBars")));
			this.textBoxNewName.Size = ((System.Drawing.Size)(resources.GetObject("textBoxNewName.Size")));
			this.textBoxNewName.TabIndex = ((int)(resources.GetObject("textBoxNewName.TabIndex")));
			this.textBoxNewName.Text = resources.GetString("textBoxNewName.Text");
			this.textBoxNewName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxNewName.TextAlign")));
			this.textBoxNewName.Visible = ((bool)(resources.GetObject("textBoxNewName.Visible")));
			this.textBoxNewName.WordWrap = ((bool)(resources.GetObject("textBoxNewName.WordWrap")));
			// 
			// checkBoxViewRefs
			// 
			this.checkBoxViewRefs.AccessibleDescription = resources.GetString("checkBoxViewRefs.AccessibleDescription");
			this.checkBoxViewRefs.AccessibleName = resources.GetString("checkBoxViewRefs.AccessibleName");
			this.checkBoxViewRefs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxViewRefs.Anchor")));
			this.checkBoxViewRefs.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxViewRefs.Appearance")));
			this.checkBoxViewRefs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxViewRefs.BackgroundImage")));
			this.checkBoxViewRefs.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxViewRefs.CheckAlign")));
			this.checkBoxViewRefs.Checked = true;
			this.checkBoxViewRefs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxViewRefs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxViewRefs.Dock")));
			this.checkBoxViewRefs.Enabled = ((bool)(resources.GetObject("checkBoxViewRefs.Enabled")));
			this.checkBoxViewRefs.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxViewRefs.FlatStyle")));
			this.checkBoxViewRefs.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxViewRefs.Font")));
			this.checkBoxViewRefs.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxViewRefs.Image")));
			this.checkBoxViewRefs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxViewRefs.ImageAlign")));
			this.checkBoxViewRefs.ImageIndex = ((int)(resources.GetObject("checkBoxViewRefs.ImageIndex")));
			this.checkBoxViewRefs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxViewRefs.ImeMode")));
			this.checkBoxViewRefs.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxViewRefs.Location")));
			this.checkBoxViewRefs.Name = "checkBoxViewRefs";
			this.checkBoxViewRefs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxViewRefs.RightToLeft")));
			this.checkBoxViewRefs.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxViewRefs.Size")));
			this.checkBoxViewRefs.TabIndex = ((int)(resources.GetObject("checkBoxViewRefs.TabIndex")));
			this.checkBoxViewRefs.Text = resources.GetString("checkBoxViewRefs.Text");
			this.checkBoxViewRefs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxViewRefs.TextAlign")));
			this.checkBoxViewRefs.Visible = ((bool)(resources.GetObject("checkBoxViewRefs.Visible")));
			// 
			// BaseRenameRefactoringForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.checkBoxViewRefs);
			this.Controls.Add(this.labelNewName);
			this.Controls.Add(this.labelOldName);
			this.Controls.Add(this.textBoxScope);
			this.Controls.Add(this.textBoxOldName);
			this.Controls.Add(this.textBoxNewName);
			this.Controls.Add(this.labelScope);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "BaseRenameRefactoringForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseRenameRefactoringForm_HelpRequested);
			this.Closed += new System.EventHandler(this.BaseRenameRefactoringForm_Closed);
			this.Activated += new System.EventHandler(this.BaseRenameRefactoringForm_Activated);
			this.ResumeLayout(false);

		}		
		#endregion

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();					
		}

		private bool first = true;
		private void BaseRenameRefactoringForm_Activated(object sender, System.EventArgs e)
		{
			if (this.first) 
			{
				textBoxNewName.Focus();
				first = false;
			}
		}

		private void BaseRenameRefactoringForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{

		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{

		}

		private void BaseRenameRefactoringForm_Closed(object sender, System.EventArgs e)
		{
			SaveState();
		}

		private void LoadState()
		{
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService.BaseRegistryKey + @"\RenameRefactoringForm");
			if (key != null) 
			{
				try 
				{
					checkBoxViewRefs.Checked = ((string)key.GetValue("ViewRefsChecked", "true")) == "true";
				} 
				finally 
				{
					key.Close();
				}
			}
		}

		private void SaveState()
		{
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService.BaseRegistryKey + @"\RenameRefactoringForm");
			try 
			{
				if (checkBoxViewRefs.Checked)
					key.SetValue("ViewRefsChecked", "true");
				else
					key.SetValue("ViewRefsChecked", "false");
			}
			finally 
			{
				key.Close();
			}
		}

		protected System.Windows.Forms.Button buttonOk;
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonHelp;
		protected System.Windows.Forms.Label labelScope;
		protected System.Windows.Forms.TextBox textBoxScope;
		protected System.Windows.Forms.Label labelOldName;
		protected System.Windows.Forms.Label labelNewName;
		protected System.Windows.Forms.TextBox textBoxOldName;
		protected System.Windows.Forms.TextBox textBoxNewName;
		protected System.Windows.Forms.CheckBox checkBoxViewRefs;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	}
}
