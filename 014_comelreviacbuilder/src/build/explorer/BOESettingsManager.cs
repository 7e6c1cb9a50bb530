/*
 * Layers tool option and parameter settings for a node under a platform, configuration, toolset
 * and build tool, and lets a UI host read and edit them before they are saved. Each combination
 * gets a dotted string key from getUniqueKey. That key indexes a host map, a map of settings
 * loaded from the node, and a map of editable transient copies cloned from those. A full effective
 * view starts from ToolInfoManager.initToolSetting, then tool defaults, then the at-node values of
 * each base option node, then the node's own transient-or-persisted values; two flag bits turn on
 * caching of whole views and of per-node results. Setters write only to transient settings and
 * re-read the effective view to return the layered outcome, and commitSettings saves the
 * effective-minus-inherited delta for every registered host and then clears all maps.
 */
using com.ms.vjsharp.cor;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.env;
using java.io;
using java.util;

namespace com.elrevia.cbuilder.build.explorer
{
    [JavaInterfaces("2;com/elrevia/cbuilder/build/explorer/SettingsManager;com/elrevia/cbuilder/build/toolset/ToolCmdLineParserListener;")]
    public partial class BOESettingsManager : SettingsManager, ToolCmdLineParserListener
    {
        /// <summary>
        /// Maps each unique key to its BOEToolOptionsPageHost, created on first getHost call.
        /// commitSettings walks only these entries, so only combinations that went through getHost
        /// are ever saved.
        /// </summary>
        [JavaFlags(0x14)]
        public readonly Map hostHash;
        /// <summary>
        /// Settings read from the node by ToolInfoManager.getNodeToolSetting, one entry per unique
        /// key. Lookups test containsKey, so a null result is stored as well and is not read from
        /// the node again.
        /// </summary>
        [JavaFlags(0x14)]
        public readonly Map persistedSettingsMap;
        /// <summary>
        /// Editable settings per key. An entry is created on the first request with createNew set,
        /// as a MemberwiseClone of the persisted settings, and every setter in this class writes
        /// here rather than to the persisted map.
        /// </summary>
        [JavaFlags(0x14)]
        public readonly Map transientSettingsMap;
        /// <summary>
        /// Cache of full effective settings per key, filled by doGetEffectiveSettings; this field
        /// is null unless the 1 bit of flags was set at construction.
        /// </summary>
        [JavaFlags(0x14)]
        public readonly Map effectiveSettingsMap;
        /// <summary>
        /// Cache of one node's own settings per key, filled by getEffectiveSettingsAtNode; this
        /// field is null unless the 2 bit of flags was set.
        /// </summary>
        [JavaFlags(0x14)]
        public readonly Map effectiveSettingsAtNodeMap;
        /// <summary>
        /// Bit field fixed at construction and re-read on every cache decision: the 1 bit enables
        /// effectiveSettingsMap and the 2 bit enables effectiveSettingsAtNodeMap.
        /// </summary>
        private readonly int flags;
        /// <summary>
        /// While true, setEnable drops requests to enable a default-enabled option that has no
        /// transient entry yet.
        /// </summary>
        private bool UIInitializing;
        /// <summary>
        /// Host that optionParsed writes into. It starts null and must point at the host whose
        /// command line is being parsed before any optionParsed call, since every setter used there
        /// reads the host's node and tool.
        /// </summary>
        private ToolOptionsPageHost parsingHost;
        /// <summary>
        /// Creates the three maps that always exist and, depending on flags, the two caches.
        /// </summary>
        [JavaFlags(0x4)]
        public BOESettingsManager(int flags)
        {
            BOESettingsManager j = this;
            this.hostHash = new java.util.HashMap();
            this.persistedSettingsMap = new java.util.HashMap();
            this.transientSettingsMap = new java.util.HashMap();
            this.UIInitializing = false;
            this.parsingHost = null;
            this.flags = flags;
            // flags is assigned above because cacheEffectiveSettings and
            // cacheEffectiveSettingsAtNode read this.flags. With flags 3 both caches exist; with 0
            // both fields stay null, and every cache check below short-circuits on the flag before
            // touching them.
            this.effectiveSettingsMap = !j.cacheEffectiveSettings() ? null : new java.util.HashMap();
            this.effectiveSettingsAtNodeMap = !j.cacheEffectiveSettingsAtNode() ? null : new java.util.HashMap();
        }

        /// <summary>
        /// True when the 1 bit of flags is set: flags 1 or 3 gives true, flags 2 gives false.
        /// </summary>
        private bool cacheEffectiveSettings()
        {
            int c;
            if ((this.flags & 1) == 0)
            {
                c = 0;
            }
            else
            {
                c = 1;
            }
            return c != 0;
        }

        /// <summary>
        /// True when the 2 bit of flags is set: flags 2 or 3 gives true, flags 1 gives false.
        /// </summary>
        private bool cacheEffectiveSettingsAtNode()
        {
            int c;
            if ((this.flags & 2) == 0)
            {
                c = 0;
            }
            else
            {
                c = 1;
            }
            return c != 0;
        }

        /// <summary>
        /// Returns a factory whose newSettingsManager builds a BOESettingsManager with the flags it
        /// is given.
        /// </summary>
        public static ISettingsManagerFactory getSettingsManagerFactory()
        {
            return new BOESettingsManager.SettingsManagerFactory();
        }

        /// <summary>
        /// Joins platform, configuration, toolset, tool, project, node and node ID with dots. A
        /// null platform or configuration becomes "*" through getPlatformKey and getConfigKey, and
        /// a node without a project leaves an empty segment. For platform key "p1", a null config,
        /// toolset key "ts", tool key "cc", no project, node text "N" and ID 7, the key is
        /// "p1.*.ts.cc..N.7". The project and node segments come from their string forms, so keys
        /// are only as distinct as those strings.
        /// </summary>
        [JavaFlags(0xc)]
        public static string getUniqueKey(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.toolset.BuildToolset toolset, com.elrevia.cbuilder.build.toolset.BuildTool buildtool, com.elrevia.cbuilder.build.config.IBuildConfiguration config)
        {
            java.lang.StringBuffer c = new java.lang.StringBuffer();
            c.append(BOESettingsManager.getPlatformKey(targetPlatform));
            c.append('.');
            c.append(BOESettingsManager.getConfigKey(config));
            c.append('.');
            c.append(toolset.getKey());
            c.append('.');
            c.append(buildtool.getKey());
            c.append('.');
            // toolset and buildtool above are dereferenced without a null check, but the project
            // may be absent; its segment is then left empty.
            IProjectNode e = node.getProject();
            if (e != null)
            {
                c.append(com.ms.vjsharp.lang.ObjectImpl.toString((object)e));
            }
            c.append('.');
            c.append(com.ms.vjsharp.lang.ObjectImpl.toString((object)node));
            c.append('.');
            c.append(node.getNodeID());
            return c.ToString();
        }

        /// <summary>
        /// Same key, built from the context's platform, tool and configuration, with the toolset
        /// taken from the context's build tool. The node passed in is used instead of the context's
        /// own node, so a base node's key depends only on that node and the context's tool,
        /// platform and configuration.
        /// </summary>
        private static string getUniqueKey(INode node, BuildContext context)
        {
            return BOESettingsManager.getUniqueKey(node, context.getTargetPlatform(), context.getBuildTool().getToolset(), context.getBuildTool(), context.getBuildConfiguration());
        }

