/*
 * Shows a read-only panel with the complete command line that the host's build tool would run.
 * initialize registers the page as a listener on the host and builds the group caption from the
 * configuration name, adding an active marker for the project's active configuration. It then
 * calls toolOptionChanged once to fill the text. Each option change resolves a host for the
 * command-line node and configuration, takes that host's effective settings and asks the tool for
 * the full line. The host is cast to BuildContext throughout, so it must implement that type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Text;
using System.Windows.Forms;
using Elrevia.Studio.Interop;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset.ui;
using com.elrevia.cbuilder.node;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
	[
	JavaInterfaces("2;com/elrevia/cbuilder/build/explorer/ToolOptionPage;com/elrevia/cbuilder/build/toolset/ui/ToolOptionChangeListener;")
	]
	public class CmdLinePage : UserControl, ToolOptionPage, ToolOptionChangeListener
	{

		/// <summary>
		/// Set only by the two-argument constructor; initialize and toolOptionChanged need it, so
		/// the default constructor alone is not enough.
		/// </summary>
		private ToolOptionsPageHost host;

		private InteropWindow interopWindow;

		private ToolOptionChangeListener toolOptionChangeListener;

		private GroupBox groupBox;

		private TextBox cmdLineText;

		private Container components;

		private ToolOptionPageInfo pageInfo;

		public CmdLinePage()
			: base()
		{
			this.interopWindow = null;
			this.toolOptionChangeListener = null;
			this.components = null;
			this.InitializeComponent();
		}

		public CmdLinePage(ToolOptionsPageHost host, ToolOptionPageInfo pageInfo)
			: this()
		{
			this.host = host;
			this.pageInfo = pageInfo;
		}

		public virtual ToolOptionsPageHost getHost()
		{
			return this.host;
		}

		public virtual ToolOptionPageInfo getInfo()
		{
			return this.pageInfo;
		}

		public virtual InteropWindow getInteropWindow()
		{
			// Created lazily; getPageComponent returns this, so the first call always creates the
			// window.
			if (this.interopWindow == null && this.getPageComponent() != null)
			{
				this.interopWindow = new InteropWindow(this.getPageComponent());
			}
			return this.interopWindow;
		}

		public virtual int preferredHeight()
		{
			return 150;
		}

		public virtual int preferredWidth()
		{
			return 250;
		}

		public virtual Control getPageComponent()
		{
			return this;
		}

		/// <summary>
		/// Uses the host's own configuration, falling back to the active configuration of the
		/// node's project when the host has none.
		/// </summary>
		private IBuildConfiguration getConfigForCommandLine()
		{
			return ((BuildContext)this.host).getBuildConfiguration() == null ? BuildConfigurationManager.getActiveBuildConfiguration(((BuildContext)this.host).getNode().getProject()) : ((BuildContext)this.host).getBuildConfiguration();
		}

		/// <summary>
		/// An option-set node is replaced by its parent, so the line is built for the node that the
		/// option set belongs to.
		/// </summary>
		private INode getNodeForCommandLine()
		{
			return !(((BuildContext)this.host).getNode() is IOptionsetNode) ? ((BuildContext)this.host).getNode() : ((BuildContext)this.host).getNode().getParent();
		}

		/// <summary>
		/// The key is ignored: any change rebuilds the whole line. The host parameter shadows the
		/// field; initialize passes the field itself.
		/// </summary>
		public virtual void toolOptionChanged(ToolOptionsPageHost host, string key)
		{
			string str = "";
			// Resolves a host for the command-line node and configuration while keeping the
			// incoming host's platform, toolset and tool, so that settings are taken from that
			// context.
			ToolOptionsPageHost toolOptionsPageHost = host.getSettingsManager().getHost(this.getNodeForCommandLine(), this.getConfigForCommandLine(), ((BuildContext)host).getTargetPlatform(), host.getBuildToolset(), ((BuildContext)host).getBuildTool());
			// Only file nodes supply a filename; any other node passes an empty string.
			string str1 = !(((BuildContext)toolOptionsPageHost).getNode() is IFileNode) ? "" : ((IFileNode)((BuildContext)toolOptionsPageHost).getNode()).getFilename();
			Settings effectiveSettings = host.getSettingsManager().getEffectiveSettings((BuildContext)toolOptionsPageHost);
			str = ((BuildContext)toolOptionsPageHost).getBuildTool().getCompleteCommandLine(effectiveSettings, str1, ((BuildContext)toolOptionsPageHost).getNode(), ((BuildContext)toolOptionsPageHost).getTargetPlatform(), ((BuildContext)toolOptionsPageHost).getBuildConfiguration(), 7, (string)null);
			this.cmdLineText.Text = str;
		}

		public virtual void initialize()
		{
			this.host.addToolOptionChangeListener(this);
			IBuildConfiguration buildConfigurationForCommandLine = this.getConfigForCommandLine();
			IBuildConfiguration activeBuildConfiguration = BuildConfigurationManager.getActiveBuildConfiguration(((BuildContext)this.host).getNode().getProject());
			// The caption loaded in InitializeComponent from strCommandLineFor serves as a format
			// string, with the configuration display name as {0}.
			string str = string.Format(this.groupBox.Text, buildConfigurationForCommandLine.getDisplayName());
			// When the shown configuration is the active one, the caption gets a space and the
			// strActive text in parentheses appended.
			if (buildConfigurationForCommandLine.getID() == activeBuildConfiguration.getID())
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(str);
				string str1 = string.Format(" ({0})", GlobalResources.GetString("strActive"));
				str = stringBuffer.append(str1).ToString();
			}
			this.groupBox.Text = str;
			// Fills the text box right away, with no key, before any option changes.
			this.toolOptionChanged(this.host, (string)null);
		}

		public virtual Icon getIcon()
		{
			return null;
		}

		/// <summary>
		/// Nothing to save, because the page only displays the line.
		/// </summary>
		public virtual void saveSettings()
		{
		}

		public virtual void highlightInfo(OptParamInfo info)
		{
		}

		[JavaFlags(4)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a group box that fills the page and holds a multiline, read-only text box
		/// anchored on all four sides, so the text area grows with the page.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox = new GroupBox();
			this.cmdLineText = new TextBox();
			this.groupBox.SuspendLayout();
			base.SuspendLayout();
			this.groupBox.Controls.Add(this.cmdLineText);
			this.groupBox.Dock = DockStyle.Fill;
			this.groupBox.Location = new Point(0, 0);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(344, 264);
			this.groupBox.TabIndex = 0;
			this.groupBox.Text = GlobalResources.GetString("strCommandLineFor");
			this.cmdLineText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.cmdLineText.Location = new Point(8, 23);
			this.cmdLineText.Multiline = true;
			this.cmdLineText.Name = "cmdLineText";
			this.cmdLineText.ReadOnly = true;
			this.cmdLineText.ScrollBars = ScrollBars.Vertical;
			this.cmdLineText.Size = new System.Drawing.Size(328, 229);
			this.cmdLineText.TabIndex = 0;
			this.cmdLineText.Text = "";
			base.Controls.Add(this.groupBox);
			base.Name = "CmdLinePage";
			base.Size = new System.Drawing.Size(344, 264);
			this.groupBox.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
