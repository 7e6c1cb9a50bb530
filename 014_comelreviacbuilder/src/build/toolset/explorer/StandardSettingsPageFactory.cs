/*
 * When initOpenTool runs, it registers one instance with BuildOptionExplorer. For each host it
 * builds the paths and defines page info and the additional files page info for the host's tool.
 * It offers, in that order, only those that have at least one option.
 */
using System.Collections.Generic;

using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset.ui;
using Elrevia.Studio.ToolsAPI;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    public class StandardSettingsPageFactory : ToolOptionPageHelper, ToolOptionPageFactory
    {

        public static void initOpenTool(sbyte majorVersion, sbyte minorVersion)
        {
            BuildOptionExplorer.registerToolOptionPageFactory(new StandardSettingsPageFactory());
        }
        
        /// <summary>
        /// Returns an empty array, never null, when neither page has options.
        /// </summary>
        public override ToolOptionPageInfo[] getToolOptionPages(ToolOptionsPageHost host)
        {
            List<ToolOptionPageInfo> list = new List<ToolOptionPageInfo>();
            
            PathDefineSettingsPageInfo psp = new PathDefineSettingsPageInfo(host.getBuildTool());
            // Checking the options here also builds and caches each info's option list before the
            // page is shown.
            if (psp.getOptParamInfos() != null && psp.getOptParamInfos().Length > 0)
                list.Add(psp);

            AdditionalFilesSettingsPageInfo afsp = new AdditionalFilesSettingsPageInfo(host.getBuildTool());
            if (afsp.getOptParamInfos() != null && afsp.getOptParamInfos().Length > 0)
                list.Add(afsp);
            
            return list.ToArray();
        }
	}
}
