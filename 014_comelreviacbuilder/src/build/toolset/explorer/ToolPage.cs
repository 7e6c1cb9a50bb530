/*
 * A WinForms page that shows only a tool heading and an instruction line, with nothing to edit.
 * initialize fills the heading from the page info's title and the instruction from a resource
 * string. saveSettings and highlightInfo do nothing. The layout comes from the designer method at
 * the bottom.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.explorer {
	public class ToolPage : UserControl, ToolOptionPage
	{
		private ToolOptionPageInfo pageInfo;
		private ToolOptionsPageHost host;
		private Label selectOptionLabel;
		private Panel panel1;
		private Label toolLabel;
		private Elrevia.Studio.Interop.InteropWindow interopWindow = null;

		/// <summary>
		/// Leaves host and pageInfo null, and initialize reads pageInfo.
		/// </summary>
		public ToolPage() : this(null, null)
		{
		}

		public ToolPage(ToolOptionsPageHost host, ToolOptionPageInfo pageInfo) 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.host = host;
			this.pageInfo = pageInfo;
		}
		
		/// <summary>
		/// Built once around this control and reused on later calls.
		/// </summary>
		public virtual Elrevia.Studio.Interop.InteropWindow getInteropWindow()
		{
			if (interopWindow == null)
				interopWindow = new Elrevia.Studio.Interop.InteropWindow(this);
			return interopWindow;
		}

		public virtual ToolOptionsPageHost getHost()
		{
			return this.host;
		}

		public virtual ToolOptionPageInfo getInfo()
		{
			return this.pageInfo;
		}
 
		public virtual Control getPageComponent()
		{ 
			return this;
		}

		/// <summary>
		/// Returns -1 for both height and width instead of a measured size.
		/// </summary>
		public virtual int preferredHeight()
		{
			return -1;
		}

		public virtual int preferredWidth()
		{
			return -1;
		}

		/// <summary>
		/// Needs a non-null pageInfo. The label texts set in the designer are placeholders until
		/// this runs.
		/// </summary>
		public virtual void initialize()
		{
			// Set the tool name and description.
			toolLabel.Text = pageInfo.getTitle();

			// Load up our instruction text.
			this.selectOptionLabel.Text = GlobalResources.GetString("strSelectAnOption");
		}

		public virtual Icon getIcon()
		{
			return null;
		}

		public virtual void saveSettings()
		{
			// Since we just display the tool name and have no edtibale settings, nothing to do here.
		}

		/// <summary>
		/// Has nothing to focus, because the page holds no option controls.
		/// </summary>
		public virtual void highlightInfo(OptParamInfo info)
		{
            
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Frees the designer container only on explicit disposal, then always lets the base
			// class dispose.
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
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// All three controls dock to the top, and with WinForms docking the last one added sits
		/// highest. That stacks toolLabel first, then the 8-pixel spacer panel, then the
		/// instruction label, matching the y positions 8, 24 and 32.
		/// </summary>
		private void InitializeComponent()
		{
			this.selectOptionLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			
			this.selectOptionLabel.AutoSize = true;
			this.selectOptionLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.selectOptionLabel.Location = new System.Drawing.Point(8, 32);
			this.selectOptionLabel.Name = "selectOptionLabel";
			this.selectOptionLabel.Size = new System.Drawing.Size(35, 16);
			this.selectOptionLabel.TabIndex = 7;
			this.selectOptionLabel.Text = "label2";
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(8, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(328, 8);
			this.panel1.TabIndex = 6;
			this.toolLabel.AutoSize = true;
			this.toolLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolLabel.Location = new System.Drawing.Point(8, 8);
			this.toolLabel.Name = "toolLabel";
			this.toolLabel.Size = new System.Drawing.Size(35, 16);
			this.toolLabel.TabIndex = 5;
			this.toolLabel.Text = "label1";
			
			this.Controls.Add(this.selectOptionLabel);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolLabel);
			this.DockPadding.All = 8;
			this.Name = "ToolPage";
			this.Size = new System.Drawing.Size(344, 296);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