        /// <summary>
        /// Returns one host per key and creates it on first use. Repeated calls with the same
        /// combination therefore share one host, and every host made here is registered for
        /// commitSettings.
        /// </summary>
        public virtual ToolOptionsPageHost getHost(INode node, com.elrevia.cbuilder.build.config.IBuildConfiguration buildConfiguration, com.elrevia.cbuilder.build.platform.TargetPlatform targetPlatform, com.elrevia.cbuilder.build.toolset.BuildToolset buildToolset, com.elrevia.cbuilder.build.toolset.BuildTool buildTool)
        {
            string c = BOESettingsManager.getUniqueKey(node, targetPlatform, buildToolset, buildTool, buildConfiguration);
            BOEToolOptionsPageHost e = (BOEToolOptionsPageHost)this.hostHash.@get((object)c);
            if (e == null)
            {
                e = new BOEToolOptionsPageHost(this, node, buildConfiguration, targetPlatform, buildToolset, buildTool);
                this.hostHash.put((object)c, (object)e);
            }
            return e;
        }

        /// <summary>
        /// Stores the flag that setEnable consults before adding default-enabled options.
        /// </summary>
        public virtual void setUIInitializing(bool init)
        {
            this.UIInitializing = init;
        }

        public virtual bool isUIInitializing()
        {
            return this.UIInitializing;
        }

        /// <summary>
        /// A null platform maps to the wildcard "*", both in unique keys and in the platform string
        /// handed to ToolInfoManager and ToolsetManager.
        /// </summary>
        private static string getPlatformKey(com.elrevia.cbuilder.build.platform.TargetPlatform platform)
        {
            return platform == null ? "*" : platform.getKey();
        }

        /// <summary>
        /// A null configuration maps to "*" in the same way, in keys and in calls to
        /// ToolInfoManager and ToolsetManager.
        /// </summary>
        private static string getConfigKey(com.elrevia.cbuilder.build.config.IBuildConfiguration config)
        {
            return config == null ? "*" : config.getKey();
        }

        /// <summary>
        /// Loads the node's stored settings for this combination once and answers later calls from
        /// persistedSettingsMap. The configuration and platform reach ToolInfoManager as their
        /// keys, "*" when null.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Settings getPersistedSettings(INode node, com.elrevia.cbuilder.build.toolset.BuildTool buildTool, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.platform.TargetPlatform platform)
        {
            string c = BOESettingsManager.getUniqueKey(node, platform, buildTool.getToolset(), buildTool, config);
            if (!this.persistedSettingsMap.containsKey((object)c))
            {
                com.elrevia.cbuilder.build.toolset.Settings e = ToolInfoManager.getNodeToolSetting(buildTool, node, BOESettingsManager.getConfigKey(config), BOESettingsManager.getPlatformKey(platform));
                this.persistedSettingsMap.put((object)c, (object)e);
            }
            return (com.elrevia.cbuilder.build.toolset.Settings)this.persistedSettingsMap.@get((object)c);
        }

        /// <summary>
        /// If the key has no transient entry and createNew is false, it returns the persisted
        /// settings (defaultToPersisted true) or null, and stores nothing. If createNew is true, it
        /// clones the persisted settings, stores the clone and returns it. Once an entry exists, it
        /// is returned whatever the flags are.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Settings getTransientSettings(INode node, com.elrevia.cbuilder.build.toolset.BuildTool buildTool, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.platform.TargetPlatform platform, bool createNew, bool defaultToPersisted)
        {
            BOESettingsManager i = this;
            string c = BOESettingsManager.getUniqueKey(node, platform, buildTool.getToolset(), buildTool, config);
            if (!this.transientSettingsMap.containsKey((object)c))
            {
                if (!createNew)
                {
                    return !defaultToPersisted ? null : i.getPersistedSettings(node, buildTool, config, platform);
                }
                // The copy comes from MemberwiseClone on the persisted object, so the persisted
                // map keeps its original instance as a separate object from the one that edits go
                // to.
                com.elrevia.cbuilder.build.toolset.Settings e = (com.elrevia.cbuilder.build.toolset.Settings)i.getPersistedSettings(node, buildTool, config, platform).MemberwiseClone();
                this.transientSettingsMap.put((object)c, (object)e);
            }
            return (com.elrevia.cbuilder.build.toolset.Settings)this.transientSettingsMap.@get((object)c);
        }

        /// <summary>
        /// Creates a fresh Settings for the tool through SettingsFactory, labelled "EFFECTIVE:"
        /// plus the node's display name; a node displayed as Main gives "EFFECTIVE:Main".
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Settings getNewEffectiveSettings(com.elrevia.cbuilder.build.toolset.BuildTool buildTool, INode node)
        {
            return SettingsFactory.newSettings(buildTool, string.Format("EFFECTIVE:{0}", (object)node.getDisplayName()));
        }

        /// <summary>
        /// Adds one node's stored values into settings. The per-node cache is used only when the 2
        /// bit is set, no option or param key is given, and the node is a project or optionset
        /// node. A filter key bypasses the cache because doGetSettingsAtNode then copies only the
        /// named entry of that kind, which would leave an incomplete result for other callers. In
        /// the cached path, a fresh object is filled once per key and merged into the caller's
        /// object through ToolsetManager.applySettingsTo; otherwise doGetSettingsAtNode writes
        /// straight into settings.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Settings getEffectiveSettingsAtNode(INode node, BuildContext host, com.elrevia.cbuilder.build.toolset.Settings settings, string optionKey, string paramKey)
        {
            BOESettingsManager o = this;
            int l;
            if (settings == null)
            {
                l = 0;
            }
            else
            {
                l = 1;
            }
            // A null target fails the debug assertion; the rest of the method needs settings to be
            // non-null.
            DebugTraces.assert(l != 0);
            string c = null;
            int m;
            if (!o.cacheEffectiveSettingsAtNode() || optionKey != null || paramKey != null || !(node is IProjectNode) && !(node is CBuilderOptionset))
            {
                m = 0;
            }
            else
            {
                m = 1;
            }
            bool e = m != 0;
            com.elrevia.cbuilder.build.toolset.Settings h;
            if (e)
            {
                // The key is built from the visited node with the host's tool, platform and
                // configuration. A base node's entry is therefore shared by every host that has
                // the same tool, platform and configuration.
                c = BOESettingsManager.getUniqueKey(node, host);
                if (this.effectiveSettingsAtNodeMap.containsKey((object)c))
                {
                    h = (com.elrevia.cbuilder.build.toolset.Settings)this.effectiveSettingsAtNodeMap.@get((object)c);
                    return ToolsetManager.applySettingsTo(settings, h);
                }
            }
            // The cached path fills a new object labelled after the host's node, so the stored
            // entry is independent of any caller's settings object.
            com.elrevia.cbuilder.build.toolset.Settings i = !e ? settings : o.getNewEffectiveSettings(host.getBuildTool(), host.getNode());
            o.doGetSettingsAtNode(node, host, i, optionKey, paramKey);
            if (e)
            {
                this.effectiveSettingsAtNodeMap.put((object)c, (object)i);
                // The object read back is the same instance as i, just stored; it is merged into
                // the caller's settings and the result of applySettingsTo is returned.
                com.elrevia.cbuilder.build.toolset.Settings j = (com.elrevia.cbuilder.build.toolset.Settings)this.effectiveSettingsAtNodeMap.@get((object)c);
                return ToolsetManager.applySettingsTo(settings, j);
            }
            // Uncached path: settings was filled in place and is returned as it is.
            return settings;
        }

