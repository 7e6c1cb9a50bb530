/*
 * Dialog that lets the user either create a new connection or pick one of the BdpConnection
 * components already in the designer host's container. The constructor taking a host fills the
 * combo box with the components' site names. The two radio buttons share one click handler that
 * enables the combo box only for the use-existing choice, and Connection reports the chosen name
 * once the dialog closes.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;
using ZaldeTix.Design;
using ZaldeTix.Provider;

namespace ZaldeTix.Explorer
{
    public class BDPConfigForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        private Label label1;
        private GroupBox groupBox1;
        private Button btnOK;
        private Button btnCancel;
        private RadioButton rbCreateNew;
        private RadioButton rbUseExisting;
        private ComboBox cmbConnections;

        public BDPConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds only BdpConnection components; unsited ones get a resource-provided placeholder
        /// name.
        /// </summary>
        public BDPConfigForm(IDesignerHost host) : this()
        {
            foreach (System.ComponentModel.IComponent c in host.Container.Components)
            {
                if (c is BdpConnection)
                {
                    cmbConnections.Items.Add(UniqueName(c));
                }
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDPConfigForm));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbConnections = new System.Windows.Forms.ComboBox();
            this.rbUseExisting = new System.Windows.Forms.RadioButton();
            this.rbCreateNew = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.UseCompatibleTextRendering = true;
            this.groupBox1.Controls.Add(this.cmbConnections);
            this.groupBox1.Controls.Add(this.rbUseExisting);
            this.groupBox1.Controls.Add(this.rbCreateNew);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.groupBox1.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cmbConnections, "cmbConnections");
            this.cmbConnections.Name = "cmbConnections";
            resources.ApplyResources(this.rbUseExisting, "rbUseExisting");
            this.rbUseExisting.Name = "rbUseExisting";
            this.rbUseExisting.UseCompatibleTextRendering = true;
            this.rbUseExisting.Click += new System.EventHandler(this.ChangeUseExisting);
            this.rbCreateNew.Checked = true;
            resources.ApplyResources(this.rbCreateNew, "rbCreateNew");
            this.rbCreateNew.Name = "rbCreateNew";
            this.rbCreateNew.TabStop = true;
            this.rbCreateNew.UseCompatibleTextRendering = true;
            this.rbCreateNew.Click += new System.EventHandler(this.ChangeUseExisting);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseCompatibleTextRendering = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BDPConfigForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Shared by both radio buttons; the sender decides the enabled state. Selecting the first
        /// item on enable keeps Connection from returning null when entries exist.
        /// </summary>
        void ChangeUseExisting(object sender, System.EventArgs e)
        {
            cmbConnections.Enabled = (sender == rbUseExisting);
            if (cmbConnections.Enabled && cmbConnections.Items.Count > 0)
            {
                cmbConnections.SelectedIndex = 0;
            }
        }
        private string UniqueName(IComponent o)
        {
            if (o.Site != null)
            {
                return o.Site.Name;
            }
            else
            {
                return DataExplorerResources.GetString("Explorer.UnknownName");
            }
        }

        /// <summary>
        /// Null means create a new connection, either because that option is chosen or because
        /// nothing is selected in the list.
        /// </summary>
        public string Connection
        {
            get
            {
                if (rbUseExisting.Checked)
                {
                    return cmbConnections.SelectedItem != null ? cmbConnections.SelectedItem.ToString() : null;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
