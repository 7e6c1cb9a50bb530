
namespace Elrevia.Together.OpenAPI3.Config
{
    /// <summary>
    /// Provides access to application configuration properties.
    /// The application configuration is an overlay of all registered configuration properties.
    /// Configuration properties can be:
    /// 1. application-defined, e.g. classes.jar; obtained entirely from application registry and cannot be changed (readonly)
    /// 2. locally-defined, i.e. stored in a local registry file (Together.ini); default values for these are local, too,
    /// thus default values registry is a composition of the main Together.ini file and the ctgsub files; in User directory;
    /// and can be changed on the fly (read-write)
    /// 3. managed by SCC - e.g. project type parameters. The default values are obtained from SCC plugin definitions. SCC
    /// manages the life cycle of actual (non-default) version of these properties (e.g. keeps them in ccpdm files in
    /// local version storage area). Properties managed by SCC can be changed on the fly in OpenAPI implementations,
    /// however to make the changes visible (and thus impact the actual behavior of other OpenAPI implementations)
    /// they should be saved, e.g. using explicit "Save Configuration" action from the Project menu (not yet implemented).
    /// Accordingly, the Config registry will be updated from SCC when the implementations are requested new instances
    /// of ConfigAccess. Thus in some cases new instance of ConfigAccess will be equal to an existing object for performance
    /// reasons - if this does not break the consistency of the configuration.
    /// </summary>
    public class ConfigAccess
    {
        /// <summary>
        /// Stays null until setInstance is first called with a non-null value.
        /// </summary>
        private static IConfig instance = null;

        public static IConfig getInstance()
        {
            return instance;
        }

        /// <summary>
        /// Only the first non-null value is kept, and later calls are silently ignored. Passing
        /// null leaves the slot open, so a later call can still set it.
        /// </summary>
        public static void setInstance(IConfig objConfig)
        {
            if (instance == null)
            {
                instance = objConfig;
            }
        }
    }
}
