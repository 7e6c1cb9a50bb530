/*
 * Implements ISQLDataSource by forwarding each call to the shared AdoNetConnectionManager
 * instance, which it captures once in its static constructor and also exposes through Manager.
 */
using ZaldeTix.Schema;
using System.Data.Common;

namespace ZaldeTix.Explorer
{
    public class AdoNetDataSource : ISQLDataSource
    {
        private static AdoNetConnectionManager sManager;
        /// <summary>
        /// Runs before first use of the type, so every instance shares one manager.
        /// </summary>
        static AdoNetDataSource()
        {
            sManager = AdoNetConnectionManager.Instance;
        }
        string[] ISQLDataSource.GetProviders()
        {
            return sManager.GetProviderNames();
        }
        string[] ISQLDataSource.GetConnections(string providerName)
        {
            return sManager.GetConnectionNames(providerName);
        }

        string[] ISQLDataSource.GetDbObjectTypes(string providerName)
        {
            return sManager.GetDbObjectTypes(providerName);
        }
        public static AdoNetConnectionManager Manager
        {
            get { return sManager; }
        }
    }
}
