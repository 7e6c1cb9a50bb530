/*
 * A settings manager that keeps one page host per context and writes settings back to the nodes
 * when committed. getHost fills the inherited host table. commitSettings saves each host's
 * settings to its node and then empties every cache, so later getHost calls build fresh hosts.
 */
using System;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.explorer;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.platform;

namespace com.elrevia.cbuilder.build.explorer
{
    public class LiveBOESettingsManager : BOESettingsManager, LiveSettingsManager
    {
        public LiveBOESettingsManager(int flags) : base(flags) { }

        public override ToolOptionsPageHost getHost(INode node, IBuildConfiguration buildConfiguration,
            TargetPlatform targetPlatform, BuildToolset buildToolset, BuildTool buildTool)
        {
            // The key combines node, platform, toolset, tool and configuration, so a repeated
            // request for the same combination returns the same host along with its cached
            // settings.
            String uniqueKey = getUniqueKey(node, targetPlatform, buildToolset, buildTool, buildConfiguration);
            LiveToolOptionsPageHost host = (LiveToolOptionsPageHost)hostHash.get(uniqueKey);
            if (host == null)
            {
                host = new LiveToolOptionsPageHost(this, node, buildConfiguration,
                        targetPlatform, buildToolset, buildTool);
                hostHash.put(uniqueKey, host);
            }
            return host;
        }

        public override void commitSettings()
        {
            java.util.Iterator keys = hostHash.keySet().iterator();
            while (keys.hasNext())
            {
                String key = (String)keys.next();
                ToolOptionsPageHost host = (ToolOptionsPageHost)hostHash.get(key);
                // Each cached host is expected to report this manager as its own.
                DebugTraces.assert(host.getSettingsManager() == this, "settings manager mismatched");
                Settings settings = getSettingsToPersist(host);
                ToolInfoManager.saveSettingsToNode(host.getNode(), settings, host);
            }
            // Clearing runs only after every host has been saved, and the two effective-settings
            // maps are cleared only when present.
            hostHash.clear();
            persistedSettingsMap.clear();
            transientSettingsMap.clear();
            if (effectiveSettingsMap != null)
                effectiveSettingsMap.clear();
            if (effectiveSettingsAtNodeMap != null)
                effectiveSettingsAtNodeMap.clear();
        }
    }
}
