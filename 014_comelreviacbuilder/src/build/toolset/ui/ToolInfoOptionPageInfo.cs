/*
 * Describes the debug info page for one build tool: a fixed title, a description and help context
 * built from the tool's keys, and createPage, which builds a new ToolInfoOptionPage bound to the
 * given host and to this info.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.elrevia.cbuilder.build.toolset.ui
{	[JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPageInfo;")]
	public class ToolInfoOptionPageInfo : com.elrevia.cbuilder.build.explorer.ToolOptionPageInfo
	{
		/// <summary>
		/// tool must not be null, since its key is read here to build the description.
		/// </summary>
		public ToolInfoOptionPageInfo(com.elrevia.cbuilder.build.toolset.BuildTool tool)
		{
			this.tool = tool;
			description = String.Format("Displays information about tools \"{0}\"", tool.getKey());
		}

		public com.elrevia.cbuilder.build.toolset.BuildTool getBuildTool()
		{
			return tool;
		}

		/// <summary>
		/// The page declares no option or param infos, and contains below answers false for every
		/// info.
		/// </summary>
		public com.elrevia.cbuilder.build.toolset.OptParamInfo [] getOptParamInfos()
		{
			return null;
		}
		
		public string getTitle()
		{
			return "Info (Debug)";
		}
		
		public string getHelpContext()
		{
			// For toolset key "ts" and tool key "cc" this yields "HC_ts_cc_ToolInfo".
			return String.Format("HC_{0}_{1}_{2}", tool.getToolset().getKey(), tool.getKey(), "ToolInfo");
		}
		
		public string getDescription()
		{
			return description;
		}
		
		public bool contains(com.elrevia.cbuilder.build.toolset.OptParamInfo info)
		{
			return false;
		}
        
		public com.elrevia.cbuilder.build.explorer.ToolOptionPage createPage(com.elrevia.cbuilder.build.explorer.ToolOptionsPageHost host)
		{
			return new ToolInfoOptionPage(host, this);
		}

		[JavaFlags(0)] public string description = null;
		[JavaFlags(0)] public com.elrevia.cbuilder.build.toolset.BuildTool tool = null;
	}
}