        /// <summary>
        /// Copies options and params from the node's transient settings, or from its persisted ones
        /// when no transient entry exists, into settings as Clone copies rather than the stored
        /// objects. With optionKey null, every option the tool declares is considered; with a key,
        /// only that one is; params follow the same rule with paramKey. An entry the node does not
        /// hold is skipped, leaving whatever settings already had for it.
        /// </summary>
        private void doGetSettingsAtNode(INode node, BuildContext host, com.elrevia.cbuilder.build.toolset.Settings settings, string optionKey, string paramKey)
        {
            BOESettingsManager r = this;
            com.elrevia.cbuilder.build.toolset.BuildTool c = host.getBuildTool();
            // createNew false with defaultToPersisted true means reading never creates a transient
            // entry, and e falls back to the persisted settings.
            com.elrevia.cbuilder.build.toolset.Settings e = r.getTransientSettings(node, c, host.getBuildConfiguration(), host.getTargetPlatform(), false, true);
            if (optionKey == null)
            {
                foreach (OptionInfo v in c.getOptionInfos())
                {
                    // optionKey is reused as the loop variable; it was null in this branch and is
                    // not read after the loop.
                    optionKey = ((OptParamInfo)v).getKey();
                    com.elrevia.cbuilder.build.toolset.Option j = e.getOption(optionKey);
                    if (j != null)
                    {
                        settings.setOption((com.elrevia.cbuilder.build.toolset.Option)j.Clone());
                    }
                }
            }
            else
            {
                com.elrevia.cbuilder.build.toolset.Option l = e.getOption(optionKey);
                if (l != null)
                {
                    settings.setOption((com.elrevia.cbuilder.build.toolset.Option)l.Clone());
                }
            }
            if (paramKey == null)
            {
                foreach (ParamInfo s in c.getParamInfos())
                {
                    // paramKey is reused the same way; it is null in this branch and nothing after
                    // the loop reads it.
                    paramKey = ((OptParamInfo)s).getKey();
                    com.elrevia.cbuilder.build.toolset.Param o = e.getParam(paramKey);
                    if (o != null)
                    {
                        settings.setParam((com.elrevia.cbuilder.build.toolset.Param)o.Clone());
                    }
                }
            }
            else
            {
                com.elrevia.cbuilder.build.toolset.Param p = e.getParam(paramKey);
                if (p != null)
                {
                    settings.setParam((com.elrevia.cbuilder.build.toolset.Param)p.Clone());
                }
            }
        }

        /// <summary>
        /// Builds what the host's node inherits: tool defaults for the configuration and platform,
        /// then the at-node settings of each base option node from
        /// ToolInfoManager.getBaseOptionNodes, in array order. When settings is null, a new object
        /// is created and labelled with the node and base names; node Main with bases A and B gives
        /// "INHERIT (Main ,A,B)". The host node's own values are not added here, which is what lets
        /// getSettingsToPersist compare the two views.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Settings getEffectiveInheritedSettings(BuildContext host, com.elrevia.cbuilder.build.toolset.Settings settings, string optionKey, string paramKey)
        {
            BOESettingsManager n = this;
            INode c = host.getNode();
            INode[] e = ToolInfoManager.getBaseOptionNodes(c, false, false);
            java.lang.StringBuffer h;
            int i;
            if (settings == null)
            {
                h = new java.lang.StringBuffer();
                for (i = 0; i < e.Length; i++)
                {
                    h.append(',');
                    h.append(e[i].getDisplayName());
                }
                settings = SettingsFactory.newSettings(host.getBuildTool(), string.Format("INHERIT ({0} {1})", (object)c.getDisplayName(), (object)h.ToString()));
            }
            com.elrevia.cbuilder.build.toolset.Settings j = ToolsetManager.getToolDefaultSettings(host.getBuildTool(), BOESettingsManager.getConfigKey(host.getBuildConfiguration()), BOESettingsManager.getPlatformKey(host.getTargetPlatform()));
            // Defaults are applied first so that each base node's values are written after them.
            // The return value is ignored, so the defaults are expected to land in settings
            // itself.
            ToolsetManager.applySettingsTo(settings, j);
            for (int l = 0; l < e.Length; l ++)
            {
                INode m = e[l];
                // Each call adds into the same settings object and its return value is ignored, so
                // each base node's values must reach settings itself.
                n.getEffectiveSettingsAtNode(m, host, settings, optionKey, paramKey);
            }
            return settings;
        }

        /// <summary>
        /// Chooses one of three views; setting both flags is rejected by the debug assertion.
        /// inheritedOnly is checked before atNodeOnly, and with both false the full view comes from
        /// doGetEffectiveSettings.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Settings getEffectiveSettings(BuildContext host, bool atNodeOnly, bool inheritedOnly, string optionKey, string paramKey)
        {
            BOESettingsManager h = this;
            int e;
            if (atNodeOnly && inheritedOnly != false)
            {
                e = 0;
            }
            else
            {
                e = 1;
            }
            DebugTraces.assert(e != 0);
            if (inheritedOnly)
            {
                return h.getEffectiveInheritedSettings(host, null, optionKey, paramKey);
            }
            else if (atNodeOnly)
            {
                // The at-node view starts from a fresh object, so it holds only what the host's
                // node itself stores, without defaults or inherited values.
                com.elrevia.cbuilder.build.toolset.Settings c = h.getNewEffectiveSettings(host.getBuildTool(), host.getNode());
                return h.getEffectiveSettingsAtNode(host.getNode(), host, c, optionKey, paramKey);
            }
            return h.doGetEffectiveSettings(host, optionKey, paramKey);
        }

        /// <summary>
        /// Builds the full view in this order: a fresh "EFFECTIVE:" object, seeding by
        /// ToolInfoManager.initToolSetting, inherited values, then the node's own values last. It
        /// is cached under the 1 bit with the same key and node-type rules as the per-node cache. A
        /// cached object is returned itself, not a copy, and stays until commitSettings clears the
        /// map. Every setter below asks with a non-null key, so its reads always rebuild the view.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Settings doGetEffectiveSettings(BuildContext host, string optionKey, string paramKey)
        {
            BOESettingsManager j = this;
            string c = null;
            int i;
            if (!j.cacheEffectiveSettings() || optionKey != null || paramKey != null || !(host.getNode() is IProjectNode) && !(host.getNode() is CBuilderOptionset))
            {
                i = 0;
            }
            else
            {
                i = 1;
            }
            bool e = i != 0;
            if (e)
            {
                c = BOESettingsManager.getUniqueKey(host.getNode(), host);
                if (this.effectiveSettingsMap.containsKey((object)c))
                {
                    return (com.elrevia.cbuilder.build.toolset.Settings)this.effectiveSettingsMap.@get((object)c);
                }
            }
            com.elrevia.cbuilder.build.toolset.Settings h = j.getNewEffectiveSettings(host.getBuildTool(), host.getNode());
            // Seeds h for the tool, node and platform key before defaults and inherited values are
            // layered on.
            ToolInfoManager.initToolSetting(host.getBuildTool(), host.getNode(), BOESettingsManager.getPlatformKey(host.getTargetPlatform()), h, true, true);
            j.getEffectiveInheritedSettings(host, h, optionKey, paramKey);
            j.getEffectiveSettingsAtNode(host.getNode(), host, h, optionKey, paramKey);
            if (e)
            {
                this.effectiveSettingsMap.put((object)c, (object)h);
                return (com.elrevia.cbuilder.build.toolset.Settings)this.effectiveSettingsMap.@get((object)c);
            }
            return h;
        }

