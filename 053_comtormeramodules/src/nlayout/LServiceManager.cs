/*
 * Abstract registry that lists services by class and supplies implementations, plus a static
 * helper that creates a new instance of a service's class through Java-style reflection.
 */
using java.util;

namespace com.tormera.modules.nlayout
{
    /**
     * Most important service: every is registered on its instantiation.
     */
    public abstract class LServiceManager
    {
        public abstract Enumeration services(java.lang.Class serviceClass);

        public abstract object getImplementation(java.lang.Class classToImplement);

        public static object getServiceInstance(LService service)
        {
            if (service == null)
            {
                return null;
            }

            object serviceInstance = null;

            try
            {
                // Returns null for a null service or when instantiation or access fails; other
                // exceptions propagate to the caller.
                serviceInstance = service.getServiceClass().newInstance();
            }
            catch (java.lang.InstantiationException)
            {
            }
            catch (java.lang.IllegalAccessException)
            {
            }

            return serviceInstance;
        }
    }
}
