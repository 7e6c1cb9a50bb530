/*
 * Implements ISQLDataSource by passing each call straight to static methods of
 * BdpConnectionManager, adding no state or checks of its own.
 */
using ZaldeTix.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Design {
	public class BdpDataSource : ISQLDataSource {
		string[] ISQLDataSource.GetProviders() {
			return BdpConnectionManager.GetProviderNames();
		}

		string[] ISQLDataSource.GetConnections(string providerName) {
			return BdpConnectionManager.GetConnectionNames(providerName);
		}

		string[] ISQLDataSource.GetDbObjectTypes(string providerName) {
			return BdpConnectionManager.GetDbObjectTypes(providerName);
		}

	}

}
