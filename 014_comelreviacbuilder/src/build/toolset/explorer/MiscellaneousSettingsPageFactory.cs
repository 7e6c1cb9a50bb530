/*
 * Registers a factory that offers the miscellaneous settings page for the host's build tool only
 * when that page has at least one entry to show; otherwise it returns null rather than an empty
 * array.
 */
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


namespace com.elrevia.cbuilder.build.toolset.explorer
{
	[JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPageFactory;")]
	public class MiscellaneousSettingsPageFactory : ToolOptionPageHelper, ToolOptionPageFactory
	{
		public static void initOpenTool(sbyte majorVersion, sbyte minorVersion)
		{
			BuildOptionExplorer.registerToolOptionPageFactory(new MiscellaneousSettingsPageFactory());
		}

		public override ToolOptionPageInfo[] getToolOptionPages(ToolOptionsPageHost host)
		{
			MiscellaneousSettingsPageInfo miscPageInfo = new MiscellaneousSettingsPageInfo(((BuildContext)host).getBuildTool());
			// The page info caches its list, so the second call reuses the list built by the
			// first.
			if (miscPageInfo.getOptParamInfos() != null && miscPageInfo.getOptParamInfos().Length > 0)
			{
				return new ToolOptionPageInfo[] { miscPageInfo };
			}
			else
			{
				return null;
			}
		}
	}
}
