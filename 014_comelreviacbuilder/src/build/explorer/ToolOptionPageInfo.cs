#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



using com.elrevia.cbuilder.build.toolset;
using System.Runtime.InteropServices;
using System;

[ComVisible(true)]
[Guid("6C0F02B3-90AA-4e66-90E4-4A0B5AAAFB34")]
public interface ToolOptionPageInfo
{
    /// <summary>
    /// String that appears just above the optionpage
    /// </summary>
	String getTitle();
    
    /// <summary>
    /// String that appears below the title string and above QUAVABEX/native optionpage
    /// </summary>
	String getDescription();
    
	/// <summary>
	/// The key passed to the host's showHelp.
	/// </summary>
	String getHelpContext();

	/// <summary>
	/// Creates a new page bound to the given host.
	/// </summary>
	ToolOptionPage createPage(ToolOptionsPageHost host);
	BuildTool getBuildTool();
	
	OptParamInfo[] getOptParamInfos();
	
	/// <summary>
	/// Used to find which page holds a given option or parameter.
	/// </summary>
	bool contains(OptParamInfo info);
}
}
