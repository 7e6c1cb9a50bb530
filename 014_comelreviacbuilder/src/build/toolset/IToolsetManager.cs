/*
 * Central access to toolsets: list them, optionally for a target platform, count them, find the
 * active one for a node, and look up names by key. It also reads and writes option and param
 * values for a node. Values are addressed either by tool, toolset and option objects, or by key
 * strings for tool, platform, configuration and toolset.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("E2052CA0-8A4E-47e2-B9CA-07441F9C60A6")]
    [ComVisible(true)]
    public interface IToolsetManager {
        BuildToolset[] getToolsets();
        BuildToolset[] getToolsets(com.elrevia.cbuilder.build.platform.TargetPlatform platform);
        int getToolsetCount();
        BuildToolset getActiveBuildToolset(com.elrevia.cbuilder.node.INode inode);
        string getDisplayNameOfToolset(string toolsetKey);
        string getShortNameOfToolset(string toolsetKey);
        BuildToolset getToolset(string key);
        void reloadTools();
        /// <summary>
        /// The string keys come in the order buildToolKey, platformKey, buildConfigKey,
        /// buildToolsetKey, and the key-based setters use the same order. Swapping two keys still
        /// compiles but addresses other data.
        /// </summary>
        string[] getOptionArg(com.elrevia.cbuilder.node.INode node, string buildToolKey, string platformKey, string buildConfigKey, string buildToolsetKey, OptionInfo optionInfo);
        string[] getParameter(com.elrevia.cbuilder.node.INode node, string buildToolKey, string platformKey, string buildConfigKey, string buildToolsetKey, ParamInfo paramInfo);
        /// <summary>
        /// setOption and setParameter each have three overloads: node plus tool, node plus tool and
        /// toolset, or node plus the four key strings.
        /// </summary>
        void setOption(com.elrevia.cbuilder.node.INode node, BuildTool buildTool, Option option);
        void setOption(com.elrevia.cbuilder.node.INode node, BuildTool buildTool, BuildToolset toolset, Option option);
        void setOption(com.elrevia.cbuilder.node.INode node, string buildToolKey, string platformKey, string buildConfigKey, string buildToolsetKey, Option option);
        void setOptionArg(com.elrevia.cbuilder.node.INode node, string buildToolKey, string platformKey, string buildConfigKey, string buildToolsetKey, Option option);
        void setParameter(com.elrevia.cbuilder.node.INode node, BuildTool buildTool, Param param);
        void setParameter(com.elrevia.cbuilder.node.INode node, BuildTool buildTool, BuildToolset toolset, Param param);
        void setParameter(com.elrevia.cbuilder.node.INode node, string buildToolKey, string platformKey, string buildConfigKey, string buildToolsetKey, Param param);
        void clearSettingsManager();
    }
}
