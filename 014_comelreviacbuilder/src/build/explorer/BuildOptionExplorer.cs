/*
 * Acts as the COM-facing entry point of the build option explorer and forwards most calls to
 * static helpers, dialogs, managers and the Interop class. Tool option pages come from a static
 * list of factories shared by every instance, and each request gathers the pages of the factories
 * registered at that moment. Build tools for a node are found in a fixed chain: first the node's
 * target platform and build configuration, then the toolset for that platform and configuration
 * key, then that toolset's tools. The instance get_ methods wrap the static lookups so that
 * interface callers can reach them.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

using com.ms.vjsharp.cor;

using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.explorer;
using com.elrevia.cbuilder.build.toolset.ui;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.properties;

using com.elrevia.cbuilder;

using java.util;

namespace com.elrevia.cbuilder.build.explorer {
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated for COM, so COM clients reach
    /// this object only through the interfaces it implements.
    /// </summary>
    [Guid("F8FEDD39-E3CE-4b8d-A657-9CA24686881F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class BuildOptionExplorer : BOEUtil, BOEIntf {

        private static readonly Icon BOE_ICON;

        public static readonly GlobalBooleanProperty SHOW_OPTIONSET_TOOLBAR;
        public const string CATEGORY = "optionsexplorer";

        [JavaFlags(24)]
        public static readonly GlobalProperty OVERRIDE_COLOR_PROPERTY;

        private static DelphiInterop delphiInterop;

        private bool initialized;

        private static Color overrideColor;

        private HashMap nodes;

        private DisplayContext context;
        private SettingsManager settingsManager;

        /// <summary>
        /// The list is static, so a factory registered from anywhere applies to every explorer
        /// instance, and list order is the order in which pages are returned.
        /// </summary>
        private static List toolOptionPageFactories = new ArrayList();

        private INode node;

        public static void registerToolOptionPageFactory(ToolOptionPageFactory topFactory)
        {
            // The contains check uses the factory's equality to skip a factory already in the
            // list, so registering the same factory twice does not duplicate its pages.
            if (!toolOptionPageFactories.contains(topFactory))
                toolOptionPageFactories.add(topFactory);
        }

        public virtual ToolOptionPageInfo[] getToolOptionPages(ToolOptionsPageHost host)
        {
            return getToolOptionPageInfos(host);
        }

        public virtual ToolOptionPageInfo getToolPageInfo(com.elrevia.cbuilder.build.toolset.BuildTool tool)
        {
            return new ToolPageInfo(tool);
        }

        public virtual OptParamInfo showFindOptionDialog(com.elrevia.cbuilder.build.toolset.BuildTool tool)
        {
            return FindOptionDialog.showFindOptionDialog(tool);
        }

        [JavaFlags(8)]
        public static ToolOptionPageInfo[] getToolOptionPageInfos(ToolOptionsPageHost host)
        {
            ArrayList temp = new ArrayList();
            // Pages are concatenated in registration order. For example, factories returning two
            // pages, null and one page give three pages, and the first two come from the first
            // factory.
            for (int i = 0; i < toolOptionPageFactories.size(); i++)
            {
                ToolOptionPageInfo[] pageInfos = ((ToolOptionPageFactory)toolOptionPageFactories.get(i)).getToolOptionPages(host);
                // A factory that returns null adds no pages and does not stop the loop.
                if (pageInfos == null)
                    continue;
                for (int j = 0; j < pageInfos.Length; j++)
                    temp.add(pageInfos[j]);
            }
            // Passing a typed array of the right size makes toArray return a ToolOptionPageInfo[],
            // so the cast holds; with no pages the result is an empty array, not null.
            return (ToolOptionPageInfo[])temp.toArray(new ToolOptionPageInfo[temp.size()]);
        }

        public virtual bool editBuildConfigurations(IProjectNode project)
        {
            return BuildConfigurationDialog.ShowBuildConfigDialog(project);
        }

        /// <summary>
        /// Hands the value to Interop.setInterop; the static getInterop below reads through
        /// Interop.getInterop, so both go through the Interop class.
        /// </summary>
        public virtual void setDelphiInterop(DelphiInterop value)
        {
            Interop.setInterop(value);
        }

        public static DelphiInterop getInterop()
        {
            return Interop.getInterop();
        }

        public static Color getOverrideColor()
        {
            return overrideColor;
        }

        public static com.elrevia.cbuilder.build.toolset.BuildTool[] getBOEBuildTools(INode node)
        {
            TargetPlatform platform = getBOETargetPlatform(node);
            com.elrevia.cbuilder.build.config.IBuildConfiguration config = getBOEBuildConfiguration(node);
            // Without both a platform and a configuration no toolset can be chosen, so the method
            // returns null rather than an empty array.
            if ((platform == null) || (config == null))
                return null;

            // The toolset is chosen by the platform and the configuration's key, not by the
            // configuration object itself.
            BuildToolset toolset = getBOEBuildToolset(node, platform, config.getKey());
            return getBOEBuildTools(node, toolset);
        }

        public BuildOptionExplorer()
        {
            nodes = new HashMap();
            initialized = false;
            context = null;
            settingsManager = null;
            node = null;
        }

        /// <summary>
        /// Any exception from initializing the build open tools is printed and swallowed, so a
        /// failure leaves initialized false and the caller sees no error.
        /// </summary>
        public virtual void loadTools()
        {
            try
            {
                CBuilder.initBuildOpenTools();
                initialized = true;
            }
            catch (Exception ex)
            {
                DebugTraces.printStackTrace(ex);
            }
        }

        /// <summary>
        /// Declared to throw XmlException, which reaches the caller when the fragment cannot be
        /// read as a project.
        /// </summary>
        [JavaThrownExceptions("1;System/Xml/XmlException;")]
        public virtual IProjectNode createProjectNode(string xmlFragment, string filename)
        {
            return com.elrevia.cbuilder.node.Project.getProject(xmlFragment, filename);
        }

        /// <summary>
        /// The live manager caches one host per node, platform, toolset, tool and configuration,
        /// and it writes their settings back to the nodes on commit; createSettingsManager instead
        /// gets its manager from the factory.
        /// </summary>
        public virtual SettingsManager createLiveSettingsManager()
        {
            return new LiveBOESettingsManager(0);
        }

        public virtual SettingsManager createSettingsManager()
        {
            return SettingsManagerFactory.newSettingsManager(0);
        }

        public virtual void saveSettingsToNode(INode node, Settings settings, BuildContext context)
        {
            ToolInfoManager.saveSettingsToNode(node, settings, context);
        }

        public virtual IBuildConfiguration get_BOEBuildConfiguration(INode node)
        {
            return getBOEBuildConfiguration(node);
        }

        public virtual TargetPlatform get_BOETargetPlatform(INode node)
        {
            return getBOETargetPlatform(node);
        }

        public virtual BuildToolset get_BOEBuildToolset(INode node, TargetPlatform platform, System.String buildConfigurationKey)
        {
            return getBOEBuildToolset(node, platform, buildConfigurationKey);
        }

        public virtual com.elrevia.cbuilder.build.toolset.BuildTool[] get_BOEBuildTools(INode node)
        {
            return getBOEBuildTools(node);
        }

        public virtual com.elrevia.cbuilder.build.toolset.BuildTool getBuildTool(System.String toolsetKey, System.String toolKey)
        {
            BuildToolset toolset = ToolsetManager.getToolset(toolsetKey);
            // An unknown toolset key gives null rather than an exception; an unknown tool key is
            // left to the toolset's getBuildTool.
            if (toolset == null)
                return null;
            return toolset.getBuildTool(toolKey);
        }

        public virtual System.String getCommandLineFor(ToolOptionsPageHost host)
        {
            // A null host gives null. Otherwise the host's build tool turns the host's effective
            // settings, taken from the host's own settings manager, into the complete command line
            // for the host's node, platform and configuration.
            if (host != null)
            {
                Settings settings = host.getSettingsManager().getEffectiveSettings(host);
                System.String cmdLine = host.getBuildTool().getCompleteCommandLine(settings, host.getNode(), host.getTargetPlatform(), host.getBuildConfiguration(), 7, null);
                return cmdLine;
            }
            return null;
        }

        public virtual System.String getPropertyTag()
        {
            return "property";
        }

        public virtual System.String getCategoryAttribute()
        {
            return "category";
        }

        public virtual System.String getNameAttribute()
        {
            return "name";
        }

        public virtual System.String getValueAttribute()
        {
            return "value";
        }

        public virtual System.String getOptionsetNodeCategory()
        {
            return "cbuilder";
        }

        public virtual System.String getOptionsetNodeName()
        {
            return "optionsets";
        }

        /// <summary>
        /// Returns the one-character string "@"; the user prefix below is "$", so the two prefixes
        /// differ.
        /// </summary>
        public virtual System.String getCBuilderOptionsetPrefix()
        {
            return new string('@', 1);
        }

        public virtual System.String getUserOptionsetPrefix()
        {
            return new string('$', 1);
        }
    }

}
