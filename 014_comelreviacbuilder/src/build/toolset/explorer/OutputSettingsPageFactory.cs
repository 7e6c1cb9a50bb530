/*
 * When initOpenTool runs, it registers one instance with BuildOptionExplorer. For each host, that
 * instance builds an OutputSettingsPageInfo for the host's build tool and offers it as a single
 * page. It offers the page only when the tool has at least one output option.
 */
using System;

using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset.ui;
using Elrevia.Studio.ToolsAPI;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    public class OutputSettingsPageFactory : ToolOptionPageHelper, ToolOptionPageFactory
    {
		public const String PAGE_NAME = "ToolOptions";

        public static void initOpenTool(sbyte majorVersion, sbyte minorVersion)
        {
            BuildOptionExplorer.registerToolOptionPageFactory(new OutputSettingsPageFactory());
        }
        
        public override ToolOptionPageInfo[] getToolOptionPages(ToolOptionsPageHost host)
        {
            OutputSettingsPageInfo info = new OutputSettingsPageInfo(host.getBuildTool());

            // Only show the page if we have options.
            if (info.getOptParamInfos() != null && info.getOptParamInfos().Length > 0)
            {
                ToolOptionPageInfo[] ar = new ToolOptionPageInfo[1];
                ar[0] = info;
                return ar;
            }
            // Returns null rather than an empty array when there are no options.
            return null;
        }	
	}
}
