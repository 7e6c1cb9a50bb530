/*
 * Describes a toolset: its identity and icon, and the build tools it holds, which can be listed,
 * looked up by key, added, removed and reordered for a node. It also covers settings groupings,
 * IDE host platforms, the default debugger and required macros. No member carries
 * ComVisible(false), so COM sees all of them.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("40CF7175-A016-42c6-B319-4DD205BAA5D4")]
    [ComVisible(true)]
    public interface BuildToolset {
        string getKey();
        string getDisplayName();
        string getShortName();
        string getDescription();
        System.Drawing.Icon getIcon();
        bool supportsTargetPlatform(com.elrevia.cbuilder.build.platform.TargetPlatform platform);
        BuildTool[] getBuildTools();
        BuildTool[] getBuildTools(com.elrevia.cbuilder.node.INode node);
        bool hasBuildTools(com.elrevia.cbuilder.node.INode node);
        BuildTool getBuildTool(string buildToolKey);
        void addBuildTool(BuildTool buildTool);
        void removeBuildTool(BuildTool buildTool);
        void setBuildToolOrder(BuildTool[] buildTools, com.elrevia.cbuilder.node.INode node);
        BuildToolsetBuildToolSettingsGrouping[] getBuildToolsetBuildToolSettingsGroupings();
        com.elrevia.cbuilder.build.toolset.BuildToolsetBuildToolSettingsGrouping getBuildToolsetBuildToolSettingsGrouping(string key);
        string[] getIDEHostPlatforms();
        /// <summary>
        /// The method name is spelled canExectuteOnIDEHostPlatform, and implementers must match
        /// that spelling exactly.
        /// </summary>
        bool canExectuteOnIDEHostPlatform();
        string getDefaultDebugger();
        string getDefaultDebuggerPath();
        BuildToolRequiredMacro[] getRequiredMacros();
        bool checkRequiredMacros(com.elrevia.cbuilder.node.IProjectNode project);
        string getCodeInsightOptions();
    }
}
