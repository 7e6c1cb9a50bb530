/*
 * Keeps one process-wide table from a toolset and tool pair to a help topic provider, stored under
 * a key that joins the two with '$'. A lookup tries the exact pair first. It then falls back to a
 * provider registered for the same tool under the wildcard toolset "*". It returns null when
 * neither key is present.
 */
using java.lang;
using java.util;



namespace com.elrevia.cbuilder.build.toolset
{
    public class HelpTopicProviderRegistry
    {
       
        public const System.String ANY_TOOLSET = "*";


        private static Hashtable providers = new Hashtable(11);

        /// <summary>
        /// Builds the table key by joining the toolset key and the tool key with '$'. For example,
        /// toolset "ts" and tool "cc" give "ts$cc".
        /// </summary>
        private static System.String getToolsetToolKey(System.String toolsetKey, System.String toolKey)
        {
            StringBuffer buf = new StringBuffer();
            buf.append(toolsetKey);
            buf.append('$');
            buf.append(toolKey);
            return buf.ToString();
        }
        
        /// <summary>
        /// A second registration for the same pair replaces the first. Passing ANY_TOOLSET as the
        /// toolset key registers a fallback that every toolset shares for that tool.
        /// </summary>
        public static void registerBuildToolHelpTopicProvider(System.String toolsetKey,
            System.String toolKey, BuildToolHelpTopicProvider provider)
        {
            DebugTraces.assert(provider != null);
            providers.put(getToolsetToolKey(toolsetKey, toolKey), provider);
        }

        
        public static BuildToolHelpTopicProvider getHelpTopicProvider(System.String toolsetKey, System.String toolKey)
        {
            System.String key = getToolsetToolKey(toolsetKey, toolKey);
            //first search for a provider for this toolset/tool combinaton
            if (providers.containsKey(key))
            {
                return (BuildToolHelpTopicProvider) providers.get(getToolsetToolKey(toolsetKey, toolKey));
            }
            //then search for a provider for any toolset/tool combination
            key = getToolsetToolKey(ANY_TOOLSET, toolKey);
            // An exact-pair entry always takes precedence over the wildcard entry.
            if (providers.containsKey(key))
            {
                return (BuildToolHelpTopicProvider) providers.get(key);
            }
            //finally return null if none found
            return null;
        }
    }
}
