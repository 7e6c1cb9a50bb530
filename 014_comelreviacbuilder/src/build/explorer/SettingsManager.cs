/*
 * Contract for reading and writing tool option and parameter settings; it extends ExplorerUIIntf.
 * Each setting is addressed either by the full tuple of node, target platform, build configuration
 * and build tool, or by a BuildContext or ToolOptionsPageHost passed as host. The tuple forms stay
 * COM-visible, while the host forms are marked ComVisible(false) and reach only .NET callers.
 * Settings can be requested in three views: at the node, inherited, and effective. Transient
 * settings and settings to persist are fetched separately.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{






using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.node;

using System.Runtime.InteropServices;
using System;

/// <date>  07/16/2002 13:21:16
/// </date>
[ComVisible(true)]
 [Guid("F7429638-5070-4342-9BA2-3668137C9054")]
public interface SettingsManager : ExplorerUIIntf
{
	/// <summary>
	/// Takes no node, context or value, so whatever it commits is state held by the manager
	/// instance rather than passed in.
	/// </summary>
	void  commitSettings();
	
	#region set
    /// <summary>
    /// Enabling applies to options only: setEnable and isEnabled have no ParamInfo overload, unlike
    /// merge and values, which accept either an OptionInfo or a ParamInfo.
    /// </summary>
    void   setEnable(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, OptionInfo optionInfo, bool enable);
	void   setMerge(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, OptionInfo optionInfo, bool merge);
    void   setMerge(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, ParamInfo paramInfo, bool merge);
    /// <summary>
    /// Plural forms take a string array for list-valued entries and singular forms take one string;
    /// both exist for options and for params.
    /// </summary>
    void   setValues(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, ParamInfo paramInfo, String [] values);
	void   setValues(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, OptionInfo optionInfo, String [] values);
	void   setValue(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, ParamInfo paramInfo, String value);
	void   setValue(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, OptionInfo optionInfo, String value);
	
	#endregion set

	#region get

	bool   isEnabled(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, OptionInfo optionInfo);
	/// <summary>
	/// Getters take an expanded flag that chooses which form of the value comes back; the setters
	/// take no such flag.
	/// </summary>
	String [] getValues(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, OptionInfo optionInfo, bool expanded);
	String [] getValues(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, ParamInfo paramInfo, bool expanded);
	String getValue(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, OptionInfo optionInfo, bool expanded);
	String getValue(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, ParamInfo paramInfo, bool expanded);
    bool isMergeOn(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, OptionInfo optionInfo );
    bool isMergeOn(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, ParamInfo paramInfo );
	
	#endregion get
	
	/// <summary>
	/// Takes a whole command line for one tool rather than one option, plus an array of options to
	/// skip and a ToolCmdLineParserListener.
	/// </summary>
	void   setCommandLine(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, String commandLine, 
						  String [] ignoreOpts, ToolCmdLineParserListener listener);
						  
	#region NEW
	/// <summary>
	/// The overloads with optionKey and paramKey narrow the request by string keys instead of by
	/// OptionInfo or ParamInfo objects.
	/// </summary>
	Settings getEffectiveSettings(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool);
	Settings getEffectiveSettings(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, String optionKey, String paramKey);
	Settings getSettingsAtNode(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, String optionKey, String paramKey);
	Settings getInheritedSettings(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool tool, String optionKey, String paramKey);
	/// <summary>
	/// Argument order differs from the other members here: the configuration comes before the
	/// platform, and the BuildToolset is passed as well.
	/// </summary>
	ToolOptionsPageHost getHost(INode node, IBuildConfiguration buildConfiguration, TargetPlatform targetPlatform, 
								BuildToolset buildToolset, BuildTool buildtool);

	/// <summary>
	/// A plain boolean flag pair; the setter and getter must be used together around UI setup for
	/// the flag to mean anything.
	/// </summary>
	[ComVisible(false)]
	void setUIInitializing(bool init);
	[ComVisible(false)]
	bool isUIInitializing();
	/// <summary>
	/// From here on every member is ComVisible(false), so COM clients see only the tuple-based
	/// forms declared above.
	/// </summary>
	[ComVisible(false)]
	Settings getSettingsAtNode(BuildContext host);
	[ComVisible(false)]
	Settings getInheritedSettings(BuildContext host);
	[ComVisible(false)]
	Settings getEffectiveSettings(BuildContext host);
	[ComVisible(false)]
	Settings getTransientSettings(BuildContext host);
	/// <summary>
	/// The create flag is the only difference from the one-argument overload, which leaves that
	/// choice to the implementation.
	/// </summary>
	[ComVisible(false)]
	Settings getTransientSettings(BuildContext host, bool create);
	[ComVisible(false)]
	Settings getSettingsAtNode(BuildContext host, String optionKey, String paramKey);
	[ComVisible(false)]
	Settings getInheritedSettings(BuildContext host, String optionKey, String paramKey);
	[ComVisible(false)]
	Settings getEffectiveSettings(BuildContext host, String optionKey, String paramKey);
    /// <summary>
    /// Separate from the at-node, inherited and effective views, and takes only the context.
    /// </summary>
    [ComVisible(false)]
    Settings getSettingsToPersist(BuildContext host);
	[ComVisible(false)]
	bool hasOption(BuildContext context, OptionInfo optionInfo);
	/// <summary>
	/// Overrides can be checked and removed by string key or by OptionInfo or ParamInfo object;
	/// code that changes one form has the other form alongside to match.
	/// </summary>
	[ComVisible(false)]
	bool isOptionOverriden(ToolOptionsPageHost host, String optionKey);
	[ComVisible(false)]
	bool isParamOverriden(ToolOptionsPageHost host, String paramKey);
	[ComVisible(false)]
	void removeOptionOverride(ToolOptionsPageHost host, String optionKey);
	[ComVisible(false)]
	void removeParamOverride(ToolOptionsPageHost host, String paramKey);
	/// <summary>
	/// These take a ToolOptionsPageHost, while hasOption above takes a BuildContext.
	/// </summary>
	[ComVisible(false)]
	bool hasOptionAtNode(ToolOptionsPageHost host, OptionInfo optionInfo);
	[ComVisible(false)]
	bool hasParamAtNode(ToolOptionsPageHost host, ParamInfo paramInfo);
	[ComVisible(false)]
	bool isOverriden(ToolOptionsPageHost host, OptionInfo optionInfo);
	[ComVisible(false)]
	bool isOverriden(ToolOptionsPageHost host, ParamInfo paramInfo);
	[ComVisible(false)]
	void removeOverride(ToolOptionsPageHost host, OptionInfo optionInfo);
	[ComVisible(false)]
	void removeOverride(ToolOptionsPageHost host, ParamInfo paramInfo);
	[ComVisible(false)]
	bool isEnabled(ToolOptionsPageHost host, OptionInfo optionInfo);
	[ComVisible(false)]
	void setEnable(ToolOptionsPageHost host, OptionInfo optionInfo, bool enable);
	[ComVisible(false)]
	bool isMergeOn(ToolOptionsPageHost host, OptionInfo optionInfo);
	[ComVisible(false)]
	void setMerge(ToolOptionsPageHost host, OptionInfo optionInfo, bool merge);
	[ComVisible(false)]
	bool isMergeOn(ToolOptionsPageHost host, ParamInfo paramInfo);
	[ComVisible(false)]
	void setMerge(ToolOptionsPageHost host, ParamInfo paramInfo, bool merge);
	/// <summary>
	/// Unlike the tuple-based setters, which return void, these host-based setters return a string
	/// array or a string.
	/// </summary>
	[ComVisible(false)]
	String [] setValues(ToolOptionsPageHost host, ParamInfo paramInfo, String [] values);
	[ComVisible(false)]
	String [] setValues(ToolOptionsPageHost host, OptionInfo optionInfo, String [] values);
	[ComVisible(false)]
	String setValue(ToolOptionsPageHost host, ParamInfo paramInfo, String value);
	[ComVisible(false)]
	String setValue(ToolOptionsPageHost host, OptionInfo optionInfo, String value);
	/// <summary>
	/// The atNodeOnly and inheritedOnly flags line up with the at-node and inherited views offered
	/// by getSettingsAtNode and getInheritedSettings.
	/// </summary>
	[ComVisible(false)]
	String [] getValues(BuildContext host, OptionInfo optionInfo, bool expanded, bool atNodeOnly, bool inheritedOnly);
	[ComVisible(false)]
	String [] getValues(BuildContext host, ParamInfo paramInfo, bool expanded, bool atNodeOnly, bool inheritedOnly);
	[ComVisible(false)]
	String getValue(BuildContext host, OptionInfo optionInfo, bool expanded, bool atNodeOnly, bool inheritedOnly);
	[ComVisible(false)]
	String getValue(BuildContext host, ParamInfo paramInfo, bool expanded, bool atNodeOnly, bool inheritedOnly);
    /// <summary>
    /// Host-based counterpart of the tuple setCommandLine, with the same ignore list and listener.
    /// </summary>
    [ComVisible(false)]
    void setCommandLine(ToolOptionsPageHost host, String commandLine, string[] ignoreOpts, ToolCmdLineParserListener listener);

    #endregion NEW
}
}
