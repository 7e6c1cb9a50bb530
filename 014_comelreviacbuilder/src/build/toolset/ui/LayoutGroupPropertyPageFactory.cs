/*
 * Registers a factory that offers one page for each top-level layout group of the host's build
 * tool, skipping groups with nothing to show on the default page. A tool without a layout yields
 * an empty array. Building each page info's list marks its entries as having a property page,
 * which decides what the miscellaneous page later collects.
 */
using System.Collections;
using com.elrevia.cbuilder.build.explorer;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.build.toolset.ui
{
	[JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPageFactory;")]
	public class LayoutGroupPropertyPageFactory : ToolOptionPageHelper, ToolOptionPageFactory
	{
		public static void initOpenTool(sbyte majorVersion, sbyte minorVersion)
		{
			LayoutGroupPropertyPageFactory optionPageFactory = new LayoutGroupPropertyPageFactory();
			BuildOptionExplorer.registerToolOptionPageFactory(optionPageFactory);
		}

		private ToolOptionPageInfo[] getPageInfos(ToolOptionsPageHost host)
		{
			java.util.ArrayList list = new java.util.ArrayList();
			BuildToolLayout layout = ((BuildContext)host).getBuildTool().getBuildToolLayout();
			Settings settings = host.getSettings();
			if (layout != null)
			{
				BuildToolLayoutGroup[] layoutGroups = layout.getLayoutGroups();
				foreach (BuildToolLayoutGroup layoutGroup in layoutGroups)
				{
					LayoutGroupPropertyPageInfo lgPageInfo = new LayoutGroupPropertyPageInfo(((BuildContext)host).getBuildTool(), layoutGroup);
					// This call is what marks the group's entries; the list is cached, so the
					// second call reuses it.
					if (lgPageInfo.getOptParamInfos() != null && lgPageInfo.getOptParamInfos().Length > 0)
						list.add(lgPageInfo);
				}
			}
			return (ToolOptionPageInfo[])list.toArray(new ToolOptionPageInfo[list.size()]);
		}

		public override ToolOptionPageInfo[] getToolOptionPages(ToolOptionsPageHost host)
		{
			return this.getPageInfos(host);
		}
	}
}
