/*
 * Base for option pages whose content comes from a build tool's info settings. Subclasses supply
 * the title, help, description, the page to create and the option list. They usually build that
 * list from getOptParamInfo lookups and cache it in optParamList. contains answers by key against
 * that list.
 */
using System;
using System.Collections.Generic;

using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset.ui;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    public abstract class StandardSettingsPageInfo : ToolOptionPageInfo
    {
        public BuildTool tool;
        /// <summary>
        /// Left null until a subclass first builds its list. The subclasses here use null to mean
        /// "not built yet".
        /// </summary>
        protected java.util.List optParamList = null;
        
        public StandardSettingsPageInfo(BuildTool tool)
        {
            this.tool = tool;
        }

        public virtual BuildTool getBuildTool()
        {
            return tool;
        }

        /// <summary>
        /// First looks for a single info setting named infoId. If that is not an OptParamInfo, it
        /// falls back to every info classified as infoId. It returns null when there is no tool, or
        /// when both lookups find nothing, including an empty classified array.
        /// </summary>
        public virtual OptParamInfo[] getOptParamInfo(String infoId)
        {
            if (tool != null)
            {
                Object obj = tool.getInfoSetting(infoId);
                if (obj != null && obj is OptParamInfo)
                {
                    return new OptParamInfo[1]{(OptParamInfo)obj};
                }
                OptParamInfo[] ar = tool.getInfoClassifiedAs(infoId);
                if (ar != null && ar.Length > 0)
                    return ar;
            }
            return null;
        }
        
        /// <summary>
        /// Matches on option key, not object identity. Calling it may trigger the subclass's first
        /// build of its option list.
        /// </summary>
        public virtual bool contains(OptParamInfo info)
        {
            OptParamInfo[] ar = this.getOptParamInfos();
            String id = info.getKey();
            for (int i = 0; i < ar.Length; i++)
            {
				if (id.Equals(ar[i].getKey()))
                    return true;
            }
            return false;
        }
        
        public abstract String getTitle();
        public abstract String getHelpContext();
        public abstract String getDescription();
        public abstract ToolOptionPage createPage(ToolOptionsPageHost host);
        public abstract OptParamInfo[] getOptParamInfos();
    }
}
