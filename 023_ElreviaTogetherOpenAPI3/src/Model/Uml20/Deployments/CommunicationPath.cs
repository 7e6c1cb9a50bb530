/*
 * Holds the CommunicationPath20 metaclass metadata: two binary associations to Node, one for each
 * end, and its KernelAssociation20 generalization. Each association reuses an end from
 * BinaryLink.associations: CLIENT for the client node and SUPPLIER for the supplier node.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class CommunicationPath {
		public const System.String METACLASS = "CommunicationPath20";
		
		public class aggregations  {
		}
		
		/// <summary>
		/// The same name string goes to both string parameters. It is static, so it is set before
		/// this constructor runs.
		/// </summary>
		private class CLIENTNODEAssociationData : ProviderBinaryAssociationData {
			internal CLIENTNODEAssociationData() : 
				base(typeof(Node), _impl, _impl, false, BinaryLink.associations.CLIENT) {
			}
			
			private static readonly System.String _impl = "clientNode";
		}
		
		private class SUPPLIERNODEAssociationData : ProviderBinaryAssociationData {
			internal SUPPLIERNODEAssociationData() : 
				base(typeof(Node), _impl, _impl, false, BinaryLink.associations.SUPPLIER) {
			}
			
			private static readonly System.String _impl = "supplierNode";
		}
		
		public class associations  {
			public static readonly ProviderBinaryAssociationData CLIENT_NODE = new CommunicationPath.CLIENTNODEAssociationData();
			public static readonly ProviderBinaryAssociationData SUPPLIER_NODE = new CommunicationPath.SUPPLIERNODEAssociationData();
		}
		
		public class generalizations  {
			public static readonly System.Type KernelAssociation20 = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelAssociation20);
		}
	}
}
