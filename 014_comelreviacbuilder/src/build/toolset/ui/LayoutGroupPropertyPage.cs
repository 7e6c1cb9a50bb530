/*
 * Shows one layout group of a build tool's options as a column of group boxes on a property page.
 * initialize builds the controls while the settings manager is flagged as UI-initializing.
 * saveSettings writes the settings to persist, plus the host's custom persistence data, to the
 * node captured at construction. highlightInfo finds the control tagged with an info of matching
 * key and gives it focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Studio.Interop;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset.ui.tree;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.build.toolset.ui
{
	[
	JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPage;")
	]
	public class LayoutGroupPropertyPage : GridBagLayoutPanel, ToolOptionPage
	{

		/// <summary>
		/// Host, build tool and node are copied in the three-argument constructor; saveSettings
		/// writes to that node.
		/// </summary>
		[JavaFlags(4)]
		public ToolOptionsPageHost host;

		[JavaFlags(4)]
		public BuildTool buildTool;

		[JavaFlags(4)]
		public INode node;

		[JavaFlags(4)]
		public string buildConf;

		[JavaFlags(4)]
		public string targetPlatformKey;

		private BuildToolLayoutGroup layoutGroup;

		private ToolOptionPageInfo pageInfo;

		private InteropWindow interopWindow;

		/// <summary>
		/// Next free grid row; each added control takes the current value and advances it.
		/// </summary>
		private int row;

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
			if (this.interopWindow == null)
			{
				this.interopWindow = new InteropWindow(this);
			}
			return this.interopWindow;
		}

		public virtual int preferredHeight()
		{
			return base.getPreferredSize().height;
		}

		public virtual int preferredWidth()
		{
			return base.getPreferredSize().width;
		}

		/// <summary>
		/// A group holding options or parameters directly gets one box covering the whole group.
		/// Otherwise each subgroup gets its own box with a gap below, and with no subgroups only
		/// the filler is added. The filler panel is the only control given vertical weight, so
		/// spare height goes below the boxes. Example: three subgroups and no direct entries use
		/// rows 0 to 2 for boxes and row 3 for the filler.
		/// </summary>
		private void createLayoutControls()
		{
			if (this.layoutGroup.getOptionInfos().Length + this.layoutGroup.getParamInfos().Length <= 0)
			{
				BuildToolLayoutGroup[] layoutGroups = this.layoutGroup.getLayoutGroups();
				if (layoutGroups != null)
				{
					for (int i = 0; i < layoutGroups.Length; i++)
					{
						Control layoutGroupBox = new LayoutGroupBox(this.host, layoutGroups[i]);
						this.addToLayout(layoutGroupBox, new GridBagConstraints(0, this.row++, 1, 1, 1, 0, 17, 2, new Insets(0, 0, 6, 0), 0, 0));
					}
				}
			}
			else
			{
				Control layoutGroupBox1 = new LayoutGroupBox(this.host, this.layoutGroup);
				this.addToLayout(layoutGroupBox1, new GridBagConstraints(0, this.row++, 1, 1, 1, 0, 17, 2, Insets.NONE, 0, 0));
			}
			Panel panel = new Panel();
			this.addToLayout(panel, new GridBagConstraints(0, this.row++, 1, 1, 1, 1, 17, 1, Insets.NONE, 0, 0));
		}

		/// <summary>
		/// The flag is cleared in finally, so a failure during control creation does not leave the
		/// manager marked as initializing.
		/// </summary>
		public virtual void initialize()
		{
			this.host.getSettingsManager().setUIInitializing(true);
			try
			{
				this.createLayoutControls();
			}
			finally
			{
				this.host.getSettingsManager().setUIInitializing(false);
			}
		}

		/// <summary>
		/// Writes to the node captured at construction, not to the host's current node.
		/// </summary>
		public virtual void saveSettings()
		{
			Settings settingsToPersist = this.host.getSettingsManager().getSettingsToPersist(this.host);
			ToolInfoManager.saveSettingsToNode(this.node, settingsToPersist, this.host);
			ToolInfoManager.saveMapToNode(this.node, this.host.getCustomPersistenceKey(), this.host.getCustomPersistenceData());
		}

		public LayoutGroupPropertyPage()
			: base()
		{
			this.interopWindow = null;
			this.row = 0;
		}

		/// <summary>
		/// The page of one layout group, for the host's node and tool.
		/// </summary>
		public LayoutGroupPropertyPage(ToolOptionsPageHost host, BuildToolLayoutGroup layoutGroup, ToolOptionPageInfo pageInfo)
			: this()
		{
			this.host = host;
			this.buildTool = host.getBuildTool();
			this.node = host.getNode();
			this.layoutGroup = layoutGroup;
			this.pageInfo = pageInfo;
			Text = pageInfo.getTitle();
		}

		public virtual Control getPageComponent()
		{
			return this;
		}

		public virtual string getTitle()
		{
			return this.layoutGroup.getName();
		}

		public virtual string getDescription()
		{
			return this.layoutGroup.getDescription();
		}

		/// <summary>
		/// Depth-first search that checks a control's own tag before its children and returns the
		/// first match in child order, or null.
		/// </summary>
		private Control findControlWithInfo(Control control, OptParamInfo info)
		{
			object tag = control.Tag;
			if (tag is OptParamInfo && ((OptParamInfo)tag).getKey().Equals(info.getKey()))
			{
				return control;
			}
			Control.ControlCollection controls = control.Controls;
			for (int i = 0; i < controls.Count; i++)
			{
				Control control0 = this.findControlWithInfo(controls[i], info);
				if (control0 != null)
				{
					return control0;
				}
			}
			return null;
		}

		/// <summary>
		/// Does nothing when no control carries the info's key.
		/// </summary>
		public virtual void highlightInfo(OptParamInfo info)
		{
			Control control0 = this.findControlWithInfo(this, info);
			if (control0 != null)
			{
				control0.Focus();
			}
		}

		public virtual Icon getIcon()
		{
			return null;
		}

		[JavaFlags(4)]
		protected override void OnLayout(LayoutEventArgs args)
		{
			base.OnLayout(args);
		}
	}
}
