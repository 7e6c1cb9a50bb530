/*
 * Holds a data provider's name, its connection string type name and an array of object type names,
 * all fixed at construction, and resolves the type name to a Type on request.
 */
using System;

namespace ZaldeTix.Design {

	//
	// Summary:
	//      Use this class when registering a new data provider.
	//
	public class BdpDataProvider {
		private string providerName;
		private string connectionStringTypeName;
		private string[] objectTypes;

		public BdpDataProvider(string providerName, 
			string connectionStringTypeName, string[] objectTypes) {
			this.providerName = providerName;
			this.connectionStringTypeName = connectionStringTypeName;
			this.objectTypes = objectTypes;
		}

		public string ProviderName {
			get { return providerName; }
		}

		public string ConnectionStringTypeName {
			get { return connectionStringTypeName; }
		}

		public Type ConnectionStringType {
			// The name is looked up on each call, ignoring case, and a name that cannot be
			// resolved throws instead of returning null.
			get { return Type.GetType(connectionStringTypeName, true, true); }
		}

		public string[] ObjectTypes {
			// Returns the stored array itself.
			get { return objectTypes; }
		}
	}
}
