/*
 * Declares a build tool: its identity, per-node enabled state, option and param metadata, the
 * command lines it builds, the base commands and settings it holds, and the files it outputs or
 * cleans. Because it extends BuildToolInfoIds, the INFOID_ constants can be reached through this
 * type. Members that use plain strings, booleans and the toolset types stay COM-visible. The icon,
 * java.io.File, java.util.Map, base-command, node-type and settings-list members are marked
 * ComVisible(false).
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("CF2A6B90-E68E-44f2-9141-144C0663544F")]
    [ComVisible(true)]
    public interface BuildTool : com.elrevia.cbuilder.build.BuildIntf, com.elrevia.cbuilder.build.toolset.BuildToolInfoIds {
        
        /// <summary>
        /// The three BUILDTOOL_FLAG_ values are distinct bits (1, 2 and 4), so they can be combined
        /// with |. For example, OPTIONS | PARAMS gives 6, and all three together give 7. Only
        /// DONT_EXPAND_MACROS is hidden from COM.
        /// </summary>
        [ComVisible(false)]
        public const int BUILDTOOL_FLAG_DONT_EXPAND_MACROS = 1;
        
        public const int BUILDTOOL_FLAG_OPTIONS = 2;
        
        public const int BUILDTOOL_FLAG_PARAMS = 4;

        /// <summary>
        /// Both wildcard constants have the same value, the single string "*". A key equal to one
        /// also equals the other; the constants differ only in name and in what they are declared
        /// for.
        /// </summary>
        [ComVisible(false)]
        public const string MATCH_ALL_NON_SPECIFIED_PARAM_OR_OPTION_KEYS = "*";
        
        [ComVisible(false)]
        public const string MATCH_ALL_BUILD_CONFIGURATION_KEY = "*";

        BuildToolset getToolset();
        string getKey();
        string getDisplayName();
        string getDescription();
        bool isProjectBuildTool();
        /// <summary>
        /// getEnabled and setEnabled work per node, while getDefenabled takes no node.
        /// </summary>
        bool getEnabled(com.elrevia.cbuilder.node.INode node);
        bool getDefenabled();
        void setEnabled(com.elrevia.cbuilder.node.INode node, bool enabled);
        OptParamInfo getInfoSetting(string infoID);
        string getOutputFilename(com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration config);
        string getOutputExtension(string inputFilename, com.elrevia.cbuilder.build.platform.TargetPlatform platform);
        OptionInfo getOptionInfo(string key);
        ParamInfo getParamInfo(string key);
        /// <summary>
        /// Three command-line builders. The first has no filename and the second adds one. The
        /// exported variant has no targetPlatform-free form but drops the flags and classification
        /// arguments. flags is an int, which fits the BUILDTOOL_FLAG_ bit values.
        /// </summary>
        string getCompleteCommandLine(Settings settings, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig, int flags, string classification);
        string getCompleteCommandLine(Settings settings, string filename, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig, int flags, string classification);
        string getCompleteExportedCommandLine(Settings settings, string filename, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig);
        bool validBuildTool(com.elrevia.cbuilder.node.INode node);
        bool canHandleFile(string filename);
        OptionInfo[] getOptionInfos();
        ParamInfo[] getParamInfos();
        BuildToolOutputProcessor[] getOutputProcessor();
        BuildCommandCallback[] getBuildCommandCallbacks();
        void addBuildCommandCallback(BuildCommandCallback buildCommandCallback);
        /// <summary>
        /// Remove is spelled removeBuildCommandCallBack, with a capital B, unlike
        /// addBuildCommandCallback. Implementers and callers must use that exact spelling.
        /// </summary>
        void removeBuildCommandCallBack(BuildCommandCallback buildCommandCallback);

        [ComVisible(false)]
        System.Drawing.Icon getIcon();
        [ComVisible(false)]
        java.io.File getIconFile();
        [ComVisible(false)]
        BuildToolCategory getToolCategory();
        [ComVisible(false)]
        BuildToolNodeType[] getRegNodeTypes();
        [ComVisible(false)]
        BuildToolNodeType getRegNodeType(string key);
        [ComVisible(false)]
        void addRegNodeType(BuildToolNodeType regNodeType);
        [ComVisible(false)]
        void removeRegNodeType(BuildToolNodeType regNodeType);
        [ComVisible(false)]
        BuildBaseCommand[] getBaseCommands();
        /// <summary>
        /// getActiveBaseCommand and getActiveBaseCommandStr take the same node, platform and
        /// configuration triple.
        /// </summary>
        [ComVisible(false)]
        BuildBaseCommand getActiveBaseCommand(com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig);
        [ComVisible(false)]
        string getActiveBaseCommandStr(com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig);
        /// <summary>
        /// Both setActiveBaseCommand and setBaseCommand take a BuildBaseCommand and a
        /// newBaseCommand string, but in a different argument order. Here the command comes after
        /// the triple; in setBaseCommand it comes first.
        /// </summary>
        [ComVisible(false)]
        void setActiveBaseCommand(com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig, BuildBaseCommand baseCommand, string newBaseCommand);
        [ComVisible(false)]
        BuildBaseCommand getBaseCommand(string baseCommandKey, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig);
        [ComVisible(false)]
        void setBaseCommand(BuildBaseCommand buildBaseCommand, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig, string newBaseCommand);
        [ComVisible(false)]
        void addBaseCommand(BuildBaseCommand baseCommand);
        [ComVisible(false)]
        void removeBaseCommand(BuildBaseCommand baseCommand);
        /// <summary>
        /// The no-argument overload returns every Settings as an array. The settingsKey overload
        /// further down returns a single one.
        /// </summary>
        [ComVisible(false)]
        Settings[] getSettings();
        /// <summary>
        /// Plural and singular forms for the same build configuration key and platform key pair: an
        /// array, or a single Settings.
        /// </summary>
        [ComVisible(false)]
        Settings[] getDefaultEnabledSettings(string buildConfigKey, string platformKey);
        [ComVisible(false)]
        Settings getDefaultEnabledSetting(string buildConfigKey, string platformKey);
        [ComVisible(false)]
        string[] getBuildConfigKeyOfDefaultSettings();
        [ComVisible(false)]
        void addSettings(Settings oSet);
        [ComVisible(false)]
        void removeSettings(Settings oSet);
        [ComVisible(false)]
        Settings getSettings(string settingsKey);
        /// <summary>
        /// appendOption and appendParam return nothing. They take a java.lang.StringBuffer cmd to
        /// append to, plus the expandEnvVars and exportToMakeFile switches.
        /// </summary>
        [ComVisible(false)]
        void appendOption(java.lang.StringBuffer cmd, Option opt, string filename, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig, bool expandEnvVars, bool exportToMakeFile);
        [ComVisible(false)]
        void appendParam(java.lang.StringBuffer cmd, Param param, string filename, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig, bool expandEnvVars, bool exportToMakeFile);
        [ComVisible(false)]
        string getResponseFileCommandLine(Settings settings, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfig);
        [ComVisible(false)]
        java.io.File[] getFilesToClean(Settings setting, com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration bConfig);
        /// <summary>
        /// getOutputUrl returns a java.io.File, the same type as getOutputFile, and takes the same
        /// three arguments.
        /// </summary>
        [ComVisible(false)]
        java.io.File getOutputUrl(com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration config);
        [ComVisible(false)]
        java.io.File getOutputFile(com.elrevia.cbuilder.node.INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.config.IBuildConfiguration config);
        [ComVisible(false)]
        java.util.Map getInfoSettings();
        /// <summary>
        /// Returns OptParamInfo entries for a classification string, the kind of value
        /// OptParamInfo.getClassification returns.
        /// </summary>
        [ComVisible(false)]
        OptParamInfo[] getInfoClassifiedAs(string classification);
        [ComVisible(false)]
        InternalToolDefine[] getInternalDefines();
        [ComVisible(false)]
        com.elrevia.cbuilder.build.toolset.ui.BuildToolLayout getBuildToolLayout();
        [ComVisible(false)]
        string[] getParamKeyOrder();
        [ComVisible(false)]
        string[] getOptionKeyOrder();
        [ComVisible(false)]
        string getOptionSpecifier();
        [ComVisible(false)]
        string getOptionDelimiter();
    }
}
