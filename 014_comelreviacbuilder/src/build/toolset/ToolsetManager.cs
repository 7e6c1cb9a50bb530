/*
 * Keeps the process-wide registry of build toolsets, plus helpers that read and write per-node
 * tool settings. Toolsets are parsed from embedded resources and then from toolset files on the
 * search paths. They go into one static list that rejects duplicate keys and is sorted by display
 * name. ensureLoaded fills the list on first use by getToolsetCount, getToolsets() and getToolset.
 * The active toolset of a project is found through its active build configuration and target
 * platform, and stays cached until clearActiveToolsetCache drops it, as projectRemoved does.
 * Option and parameter values are stored as node properties under a category built from the
 * platform, configuration, toolset and tool keys. Effective settings come from a lazily created
 * SettingsManager that the callbacks of RebuildListenerImpl discard. A set of console dump methods
 * is driven by static filters and flags that processArgs parses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset.basic;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.properties;

namespace com.elrevia.cbuilder.build.toolset
{

    public partial class ToolsetManager : ToolSettingsStorageKeys, BuildIntf, NodeRemovedListenerCallback
    {
        #region Members

        public const String INTERNAL_TOOLS_FILE = "tools.internal";
        public const String FILELIST = "filelist";
        public const String STRINGLIST = "stringlist";
        public const String DIRLIST = "dirlist";
        public const String OPENTOOLS_KEY_TOOLSETS = "Toolsets";
        public const String TOOLSETS_DIRECTORY = "toolsets";
        /// <summary>
        /// Glob handed to Directory.GetFiles in loadTools; it matches file names ending in .toolset
        /// in one directory only, without descending into subdirectories.
        /// </summary>
        public const String TOOLSET_FILE_PATTERN = "*.toolset";

        /// <summary>
        /// Set true by ensureLoaded after loadTools returns and reset by removeAllToolsets.
        /// Together with an empty list, it decides whether ensureLoaded loads again.
        /// </summary>
        private static bool loaded = false;
        /// <summary>
        /// True while one call of ensureLoaded is inside its load. It is read and written only
        /// under LOADING_SEMAPHORE, through acquireLoading and clearLoading.
        /// </summary>
        private static bool loading = false;
        /// <summary>
        /// Maps a project node to the toolset last resolved for it by getActiveBuildToolset. It is
        /// created on the first put and entries leave it only through clearActiveToolsetCache.
        /// Lookups use the project's own Equals and GetHashCode, as Hashtable does.
        /// </summary>
        private static System.Collections.Hashtable activeToolsetCache = null;
        /// <summary>
        /// The registry itself: every toolset accepted by registerToolset, in display-name order
        /// once loadTools has sorted it. readonly fixes only the reference; the contents are
        /// cleared and refilled on each load.
        /// </summary>
        private static readonly java.util.List toolsetList =
            new java.util.ArrayList();
        /// <summary>
        /// Lazy caches from toolset key to short name and to display name, filled by
        /// getShortNameOfToolset and getDisplayNameOfToolset. reloadTools sets both back to null so
        /// names from an earlier load are not served.
        /// </summary>
        public static java.util.Map shortNameHash = null;
        public static java.util.Map displayNameHash = null;

        /// <summary>
        /// Created on demand by getSettingsManager. Setting it to null, as clearSettingsManager and
        /// every RebuildListenerImpl callback do, makes the next request build a new one.
        /// </summary>
        private static SettingsManager settingsManager = null;

        /// <summary>
        /// Each of its four callbacks only drops the cached SettingsManager, so settings computed
        /// afterwards come from a fresh manager; none of the arguments is read.
        /// </summary>
        private class RebuildListenerImpl : RebuildListenerCallback
        {
            public void projectAdded(IProjectNode project)
            {
                settingsManager = null;
            }

            public void nodeAdded(INode node)
            {
                settingsManager = null;
            }

            public void projectAdded(IProjectNode project, BuildTool buildTool)
            {
                settingsManager = null;
            }

            public void nodeAdded(INode node, BuildTool buildTool)
            {
                settingsManager = null;
            }
        }
        /// <summary>
        /// Single shared instance of the listener above, held in a static field.
        /// </summary>
        private static RebuildListenerImpl INSTANCE = new RebuildListenerImpl();

        /// <summary>
        /// Cache from a node to the sorted property map that getNodeProperties read from it.
        /// clearCaches removes one node's entry, or every entry when given a project node.
        /// </summary>
        public static java.util.Map _nodeProps = new java.util.HashMap();

        /// <summary>
        /// Nesting depth for msg, which writes two spaces per level. The dump methods raise it
        /// before nested output and lower it again in finally blocks, so an exception leaves it
        /// balanced.
        /// </summary>
        private static int indent = 0;
        /// <summary>
        /// Filters for the dump methods, set by processArgs from the -platform:, -toolset:, -tool:
        /// and -settings: arguments; null means no filter. Many methods below have parameters or
        /// locals with these same names, which hide the fields inside those methods. Only
        /// processArgs and the dump methods touch the fields.
        /// </summary>
        private static String platformKey = null;
        private static String toolsetKey = null;
        private static String toolKey = null;
        private static String settingsKey = null;
        /// <summary>
        /// Prefixes recognised by processArgs; the text after the prefix becomes the filter value,
        /// so -toolset:abc sets toolsetKey to abc.
        /// </summary>
        private const String TOOLSET_ARG = "-toolset:";
        private const String TOOL_ARG = "-tool:";
        private const String SETTINGS_ARG = "-settings:";
        private const String PLATFORM_ARG = "-platform:";

        /// <summary>
        /// Indexes into booleanSettings and booleanArgs, which are both laid out in this order.
        /// Adding a dump flag means adding an index, an argument and a slot at the same position in
        /// each.
        /// </summary>
        private const int DUMP_INFO_INDEX = 0;
        private const int DUMP_DEF_SETTINGS_INDEX = 1;
        private const int DUMP_SETTINGS_INDEX = 2;
        private const int DUMP_DEFINES_INDEX = 3;
        private const int DUMP_OPTIONS_INDEX = 4;
        private const int DUMP_PARAMS_INDEX = 5;

        /// <summary>
        /// Flag names matched by prefix in processArgs; each one turns on one section that dumpTool
        /// prints for every tool it visits.
        /// </summary>
        private const String DUMP_INFO_ARG = "-dumpinfos";
        private const String DUMP_DEF_SETTINGS_ARG = "-dumpdefsettings";
        private const String DUMP_SETTINGS_ARG = "-dumpsettings";
        private const String DUMP_DEFINES_ARG = "-dumpdefines";
        private const String DUMP_OPTIONS_ARG = "-dumpoptions";
        private const String DUMP_PARAMS_ARG = "-dumpparams";

        /// <summary>
        /// Current state of each dump flag, all off until processArgs sets them; isSet reads one
        /// entry by its index constant.
        /// </summary>
        private static java.lang.Boolean[] booleanSettings = new java.lang.Boolean[]
            {
                java.lang.Boolean.FALSE, // DUMP_INFO_INDEX
                java.lang.Boolean.FALSE, // DUMP_DEF_SETTINGS_INDEX
                java.lang.Boolean.FALSE, // DUMP_SETTINGS_INDEX
                java.lang.Boolean.FALSE, // DUMP_DEFINES_INDEX
                java.lang.Boolean.FALSE, // DUMP_OPTIONS_INDEX
                java.lang.Boolean.FALSE  // DUMP_PARAMS_INDEX
            };

        /// <summary>
        /// Flag text for each slot of booleanSettings, in the same index order. processArgs walks
        /// it from the front and stops at the first prefix that matches.
        /// </summary>
        private static String[] booleanArgs = new String[] {

            DUMP_INFO_ARG,
            DUMP_DEF_SETTINGS_ARG,
            DUMP_SETTINGS_ARG,
            DUMP_DEFINES_ARG,
            DUMP_OPTIONS_ARG,
            DUMP_PARAMS_ARG
        };

        #endregion // Members

        #region public static methods

        /// <summary>
        /// Returns the shared SettingsManager, and creates it through SettingsManagerFactory with
        /// argument 0 when none is held.
        /// </summary>
        public static SettingsManager getSettingsManager()
        {
            if (settingsManager == null)
            {
                settingsManager = SettingsManagerFactory.newSettingsManager(
                0);
            }
            return settingsManager;
        }

        /// <summary>
        /// Drops the cached manager; the next call that goes through getSettingsManager creates a
        /// new instance.
        /// </summary>
        public static void clearSettingsManager()
        {
            settingsManager = null;
        }

        /// <summary>
        /// Fills toolsetList from two sources in a fixed order: first the manifest resources of the
        /// running assembly, then the *.toolset files in each search path directory.
        /// registerToolset keeps the first toolset seen for a key, so a resource toolset wins over
        /// a file with the same key, and among files the earlier search path wins. The list is
        /// sorted only at the end, so registration order decides duplicates but not the final
        /// order.
        /// </summary>
        private static void loadTools()
        {
            // Load the build tools/settings provided in the resources
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The names of all manifest resources embedded in this assembly; only those matching
            // the pattern below are parsed as toolsets.
            String[] resourceNames = assembly.GetManifestResourceNames();
            // The pattern is unanchored, so IsMatch accepts any resource name containing the
            // namespace prefix, then any run of characters, then .toolset. Each literal dot is
            // escaped, and .* matches any text between them.
            Regex toolsetRE = new Regex("com\\.elrevia\\.cbuilder\\.build\\..*\\.toolset");

            // Load resource-based toolsets first
            for (int i = 0; i < resourceNames.Length; i++)
            {
                if (toolsetRE.IsMatch(resourceNames[i]))
                {
                    // Found a toolset resource to load.
                    Stream s = assembly.GetManifestResourceStream(resourceNames[i]);
                    // registerToolset closes the resource stream after parsing, whether or not
                    // parsing succeeds.
                    registerToolset(s, resourceNames[i]);
                }
            }
            // Now load via the toolset search path
            java.io.File[] toolsetSearchPaths = com.elrevia.cbuilder.build.toolset.search.ToolsetSearchManager.getToolsetSearchPaths();
            foreach (java.io.File dir in toolsetSearchPaths)
            {
                // Find toolsets
                try
                {
                    // A directory that does not exist is skipped quietly; only exceptions raised
                    // while listing or loading a directory are traced.
                    DirectoryInfo dirInfo = new DirectoryInfo(dir.getAbsolutePath());
                    if (dirInfo.Exists)
                    {
                        // Directory.GetFiles returns full paths; each is opened in turn by
                        // loadToolsetFiles.
                        String[] toolFiles = Directory.GetFiles(dir.getAbsolutePath(), TOOLSET_FILE_PATTERN);
                        if (toolFiles.Length > 0)
                        {
                            loadToolsetFiles(toolFiles);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Catching per directory lets the remaining search paths load after one of
                    // them fails. An exception from one file ends the loop for that directory, so
                    // its later files are not read.
                    DebugTraces.printStackTrace(e);
                }
            }

            // Sort by display name so the list always appears the same.
            java.util.Collections.sort(toolsetList, new ToolsetComparator());
        }

        /// <summary>
        /// Opens each path in the given order and hands the stream to registerToolset, which then
        /// owns it and closes it. FileMode.Open throws if a file disappeared after the directory
        /// was listed.
        /// </summary>
        private static void loadToolsetFiles(String[] files)
        {
            for (int i = 0; i < files.Length; i++)
            {
                FileStream fs = new FileStream(files[i],
                                    FileMode.Open
                                    );
                registerToolset(fs, files[i]);
            }
        }
        #endregion // public static methods

        #region public methods

        /// <summary>
        /// Entry point that only forwards to initToolsetManager; the version numbers are not read.
        /// </summary>
        public static void initOpenTool(sbyte majorVersion, sbyte minorVersion)
        {
            ToolsetManager.initToolsetManager();
        }

        /// <summary>
        /// Forces the first load. Later calls find the list filled and do nothing, unless
        /// removeAllToolsets has reset it since.
        /// </summary>
        public static void initToolsetManager()
        {
            ensureLoaded();
        }

        /// <summary>
        /// Registers the toolset a toolset file describes, with the tools it names.
        /// </summary>
        private static bool registerToolset(Stream toolsetStream, String filePath)
        {
            // The stream is closed in finally, so it is released even when XMLBuildToolset throws,
            // and the exception still travels up to loadTools. The result is false for a duplicate
            // key, as the overload below decides.
            try
            {
                return registerToolset(new com.elrevia.cbuilder.build.toolset.xml.XMLBuildToolset(toolsetStream, filePath));
            }
            finally
            {
                toolsetStream.Close();
            }
        }

        /// <summary>
        /// Scans the list for a toolset with the same key. On a match it raises a debug assertion
        /// naming both display names and returns false, and the earlier one stays registered.
        /// Example: registering keys a, b, a leaves two entries, with the first a kept.
        /// </summary>
        private static bool registerToolset(BuildToolset toolset)
        {
            for (int y = 0; y < toolsetList.size(); y++)
            {
                BuildToolset t = (BuildToolset)toolsetList.get(y);
                if (t.getKey() == toolset.getKey())
                {
                    // duplicate tool name key found
                    DebugTraces.assert(false,
                                       String.Format(GlobalResources.GetString("strDuplicateToolKey"), toolset.getDisplayName(), t.getDisplayName(), toolset.getKey())
                                       );
                    // The new toolset is dropped without being added; the caller gets false and
                    // loading goes on with the next source.
                    return false;
                }
            }
            // Appended at the end; loadTools sorts the whole list once every source is read.
            toolsetList.add(toolset);
            return true;
        }

        /// <summary>
        /// Empties the list and clears loaded, so the next ensureLoaded reloads. The active toolset
        /// cache is left as it is; reloadTools clears the two name caches itself.
        /// </summary>
        private static void removeAllToolsets()
        {
            // loop through and remove the toolsets.
            toolsetList.clear();
            loaded = false;
        }

        /// <summary>
        /// Lock object for the loading flag. acquireLoading and clearLoading also carry
        /// MethodImplOptions.Synchronized, which for static methods locks on the type as well.
        /// </summary>
        private static System.Object LOADING_SEMAPHORE = new System.Object();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static bool acquireLoading()
        {
            // Test-and-set: the first caller flips loading to true and gets true. Any caller
            // arriving while the flag is set gets false at once instead of waiting.
            lock (LOADING_SEMAPHORE)
            {
                if (loading == false)
                {
                    loading = true;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Releases the flag taken by acquireLoading.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static void clearLoading()
        {
            lock (LOADING_SEMAPHORE)
            {
                loading = false;
            }
        }

        /// <summary>
        /// Loads only when this call wins acquireLoading and the list is empty or not marked
        /// loaded. clearLoading runs in finally, so a failed load does not leave the flag stuck at
        /// true. When no toolset is found at all, the list stays empty and each later call scans
        /// the sources again.
        /// </summary>
        private static void ensureLoaded()
        {
            if (acquireLoading())
            {
                try
                {
                    if (toolsetList.size() == 0 || loaded == false)
                    {
                        // Clearing first means that a list partly filled by an earlier failed load
                        // is not added to a second time.
                        removeAllToolsets();
                        loadTools();
                        // we're loaded now.
                        loaded = true;
                    }
                }
                finally
                {
                    clearLoading();
                }
            }
        }

        /// <summary>
        /// Forces a rescan. The list is emptied and loaded reset, both name caches are discarded so
        /// they are rebuilt from the new toolsets, and then ensureLoaded reads the resources and
        /// search paths again.
        /// </summary>
        public static void reloadTools()
        {
            // load installed tools.
            removeAllToolsets();
            shortNameHash = null;
            displayNameHash = null;
            ensureLoaded();
        }

        public static int getToolsetCount()
        {
            // get all the installed toolsets.
            ensureLoaded();
            // Counts only accepted toolsets; duplicates rejected by registerToolset are not
            // included.
            return toolsetList.size();
        }

        public static BuildToolset[] getToolsets()
        {
            // get all the installed toolsets.
            ensureLoaded();
            // toArray fills a new array of exact size. Replacing its elements does not change the
            // registry, though the toolset objects themselves are shared.
            return (BuildToolset[])toolsetList.toArray(new BuildToolset[toolsetList.size()]);
        }

        /// <summary>
        /// Filters the registry with supportsTargetPlatform and keeps the sorted order. It reads
        /// toolsetList as it stands without calling ensureLoaded, so it returns an empty array
        /// until something else has triggered the load.
        /// </summary>
        public static BuildToolset[] getToolsets(TargetPlatform platform)
        {
            // return all installed toolsets that support the given platform
            System.Collections.ArrayList toolsets = new System.Collections.ArrayList();
            for (int x = 0; x < toolsetList.size(); x++)
            {
                BuildToolset bt = (BuildToolset)toolsetList.get(x);
                if (bt.supportsTargetPlatform(platform))
                {
                    toolsets.Add(bt);
                }
            }
            // The result is typed BuildToolset[] because ToArray is given that element type; with
            // no match it is an empty array, not null.
            return (BuildToolset[])toolsets.ToArray(typeof(BuildToolset));
        }

        /// <summary>
        /// Returns the registered toolset whose key equals the argument under ordinal,
        /// case-sensitive String.Equals. A null or empty key, or no match, gives null.
        /// </summary>
        public static BuildToolset getToolset(String key)
        {
            // given a key find the toolset and return it.
            ensureLoaded();
            if (key != null && key != "")
            {
                for (int i = 0; i < toolsetList.size(); i++)
                {
                    BuildToolset bt = (BuildToolset)toolsetList.get(i);
                    // Keys are unique within the list, so the first match is the only one.
                    if (key.Equals(bt.getKey()))
                    {
                        return bt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Memoizes the short name per key. An unknown key is cached as its own name: for a key x
        /// with no toolset the result is x. That entry stays until reloadTools clears the map. A
        /// null key is stored under null and returns null.
        /// </summary>
        public static String getShortNameOfToolset(String toolsetKey)
        {
            if (shortNameHash == null)
                shortNameHash = new java.util.HashMap();

            if (!shortNameHash.containsKey(toolsetKey))
            {
                BuildToolset bt = getToolset(toolsetKey);
                // getToolset triggers ensureLoaded, so the first name lookup also loads the
                // registry.
                shortNameHash.put(toolsetKey, (bt == null) ? toolsetKey : bt.getShortName());
            }
            return (String)shortNameHash.get(toolsetKey);
        }

        /// <summary>
        /// Same memoizing scheme as getShortNameOfToolset, but with the display name; the two maps
        /// are filled independently.
        /// </summary>
        public static String getDisplayNameOfToolset(String toolsetKey)
        {
            if (displayNameHash == null)
                displayNameHash = new java.util.HashMap();

            if (!displayNameHash.containsKey(toolsetKey))
            {           
                BuildToolset bt = getToolset(toolsetKey);
                displayNameHash.put(toolsetKey, (bt == null) ? toolsetKey : bt.getDisplayName());
            }
            return (String)displayNameHash.get(toolsetKey);
        }
        /// <summary>
        /// Key of the toolset that getActiveBuildToolset returns, or null when it returns none.
        /// </summary>
        [Obsolete]
        public static String getActiveBuildToolsetKey()
        {
            BuildToolset toolset = getActiveBuildToolset();
            return ((toolset == null) ? null : toolset.getKey());
        }
        [Obsolete]
        public static BuildToolset getActiveBuildToolset()
        {
            IProjectNode project = null;
            if (project != null)
            {
                return getActiveBuildToolset(project);
            }
            return null;
        }

        /// <summary>
        /// Resolution order: the cached entry for the project; else the toolset key set for the
        /// active platform and active build configuration; else, if that key is null or empty, the
        /// platform's default toolset key. Only a toolset that is found gets cached, so a key
        /// naming no registered toolset is looked up again on every call. The result is null when
        /// the project, configuration, platform or both keys are missing.
        /// </summary>
        public static BuildToolset getActiveBuildToolset(IProjectNode project)
        {
            if (project != null)
            {
                BuildToolset toolset = null;
                // Because the cached entry is returned before the active configuration or platform
                // is read, a cached project keeps its toolset until clearActiveToolsetCache
                // removes it. A missing entry reads back as null and falls through to the full
                // resolution.
                if (activeToolsetCache != null && activeToolsetCache.Count > 0)
                {
                    toolset = (BuildToolset)activeToolsetCache[project];
                    if (toolset != null)
                    {
                        return toolset;
                    }
                }
                // Without an active build configuration nothing further is tried and null is
                // returned.
                IBuildConfiguration bcfg =
                    BuildConfigurationManager.getActiveBuildConfiguration(project);
                if (bcfg != null)
                {
                    TargetPlatform targetPlatform =
                        TargetPlatformManager.getActiveTargetPlatform(project);
                    if (targetPlatform != null)
                    {
                        String activeToolsetKey =
                            TargetPlatformManager.getActiveToolsetKey(
                            project, 
                            targetPlatform.getKey(),
                            bcfg.getKey() );
                        // An empty string is treated the same as null here, so the platform
                        // default is used in both cases.
                        if (activeToolsetKey == null || activeToolsetKey == "")
                        {
                            activeToolsetKey =
                                TargetPlatformManager.getDefaultToolsetKey(project,
                                targetPlatform.getKey());
                        }
                        if (activeToolsetKey != null && activeToolsetKey != "")
                        {
                            toolset = getToolset(activeToolsetKey);
                            if (toolset != null)
                            {
                                putInActiveToolsetCache(project, toolset);
                            }
                            // May return null when the key names no registered toolset; that
                            // result is not cached.
                            return toolset;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Creates the table on first use and replaces any earlier entry for the same project.
        /// </summary>
        private static void putInActiveToolsetCache(IProjectNode project, BuildToolset toolset)
        {
            if (activeToolsetCache == null)
            {
                activeToolsetCache = new System.Collections.Hashtable();
            }
            activeToolsetCache[project] = toolset;
        }

        /// <summary>
        /// Removes only this project's entry, and leaves other projects' entries in place. Nothing
        /// happens when the table was never created or is empty.
        /// </summary>
        public static void clearActiveToolsetCache(IProjectNode project)
        {
            if (activeToolsetCache != null && activeToolsetCache.Count > 0)
            {
                activeToolsetCache.Remove(project);
            }
        }

        /// <summary>
        /// Removing an ordinary node changes none of the caches here, and _nodeProps is not touched
        /// either.
        /// </summary>
        public virtual void nodeRemoved(INode nodeRemoved)
        {
            // do nothing
        }

        /// <summary>
        /// Drops the removed project's entry, so the table no longer holds the project as a key.
        /// </summary>
        public virtual void projectRemoved(IProjectNode project)
        {
            clearActiveToolsetCache(project);
        }

        /// <summary>
        /// Builds a BuildContext.Basic and asks the given manager for effective settings with no
        /// option or parameter key, without using the shared manager. The context constructor takes
        /// the configuration before the platform, the reverse of this method's parameter order.
        /// </summary>
        public static Settings getSettings(
            INode node,
            TargetPlatform platform,
            IBuildConfiguration config,
            BuildTool buildTool,
            SettingsManager manager
            )
        {
            BuildContext context = new BuildContext.Basic(
                node,
                config,
                platform,
                buildTool);
            // Null option and parameter keys are passed through to the manager unchanged.
            Settings toolSettings = manager.getEffectiveSettings(context, null, null);
            return toolSettings;
        }

        /// <summary>
        /// Uses the shared, lazily created manager and passes optionKey and paramKey straight
        /// through to getEffectiveSettings.
        /// </summary>
        public static Settings getSettings(BuildContext context,
            String optionKey,
            String paramKey)
        {
            SettingsManager manager = getSettingsManager();
            Settings toolSettings = manager.getEffectiveSettings(context, optionKey, paramKey);
            return toolSettings;
        }

        public static Settings getSettings(BuildTool buildTool,
            INode node,
            String buildConfigKey,
            String targetPlatformKey,
            String optionKey,
            String paramKey)
        {

            // The configuration is looked up within the node's project and the platform globally
            // by key. If either is unknown the result is null, and no manager is created or asked.
            IBuildConfiguration buildConfig = BuildConfigurationManager.getBuildConfiguration(node.getProject(), buildConfigKey);
            TargetPlatform platform = TargetPlatformManager.getTargetPlatform(targetPlatformKey);
            if (buildConfig != null && platform != null)
            {
                BuildContext buildContext = new BuildContext.Basic(node, buildConfig, platform, buildTool);
                return getSettings(buildContext, optionKey, paramKey);

            }
            return null;
        }

        /// <summary>
        /// Shorthand for the overload above with null option and parameter keys.
        /// </summary>
        public static Settings getSettings(BuildTool buildTool,
            INode node,
            String buildConfigKey,
            String targetPlatformKey)
        {
            return getSettings(buildTool, node, buildConfigKey, targetPlatformKey, null, null);
        }

        /// <summary>
        /// Same as the explicit-manager overload, but routed through the shared manager.
        /// </summary>
        public static Settings getSettings(
            INode node,
            TargetPlatform platform,
            IBuildConfiguration config,
            BuildTool buildTool)
        {
            return getSettings(new BuildContext.Basic(node, config, platform, buildTool), null, null);
        }

        /// <summary>
        /// Values of one option for the context, taken from the shared manager with the three flags
        /// set to true, false and false.
        /// </summary>
        public static String[] getValues(BuildContext buildContext,
                                        OptionInfo optionInfo)
        {
            SettingsManager manager = getSettingsManager();
            return manager.getValues(buildContext, optionInfo, true, false, false);
        }

        public static String[] getValues(BuildContext buildContext,
                                         ParamInfo paramInfo)
        {
            SettingsManager manager = getSettingsManager();
            return manager.getValues(buildContext, paramInfo, true, false, false);
        }

        /// <summary>
        /// Combines the current settings with the settings groups of a toolset grouping. The
        /// current settings are those passed in or, when null, the ones for the project's active
        /// platform and configuration. For each group key, values named by the group's excluded
        /// settings and by the excluded toolset groupings are first removed from the copy. Then the
        /// group's own options and parameters are cloned in, options before parameters. The result
        /// is null when the project, grouping or tool is null.
        /// </summary>
        [Obsolete]
        public static Settings getUpdatedSettings(
            IProjectNode project,
            BuildTool bTool,
            Settings currentSettings,
            BuildToolsetBuildToolSettingsGrouping bToolsetSettingsGroup)
        {
            if (project != null && bToolsetSettingsGroup != null && bTool != null)
            {
                String[] excludedToolsetSettingsGroups =
                    bToolsetSettingsGroup.getExcludedToolsetSettingsGroups();
                // The toolset named by the grouping; its groupings are looked up later by the
                // excluded toolset group keys.
                BuildToolset excludedBuildToolset =
                    getToolset(bToolsetSettingsGroup.getBuildToolsetKey());

                Settings bToolSettings = SettingsFactory.newSettings(bTool, "T$3");
                Settings currentTSettings = null;
                if (currentSettings == null)
                {
                    // Only used when no current settings were supplied, to load those of the
                    // active platform and configuration through the shared manager.
                    String platformKey = TargetPlatformManager.getActiveTargetPlatformKey(project);
                    String bcfgKey = BuildConfigurationManager.getActiveConfigurationKey(project);
                    currentTSettings = ToolsetManager.getSettings(bTool, (INode)project, bcfgKey, platformKey);
                }
                else
                {
                    currentTSettings = currentSettings;
                }
                // BasicSettings.MemberwiseClone copies each option and parameter of
                // currentTSettings, so the removals below do not act on those instances.
                bToolSettings = (BasicSettings)currentTSettings.MemberwiseClone();

                // Group keys are handled in the order the grouping gives them. Removals done for a
                // later key act on the result left by earlier keys, including options and
                // parameters cloned in for them.
                String[] childClassKeys = bToolsetSettingsGroup.getBuildToolSettingsGroupKeys();
                for (int i = 0; i < childClassKeys.Length; i++)
                {
                    // A group key with no settings on the tool is skipped, with no removal and no
                    // copy.
                    Settings bToolCurSettings = bTool.getSettings(childClassKeys[i]);
                    if (bToolCurSettings != null)
                    {
                        // The keys of settings that this group excludes; the parameter pass reads
                        // the same array again further down.
                        String[] sg = bToolCurSettings.getExcludedSettings();
                        if (sg != null && sg.Length > 0)
                        {
                            for (int j = 0; j < sg.Length; j++)
                            {
                                Settings bToolExcludedSettings =
                                    bTool.getSettings(sg[j]);
                                if (bToolExcludedSettings != null)
                                {
                                    Option[] excludedOptions =
                                        bToolExcludedSettings.getOptions();
                                    foreach (Option excludedOption in excludedOptions)
                                    {
                                        // The matching option in the result is found by the
                                        // excluded option's key. It is edited only when both sides
                                        // take an argument and both actually have one.
                                        Option bToolExcludedOption = (Option)bToolSettings.getOption(((OptParamInfo)excludedOption.getOptionInfo()).getKey());

                                        if (excludedOption != null &&
                                            excludedOption.getOptionInfo().hasArgument() &&
                                            excludedOption.getOptionArg() != null &&
                                            bToolExcludedOption != null &&
                                            bToolExcludedOption.getOptionInfo().hasArgument() &&
                                            bToolExcludedOption.getOptionArg() != null)
                                        {
                                            OptionArg eo = excludedOption.getOptionArg();
                                            // An excluded argument whose value is empty removes
                                            // nothing.
                                            if (((MergeableValue)eo).getValue() != "")
                                            {
                                                // For file lists, each file of the excluded option
                                                // is removed from the result's file collection.
                                                if (eo is FileListOptionArg)
                                                {
                                                    FileListOptionArg flo = (
                                                        FileListOptionArg)eo;
                                                    FileListOptionArg bflo = (
                                                        FileListOptionArg)bToolExcludedOption.getOptionArg();
                                                    java.io.File[] eoFiles =
                                                        ((FileColl)flo).getFileList();
                                                    if (eoFiles != null &&
                                                        eoFiles.Length > 0)
                                                    {
                                                        for (int k = 0; k < eoFiles.Length;
                                                            k++)
                                                        {
                                                            ((FileColl)bflo).removeFile(
                                                                eoFiles[k]);
                                                        }
                                                    }
                                                }
                                                else if (eo is StringListOptionArg)
                                                {
                                                    // For string lists, each excluded string is removed
                                                    // from the result's string collection.
                                                    StringListOptionArg slo = (
                                                        StringListOptionArg)eo;
                                                    StringListOptionArg bslo = (
                                                        StringListOptionArg)bToolExcludedOption.getOptionArg();
                                                    String[] eoStrings =
                                                        ((StringColl)slo).getStringList();
                                                    if (eoStrings != null &&
                                                        eoStrings.Length > 0)
                                                    {
                                                        for (int k = 0; k < eoStrings.Length; k++)
                                                        {
                                                            ((StringColl)bslo).removeString(
                                                                eoStrings[k]);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Any other argument is treated as text joined by
                                                    // the argument's separator; with no separator,
                                                    // nothing is removed.
                                                    OptionArg mo = eo;
                                                    String sep =
                                                        mo.getOptionArgInfo().getSeparator();
                                                    if (sep != null && sep != "")
                                                    {
                                                        OptionArg bMO =
                                                            bToolExcludedOption.getOptionArg();
                                                        // Splits the result's value into al and the excluded
                                                        // value into al2, using the same separator for both.
                                                        java.util.StringTokenizer mst = new java.util.StringTokenizer(
                                                            ((MergeableValue)bMO).getValue(), sep);
                                                        java.util.ArrayList al =
                                                            new java.util.ArrayList();
                                                        while (mst.hasMoreTokens())
                                                        {
                                                            al.add(mst.nextToken());
                                                        }
                                                        java.util.StringTokenizer mst2 = new java.util.StringTokenizer(
                                                            ((MergeableValue)eo).getValue(), sep);
                                                        java.util.ArrayList al2 = new java.util.ArrayList();
                                                        while (mst2.hasMoreTokens())
                                                        {
                                                            al2.add(mst2.nextToken());
                                                        }
                                                        // Walks backwards so that removing entry k never
                                                        // shifts an entry not yet visited; a token is
                                                        // dropped when it equals any excluded token,
                                                        // compared as text.
                                                        for (int k = al.size() - 1; k >= 0; k--)
                                                        {
                                                            for (int l = 0; l < al2.size(); l++)
                                                            {
                                                                if (((String)al.get(k)) == ((String)al2.get(l)))
                                                                {
                                                                    al.remove(k);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        // Rejoins the remaining tokens with the separator
                                                        // and no trailing one. Example: a;b;c minus b with
                                                        // separator ; stores a;c, and removing every token
                                                        // stores an empty string.
                                                        StringBuilder value = new StringBuilder();
                                                        for (int k = 0; k < al.size();
                                                            k++)
                                                        {
                                                            value.Append(
                                                                (String)al.get(k));
                                                            if (k <
                                                                al.size() - 1)
                                                            {
                                                                value.Append(
                                                                    sep);
                                                            }
                                                        }
                                                        ((MergeableValue)bMO).setValue(value.ToString());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Second removal pass for options: each settings group of each excluded
                        // toolset grouping is stripped from the result in the same way.
                        if (excludedToolsetSettingsGroups != null &&
                            excludedToolsetSettingsGroups.Length > 0)
                        {
                            for (int l = 0;
                                l < excludedToolsetSettingsGroups.Length; l++)
                            {
                                // Groupings are looked up on the toolset named by the grouping
                                // passed in, one per excluded key.
                                BuildToolsetBuildToolSettingsGrouping bg =
                                    excludedBuildToolset.getBuildToolsetBuildToolSettingsGrouping(
                                        excludedToolsetSettingsGroups[l]);
                                String[] sg2 =
                                    bg.getBuildToolSettingsGroupKeys();
                                for (int ib = 0;
                                    ib < sg2.Length; ib++)
                                {
                                    Settings bToolExcludedSettings =
                                        bTool.getSettings(sg2[ib]);
                                    if (bToolExcludedSettings != null)
                                    {
                                        Option[] excludedOptions =
                                            bToolExcludedSettings.getOptions();
                                        foreach (Option excludedOption in excludedOptions)
                                        {
                                            Option bToolExcludedOption = (Option)bToolSettings.getOption(((OptParamInfo)excludedOption.getOptionInfo()).getKey());

                                            if (excludedOption != null &&
                                                excludedOption.getOptionInfo().hasArgument() &&
                                                excludedOption.getOptionArg() != null &&
                                                bToolExcludedOption != null &&
                                                bToolExcludedOption.getOptionInfo().hasArgument() &&
                                                bToolExcludedOption.getOptionArg() != null)
                                            {
                                                // Same handling by type as in the first pass: file
                                                // list, then string list, then separator-joined
                                                // tokens.
                                                OptionArg eo = excludedOption.getOptionArg();
                                                if (((MergeableValue)eo).getValue() != "")
                                                {
                                                    if (eo is FileListOptionArg)
                                                    {
                                                        FileListOptionArg flo = (
                                                            FileListOptionArg)eo;
                                                        FileListOptionArg bflo = (
                                                            FileListOptionArg)bToolExcludedOption.getOptionArg();
                                                        java.io.File[] eoFiles =
                                                            ((FileColl)flo).getFileList();
                                                        if (eoFiles != null &&
                                                            eoFiles.Length > 0)
                                                        {
                                                            for (int j = 0; j < eoFiles.Length;
                                                                j++)
                                                            {
                                                                ((FileColl)bflo).removeFile(
                                                                    eoFiles[j]);
                                                            }
                                                        }
                                                    }
                                                    else if (eo is StringListOptionArg)
                                                    {
                                                        StringListOptionArg slo = (
                                                            StringListOptionArg)eo;
                                                        StringListOptionArg bslo = (
                                                            StringListOptionArg)bToolExcludedOption.getOptionArg();
                                                        String[] eoStrings =
                                                            ((StringColl)slo).getStringList();
                                                        if (eoStrings != null &&
                                                            eoStrings.Length > 0)
                                                        {
                                                            for (int j = 0; j < eoStrings.Length; j++)
                                                            {
                                                                ((StringColl)bslo).removeString(
                                                                    eoStrings[j]);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        OptionArg mo = eo;
                                                        String sep =
                                                            mo.getOptionArgInfo().getSeparator();
                                                        if (sep != null && sep != "")
                                                        {
                                                            OptionArg bMO =
                                                                bToolExcludedOption.getOptionArg();
                                                            java.util.StringTokenizer mst =new java.util.StringTokenizer(
                                                                ((MergeableValue)bMO).getValue(), sep);
                                                            java.util.ArrayList al =
                                                                new java.util.ArrayList();
                                                            while (mst.hasMoreTokens())
                                                            {
                                                                al.add(mst.nextToken());
                                                            }
                                                            java.util.StringTokenizer mst2 = new java.util.StringTokenizer(
                                                                ((MergeableValue)eo).getValue(), sep);
                                                            java.util.ArrayList al2 = new java.util.ArrayList();
                                                            while (mst2.hasMoreTokens())
                                                            {
                                                                al2.add(mst2.nextToken());
                                                            }
                                                            // Same backward removal and rejoin as in the first
                                                            // option pass.
                                                            for (int j = al.size() - 1; j >= 0;
                                                                j--)
                                                            {
                                                                for (int k = 0; k < al2.size(); k++)
                                                                {
                                                                    if (((String)al.get(j)) ==
                                                                        ((String)al2.get(k)))
                                                                    {
                                                                        al.remove(j);
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            StringBuilder value = new StringBuilder();
                                                            for (int j = 0; j < al.size();
                                                                j++)
                                                            {
                                                                value.Append(
                                                                    (String)al.get(j));
                                                                if (j < al.size() - 1)
                                                                {
                                                                    value.Append(sep);
                                                                }
                                                            }
                                                            ((MergeableValue)bMO).setValue(value.ToString());
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The group's own options are cloned in only after both removal passes, so
                        // those passes never strip them for this group key. Cloning means later
                        // edits to the result leave the tool's group objects unchanged.
                        Option[] currentOptions = bToolCurSettings.getOptions();
                        if (currentOptions != null && currentOptions.Length > 0)
                        {
                            for (int j = 0; j < currentOptions.Length; j++)
                            {
                                Option currentOption =
                                    currentOptions[j];
                                bToolSettings.setOption(
                                    (Option)currentOption.Clone());
                            }
                        }
                        // The parameter pass mirrors the option pass: first the excluded settings
                        // of this group, then the excluded toolset groupings, and then the group's
                        // own parameters are cloned in.
                        if (sg != null && sg.Length > 0)
                        {
                            for (int k = 0; k < sg.Length; k++)
                            {
                                Settings bToolExcludedSettings =
                                    bTool.getSettings(sg[k]);
                                if (bToolExcludedSettings != null)
                                {
                                    Param[] excludedParams =
                                        bToolExcludedSettings.getParams();
                                    foreach (Param excludedParam in excludedParams)
                                    {
                                        Param bToolExcludedParam = (Param)bToolSettings.getParam(((OptParamInfo)excludedParam.getParamInfo()).getKey());

                                        // A parameter is skipped when either side is missing or
                                        // has a null value, or when the excluded value is empty.
                                        if (excludedParam != null &&
                                            ((MergeableValue)excludedParam).getValue() != null &&
                                            bToolExcludedParam != null &&
                                            ((MergeableValue)bToolExcludedParam).getValue() != null &&
                                            ((MergeableValue)excludedParam).getValue() != "")
                                        {
                                            if (excludedParam is FileListParam)
                                            {
                                                FileListParam flo = (FileListParam)excludedParam;
                                                FileListParam bflo = (FileListParam)bToolExcludedParam;
                                                java.io.File[] eoFiles =
                                                    ((FileColl)flo).getFileList();
                                                if (eoFiles != null &&
                                                    eoFiles.Length > 0)
                                                {
                                                    for (int ib = 0; ib < eoFiles.Length;
                                                        ib++)
                                                    {
                                                        ((FileColl)bflo).removeFile(
                                                            eoFiles[ib]);
                                                    }
                                                }
                                            }
                                            else if (excludedParam is StringListParam)
                                            {
                                                StringListParam slo = (StringListParam)excludedParam;
                                                StringListParam bslo = (StringListParam)bToolExcludedParam;
                                                String[] eoStrings =
                                                    ((StringColl)slo).getStringList();
                                                if (eoStrings != null &&
                                                    eoStrings.Length > 0)
                                                {
                                                    for (int ib = 0; ib < eoStrings.Length;
                                                        ib++)
                                                    {
                                                        ((StringColl)bslo).removeString(eoStrings[ib]);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Non-list parameters use the separator from the
                                                // parameter info. Here the result's value goes into
                                                // al and the excluded value into al2, as in the
                                                // option pass, though the tokenizer names are
                                                // swapped.
                                                String sep =
                                                    excludedParam.getParamInfo().getSeparator();
                                                if (sep != null && sep != "")
                                                {
                                                    java.util.StringTokenizer mst2 = new java.util.StringTokenizer(
                                                        ((MergeableValue)bToolExcludedParam).getValue(), sep);
                                                    java.util.ArrayList al = new java.util.ArrayList();
                                                    while (mst2.hasMoreTokens())
                                                    {
                                                        al.add(mst2.nextToken());
                                                    }
                                                    java.util.StringTokenizer mst = new java.util.StringTokenizer(
                                                        ((MergeableValue)excludedParam).getValue(), sep);
                                                    java.util.ArrayList al2 = new java.util.ArrayList();
                                                    while (mst.hasMoreTokens())
                                                    {
                                                        al2.add(mst.nextToken());
                                                    }
                                                    // Same backward removal and rejoin as for options.
                                                    for (int ib = al.size() - 1; ib >= 0; ib--)
                                                    {
                                                        for (int l = 0; l < al2.size(); l++)
                                                        {
                                                            if (((String)al.get(ib)) == ((String)al2.get(l)))
                                                            {
                                                                al.remove(ib);
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    StringBuilder value = new StringBuilder();
                                                    for (int ib = 0; ib < al.size();
                                                        ib++)
                                                    {
                                                        value.Append((String)al.get(ib));
                                                        if (ib < al.size() - 1)
                                                        {
                                                            value.Append(sep);
                                                        }
                                                    }
                                                    ((MergeableValue)bToolExcludedParam).setValue(value.ToString());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Excluded toolset groupings applied to parameters, in the same way as for
                        // options.
                        if (excludedToolsetSettingsGroups != null &&
                            excludedToolsetSettingsGroups.Length > 0)
                        {
                            for (int ib = 0;
                                ib < excludedToolsetSettingsGroups.Length; ib++)
                            {
                                BuildToolsetBuildToolSettingsGrouping bg =
                                    excludedBuildToolset.getBuildToolsetBuildToolSettingsGrouping(
                                        excludedToolsetSettingsGroups[ib]);
                                String[] sg2 =
                                    bg.getBuildToolSettingsGroupKeys();
                                for (int ig = 0;
                                    ig < sg2.Length; ig++)
                                {
                                    Settings bToolExcludedSettings =
                                        bTool.getSettings(sg2[ig]);
                                    if (bToolExcludedSettings != null)
                                    {
                                        Param[] excludedParams =
                                            bToolExcludedSettings.getParams();
                                        foreach (Param excludedParam in excludedParams)
                                        {
                                            Param bToolExcludedParam = (Param)bToolSettings.getParam(((OptParamInfo)excludedParam.getParamInfo()).getKey());

                                            if (excludedParam != null &&
                                                ((MergeableValue)excludedParam).getValue() != null &&
                                                bToolExcludedParam != null &&
                                                ((MergeableValue)bToolExcludedParam).getValue() != null &&
                                                ((MergeableValue)excludedParam).getValue() != "")
                                            {
                                                if (excludedParam is FileListParam)
                                                {
                                                    FileListParam flo = (FileListParam)excludedParam;
                                                    FileListParam bflo = (FileListParam)bToolExcludedParam;
                                                    java.io.File[] eoFiles =
                                                        ((FileColl)flo).getFileList();
                                                    if (eoFiles != null &&
                                                        eoFiles.Length > 0)
                                                    {
                                                        for (int j = 0; j < eoFiles.Length;
                                                            j++)
                                                        {
                                                            ((FileColl)bflo).removeFile(
                                                                eoFiles[j]);
                                                        }
                                                    }
                                                }
                                                else if (excludedParam is StringListParam)
                                                {
                                                    StringListParam slo = (StringListParam)excludedParam;
                                                    StringListParam bslo = (StringListParam)bToolExcludedParam;
                                                    String[] eoStrings =
                                                        ((StringColl)slo).getStringList();
                                                    if (eoStrings != null &&
                                                        eoStrings.Length > 0)
                                                    {
                                                        for (int j = 0; j < eoStrings.Length;
                                                            j++)
                                                        {
                                                            ((StringColl)bslo).removeString(eoStrings[j]);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    String sep =
                                                        excludedParam.getParamInfo().getSeparator();
                                                    if (sep != null && sep != "")
                                                    {
                                                        java.util.StringTokenizer mst2 = new java.util.StringTokenizer(
                                                            ((MergeableValue)bToolExcludedParam).getValue(), sep);
                                                        java.util.ArrayList al = new java.util.ArrayList();
                                                        while (mst2.hasMoreTokens())
                                                        {
                                                            al.add(mst2.nextToken());
                                                        }
                                                        java.util.StringTokenizer mst = new java.util.StringTokenizer(
                                                            ((MergeableValue)excludedParam).getValue(), sep);
                                                        java.util.ArrayList al2 = new java.util.ArrayList();
                                                        while (mst.hasMoreTokens())
                                                        {
                                                            al2.add(mst.nextToken());
                                                        }
                                                        for (int j = al.size() - 1; j >= 0;
                                                            j--)
                                                        {
                                                            for (int k = 0; k < al2.size(); k++)
                                                            {
                                                                if (((String)al.get(j)) ==
                                                                    ((String)al2.get(k)))
                                                                {
                                                                    al.remove(j);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        StringBuilder value = new StringBuilder();
                                                        for (int j = 0; j < al.size();
                                                            j++)
                                                        {
                                                            value.Append((String)al.get(j));
                                                            if (j < al.size() - 1)
                                                            {
                                                                value.Append(sep);
                                                            }
                                                        }
                                                        ((MergeableValue)bToolExcludedParam).setValue(value.ToString());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The group's own parameters are cloned in last for this group key.
                        Param[] currentParams = bToolCurSettings.getParams();
                        if (currentParams != null && currentParams.Length > 0)
                        {
                            for (int k = 0; k < currentParams.Length; k++)
                            {
                                Param currentParam =
                                    currentParams[k];
                                bToolSettings.setParam((Param)currentParam.Clone());
                            }
                        }
                    }
                }
                return bToolSettings;
            }
            return null;
        }

        /// <summary>
        /// Resolves the project's active platform, configuration and active toolset key, then
        /// delegates. If that key names no registered toolset, getToolset yields null and the next
        /// overload writes nothing.
        /// </summary>
        public static void setOption(INode node,
            BuildTool buildTool,
            Option option)
        {
            if (node != null && option != null && buildTool != null)
            {
                String platformKey =
                    TargetPlatformManager.getActiveTargetPlatformKey(node.getProject());
                String buildConfigKey =
                    BuildConfigurationManager.getActiveConfigurationKey(node.getProject());
                String buildToolsetKey =
                    TargetPlatformManager.getActiveToolsetKey(node.getProject(), platformKey,
                    buildConfigKey);
                setOption(node, buildTool, getToolset(buildToolsetKey), option);
            }
        }

        /// <summary>
        /// Uses the given toolset's key, but still the project's active platform and configuration.
        /// A null or empty platform or configuration key makes the final overload write nothing.
        /// </summary>
        public static void setOption(INode node,
            BuildTool buildTool,
            BuildToolset toolset,
            Option option)
        {
            if (node != null && option != null && buildTool != null && toolset != null)
            {
                String platformKey =
                    TargetPlatformManager.getActiveTargetPlatformKey(node.getProject());
                String buildConfigKey =
                    BuildConfigurationManager.getActiveConfigurationKey(node.getProject());
                String buildToolsetKey = toolset.getKey();

                String buildToolKey = buildTool.getKey();

                setOption(node, buildToolKey, platformKey, buildConfigKey, buildToolsetKey, option);
            }
        }

        /// <summary>
        /// Checks that every key is non-null and non-empty, builds the category
        /// platform.config.toolset.tool, and writes the enabled flag as 1 or 0 before writing the
        /// argument. Example: keys win, debug, ts and cc with option key opt give the category
        /// win.debug.ts.cc and the name option.opt.enabled.
        /// </summary>
        public static void setOption(INode node,
            String buildToolKey,
            String platformKey,
            String buildConfigKey,
            String buildToolsetKey,
            Option option)
        {
            if (node != null && option != null && buildToolKey != null && buildToolKey != "" &&
                platformKey != null && platformKey != "" &&
                buildConfigKey != null && buildConfigKey != "" &&
                buildToolsetKey != null && buildToolsetKey != "")
            {
                String mainCategory = platformKey + "." +
                    buildConfigKey + "." +
                    buildToolsetKey + "." +
                    buildToolKey;

                // A disabled option is stored as 0 and an enabled one as 1.
                node.setProperty(mainCategory,
                    "option" + "." +
                    ((OptParamInfo)option.getOptionInfo()).getKey() + "." +
                    "enabled",
                    !option.isEnabled() ? "0" : "1");
                setOptionArg(node, buildToolKey, platformKey, buildConfigKey, buildToolsetKey, option);
            }
        }

        /// <summary>
        /// Writes the argument under option.&lt;key&gt;.arg in the same category, and picks the
        /// storage by argument type. File lists are stored as an array of paths, string lists as an
        /// array, and other arguments as one property. A null or empty scalar value writes nothing,
        /// so any value stored earlier stays in place.
        /// </summary>
        public static void setOptionArg(INode node,
                                        String buildToolKey,
                                        String platformKey,
                                        String buildConfigKey,
                                        String buildToolsetKey,
                                        Option option)
        {
            if (node != null && option != null && buildToolKey != null && buildToolKey != "" &&
                platformKey != null && platformKey != "" &&
                buildConfigKey != null && buildConfigKey != "" &&
                buildToolsetKey != null && buildToolsetKey != "")
            {
                String mainCategory = platformKey + "." +
                    buildConfigKey + "." +
                    buildToolsetKey + "." +
                    buildToolKey;

                OptionArg op = option.getOptionArg();
                // The type is checked on the live argument object, while getOptionArg checks the
                // argument info; the two must agree for a value to read back in the same shape.
                if (op is FileListOptionArg)
                {
                    NodeArrayProperty flop = new NodeArrayProperty(mainCategory,
                        "option" + "." +
                        ((OptParamInfo)option.getOptionInfo()).getKey() + "." +
                        "arg");
                    FileListOptionArg flo = (FileListOptionArg)op;
                    java.io.File[] files = ((FileColl)flo).getFileList();
                    java.util.ArrayList al = new java.util.ArrayList();
                    for (int i = 0; i < files.Length; i++)
                    {
                        // Files are stored by getPath, so the text kept is the path exactly as the
                        // File was built, relative or absolute.
                        al.add(files[i].getPath());
                    }
                    NodeArrayProperty npa = flop;
                    INode ni = node;
                    java.util.ArrayList jsla = al;
                    String[] strarr = new String[al.size()];
                    // toArray fills the presized array, and those strings become the property
                    // values.
                    npa.setValues(ni, (String[])jsla.toArray(strarr));
                }
                else if (op is StringListOptionArg)
                {
                    NodeArrayProperty slop = new NodeArrayProperty(mainCategory,
                        "option" + "." +
                        ((OptParamInfo)option.getOptionInfo()).getKey() + "." +
                        "arg");
                    StringListOptionArg slo = (StringListOptionArg)op;
                    slop.setValues(node, ((StringColl)slo)
                        .getStringList());
                }
                else if (op != null &&
                         ((MergeableValue)op).getValue() != null &&
                         ((MergeableValue)op).getValue() != "")
                {
                    // Only a non-empty scalar value reaches this point.
                    node.setProperty(mainCategory,
                        "option" + "." +
                        ((OptParamInfo)option.getOptionInfo()).getKey() + "." +
                        "arg",
                        ((MergeableValue)op).getValue());
                }
            }
        }

        /// <summary>
        /// Reverse of setOptionArg, but the storage layout is chosen from the option's argument
        /// info rather than from a live value. List types return the stored array. Anything else
        /// returns a one-element array whose entry defaults to empty text when the property is
        /// missing. The result is null if any key is null or empty.
        /// </summary>
        public static String[] getOptionArg(INode node,
            String buildToolKey,
            String platformKey,
            String buildConfigKey,
            String buildToolsetKey,
            OptionInfo optionInfo)
        {
            if (node != null && optionInfo != null && buildToolKey != null && buildToolKey != "" &&
                platformKey != null && platformKey != "" &&
                buildConfigKey != null && buildConfigKey != "" &&
                buildToolsetKey != null && buildToolsetKey != "")
            {
                String mainCategory = platformKey + "." +
                    buildConfigKey + "." +
                    buildToolsetKey + "." +
                    buildToolKey;

                OptionArgInfo op = optionInfo.getOptionArgInfo();
                if (op is FileListOptionArgInfo)
                {
                    NodeArrayProperty flop = new NodeArrayProperty(mainCategory,
                        "option" + "." +
                        ((OptParamInfo)optionInfo).getKey() + "." +
                        "arg");
                    return flop.getValues(node);
                }
                else if (op is StringListOptionArgInfo)
                {
                    NodeArrayProperty slop = new NodeArrayProperty(mainCategory,
                        "option" + "." +
                        ((OptParamInfo)optionInfo).getKey() + "." +
                        "arg");
                    return slop.getValues(node);
                }
                else
                {
                    NodeProperty nop = new NodeProperty(mainCategory,
                        "option" + "." +
                        ((OptParamInfo)optionInfo).getKey() + "." +
                        "arg",
                        "");
                    // Always a single element, never an empty array, even when nothing was stored.
                    return new String[] { nop.getValue(node) };
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the active platform, configuration and toolset as setOption does, then
        /// delegates; an unknown toolset key leaves nothing written.
        /// </summary>
        public static void setParameter(INode node,
            BuildTool buildTool,
            Param param)
        {
            if (node != null && param != null && buildTool != null)
            {
                String platformKey =
                    TargetPlatformManager.getActiveTargetPlatformKey(node.getProject());
                String buildConfigKey =
                    BuildConfigurationManager.getActiveConfigurationKey(node.getProject());
                String buildToolsetKey =
                    TargetPlatformManager.getActiveToolsetKey(node.getProject(), platformKey,
                    buildConfigKey);
                setParameter(node, buildTool, getToolset(buildToolsetKey), param);
            }
        }

        /// <summary>
        /// Writes under param.&lt;key&gt;, with no .arg suffix, in the category
        /// platform.config.toolset.tool. Storage by type mirrors setOptionArg, and a null or empty
        /// scalar value writes nothing.
        /// </summary>
        public static void setParameter(INode node,
            BuildTool buildTool,
            BuildToolset toolset,
            Param param)
        {
            if (node != null && param != null && buildTool != null && toolset != null)
            {
                String platformKey =
                    TargetPlatformManager.getActiveTargetPlatformKey(node.getProject());
                String buildConfigKey =
                    BuildConfigurationManager.getActiveConfigurationKey(node.getProject());
                String buildToolsetKey = toolset.getKey();

                String buildToolKey = buildTool.getKey();

                String mainCategory = platformKey + "." +
                    buildConfigKey + "." +
                    buildToolsetKey + "." +
                    buildToolKey;

                // File lists are stored as path arrays, string lists as arrays, and anything else
                // as one property.
                if (param is FileListParam)
                {
                    NodeArrayProperty flop = new NodeArrayProperty(mainCategory,
                        "param" + "." +
                        ((OptParamInfo)param.getParamInfo()).getKey());
                    FileListParam flo = (FileListParam)param;
                    java.io.File[] files = ((FileColl)flo).getFileList();
                    java.util.ArrayList al = new java.util.ArrayList();
                    for (int i = 0; i < files.Length; i++)
                    {
                        al.add(files[i].getPath());
                    }
                    NodeArrayProperty npa = flop;
                    INode ni = node;
                    java.util.ArrayList jsla = al;
                    String[] strarr = new String[al.size()];
                    npa.setValues(ni, (String[])jsla.toArray(strarr));
                }
                else if (param is StringListParam)
                {
                    NodeArrayProperty slop = new NodeArrayProperty(mainCategory,
                        "param" + "." +
                        ((OptParamInfo)param.getParamInfo()).getKey());
                    StringListParam slp = (StringListParam)param;
                    slop.setValues(node, ((StringColl)slp).getStringList());
                }
                else if (((MergeableValue)param).getValue() != null && ((MergeableValue)param).getValue() != "")
                {
                    node.setProperty(mainCategory,
                        "param" + "." +
                        ((OptParamInfo)param.getParamInfo()).getKey(),
                        ((MergeableValue)param).getValue());
                }
            }
        }

        /// <summary>
        /// Key-string form. It requires every key to be non-null and non-empty, then stores the
        /// parameter exactly as the overload above does.
        /// </summary>
        public static void setParameter(INode node,
            String buildToolKey,
            String platformKey,
            String buildConfigKey,
            String buildToolsetKey,
            Param param)
        {
            if (node != null && param != null && buildToolKey != null && buildToolKey != "" &&
                platformKey != null && platformKey != "" &&
                buildConfigKey != null && buildConfigKey != "" &&
                buildToolsetKey != null && buildToolsetKey != "")
            {
                String mainCategory = platformKey + "." +
                    buildConfigKey + "." +
                    buildToolsetKey + "." +
                    buildToolKey;

                if (param is FileListParam)
                {
                    NodeArrayProperty flop = new NodeArrayProperty(mainCategory,
                        "param" + "." +
                        ((OptParamInfo)param.getParamInfo()).getKey());
                    FileListParam flo = (FileListParam)param;
                    java.io.File[] files = ((FileColl)flo).getFileList();
                    java.util.ArrayList al = new java.util.ArrayList();
                    for (int i = 0; i < files.Length; i++)
                    {
                        al.add(files[i].getPath());
                    }
                    NodeArrayProperty npa = flop;
                    INode ni = node;
                    java.util.ArrayList jsla = al;
                    String[] strarr = new String[al.size()];
                    npa.setValues(ni, (String[])jsla.toArray(strarr));
                }
                else if (param is StringListParam)
                {
                    NodeArrayProperty slop = new NodeArrayProperty(mainCategory,
                        "param" + "." +
                        ((OptParamInfo)param.getParamInfo()).getKey());
                    StringListParam slp = (StringListParam)param;
                    slop.setValues(node, ((StringColl)slp).getStringList());
                }
                else if (((MergeableValue)param).getValue() != null && ((MergeableValue)param).getValue() != "")
                {
                    node.setProperty(mainCategory,
                        "param" + "." +
                        ((OptParamInfo)param.getParamInfo()).getKey(),
                        ((MergeableValue)param).getValue());
                }
            }
        }

        /// <summary>
        /// Reads a parameter back. Any ListParamInfo is read as an array; other kinds come back as
        /// a one-element array that defaults to empty text. The result is null when any key is
        /// missing.
        /// </summary>
        public static String[] getParameter(INode node,
                                                  String buildToolKey,
                                                  String platformKey,
                                                  String buildConfigKey,
                                                  String buildToolsetKey,
                                                  ParamInfo paramInfo)
        {
            if (node != null && paramInfo != null && buildToolKey != null && buildToolKey != "" &&
                platformKey != null && platformKey != "" &&
                buildConfigKey != null && buildConfigKey != "" &&
                buildToolsetKey != null && buildToolsetKey != "")
            {
                String mainCategory = platformKey + "." +
                    buildConfigKey + "." +
                    buildToolsetKey + "." +
                    buildToolKey;

                if (paramInfo is ListParamInfo)
                {
                    NodeArrayProperty flop = new NodeArrayProperty(mainCategory,
                        "param" + "." +
                        ((OptParamInfo)paramInfo).getKey());

                    return flop.getValues(node);
                }
                else
                {
                    NodeProperty nop = new NodeProperty(mainCategory,
                        "param" + "." +
                        ((OptParamInfo)paramInfo).getKey(),
                        "");

                    return new String[] { nop.getValue(node) };
                }
            }
            return null;
        }

        /// <summary>
        /// True only when the project's saved property, in the category from
        /// getOptionParamCategory, holds exactly 1; a missing property reads as 0. The helper takes
        /// the configuration key before the toolset key, unlike this method's parameter order.
        /// </summary>
        public static bool initialToolSettingsSavedToProject(IProjectNode proj,
            String platformKey,
            String toolsetKey,
            String buildToolKey,
            String buildConfigKey)
        {
            String cat = getOptionParamCategory(platformKey, buildConfigKey, toolsetKey, buildToolKey);

            return "1" == ((INode)proj).getProperty(cat, "saved", "0");
        }

        /// <summary>
        /// Sets that saved property to 1, so the check above returns true from then on for the same
        /// four keys.
        /// </summary>
        public static void markToolSettingsSavedToProject(IProjectNode proj,
            String platformKey,
            String toolsetKey,
            String buildToolKey,
            String buildConfigKey)
        {
            String cat = getOptionParamCategory(platformKey, buildConfigKey, toolsetKey, buildToolKey);
            ((INode)proj).setProperty(cat, "saved", "1");
        }

        /// <summary>
        /// Copies clones of every option and parameter from fromSettings into toSettings, and
        /// returns toSettings itself, changed in place; fromSettings keeps its own objects.
        /// </summary>
        public static Settings applySettingsTo(
            Settings toSettings,
            Settings fromSettings)
        {
            foreach (Option o in fromSettings.getOptions())
                toSettings.setOption((Option)o.Clone());
            foreach (Param p in fromSettings.getParams())
                toSettings.setParam((Param)p.Clone());

            return toSettings;
        }

        /// <summary>
        /// Deprecated: writes a debug line and fails a debug assertion without saving anything.
        /// </summary>
        [Obsolete]
        public static void saveInitialToolsettingsToProjectNode(IProjectNode proj,
            IBuildConfiguration buildConfig)
        {
            System.Diagnostics.Debug.WriteLine("saveInitialToolsettingsToProjectNode() is deprecated");
            DebugTraces.assert(false);
        }

        /// <summary>
        /// Returns the tool's defaults for this configuration and platform. When the tool has none,
        /// it returns a settings object made by SettingsFactory under the key $NO_TOOL_SETTINGS
        /// instead of null.
        /// </summary>
        public static Settings getToolDefaultSettings(BuildTool buildTool,
            String buildConfigKey,
            String platformKey)
        {
            Settings toolDefSettings =
                buildTool.getDefaultEnabledSetting(buildConfigKey, platformKey);
            return (toolDefSettings == null) ?
                (Settings)SettingsFactory.newSettings(buildTool, "$NO_TOOL_SETTINGS") :
                toolDefSettings;
        }

        /// <summary>
        /// Two settings are equal when they have the same number of options and parameters and each
        /// source entry has a counterpart, by key, that matches. Options must agree on enabled
        /// state. For options whose info IDs include output, only the presence of an argument is
        /// compared. For other options, value and merge flag are compared. Parameters must agree on
        /// merge flag and value. A null input on either side gives false.
        /// </summary>
        public static bool compareNodeSettings(Settings sourceSettings, Settings compSettings)
        {
            if (sourceSettings == null || compSettings == null)
                return false;

            Option[] sourceOptions = sourceSettings.getOptions();
            Option[] compOptions = compSettings.getOptions();

            // Counts are checked first. With equal counts, and every source key found in the other
            // settings, the two key sets match as long as keys are unique within each settings.
            if (sourceOptions.Length != compOptions.Length)
                return false;

            for (int i = 0; i < sourceOptions.Length; ++i)
            {
                Option sourceOption = sourceOptions[i];
                Option compOption = compSettings.getOption(((OptParamInfo)sourceOption.getOptionInfo()).getKey());
                String[] infoIDs = ((OptParamInfo)sourceOption.getOptionInfo()).getInfoIDs();

                // Output options are only checked for the presence of an argument.
                bool isOutputOption = false;
                // A single output ID among the option's info IDs is enough to switch to the
                // presence-only comparison.
                for (int j = 0; j < infoIDs.Length; ++j)
                {
                    if (infoIDs[j] == "output")
                    {
                        isOutputOption = true;
                        break;
                    }
                }

                if (compOption == null)
                    return false;
                else if (sourceOption.isEnabled() != compOption.isEnabled())
                    return false;
                else
                {
                    if (!isOutputOption)
                    {
                        // Arguments are compared only when both options have one; if either lacks
                        // one, a non-output option passes on enabled state alone.
                        if (sourceOption.getOptionArg() != null && compOption.getOptionArg() != null)
                        {
                            OptionArg o1 = sourceOption.getOptionArg();
                            OptionArg o2 = compOption.getOptionArg();

                            String v1 = ((MergeableValue)o1).getValue();
                            String v2 = ((MergeableValue)o2).getValue();

                            // Two null values match and one null against one set value does not;
                            // after that the values are compared as text.
                            if (v1 == null && v2 == null)
                                continue;
                            if (v1 == null && v2 != null ||
                                v1 != null && v2 == null)
                                return false;
                            if (v1 != v2)
                                return false;

                            if (((MergeableValue)o1).getMerge() != ((MergeableValue)o2).getMerge())
                                return false;
                        }
                    }
                    else
                    {
                        // An output option must have an argument on both sides or on neither; the
                        // argument values themselves are not compared.
                        if (sourceOption.getOptionArg() != null && compOption.getOptionArg() == null)
                            return false;
                        if (sourceOption.getOptionArg() == null && compOption.getOptionArg() != null)
                            return false;
                    }
                }
            }

            Param[] sourceParams = sourceSettings.getParams();
            Param[] compParams = compSettings.getParams();

            if (sourceParams.Length != compParams.Length)
                return false;

            for (int i = 0; i < sourceParams.Length; ++i)
            {
                Param sourceParam = sourceParams[i];
                Param compParam = compSettings.getParam(((OptParamInfo)sourceParam.getParamInfo()).getKey());

                if (compParam == null)
                    return false;
                if (((OptParamInfo)sourceParam.getParamInfo()).getKey() != ((OptParamInfo)compParam.getParamInfo()).getKey())
                    return false;
                if (((MergeableValue)sourceParam).getMerge() != ((MergeableValue)compParam).getMerge())
                    return false;

                // Values are compared as text when both are set; one null against one set is a
                // mismatch, and two nulls match.
                if (((MergeableValue)sourceParam).getValue() != null && ((MergeableValue)compParam).getValue() != null)
                {
                    if (((MergeableValue)sourceParam).getValue() != ((MergeableValue)compParam).getValue())
                        return false;
                }
                else
                {
                    if (((MergeableValue)sourceParam).getValue() != null && ((MergeableValue)compParam).getValue() == null)
                        return false;
                    if (((MergeableValue)sourceParam).getValue() == null && ((MergeableValue)compParam).getValue() != null)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the node's sorted property map, read from the node once and then served from
        /// _nodeProps. Property changes made later are not seen until clearCaches drops the entry.
        /// </summary>
        public static java.util.SortedMap getNodeProperties(INode node)
        {
            java.util.SortedMap props = (java.util.SortedMap)_nodeProps.get(node);
            if (props == null)
            {
                props = node.getProperties();
                _nodeProps.put(node, props);
            }
            return props;
        }

        /// <summary>
        /// For a project node the whole cache is emptied; for any other node only that node's entry
        /// is removed.
        /// </summary>
        public static void clearCaches(INode node)
        {
            if (node is IProjectNode)
            {
                _nodeProps.clear();
            }
            else
            {
                _nodeProps.remove(node);
            }
        }

        #endregion // public methods

        #region private static methods

        // - command line interface (utility for internal-use) - 

        public static void msg(String str)
        {
            // Prefixes two spaces per indent level, so at indent 2 the text starts after four
            // spaces; output goes to standard output.
            StringBuilder buff = new StringBuilder();
            // The post-decrement test runs the body indent times and does nothing when indent is 0
            // or below.
            for (int i = indent; i-- > 0;)
                buff.Append("  ");
            buff.Append(str);
            System.Console.Out.WriteLine(buff.ToString());
        }

        /// <summary>
        /// Writes the message, unindented, to standard output among the msg lines, and again to
        /// standard error.
        /// </summary>
        public static void err(String str)
        {
            System.Console.Out.WriteLine("ERROR: " + str);
            System.Console.Error.WriteLine("ERROR: " + str);
        }

        /// <summary>
        /// Keeps the input order; an empty result means the toolset supports none of the given
        /// platforms.
        /// </summary>
        private static TargetPlatform[] getSupportedPlatforms(BuildToolset toolset,
                        TargetPlatform[] platforms)
        {
            // given a list of platforms for the system find the platforms 
            // which the toolset supports.
            System.Collections.ArrayList validPlatforms = new System.Collections.ArrayList();
            for (int i = 0; i < platforms.Length; i++)
            {
                TargetPlatform platform = platforms[i];
                if (toolset.supportsTargetPlatform(platform))
                {
                    validPlatforms.Add(platform);
                }
            }
            return (TargetPlatform[])validPlatforms.ToArray(typeof(TargetPlatform));
        }

        /// <summary>
        /// Builds, per platform key, a comma-separated list of toolset keys in the order the
        /// toolsets are visited. Example: with toolsets a and then b both supporting platform p,
        /// the entry for p goes from a to a, b.
        /// </summary>
        private static void addPlatformsToMap(java.util.Map map,
                TargetPlatform[] supportedPlatforms, String toolsetKey)
        {
            // add all the supported platforms to the map.
            for (int i = 0; i < supportedPlatforms.Length; i++)
            {
                TargetPlatform platform = supportedPlatforms[i];
                String key = platform.getKey();
                StringBuilder list =
                    !map.containsKey(key) ?
                        new StringBuilder() :
                        new StringBuilder((String)map.get(key) + ", ");
                list.Append(toolsetKey);
                map.put(key, list.ToString());
            }
        }


        /// <summary>
        /// Prints each toolset that passes the toolsetKey filter and contains the toolKey tool,
        /// with each matching tool nested one level. A summary follows with the toolset count and
        /// the toolsets that support each platform. The summary map and the count cover all
        /// toolsets, whatever the filters.
        /// </summary>
        private static void dumpToolsets()
        {
            // Get all the available target platforms
            TargetPlatform[] platforms = TargetPlatformManager.getAllTargetPlatforms();
            java.util.Map map = new java.util.HashMap();
            BuildToolset[] toolsets = getToolsets();
            for (int k = 0; k < toolsets.Length; k++)
            {
                BuildToolset toolset = toolsets[k];
                addPlatformsToMap(map,
                            getSupportedPlatforms(toolset, platforms),
                            toolset.getKey()
                            );

                // A null filter matches every toolset. processArgs lowercases the filter, and it
                // is compared exactly with ==, so it matches only keys written in lower case.
                bool dumpToolset = (toolsetKey == null) ||
                    (toolsetKey == toolset.getKey());
                if (dumpToolset)
                {
                    // With a tool filter, a toolset is printed only if it has that tool.
                    bool hasTool = (toolKey == null) || (toolset.getBuildTool(toolKey) != null);
                    if (hasTool)
                    {
                        // k is the toolset's index in the sorted array, so the printed numbers
                        // skip where toolsets are filtered out.
                        msg(String.Format("[TOOLSET]=== ({0}) \"{1}\"", k,
                            toolset.getKey()));
                        BuildTool[] buildTools = toolset.getBuildTools();
                        for (int i = 0; i < buildTools.Length; i++)
                        {
                            BuildTool buildTool = buildTools[i];
                            // The tool filter is applied again per tool, so only the named tool is
                            // dumped inside a matching toolset.
                            if (toolKey == null || (toolKey == buildTool.getKey()))
                            {
                                indent++;
                                try
                                {
                                    // indent is restored in finally, so an exception thrown for
                                    // one tool does not shift later output.
                                    dumpTool(i, buildTool);
                                }
                                finally
                                {
                                    indent--;
                                }
                            }
                        }
                    }
                }
            }
            msg("");
            msg("SUMMARY:");
            indent++;
            try
            {
                msg(String.Format("{0} Toolsets found", toolsets.Length));
                // HashMap iteration order is undefined, so the platform lines may appear in any
                // order.
                java.util.Iterator iter = map.keySet().iterator();
                while (iter.hasNext())
                {
                    String key = (String)iter.next();
                    String toolsets2 = (String)(map.get(key));
                    msg(String.Format("{0}: {1}", key, toolsets2));
                }
            }
            finally
            {
                indent--;
            }

        }

        /// <summary>
        /// Prints the sections chosen by the dump flags in a fixed order: infos, option infos,
        /// param infos, default settings, settings filtered by settingsKey, then internal defines.
        /// With no flag set, only the header appears.
        /// </summary>
        private static void dumpTool(int j, BuildTool buildTool)
        {
            msg(String.Format("[BUILD TOOL]=== ({0}), \"{1}\"", (Int32)(j), buildTool.getKey()));
            indent++;
            try
            {
                if (isSet(DUMP_INFO_INDEX))
                {
                    dumpInfos(buildTool);
                }
                if (isSet(DUMP_OPTIONS_INDEX))
                {
                    dumpOptionInfos(buildTool);
                }
                if (isSet(DUMP_PARAMS_INDEX))
                {
                    dumpParamInfos(buildTool);
                }
                if (isSet(DUMP_DEF_SETTINGS_INDEX))
                {
                    dumpDefSettings(buildTool);
                }
                if (isSet(DUMP_SETTINGS_INDEX))
                {
                    Settings[] settings = buildTool.getSettings();
                    for (int i = 0; i < settings.Length; i++)
                    {
                        Settings setting = settings[i];
                        // settingsKey was lowercased by processArgs and is compared exactly with
                        // each settings key; null prints every settings object.
                        if (settingsKey == null || settingsKey == setting.getKey())
                        {
                            dumpSettings(setting, i);
                        }
                    }
                }
                if (isSet(DUMP_DEFINES_INDEX))
                {
                    InternalToolDefine[] internalDefines = buildTool.getInternalDefines();
                    dumpDefines(internalDefines);
                }
            }
            finally
            {
                indent--;
            }
        }

        /// <summary>
        /// Prints one line per option info with its enabled and disabled text. An indented ARG line
        /// with the argument's display name follows when the option takes an argument and has
        /// argument info.
        /// </summary>
        private static void dumpOptionInfos(BuildTool buildTool)
        {
            OptionInfo[] options = buildTool.getOptionInfos();
            for (int i = 0; i < options.Length; i++)
            {
                OptionInfo option = options[i];
                String enText = option.getEnabledText();
                String disText = option.getDisabledText();
                msg(String.Format("OPTION: {0}, ENABLED:\"{1}\", DISABLED:\"{2}\"",
                    ((OptParamInfo)option).getKey(), enText, disText)
                    );
                if (option.hasArgument())
                {
                    OptionArgInfo oi = option.getOptionArgInfo();
                    if (oi != null)
                    {
                        indent++;
                        // indent is raised and lowered around a single msg call, so the ARG line
                        // sits one level deeper.
                        msg(String.Format("ARG: {0}", oi.getDisplayName()));
                        indent--;
                    }
                }
            }

        }

        /// <summary>
        /// One line per parameter info, showing its key, separator and pre-value separator in
        /// quotes.
        /// </summary>
        private static void dumpParamInfos(BuildTool buildTool)
        {
            ParamInfo[] params1 = buildTool.getParamInfos();
            for (int i = 0; i < params1.Length; i++)
            {
                ParamInfo param = params1[i];
                msg(String.Format("PARAM: {0}, SEP:\"{1}\", PRESEP:\"{2}\"",
                    ((OptParamInfo)param).getKey(),
                    param.getSeparator(), param.getPreValueSeparator())
                    );
            }
        }

        /// <summary>
        /// Summarises each option info as flags: [HasArg], [ArgReq], and the enabled and disabled
        /// text in brackets. Two inconsistencies are reported through err: arguments without
        /// argument info, and arguments together with disabled text. Parameter infos follow, listed
        /// by index and key.
        /// </summary>
        private static void dumpInfos(BuildTool buildTool)
        {
            OptionInfo[] options = buildTool.getOptionInfos();
            for (int i = 0; i < options.Length; i++)
            {
                OptionInfo option = options[i];
                OptionArgInfo oi = option.getOptionArgInfo();
                bool hasArg = option.hasArgument();
                bool argReq = option.getArgRequired();
                String enText = option.getEnabledText();
                String disText = option.getDisabledText();
                StringBuilder infos = new StringBuilder();
                infos.Append((hasArg) ? "[HasArg]" : "");
                infos.Append((argReq) ? "[ArgReq]" : "");
                infos.Append((enText != null) ? "[" + enText + "]" : "");
                infos.Append((disText != null) ? "[" + disText + "]" : "");
                // This error is printed before the option's own line, so it appears just above the
                // entry it concerns.
                if (oi == null)
                    if (hasArg || argReq) err("No argInfo but has or requires arguments");
                msg(String.Format("[OPTIONINFO]== {0}, \"{1}\" - \"{2}\"",
                    (Int32)i, ((OptParamInfo)option).getKey(), infos.ToString()));
                // This check runs after the option's line, so its error follows that entry.
                if (hasArg || argReq)
                    if (disText != null) err("Argument & disabled text!!!");
            }

            ParamInfo[] params1 = buildTool.getParamInfos();
            for (int j = 0; j < params1.Length; j++)
            {
                ParamInfo param = params1[j];
                msg(String.Format("[PARAM INFO]== {0}, \"{1}\"",
                    (Int32)j, ((OptParamInfo)param).getKey()));
            }
        }

        /// <summary>
        /// For each build configuration key that has defaults, prints them for the platform chosen
        /// by -platform:, shown as * when none was given; the static platformKey is passed on as
        /// is, including null.
        /// </summary>
        private static void dumpDefSettings(BuildTool buildTool)
        {
            String[] keys = buildTool.getBuildConfigKeyOfDefaultSettings();
            for (int k = 0; k < keys.Length; k++)
            {
                String buildConfigKey = keys[k];
                // getToolDefaultSettings returns the $NO_TOOL_SETTINGS object when the tool has no
                // defaults for this pair, so dumpSettings still gets an object.
                Settings settings = getToolDefaultSettings(buildTool, buildConfigKey, platformKey);
                msg(String.Format("[DEFAULT-SETTINGS]== {0}, \"{1}\" \"{2}\"",
                    (Int32)k, buildConfigKey, (platformKey == null) ? "*" : platformKey));
                dumpSettings(settings, k);
            }
        }

        private static String noNull(String str)
        {
            return (str == null) ? "" : str;
        }

        /// <summary>
        /// Prints a header with the settings key and index j, then the parameters and options by
        /// index. M marks a value with the merge flag set and a space marks one without. Each
        /// option prints its enabled or disabled text according to its state, with null text shown
        /// as empty.
        /// </summary>
        private static void dumpSettings(Settings settings, int j)
        {
            msg(String.Format("[SETTINGS]=== ({0}), \"{1}\"",
                (Int32)j, settings.getKey()));
            Param[] params1 = settings.getParams();
            for (int i = 0; i < params1.Length; i++)
            {
                Param param = params1[i];
                msg(String.Format("[PARAM ]== {0}, {1} - ({2})",
                    (Int32)(i),
                    (!((MergeableValue)param).getMerge()) ? " " : "M",
                    ((MergeableValue)param).getValue()
                    ));
            }
            Option[] options = settings.getOptions();
            for (int i = 0; i < options.Length; i++)
            {
                Option option = options[i];
                // Get the arg in the option
                String argStr = "";
                if (option.getOptionArg() != null)
                {
                    OptionArg arg = option.getOptionArg();
                    // An option without an argument prints an empty argument part.
                    argStr = String.Format("[{0}] - ({1})",
                        (!((MergeableValue)arg).getMerge()) ? " " : "M",
                        ((MergeableValue)arg).getValue());
                }
                OptionInfo oinfo = option.getOptionInfo();
                msg(String.Format("[OPTION]== {0}: {1} {2}",
                    (Int32)i,
                    (!option.isEnabled()) ?
                        noNull(oinfo.getDisabledText()) :
                        noNull(oinfo.getEnabledText()),
                    argStr)
                    );
            }
        }

        /// <summary>
        /// Lists each internal define's macro, and adds the platform in parentheses when one is
        /// set. The blank lines around the list are printed only when there is at least one define.
        /// </summary>
        private static void dumpDefines(InternalToolDefine[] defines)
        {
            if (defines.Length > 0)
            {
                msg("");
                for (int i = 0; i < defines.Length; i++)
                {
                    InternalToolDefine def = defines[i];
                    msg(String.Format("[DEFINES]=== ({0}), \"{1}\"{2}",
                        (Int32)i, def.getMacro(),
                        (def.getPlatform() == null) ? "" : String.Format(" ({0})", def.getPlatform())
                        ));
                }
                msg("");
            }
        }

        private static bool isSet(int index)
        {
            // Reads the flag stored at the index; booleanValue unwraps the java.lang.Boolean that
            // processArgs placed there.
            return booleanSettings[index].booleanValue();
        }

        /// <summary>
        /// Lowercases each argument. The text after -toolset:, -tool:, -settings: or -platform:
        /// goes into the matching static filter, and an argument starting with a dump flag sets
        /// that flag. Arguments matching nothing are returned, lowercased, for unknownSettings.
        /// </summary>
        private static String[] processArgs(
            String[] args)
        {
            java.util.ArrayList list = new java.util.ArrayList();
            for (int i = 0; i < args.Length; i++)
            {
                // Lowercasing applies to the filter values too, so -toolset:ABC stores abc.
                String arg = args[i].ToLower();

                // Searching?
                if (arg.StartsWith(TOOLSET_ARG))
                {
                    toolsetKey = arg.Substring(TOOLSET_ARG.Length);
                    continue;
                }
                if (arg.StartsWith(TOOL_ARG))
                {
                    toolKey = arg.Substring(TOOL_ARG.Length);
                    continue;
                }
                if (arg.StartsWith(SETTINGS_ARG))
                {
                    settingsKey = arg.Substring(SETTINGS_ARG.Length);
                    continue;
                }
                if (arg.StartsWith(PLATFORM_ARG))
                {
                    platformKey = arg.Substring(PLATFORM_ARG.Length);
                    continue;
                }

                // Check boolean flags
                bool wasArg = false;
                // A flag is on only for its exact name or the name followed by +; any other suffix
                // turns it off. Example: -DumpInfos+ becomes -dumpinfos+ and sets the info flag,
                // while -dumpinfos- clears it.
                for (int j = 0; j < booleanArgs.Length; j++)
                {
                    String theArg = booleanArgs[j];
                    if (arg.StartsWith(theArg))
                    {
                        booleanSettings[j] =
                            new java.lang.Boolean(arg.Equals(theArg) || arg.Equals(theArg + "+"));
                        wasArg = true;
                        break;
                    }
                }
                // Only arguments that matched neither a filter prefix nor a flag end up in the
                // returned list.
                if (!wasArg)
                {
                    list.add(arg);
                }
            }
            return (String[])list.toArray(new String[list.size()]);
        }

        /// <summary>
        /// Prints one line per leftover argument from processArgs.
        /// </summary>
        private static void unknownSettings(String[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                msg(String.Format("UNKNOWN param: {0}", args[i]));
            }
        }

        /// <summary>
        /// Orders toolsets by ordinal comparison of display names, which is case-sensitive and goes
        /// by character code. For example, Zeta sorts before alpha because Z is 90 and a is 97.
        /// </summary>
        public class ToolsetComparator : java.util.Comparator
        {
            public virtual int compare(Object o1, Object o2)
            {
                BuildToolset b1 = (BuildToolset)o1;
                BuildToolset b2 = (BuildToolset)o2;
                return String.CompareOrdinal(b1.getDisplayName(), b2.getDisplayName());
            }
        }

        #endregion // private static methods

    }
}
