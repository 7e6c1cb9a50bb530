/*
 * COM-visible entry interface that creates project nodes from an XML fragment and a filename,
 * creates settings managers, and lists tool option pages. It also answers lookups of the tool,
 * configuration, platform and toolset for a node, and supplies the tag and attribute names used
 * when reading stored properties. The DelphiInterop the host supplies is handed in through
 * setDelphiInterop.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{









using System.Runtime.InteropServices;
using System;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.node;

[ComVisible(true)]
[Guid("B49313D1-F180-4195-AE5D-9E3057CE92A1")]
public interface BOEIntf
{
    /// <exception cref="System.Xml.XmlException"/>
    IProjectNode createProjectNode(String xmlFragment, String filename);
    /// <summary>
    /// Two factories with the same return type, one named live and one plain, so callers choose the
    /// flavour by which method they call.
    /// </summary>
    SettingsManager createLiveSettingsManager();
    SettingsManager createSettingsManager();
    ToolOptionPageInfo [] getToolOptionPages(ToolOptionsPageHost host);
    ToolOptionPageInfo getToolPageInfo(BuildTool tool);
	void loadTools();        
    void setDelphiInterop(DelphiInterop value);
	bool editBuildConfigurations(IProjectNode project);
	com.elrevia.cbuilder.build.toolset.OptParamInfo showFindOptionDialog(BuildTool tool);
	
	BuildTool getBuildTool(String toolsetKey, String toolKey);
	IBuildConfiguration get_BOEBuildConfiguration(INode node);
	TargetPlatform get_BOETargetPlatform(INode node);
	/// <summary>
	/// Resolving a toolset needs the platform and a configuration key as well as the node, so the
	/// platform and configuration are looked up first.
	/// </summary>
	BuildToolset get_BOEBuildToolset(INode node, TargetPlatform platform, String buildConfigurationKey);
	BuildTool [] get_BOEBuildTools(INode node);
	
	String getCommandLineFor(ToolOptionsPageHost host);
	
	// RegExpPattern tags for reading
	String getPropertyTag();
	/// <summary>
	/// These getters return names rather than values; the property tag, attributes and optionset
	/// entries they name are what the reader matches against.
	/// </summary>
	String getCategoryAttribute();
	String getNameAttribute();
	String getValueAttribute();
    String getOptionsetNodeCategory();
    String getOptionsetNodeName();
    
    String getCBuilderOptionsetPrefix();
    String getUserOptionsetPrefix();
}
}