        /// <summary>
        /// At-node view for the host. With an option key, only that option is copied from the node,
        /// together with every param, and a param key works the other way round.
        /// </summary>
        public virtual com.elrevia.cbuilder.build.toolset.Settings getSettingsAtNode(BuildContext host, string optionKey, string paramKey)
        {
            BOESettingsManager c = this;
            return c.getEffectiveSettings(host, true, false, optionKey, paramKey);
        }

        public virtual com.elrevia.cbuilder.build.toolset.Settings getSettingsAtNode(BuildContext host)
        {
            return this.getSettingsAtNode(host, null, null);
        }

        /// <summary>
        /// Inherited view: tool defaults plus base option nodes, without the host node's own
        /// values.
        /// </summary>
        public virtual com.elrevia.cbuilder.build.toolset.Settings getInheritedSettings(BuildContext host, string optionKey, string paramKey)
        {
            BOESettingsManager c = this;
            return c.getEffectiveSettings(host, false, true, optionKey, paramKey);
        }

        public virtual com.elrevia.cbuilder.build.toolset.Settings getInheritedSettings(BuildContext host)
        {
            return this.getInheritedSettings(host, null, null);
        }

        public virtual com.elrevia.cbuilder.build.toolset.Settings getEffectiveSettings(BuildContext host, string optionKey, string paramKey)
        {
            BOESettingsManager c = this;
            return c.getEffectiveSettings(host, false, false, optionKey, paramKey);
        }

        public virtual com.elrevia.cbuilder.build.toolset.Settings getEffectiveSettings(BuildContext host)
        {
            return this.getEffectiveSettings(host, null, null);
        }

        /// <summary>
        /// Overloads that take a node, platform, configuration and tool resolve a host through
        /// getHost and then call the host-based method. getHost also registers that host for
        /// commitSettings.
        /// </summary>
        public virtual com.elrevia.cbuilder.build.toolset.Settings getSettingsAtNode(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, string optionKey, string paramKey)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.getSettingsAtNode(c, optionKey, paramKey);
        }

