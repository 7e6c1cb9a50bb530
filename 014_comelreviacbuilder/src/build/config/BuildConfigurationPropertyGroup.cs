/*
 * Keeps a project's build configuration count and active configuration index as string properties
 * on the project, and builds and caches one BuildConfiguration object per index. The stored count
 * leaves out the first configuration, so getConfigurationCount adds one to it. The exception is a
 * stored zero with the exclude flag set, which means the project has no configurations at all.
 * getConfigurations serves arrays from a static Hashtable keyed by project. setConfigurationCount
 * and projectRemoved drop the project's entry, so the next call rebuilds it from the properties.
 */
using System;
using System.Collections;
using com.elrevia.cbuilder.build;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.properties;

#pragma warning disable 108

namespace com.elrevia.cbuilder.build.config
{

    //impl:BuildIntf,NodeRemovedListenerCallback
    public class BuildConfigurationPropertyGroup
        : BuildIntf,
        NodeRemovedListenerCallback
    { 
        // static field
        private static Hashtable configCache;

        private static readonly NodeProperty PROP_ACTIVE_CONFIG  = BuildConfigOptions.ACTIVECONFIG;
        private static readonly NodeProperty PROP_CONFIG_COUNT   = BuildConfigOptions.CONFIGURATIONCOUNT;
        /// <summary>
        /// When this is true and the stored count is 0, the project has no configurations rather
        /// than one.
        /// </summary>
        private static readonly NodeBooleanProperty PROP_EXCLUDE_DEFAULT_FOR_ZERO = BuildConfigOptions.EXCLUDEDEFAULTWHENZERO;
        public const int INVALID_INDEX = -1;
        private static readonly IBuildConfiguration[] EMPTY_BUILDCONFIG = new IBuildConfiguration[0];
        private static readonly BuildConfigurationPropertyGroup INSTANCE = new BuildConfigurationPropertyGroup();

        public static void initOpenTool(System.SByte majorVersion, System.SByte minorVersion)
        {
        } //method initOpenTool

        private BuildConfigurationPropertyGroup() {}

        public static int getActiveConfigurationID(IProjectNode project)
        {
            // A stored -1 means no configuration was chosen and is reported as index 0. With no
            // configurations the result is INVALID_INDEX, whatever the stored value is.
            int active = java.lang.Integer.parseInt(PROP_ACTIVE_CONFIG.getValue(project));
            if (getConfigurationCount(project) == 0) return INVALID_INDEX;
            return (active == INVALID_INDEX) ? 0 : active;
        } //method getActiveConfigurationID

        public static int getConfigurationCount(IProjectNode project)
        {
            int i = java.lang.Integer.parseInt(PROP_CONFIG_COUNT.getValue(project));
            // Example: a stored "2" gives 3 configurations, indexes 0 to 2. A stored "0" gives 1,
            // unless the exclude flag is set, which gives 0.
            if (i == 0 && PROP_EXCLUDE_DEFAULT_FOR_ZERO.getBoolean(project))
                return 0;
            return i+1;
        } //method getConfigurationCount

        public static void setActiveConfigurationID(IProjectNode project, int id)
        {
            // The ID is stored as decimal text, which getActiveConfigurationID parses back.
            PROP_ACTIVE_CONFIG.setValue(project, id.ToString());
        } //method setActiveConfigurationID

        public static void setConfigurationCount(IProjectNode project,int i)
        {
            //flush the cache
            removeProjectFromCache(project);

            // A negative count stores "0" with the exclude flag, meaning no configurations. Any i
            // of 0 or more stores i, which getConfigurationCount reads back as i+1.
            if (i < 0) {
                // No configurations.
                PROP_EXCLUDE_DEFAULT_FOR_ZERO.setBoolean(project, true);
                PROP_CONFIG_COUNT.setValue(project,"0");
            }
            else {
                PROP_EXCLUDE_DEFAULT_FOR_ZERO.setBoolean(project, false);
                PROP_CONFIG_COUNT.setValue(project,i.ToString());

            }
        } //method setConfigurationCount

        public static int getNextConfigurationID(IProjectNode project)
        {
            // The next free index equals the current count, because indexes run from 0 to count-1.
            return getConfigurationCount(project);
        } //method getNextConfigurationID

        public static IBuildConfiguration[] getConfigurations(IProjectNode project)
        {
        
            // A cached array is handed out as the same instance to every caller, so a change to
            // its elements is seen by all later callers until the entry is flushed.
            if (configCache != null && configCache.Count > 0)
            {
                IBuildConfiguration[] result = (IBuildConfiguration[])configCache[project];
                if (result != null)
                {
                    return result;
                }
            }
            ArrayList configurationList = new ArrayList();
            int configurationCount = getConfigurationCount(project);
            // On a cache miss, one configuration is built per index and its properties are read. A
            // zero count caches an empty array.
            for (int i=0;i<configurationCount;i++) {
                IBuildConfiguration buildConfiguration = new BuildConfiguration(project, i);
                buildConfiguration.readProperties();
                configurationList.Add(buildConfiguration);
            }

            if (configCache == null)
            {
                configCache = new Hashtable();
            }
            IBuildConfiguration[] list;
            list = (IBuildConfiguration[])configurationList.ToArray(typeof(IBuildConfiguration));
            configCache[project] = list;
            return list;
        } //method getConfigurations

        public virtual void nodeRemoved(INode nodeRemoved)
        {
        } //method nodeRemoved

        public virtual void projectRemoved(IProjectNode project)
        {
            // Drops this project's cached configurations. nodeRemoved above ignores other kinds of
            // node.
            removeProjectFromCache(project);
        } //method projectRemoved

        public static void removeProjectFromCache(IProjectNode project)
        {
            if (configCache != null)
                configCache.Remove(project);
        } //method removeProjectFromCache

} //class BuildConfigurationPropertyGroup
} //package com.elrevia.cbuilder.build.config
