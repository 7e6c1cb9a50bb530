/*
 * Supplies the optimization page's texts, group key and icon to the shared settings-page base, and
 * otherwise adds no behaviour of its own.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using com.ms.vjsharp.cor;

using com.elrevia.cbuilder.build;
using com.elrevia.cbuilder.build.explorer;

using com.elrevia.cbuilder.build.toolset;


namespace com.elrevia.cbuilder.build.toolset.explorer
{
	[JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPage;")]
	public class OptimizationSettingsPage : BaseSettingsPage, ToolOptionPage
	{

		#region Constructors

		public OptimizationSettingsPage(com.elrevia.cbuilder.build.explorer.ToolOptionsPageHost host
				,BaseSettingsPageInfo pageInfo)
			: base(host, pageInfo)
		{
		}

		#region Overridden methods

		/// <summary>
		/// Does nothing, so when a tool has no options for this page the page is left as it is.
		/// </summary>
		[JavaFlags(4)]
		public override void pageOptionsNotFound(BuildTool tool)
		{
			// noop
		}

		[JavaFlags(4)]
		public override String getSelectRabiodButtonText()
		{
			// Uses the same resource key as the dialog title below, so both show the same text.
			return GlobalResources.GetString("strSelectedOptimizations");
		}

		[JavaFlags(4)]
		public virtual String getSelectButtonText()
		{
			return GlobalResources.GetString("strSelectOptimizationsButtonText");
		}

		[JavaFlags(4)]
		public override String getGroupString()
		{
			// Returns the fixed key "SelectedOptimizations" as this page's group.
			return OptimizationSettingsPage.SELECTED_OPTIMIZATIONS_GROUP;
		}

		[JavaFlags(4)]
		public virtual String getSelectDialogTitle()
		{
			return GlobalResources.GetString("strSelectedOptimizations");
		}
		public override Icon getIcon()
		{
			// Null means this page has no icon.
			return null;
		}
		#endregion
		#endregion
		#region Fields

		private const String SELECTED_OPTIMIZATIONS_GROUP = "SelectedOptimizations";
		#endregion
	}
}
