/*
 * Constants for the CoreDependency metaclass. It inherits from BinaryLink and declares two derived
 * associations to NamedElement, which subset BinaryLink's client and supplier associations.
 * Reading either association constant first runs the static initializer of
 * BinaryLink.associations, so the subset target is already built when it is passed in.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel
{
    public class CoreDependency
	{
		public const string METACLASS = "CoreDependency";

		#region Nested type: aggregations

		public class aggregations
		{
		}

		#endregion

		#region Nested type: CLIENTNAMEDELEMENTAssociationData

		private class CLIENTNAMEDELEMENTAssociationData : ProviderBinaryAssociationData
		{
			/// <summary>
			/// The role name serves as both end name and association name; derived is true, and the
			/// subset is BinaryLink.associations.CLIENT.
			/// </summary>
			internal CLIENTNAMEDELEMENTAssociationData()
				: base(ROLE_TYPE, rolename, rolename, true, BinaryLink.associations.CLIENT)
			{
			}

			/// <summary>
			/// These statics are set by the type initializer before the constructor above reads
			/// them.
			/// </summary>
			private static readonly string rolename = "clientNamedElement";
			private static readonly System.Type ROLE_TYPE = typeof (NamedElement);
		}

		#endregion

		#region Nested type: SUPPLIERNAMEDELEMENTAssociationData

		private class SUPPLIERNAMEDELEMENTAssociationData : ProviderBinaryAssociationData
		{
			/// <summary>
			/// Follows the client end's pattern but subsets BinaryLink.associations.SUPPLIER.
			/// </summary>
			internal SUPPLIERNAMEDELEMENTAssociationData()
				: base(ROLE_TYPE, rolename, rolename, true, BinaryLink.associations.SUPPLIER)
			{
			}

			private static readonly string rolename = "supplierNamedElement";
			private static readonly System.Type ROLE_TYPE = typeof (NamedElement);
		}

		#endregion

		#region Nested type: associations

		public class associations
		{
			public static readonly ProviderBinaryAssociationData CLIENT_NAMED_ELEMENT =
				new CLIENTNAMEDELEMENTAssociationData();

			public static readonly ProviderBinaryAssociationData SUPPLIER_NAMED_ELEMENT =
				new SUPPLIERNAMEDELEMENTAssociationData();
		}

		#endregion

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type BinaryLink = typeof (BinaryLink);
		}

		#endregion
	}
}
