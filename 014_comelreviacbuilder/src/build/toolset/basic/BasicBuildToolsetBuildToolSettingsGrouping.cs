/*
 * Holds a named grouping for a build toolset: key, display name, description and owning toolset
 * key, plus a map from build tool keys to arrays of settings-group keys and a list of excluded
 * toolset settings-group keys. addGrouping and addExcludedToolsetSettingsGroup fill these
 * collections and create them on first use. The getters read them back as string arrays and return
 * EMPTY_STRING while a collection is still absent or empty.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;

namespace com.elrevia.cbuilder.build.toolset.basic
{
    [JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/BuildToolsetBuildToolSettingsGrouping;")]
    public class BasicBuildToolsetBuildToolSettingsGrouping : BuildToolsetBuildToolSettingsGrouping
    {
        private string key;
        private string displayName;
        private string description;
        private string toolsetKey;
        private ArrayList excludes;
        /// <summary>
        /// Maps each build tool key to the settings-group key array passed to addGrouping, and
        /// stays null until the first accepted addGrouping call.
        /// </summary>
        private HashMap values;
        private static readonly string[] EMPTY_STRING;

        public BasicBuildToolsetBuildToolSettingsGrouping()
        {
        }

        public BasicBuildToolsetBuildToolSettingsGrouping(string key, string displayName, string description, string toolsetKey)
        {
            this.key = key;
            this.displayName = displayName;
            this.description = description;
            this.toolsetKey = toolsetKey;
        }

        public virtual string getKey()
        {
            return key;
        }

        public virtual void setKey(string key)
        {
            this.key = key;
        }

        public virtual string getDisplayName()
        {
            return displayName;
        }

        public virtual void setDisplayName(string displayName)
        {
            this.displayName = displayName;
        }

        public virtual string getDescription()
        {
            return description;
        }

        public virtual void setDescription(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Copies the map's keys into a fresh array, but HashMap keeps no fixed key order, so
        /// callers must not rely on the order of the result.
        /// </summary>
        public virtual string[] getBuildToolKeys()
        {
            if (values == null || values.size() <= 0)
                return EMPTY_STRING;
            ArrayList toolKeys = new ArrayList();
            Iterator it = values.keySet().iterator();
            while (it.hasNext())
                toolKeys.add(it.next());
            return (string[])toolKeys.toArray(new string[toolKeys.size()]);
        }

        public virtual string[] getBuildToolSettingsGroupKeys(string buildToolKey)
        {
            if (values == null || values.size() <= 0)
                return EMPTY_STRING;
            // Returns the very array stored by addGrouping, not a copy, so changes made to it show
            // up here. A tool key that was never added gives null from HashMap.get.
            return (string[])values.get(buildToolKey);
        }

        /// <summary>
        /// Merges the group keys of every tool and drops duplicates by using them as HashMap keys.
        /// For example, tool A with {x, y} and tool B with {y, z} give x, y and z once each, in
        /// hash order.
        /// </summary>
        public virtual string[] getBuildToolSettingsGroupKeys()
        {
            if (values == null || values.size() <= 0)
                return EMPTY_STRING;
            HashMap unique = new HashMap();
            Iterator it = values.keySet().iterator();
            while (it.hasNext())
            {
                string[] groupKeys = (string[])values.get(it.next());
                for (int i = 0; i < groupKeys.Length; i++)
                    unique.put(groupKeys[i], groupKeys[i]);
            }
            ArrayList result = new ArrayList();
            Iterator uniqueIt = unique.keySet().iterator();
            while (uniqueIt.hasNext())
                result.add(uniqueIt.next());
            return (string[])result.toArray(new string[result.size()]);
        }

        /// <summary>
        /// Null or empty tool keys are ignored. Adding a tool key again replaces its earlier array
        /// instead of merging with it.
        /// </summary>
        public virtual void addGrouping(string buildToolKey, string[] settingsGroupKeys)
        {
            if (buildToolKey == null || StringImpl.equals("", buildToolKey))
                return;
            if (values == null)
                values = new HashMap();
            values.put(buildToolKey, settingsGroupKeys);
        }

        public virtual string getBuildToolsetKey()
        {
            return toolsetKey;
        }

        public virtual void setBuildToolsetKey(string buildToolsetKey)
        {
            toolsetKey = buildToolsetKey;
        }

        public virtual string[] getExcludedToolsetSettingsGroups()
        {
            if (excludes == null || excludes.size() <= 0)
                return EMPTY_STRING;
            return (string[])excludes.toArray(new string[excludes.size()]);
        }

        /// <summary>
        /// Null or empty keys are skipped, but the same key added twice is kept twice, since the
        /// list does not check for duplicates.
        /// </summary>
        public virtual void addExcludedToolsetSettingsGroup(string groupKey)
        {
            if (groupKey == null || StringImpl.equals("", groupKey))
                return;
            if (excludes == null)
                excludes = new ArrayList();
            excludes.add(groupKey);
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
