/*
 * Describes the overview page of a build tool: its title joins the tool's description and display
 * name, it has an empty description and no options, and contains is always false. createPage hands
 * it to a ToolPage, which shows only the title and an instruction.
 */
using System;

using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    public class ToolPageInfo : ToolOptionPageInfo
    {
        private BuildTool tool;

        public ToolPageInfo(BuildTool tool)
        {
            this.tool = tool;
        }

        public virtual String getTitle()
        {
            // A tool with description "C compiler" and display name "cc" gives "C compiler (cc)".
            return String.Format("{0} ({1})", this.tool.getDescription(), this.tool.getDisplayName());
        }

        public virtual String getDescription()
        {
            return "";
        }

        public virtual String getHelpContext()
        {
            // With toolset key "ts" and tool key "cc", this gives "HC_ts_cc_all".
            return String.Format("HC_{0}_{1}_{2}", this.tool.getToolset().getKey(), this.tool.getKey(), "all");
        }
        
        public virtual ToolOptionPage createPage(ToolOptionsPageHost host)
        {
            // Just returns a dummy version containing the tool description.
            return new ToolPage(host, this);
        }
        
        public virtual BuildTool getBuildTool()
        {
            return tool;
        }
        
        /// <summary>
        /// Returns null, not an empty array, so code that checks for options must handle null here.
        /// </summary>
        public virtual OptParamInfo[] getOptParamInfos()
        {
            return null;
        }
        
        public virtual bool contains(OptParamInfo info)
        {
            return false;
        }
    }
}
