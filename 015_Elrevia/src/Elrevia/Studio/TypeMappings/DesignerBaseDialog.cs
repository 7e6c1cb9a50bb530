using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Elrevia.Studio.TypeMappings
{
    public class DesignerBaseDialog : Form
    {
        private IServiceProvider serviceProvider;
        private IUIService uiService;
        private string helpKeyword;

        // Need parameterless ctor to support Form designer.
        public DesignerBaseDialog()
        {
            InitializeComponent();
        }

        public DesignerBaseDialog(IServiceProvider serviceProvider)
        {
            if (serviceProvider == null)
            {
                throw new ArgumentNullException("serviceProvider");
            }

            this.serviceProvider = serviceProvider;

            // Allow the user to handle the F1 key themselves.
            this.KeyPreview = true;

            this.MaximizeBox = false;       // don't allow user to maximize or
            this.MinimizeBox = false;       // minimize the dialogs.
            this.ShowInTaskbar = false;     // don't show in task bar.

            this.HelpRequested += new HelpEventHandler(OnHelpRequested);
        }

        #region " Component Designer generated code "

        /// <summary>
        /// Required method for Designer support. Do not edit
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(288, 262);
            this.Name = "DesignerBaseDialog";
        }

        #endregion

        protected override object GetService(Type serviceType)
        {
            return ServiceProvider.GetService(serviceType);
        }

        void OnHelpRequested(object sender, HelpEventArgs e)
        {
            if (!e.Handled)
            {
                this.ShowHelp();
                e.Handled = true;
            }
        }

        protected void ShowError(string errorMessage)
        {
            DesignerUtil.ShowError(serviceProvider, errorMessage);
        }

        protected void ShowErrorRes(string resourceName, params object[] args)
        {
            DesignerUtil.ShowErrorRes(serviceProvider, resourceName, args);
        }

        protected void ShowWarning(string warningMessage)
        {
            DesignerUtil.ShowWarning(serviceProvider, warningMessage);
        }

        protected void ShowWarningRes(string resourceName, params object[] args)
        {
            DesignerUtil.ShowWarningRes(serviceProvider, resourceName, args);
        }

        protected void SetFontStyles()
        {
            DesignerUtil.SetFontStyles(this);
        }

        public new DialogResult ShowDialog()
        {
            if (this.FormBorderStyle == FormBorderStyle.FixedDialog)
            {
                //Disable the icon on dialogs without min and max buttons. The standard .NET Frameworks
                //doesn't displayt the system menu on a dialog unless:
                //1. There is no icon on the form.
                //2. And the dialog is not disabled.
                this.Icon = null;
            }

            if (this.uiService == null)
            {
                this.uiService = (IUIService)GetService(typeof(IUIService));
            }

            if (this.uiService != null)
            {
                return uiService.ShowDialog(this);
            }

            return base.ShowDialog();
        }

        protected void ShowHelp()
        {
            if (this.HelpService != null)
            {
                this.HelpService.ShowHelpFromKeyword(helpKeyword);
            }
        }

        protected DialogResult ShowMessage(string message)
        {
            return DesignerUtil.ShowMessage(serviceProvider, message, RM.GetString("MSG_DefaultCaption"), MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        protected DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return DesignerUtil.ShowMessage(serviceProvider, message, caption, buttons, icon);
        }

        protected DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return DesignerUtil.ShowMessage(serviceProvider, message, caption, buttons, icon, defaultButton);
        }

        protected System.ComponentModel.Design.IDesignerHost CurrentDesignerHost
        {
            get
            {
                return this.ServiceProvider.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;
            }
        }

        protected IServiceProvider ServiceProvider
        {
            get
            {
                return serviceProvider;
            }
            set
            {
                serviceProvider = value;
            }
        }

        protected System.ComponentModel.Design.IHelpService HelpService
        {
            get
            {
                return ServiceProvider.GetService(typeof(System.ComponentModel.Design.IHelpService)) as System.ComponentModel.Design.IHelpService;
            }
        }

        protected string HelpKeyword
        {
            get
            {
                return helpKeyword;
            }
            set
            {
                helpKeyword = value;
            }
        }
    }
}
