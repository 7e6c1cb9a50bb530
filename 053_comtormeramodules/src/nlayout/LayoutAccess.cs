/*
 * Static access point holding the layout subsystem's shared managers. The service manager and
 * resource manager are injected through setters. The factory, property and utility managers are
 * fetched lazily from the service manager on first request and then kept in static fields for
 * later calls.
 */
using com.tormera.modules.nlayout.adjustment;

namespace com.tormera.modules.nlayout
{
    /**
     * Access point for all services and meta data.
     */
    public abstract class LayoutAccess
    {
        private static LayoutFactoryManager layoutFactoryManager;
        private static PropertyManager layoutPropertyManager;
        private static UtilManager utilManager;
        private static LServiceManager serviceManager;
        private static ResourceManager resourceManager;

        /**
         * @return layout service.
         */
        public static LayoutFactoryManager getLayoutFactoryManager()
        {
            // setServiceManager must have been called before the first call here, or the null
            // service manager throws; once a value is cached, replacing the service manager does
            // not refresh it.
            if (layoutFactoryManager == null)
            {
                // If the implementation comes back null, nothing is cached and the next call asks
                // the service manager again.
                layoutFactoryManager = (LayoutFactoryManager)serviceManager.getImplementation(java.lang.Class.FromType(typeof(LayoutFactoryManager)));
            }

            return layoutFactoryManager;
        }

        /**
         * @return layout properies service.
         */
        public static PropertyManager getLayoutPropertyManager()
        {
            if (layoutPropertyManager == null)
            {
                layoutPropertyManager = (PropertyManager)serviceManager.getImplementation(java.lang.Class.FromType(typeof(PropertyManager)));
            }

            return layoutPropertyManager;
        }

        public static LServiceManager getServiceManager()
        {
            return serviceManager;
        }

        public static void setServiceManager(LServiceManager serviceManager)
        {
            LayoutAccess.serviceManager = serviceManager;
        }

        /**
         * Resources manager. Resources depend on locale.
         * @return resources interface.
         * @see ResourceManager
         */
        public static ResourceManager getResourceManager()
        {
            // Unlike the other getters there is no lazy lookup: this returns whatever was last
            // passed to setResourceManager, or null.
            return resourceManager;
        }

        public static void setResourceManager(ResourceManager resourceManager)
        {
            LayoutAccess.resourceManager = resourceManager;
        }

        /**
         * Utility manager helps to interact with host application.
         * @return utility manager.
         */
        public static UtilManager getUtilManager()
        {
            if (utilManager == null)
            {
                utilManager = (UtilManager)serviceManager.getImplementation(java.lang.Class.FromType(typeof(UtilManager)));
            }

            return utilManager;
        }
    }
}