        public virtual com.elrevia.cbuilder.build.toolset.Settings getInheritedSettings(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, string optionKey, string paramKey)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.getInheritedSettings(c, optionKey, paramKey);
        }

        /// <summary>
        /// The settings to save for the host are ToolInfoManager.getSettingsDelta of the inherited
        /// view against the full view. Both views are read with null keys, so the full view may
        /// come from the cache.
        /// </summary>
        public virtual com.elrevia.cbuilder.build.toolset.Settings getSettingsToPersist(BuildContext host)
        {
            com.elrevia.cbuilder.build.toolset.Settings c = this.getEffectiveSettings(host);
            com.elrevia.cbuilder.build.toolset.Settings e = this.getInheritedSettings(host);
            com.elrevia.cbuilder.build.toolset.Settings h = ToolInfoManager.getSettingsDelta(e, c, true);
            return h;
        }

        /// <summary>
        /// Transient settings for the host, created from the persisted ones if needed; this is the
        /// object that every setter edits.
        /// </summary>
        public virtual com.elrevia.cbuilder.build.toolset.Settings getTransientSettings(BuildContext host)
        {
            return this.getTransientSettings(host, true);
        }

        private com.elrevia.cbuilder.build.toolset.Settings getPersistedSettings(BuildContext host)
        {
            BOESettingsManager c = this;
            return c.getPersistedSettings(host.getNode(), host.getBuildTool(), host.getBuildConfiguration(), host.getTargetPlatform());
        }

        /// <summary>
        /// With create false and no edit yet, this returns null rather than the persisted settings,
        /// because defaultToPersisted is passed as false.
        /// </summary>
        public virtual com.elrevia.cbuilder.build.toolset.Settings getTransientSettings(BuildContext host, bool create)
        {
            BOESettingsManager c = this;
            return c.getTransientSettings(host.getNode(), host.getBuildTool(), host.getBuildConfiguration(), host.getTargetPlatform(), create, false);
        }

        /// <summary>
        /// Returns null when the host's combination has no transient entry; setEnable uses it to
        /// test for an override without creating one.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Settings getExistingTransientSettings(BuildContext host)
        {
            BOESettingsManager c = this;
            return c.getTransientSettings(host.getNode(), host.getBuildTool(), host.getBuildConfiguration(), host.getTargetPlatform(), false, false);
        }

        public virtual bool isOverriden(ToolOptionsPageHost host, OptionInfo optionInfo)
        {
            return this.isOptionOverriden(host, ((OptParamInfo)optionInfo).getKey());
        }

        /// <summary>
        /// An optionset whose parent is a project never reports an override. Otherwise an option
        /// counts as overridden when the transient settings hold it. Asking creates the transient
        /// entry as a clone of the persisted settings, so any option already stored at the node
        /// counts.
        /// </summary>
        public virtual bool isOptionOverriden(ToolOptionsPageHost host, string optionKey)
        {
            INode c;
            if (host.getNode() is IOptionsetNode)
            {
                c = host.getNode().getParent();
                if (c is IProjectNode)
                {
                    return false;
                }
            }
            com.elrevia.cbuilder.build.toolset.Settings e = this.getTransientSettings(host);
            com.elrevia.cbuilder.build.toolset.Option h = e.getOption(optionKey);
            int i;
            if (h == null)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }
            return i != 0;
        }

        /// <summary>
        /// Removes the node's transient entry for the option, so later reads of that key get
        /// nothing from this node; nothing happens if the entry is absent. Like the override check,
        /// this creates the transient entry if it did not exist.
        /// </summary>
        public virtual void removeOptionOverride(ToolOptionsPageHost host, string optionKey)
        {
            com.elrevia.cbuilder.build.toolset.Settings c = this.getTransientSettings(host);
            com.elrevia.cbuilder.build.toolset.Option e = c.getOption(optionKey);
            if (e != null)
            {
                c.removeOption(e);
            }
        }

        public virtual bool isOverriden(ToolOptionsPageHost host, ParamInfo paramInfo)
        {
            return this.isParamOverriden(host, ((OptParamInfo)paramInfo).getKey());
        }

        /// <summary>
        /// Same rule as isOptionOverriden, applied to params.
        /// </summary>
        public virtual bool isParamOverriden(ToolOptionsPageHost host, string paramKey)
        {
            INode c;
            if (host.getNode() is IOptionsetNode)
            {
                c = host.getNode().getParent();
                if (c is IProjectNode)
                {
                    return false;
                }
            }
            com.elrevia.cbuilder.build.toolset.Settings e = this.getTransientSettings(host);
            com.elrevia.cbuilder.build.toolset.Param h = e.getParam(paramKey);
            int i;
            if (h == null)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }
            return i != 0;
        }

        public virtual void removeOverride(ToolOptionsPageHost host, OptionInfo optionInfo)
        {
            this.removeOptionOverride(host, ((OptParamInfo)optionInfo).getKey());
        }

        public virtual void removeOverride(ToolOptionsPageHost host, ParamInfo paramInfo)
        {
            this.removeParamOverride(host, ((OptParamInfo)paramInfo).getKey());
        }

        /// <summary>
        /// Param counterpart of removeOptionOverride; it also creates the transient entry on
        /// demand.
        /// </summary>
        public virtual void removeParamOverride(ToolOptionsPageHost host, string paramKey)
        {
            com.elrevia.cbuilder.build.toolset.Settings c = this.getTransientSettings(host);
            com.elrevia.cbuilder.build.toolset.Param e = c.getParam(paramKey);
            if (e != null)
            {
                c.removeParam(e);
            }
        }

        /// <summary>
        /// Returns true only if the effective option exists and reports itself enabled; an option
        /// missing from every layer counts as disabled.
        /// </summary>
        public virtual bool isEnabled(ToolOptionsPageHost host, OptionInfo optionInfo)
        {
            string c = ((OptParamInfo)optionInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getEffectiveSettings(host, c, null);
            com.elrevia.cbuilder.build.toolset.Option h = e.getOption(((OptParamInfo)optionInfo).getKey());
            int i;
            if (h == null || !h.isEnabled())
            {
                i = 0;
            }
            else
            {
                i = 1;
            }
            return i != 0;
        }

        /// <summary>
        /// Writes the enable state into transient settings. While the UI flag is set, a request to
        /// enable a default-enabled option is dropped unless the transient settings already hold
        /// that option, so initial population adds no entries whose state equals the default.
        /// Disabling is always written.
        /// </summary>
        public virtual void setEnable(ToolOptionsPageHost host, OptionInfo optionInfo, bool enable)
        {
            BOESettingsManager l = this;
            com.elrevia.cbuilder.build.toolset.Settings c;
            if (this.isUIInitializing() && optionInfo.isEnabledByDefault())
            {
                if (enable)
                {
                    c = l.getExistingTransientSettings(host);
                    if (c == null || c.getOption(((OptParamInfo)optionInfo).getKey()) == null)
                    {
                        return;
                    }
                }
            }
            string e = ((OptParamInfo)optionInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings h = this.getTransientSettings(host);
            // An existing transient option is updated in place. Otherwise the effective option is
            // cloned so that its argument goes with the new state, or a bare BasicOption is made
            // when no layer has the option.
            com.elrevia.cbuilder.build.toolset.Option i = h.getOption(e);
            if (i != null)
            {
                i.setEnabled(enable);
            }
            else
            {
                com.elrevia.cbuilder.build.toolset.Settings j = this.getEffectiveSettings(host, e, null);
                i = j.getOption(((OptParamInfo)optionInfo).getKey());
                if (i != null)
                {
                    i = (com.elrevia.cbuilder.build.toolset.Option)i.Clone();
                    i.setEnabled(enable);
                }
                else
                {
                    i = new com.elrevia.cbuilder.build.toolset.basic.BasicOption(optionInfo, enable);
                }
                h.setOption(i);
            }
        }

        /// <summary>
        /// Returns true when any layer of the full view holds the option, whatever its enabled
        /// state.
        /// </summary>
        public virtual bool hasOption(BuildContext context, OptionInfo optionInfo)
        {
            string c = ((OptParamInfo)optionInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getEffectiveSettings(context, c, null);
            com.elrevia.cbuilder.build.toolset.Option h = e.getOption(c);
            int i;
            if (h == null)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }
            return i != 0;
        }

        /// <summary>
        /// Looks only at the node's own stored values, without defaults or base nodes.
        /// </summary>
        public virtual bool hasOptionAtNode(ToolOptionsPageHost host, OptionInfo optionInfo)
        {
            string c = ((OptParamInfo)optionInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getSettingsAtNode(host, c, null);
            com.elrevia.cbuilder.build.toolset.Option h = e.getOption(c);
            int i;
            if (h == null)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }
            return i != 0;
        }

        /// <summary>
        /// Param counterpart: checks only the node's own stored values.
        /// </summary>
        public virtual bool hasParamAtNode(ToolOptionsPageHost host, ParamInfo paramInfo)
        {
            string c = ((OptParamInfo)paramInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getSettingsAtNode(host, null, c);
            com.elrevia.cbuilder.build.toolset.Param h = e.getParam(c);
            int i;
            if (h == null)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }
            return i != 0;
        }

        /// <summary>
        /// The merge state comes from the option's argument at the node; an option with no
        /// argument, or none at the node, gives false.
        /// </summary>
        public virtual bool isMergeOn(ToolOptionsPageHost host, OptionInfo optionInfo)
        {
            string c = ((OptParamInfo)optionInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getSettingsAtNode(host, c, null);
            com.elrevia.cbuilder.build.toolset.Option h = e.getOption(c);
            if (h != null)
            {
                com.elrevia.cbuilder.build.toolset.OptionArg i = h.getOptionArg();
                if (i != null)
                {
                    return i.getMerge();
                }
            }
            return false;
        }

        /// <summary>
        /// The param counterpart reads merge from the param itself; a param absent at the node
        /// gives false.
        /// </summary>
        public virtual bool isMergeOn(ToolOptionsPageHost host, ParamInfo paramInfo)
        {
            string c = ((OptParamInfo)paramInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getSettingsAtNode(host, null, c);
            com.elrevia.cbuilder.build.toolset.Param h = e.getParam(c);
            return h != null && h.getMerge();
        }

        /// <summary>
        /// Looks up the value the host would inherit for key and passes both to
        /// ToolInfoManager.loseInheritance; with nothing inherited, the option is returned
        /// unchanged.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.Option loseInheritance(ToolOptionsPageHost host, string key, com.elrevia.cbuilder.build.toolset.Option option)
        {
            com.elrevia.cbuilder.build.toolset.Settings c = this.getInheritedSettings(host, key, null);
            com.elrevia.cbuilder.build.toolset.Option e = c.getOption(key);
            if (e != null)
            {
                option = ToolInfoManager.loseInheritance(option, e);
            }
            return option;
        }

        private com.elrevia.cbuilder.build.toolset.Param loseInheritance(ToolOptionsPageHost host, string key, com.elrevia.cbuilder.build.toolset.Param param)
        {
            com.elrevia.cbuilder.build.toolset.Settings c = this.getInheritedSettings(host, null, key);
            com.elrevia.cbuilder.build.toolset.Param e = c.getParam(key);
            if (e != null)
            {
                param = ToolInfoManager.loseInheritance(param, e);
            }
            return param;
        }

        /// <summary>
        /// Changes merge only for an option present in the effective view and leaves missing
        /// options alone. The effective option is cloned, its argument's merge flag is set, and
        /// when merge is turned off the clone goes through loseInheritance before it replaces any
        /// transient entry. An option with no argument is still stored, and so becomes a transient
        /// override.
        /// </summary>
        public virtual void setMerge(ToolOptionsPageHost host, OptionInfo optionInfo, bool merge)
        {
            BOESettingsManager l = this;
            string c = ((OptParamInfo)optionInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getEffectiveSettings(host, c, null);
            com.elrevia.cbuilder.build.toolset.Option h = e.getOption(c);
            if (h != null)
            {
                com.elrevia.cbuilder.build.toolset.Settings i = this.getTransientSettings(host);
                if (i.containsOption(h))
                {
                    i.removeOption(h);
                }
                h = (com.elrevia.cbuilder.build.toolset.Option)h.Clone();
                com.elrevia.cbuilder.build.toolset.OptionArg j = h.getOptionArg();
                if (j != null)
                {
                    j.setMerge(merge);
                    if (!merge)
                    {
                        h = l.loseInheritance(host, c, h);
                    }
                }
                i.setOption(h);
            }
        }

        /// <summary>
        /// Param version of the same steps; merge is set on the cloned param directly, since params
        /// have no separate argument object.
        /// </summary>
        public virtual void setMerge(ToolOptionsPageHost host, ParamInfo paramInfo, bool merge)
        {
            BOESettingsManager j = this;
            string c = ((OptParamInfo)paramInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getEffectiveSettings(host, null, c);
            com.elrevia.cbuilder.build.toolset.Param h = e.getParam(c);
            if (h != null)
            {
                com.elrevia.cbuilder.build.toolset.Settings i = this.getTransientSettings(host);
                if (i.containsParam(h))
                {
                    i.removeParam(h);
                }
                h = (com.elrevia.cbuilder.build.toolset.Param)h.Clone();
                h.setMerge(merge);
                if (!merge)
                {
                    h = j.loseInheritance(host, c, h);
                }
                i.setParam(h);
            }
        }

        /// <summary>
        /// Replaces the node's list value for a param and returns the resulting effective list.
        /// Merge is taken from the current effective param, or from the info's default when the
        /// param is absent, and is forced off when BOEUtil.isLimitedToOne says so. Any transient
        /// param is removed first; a file-list info gets a BasicFileListParam and a string-list
        /// info a BasicStringListParam. For a param info that is not a list, the transient entry is
        /// still removed and null is returned.
        /// </summary>
        public virtual string[] setValues(ToolOptionsPageHost host, ParamInfo paramInfo, string[] list)
        {
            string[] c = null;
            string e = ((OptParamInfo)paramInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings h = this.getEffectiveSettings(host, null, e);
            com.elrevia.cbuilder.build.toolset.Param i = h.getParam(e);
            bool j = i == null ? paramInfo.getMergeAllowed() : i.getMerge();
            if (BOEUtil.isLimitedToOne(paramInfo))
            {
                j = false;
            }
            com.elrevia.cbuilder.build.toolset.Settings l = this.getTransientSettings(host);
            i = l.getParam(e);
            if (i != null)
            {
                l.removeParam(i);
            }
            if (paramInfo is ListParamInfo)
            {
                if (paramInfo is FileListParamInfo)
                {
                    com.elrevia.cbuilder.build.toolset.FileListParam m = new com.elrevia.cbuilder.build.toolset.basic.BasicFileListParam((FileListParamInfo)paramInfo, j);
                    m.setFileList(list);
                    l.setParam(m);
                }
                else if (paramInfo is StringListParamInfo)
                {
                    com.elrevia.cbuilder.build.toolset.StringListParam n = new com.elrevia.cbuilder.build.toolset.basic.BasicStringListParam((StringListParamInfo)paramInfo, j);
                    n.setStringList(list);
                    l.setParam(n);
                }
                // Re-reading the effective view gives the caller the layered result for this key
                // rather than its own input.
                h = this.getEffectiveSettings(host, null, e);
                i = h.getParam(e);
                if (i is StringColl)
                {
                    c = ((StringColl)i).getStringList();
                }
                else if (i is FileColl)
                {
                    // File entries are turned into path strings in the same order.
                    java.io.File[] o = ((FileColl)i).getFileList();
                    int p;
                    int r = o.Length;
                    if (r >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }
                    c = new string[r];
                    for (p = 0; p < o.Length; p++)
                    {
                        c[p] = o[p].getPath();
                    }
                }
                else
                {
                    // Any other collection type fails the debug assertion and leaves the result
                    // null.
                    DebugTraces.assert(false);
                }
            }
            return c;
        }

        /// <summary>
        /// Option counterpart of the list setter. Here the transient option is kept, or created
        /// with the effective or default enabled state, and only its argument is replaced, so its
        /// enabled state stays. Argument infos that are not lists still create the option if it was
        /// missing, and null is returned.
        /// </summary>
        public virtual string[] setValues(ToolOptionsPageHost host, OptionInfo optionInfo, string[] values)
        {
            string[] c = null;
            string e = ((OptParamInfo)optionInfo).getKey();
            OptionArgInfo h = optionInfo.getOptionArgInfo();
            com.elrevia.cbuilder.build.toolset.Settings i = this.getEffectiveSettings(host, e, null);
            com.elrevia.cbuilder.build.toolset.Option j = i.getOption(e);
            com.elrevia.cbuilder.build.toolset.OptionArg l = j == null ? null : j.getOptionArg();
            bool m = l == null ? h.getMergeAllowed() : l.getMerge();
            if (BOEUtil.isLimitedToOne(optionInfo))
            {
                m = false;
            }

            // The enabled state is read before the transient lookup, so a newly created option
            // copies what the layered view showed for this key.
            bool n = j == null ? optionInfo.isEnabledByDefault() : j.isEnabled();
            com.elrevia.cbuilder.build.toolset.Settings o = this.getTransientSettings(host);
            j = o.getOption(e);
            if (j == null)
            {
                j = new com.elrevia.cbuilder.build.toolset.basic.BasicOption(optionInfo, n);
                o.setOption(j);
            }
            if (h is ListOptionArgInfo)
            {
                if (h is FileListOptionArgInfo)
                {
                    com.elrevia.cbuilder.build.toolset.FileListOptionArg p = new com.elrevia.cbuilder.build.toolset.basic.BasicFileListOptionArg((FileListOptionArgInfo)h, m);
                    p.setFileList(values);
                    j.setOptionArg(p);
                }
                else if (h is StringListOptionArgInfo)
                {
                    com.elrevia.cbuilder.build.toolset.StringListOptionArg r = new com.elrevia.cbuilder.build.toolset.basic.BasicStringListOptionArg((StringListOptionArgInfo)h, m);
                    r.setStringList(values);
                    j.setOptionArg(r);
                }
                // Reads back through the full view, so the returned list reflects inherited
                // entries under the stored merge state.
                i = this.getEffectiveSettings(host, e, null);
                j = i.getOption(e);
                l = j.getOptionArg();
                if (l is StringColl)
                {
                    c = ((StringColl)l).getStringList();
                }
                else if (l is FileColl)
                {
                    java.io.File[] s = ((FileColl)l).getFileList();
                    int v;
                    int w = s.Length;
                    if (w >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }
                    c = new string[w];
                    for (v = 0; v < s.Length; v++)
                    {
                        c[v] = s[v].getPath();
                    }
                }
                else
                {
                    DebugTraces.assert(false);
                }
            }
            return c;
        }

        /// <summary>
        /// Single-value param. Merge comes from the effective param or the info's default, with no
        /// isLimitedToOne check here. The transient entry is replaced by a BasicParam, and the
        /// effective value read back is returned.
        /// </summary>
        public virtual string setValue(ToolOptionsPageHost host, ParamInfo paramInfo, string value)
        {
            string c = ((OptParamInfo)paramInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = this.getEffectiveSettings(host, null, c);
            com.elrevia.cbuilder.build.toolset.Param h = e.getParam(c);
            bool i = h == null ? paramInfo.getMergeAllowed() : h.getMerge();
            com.elrevia.cbuilder.build.toolset.Settings j = this.getTransientSettings(host);
            h = j.getParam(c);
            if (h != null)
            {
                j.removeParam(h);
            }
            h = new com.elrevia.cbuilder.build.toolset.basic.BasicParam(paramInfo, value, i);
            j.setParam(h);
            e = this.getEffectiveSettings(host, null, c);
            h = e.getParam(c);
            return h.getValue();
        }

        /// <summary>
        /// Single-value option. An existing transient option is taken out, and its argument's value
        /// is set, or a new BasicOptionArg is created with the effective merge state. Without a
        /// transient option, a BasicOption is built with the effective enabled and merge states, or
        /// the defaults when the option is absent. The effective value read after storing is
        /// returned.
        /// </summary>
        public virtual string setValue(ToolOptionsPageHost host, OptionInfo optionInfo, string value)
        {
            string c = ((OptParamInfo)optionInfo).getKey();
            OptionArgInfo e = optionInfo.getOptionArgInfo();
            com.elrevia.cbuilder.build.toolset.Settings h = this.getTransientSettings(host);
            com.elrevia.cbuilder.build.toolset.Option i = h.getOption(c);
            com.elrevia.cbuilder.build.toolset.OptionArg j;
            com.elrevia.cbuilder.build.toolset.Settings l;
            com.elrevia.cbuilder.build.toolset.Option m;
            com.elrevia.cbuilder.build.toolset.OptionArg n;
            bool o;
            com.elrevia.cbuilder.build.toolset.Settings p;
            com.elrevia.cbuilder.build.toolset.Option r;
            bool s;
            com.elrevia.cbuilder.build.toolset.OptionArg v;
            bool w;
            if (i != null)
            {
                h.removeOption(i);
                j = i.getOptionArg();
                if (j != null)
                {
                    j.setValue(value);
                }
                else
                {
                    l = this.getEffectiveSettings(host, c, null);
                    m = l.getOption(c);
                    n = m == null ? null : m.getOptionArg();
                    o = n == null ? e.getMergeAllowed() : n.getMerge();
                    i.setOptionArg(new com.elrevia.cbuilder.build.toolset.basic.BasicOptionArg(e, value, o));
                }
            }
            else
            {
                p = this.getEffectiveSettings(host, c, null);
                r = p.getOption(c);
                s = r == null ? optionInfo.isEnabledByDefault() : r.isEnabled();
                v = r == null ? null : r.getOptionArg();
                w = v == null ? e.getMergeAllowed() : v.getMerge();
                i = new com.elrevia.cbuilder.build.toolset.basic.BasicOption(optionInfo, s, (com.elrevia.cbuilder.build.toolset.OptionArg)null);
                i.getOptionArg().setValue(value);
                i.getOptionArg().setMerge(w);
            }
            // Both branches end here, so the option is put into the transient settings whether or
            // not it was there before.
            h.setOption(i);
            com.elrevia.cbuilder.build.toolset.Settings x = this.getEffectiveSettings(host, c, null);
            i = x.getOption(c);
            com.elrevia.cbuilder.build.toolset.OptionArg y = i.getOptionArg();
            return y.getValue();
        }

        /// <summary>
        /// List value for an option from one of three scopes, with atNodeOnly checked before
        /// inheritedOnly. A missing option or an argument that is not a list gives an empty array.
        /// With expanded set, each entry goes through EnvironmentManager.expandMacro using the
        /// node's project.
        /// </summary>
        public virtual string[] getValues(BuildContext host, OptionInfo optionInfo, bool expanded, bool atNodeOnly, bool inheritedOnly)
        {
            string c = ((OptParamInfo)optionInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = null;
            if (atNodeOnly)
            {
                e = this.getSettingsAtNode(host, c, null);
            }
            else if (inheritedOnly)
            {
                e = this.getInheritedSettings(host, c, null);
            }
            else
            {
                e = this.getEffectiveSettings(host, c, null);
            }
            com.elrevia.cbuilder.build.toolset.Option h = e.getOption(c);
            if (h != null)
            {
                com.elrevia.cbuilder.build.toolset.OptionArg i = h.getOptionArg();
                string[] j = ExplorerUIIntf.EMPTY_STRING_ARRAY;
                if (i is FileColl)
                {
                    j = ToolInfoManager.fileListToStringList(((FileColl)i).getFileList());
                }
                else if (i is StringColl)
                {
                    j = ((StringColl)i).getStringList();
                }
                if (expanded)
                {
                    for (int l = 0; l < j.Length; l ++)
                    {
                        // Expansion writes back into the array just obtained; for the shared empty
                        // array the loop does nothing.
                        j[l] = EnvironmentManager.expandMacro(j[l], host.getNode().getProject());
                    }
                }
                return j;
            }
            return ExplorerUIIntf.EMPTY_STRING_ARRAY;
        }

        /// <summary>
        /// Param counterpart: same scope choice, the same empty-array results and the same macro
        /// expansion.
        /// </summary>
        public virtual string[] getValues(BuildContext host, ParamInfo paramInfo, bool expanded, bool atNodeOnly, bool inheritedOnly)
        {
            string c = ((OptParamInfo)paramInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = null;
            if (atNodeOnly)
            {
                e = this.getSettingsAtNode(host, null, c);
            }
            else if (inheritedOnly)
            {
                e = this.getInheritedSettings(host, null, c);
            }
            else
            {
                e = this.getEffectiveSettings(host, null, c);
            }
            com.elrevia.cbuilder.build.toolset.Param h = e.getParam(c);
            if (h != null)
            {
                string[] i = ExplorerUIIntf.EMPTY_STRING_ARRAY;
                if (h is FileColl)
                {
                    i = ToolInfoManager.fileListToStringList(((FileColl)h).getFileList());
                }
                else if (h is StringColl)
                {
                    i = ((StringColl)h).getStringList();
                }
                if (expanded)
                {
                    for (int j = 0; j < i.Length; j ++)
                    {
                        i[j] = EnvironmentManager.expandMacro(i[j], host.getNode().getProject());
                    }
                }
                return i;
            }
            return ExplorerUIIntf.EMPTY_STRING_ARRAY;
        }

        /// <summary>
        /// Single value for an option from the chosen scope; it returns "" when the option or its
        /// argument is missing.
        /// </summary>
        public virtual string getValue(BuildContext host, OptionInfo optionInfo, bool expanded, bool atNodeOnly, bool inheritedOnly)
        {
            string c = ((OptParamInfo)optionInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = null;
            if (atNodeOnly)
            {
                e = this.getSettingsAtNode(host, c, null);
            }
            else if (inheritedOnly)
            {
                e = this.getInheritedSettings(host, c, null);
            }
            else
            {
                e = this.getEffectiveSettings(host, c, null);
            }
            com.elrevia.cbuilder.build.toolset.Option h = e.getOption(c);
            if (h != null)
            {
                com.elrevia.cbuilder.build.toolset.OptionArg i = h.getOptionArg();
                if (i != null)
                {
                    return i.getValue();
                }
            }
            return "";
        }

        /// <summary>
        /// Single value for a param from the chosen scope, or "" when no layer holds it.
        /// </summary>
        public virtual string getValue(BuildContext host, ParamInfo paramInfo, bool expanded, bool atNodeOnly, bool inheritedOnly)
        {
            string c = ((OptParamInfo)paramInfo).getKey();
            com.elrevia.cbuilder.build.toolset.Settings e = null;
            if (atNodeOnly)
            {
                e = this.getSettingsAtNode(host, null, c);
            }
            else if (inheritedOnly)
            {
                e = this.getInheritedSettings(host, null, c);
            }
            else
            {
                e = this.getEffectiveSettings(host, null, c);
            }
            com.elrevia.cbuilder.build.toolset.Param h = e.getParam(c);
            return h == null ? "" : h.getValue();
        }

        public virtual void setEnable(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, OptionInfo optionInfo, bool enable)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            this.setEnable(c, optionInfo, enable);
        }

        public virtual void setMerge(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, OptionInfo optionInfo, bool merge)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            this.setMerge(c, optionInfo, merge);
        }

        public virtual void setMerge(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, ParamInfo paramInfo, bool merge)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            this.setMerge(c, paramInfo, merge);
        }

        public virtual void setValues(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, ParamInfo paramInfo, string[] values)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            this.setValues(c, paramInfo, values);
        }

        public virtual void setValues(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, OptionInfo optionInfo, string[] values)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            this.setValues(c, optionInfo, values);
        }

        public virtual void setValue(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, ParamInfo paramInfo, string value)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            this.setValue(c, paramInfo, value);
        }

        public virtual void setValue(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, OptionInfo optionInfo, string value)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            this.setValue(c, optionInfo, value);
        }

        public virtual bool isEnabled(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, OptionInfo optionInfo)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.isEnabled(c, optionInfo);
        }

        /// <summary>
        /// Node-based reads always use the full effective scope, never the at-node or inherited
        /// views.
        /// </summary>
        public virtual string[] getValues(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, OptionInfo optionInfo, bool expanded)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.getValues(c, optionInfo, expanded, false, false);
        }

        public virtual string[] getValues(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, ParamInfo paramInfo, bool expanded)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.getValues(c, paramInfo, expanded, false, false);
        }

        public virtual string getValue(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, OptionInfo optionInfo, bool expanded)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.getValue(c, optionInfo, expanded, false, false);
        }

        public virtual string getValue(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, ParamInfo paramInfo, bool expanded)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.getValue(c, paramInfo, expanded, false, false);
        }

        public virtual bool isMergeOn(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, OptionInfo optionInfo)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.isMergeOn(c, optionInfo);
        }

        public virtual bool isMergeOn(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, ParamInfo paramInfo)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return this.isMergeOn(c, paramInfo);
        }

        /// <summary>
        /// Resolving the host first gives the view the same key that host-based calls would use.
        /// </summary>
        public virtual com.elrevia.cbuilder.build.toolset.Settings getEffectiveSettings(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool)
        {
            BOESettingsManager e = this;
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return e.getEffectiveSettings(c, false, false, null, null);
        }

        public virtual com.elrevia.cbuilder.build.toolset.Settings getEffectiveSettings(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, string optionKey, string paramKey)
        {
            BOESettingsManager e = this;
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            return e.getEffectiveSettings(c, false, false, optionKey, paramKey);
        }

        /// <summary>
        /// Routes a command line for the combination to the host-based overload, together with the
        /// options to ignore and the listener.
        /// </summary>
        public virtual void setCommandLine(INode node, com.elrevia.cbuilder.build.platform.TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, com.elrevia.cbuilder.build.toolset.BuildTool tool, string commandLine, string[] ignoreOpts, ToolCmdLineParserListener listener)
        {
            ToolOptionsPageHost c = this.getHost(node, config, platform, tool.getToolset(), tool);
            this.setCommandLine(c, commandLine, ignoreOpts, listener);
        }

        /// <summary>
        /// Supplies no alias for any option string.
        /// </summary>
        public virtual string getOptionAlias(string optStr)
        {
            return null;
        }

        /// <summary>
        /// Callback for each parsed option, applied to parsingHost; an unknown option (null info)
        /// is ignored. The enabled state is always set. With arguments, an argument info whose
        /// exact type is BasicOptionArgInfo (not a subclass) takes only the first argument as its
        /// value. Any other argument kind appends all arguments after the current effective values;
        /// existing ["x"] with arguments ["y","z"] is stored as ["x","y","z"].
        /// </summary>
        public virtual void optionParsed(BuildTool tool, string option, OptionInfo optionInfo, bool state, string[] arguments)
        {
            if (optionInfo != null)
            {
                this.setEnable(this.parsingHost, optionInfo, state);
                OptionArgInfo c = optionInfo.getOptionArgInfo();
                if (c != null && arguments != null && arguments.Length > 0)
                {
                    if (c.GetType() == typeof(com.elrevia.cbuilder.build.toolset.basic.BasicOptionArgInfo))
                    {
                        this.setValue(this.parsingHost, optionInfo, arguments[0]);
                    }
                    else
                    {
                        // Current values are read unexpanded, so macros are kept literally in the
                        // combined list.
                        string[] e = this.getValues(this.parsingHost, optionInfo, false, false, false);
                        ArrayList h = new ArrayList();
                        int i;
                        for (i = 0; i < e.Length; i ++)
                        {
                            h.add((object)e[i]);
                        }
                        int j;
                        for (j = 0; j < arguments.Length; j ++)
                        {
                            h.add((object)arguments[j]);
                        }
                        BOESettingsManager m = this;
                        ToolOptionsPageHost n = this.parsingHost;
                        OptionInfo o = optionInfo;
                        ArrayList p = h;
                        int l = h.size();
                        if (l >= 0)
                        {
                        }
                        else
                        {
                            throw new java.lang.NegativeArraySizeException();
                        }
                        // The target array is typed string[], so the cast of toArray's result back
                        // to string[] succeeds.
                        m.setValues(n, o, (string[])(object[])p.toArray((object[])new string[l]));
                    }
                }
            }
        }

        /// <summary>
        /// Saves, for each host created through getHost, the delta from getSettingsToPersist onto
        /// its node, then drops hosts, persisted, transient and cached settings. Saving comes first
        /// because the delta is computed from the transient edits. After the clear, the next read
        /// loads from the nodes again.
        /// </summary>
        public virtual void commitSettings()
        {
            Iterator c = this.hostHash.keySet().iterator();
            while (c.hasNext())
            {
                string e = (string)c.next();
                ToolOptionsPageHost h = (ToolOptionsPageHost)this.hostHash.@get((object)e);
                // A host belonging to another manager fails the debug assertion before its
                // settings are computed here.
                DebugTraces.assert((h.getSettingsManager() == this ? 1 : 0) != 0, "settings manager mismatched");
                com.elrevia.cbuilder.build.toolset.Settings i = this.getSettingsToPersist(h);
                ToolInfoManager.saveSettingsToNode(h.getNode(), i, h);
            }
            // Clearing all maps makes every later host, transient entry and view start fresh.
            this.hostHash.clear();
            this.persistedSettingsMap.clear();
            this.transientSettingsMap.clear();
            // The caches exist only when their flag bits were set, so they are checked for null.
            if (this.effectiveSettingsMap != null)
            {
                this.effectiveSettingsMap.clear();
            }
            if (this.effectiveSettingsAtNodeMap != null)
            {
                this.effectiveSettingsAtNodeMap.clear();
            }
        }

        /// <summary>
        /// Runs ObjectImpl.clone on this before returning the runtime's shallow member-wise copy.
        /// </summary>
        [JavaFlags(0x408004)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Uses ObjectImpl.jloToString for the string form.
        /// </summary>
        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
        }

        /// <summary>
        /// Each call of newSettingsManager creates an independent manager with its own maps and the
        /// given flags.
        /// </summary>
        [JavaFlags(0x20)]
        [InnerAttribute]
        [JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ISettingsManagerFactory;")]
        public class SettingsManagerFactory : ISettingsManagerFactory
        {
            public virtual SettingsManager newSettingsManager(int flags)
            {
                return new BOESettingsManager(flags);
            }

            public SettingsManagerFactory()
            {
            }

            [JavaFlags(0x408004)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
            }
        }
    }
}
