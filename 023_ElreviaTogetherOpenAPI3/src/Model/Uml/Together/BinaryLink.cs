/*
 * Constants for the BinaryLink metaclass. Link is its parent, and it declares two derived
 * associations, Client and Supplier, each ending at Element and subsetting nothing. CoreDependency
 * and NoteLink pass these two constants as the association that their own ends subset.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;


namespace Elrevia.Together.OpenAPI3.Model.Uml.Together
{
    public class BinaryLink
	{
		public const string METACLASS = "BinaryLink";

		#region Nested type: aggregations

		public class aggregations
		{
		}

		#endregion

		#region Nested type: CLIENTAssociationData

		private class CLIENTAssociationData : ProviderBinaryAssociationData
		{
			/// <summary>
			/// The role name serves as both end name and association name; the null last argument
			/// means no subset.
			/// </summary>
			internal CLIENTAssociationData()
				: base(ROLE_TYPE, rolename, rolename, true, null)
			{
			}

			private static readonly string rolename = "Client";
			/// <summary>
			/// Kernel.Element is qualified so that it picks the Kernel constants class.
			/// </summary>
			private static readonly System.Type ROLE_TYPE = typeof (Kernel.Element);
		}

		#endregion

		#region Nested type: SUPPLIERAssociationData

		private class SUPPLIERAssociationData : ProviderBinaryAssociationData
		{
			internal SUPPLIERAssociationData()
				: base(ROLE_TYPE, rolename, rolename, true, null)
			{
			}

			private static readonly string rolename = "Supplier";
			private static readonly System.Type ROLE_TYPE = typeof (Kernel.Element);
		}

		#endregion

		#region Nested type: associations

		public class associations
		{
			public static readonly ProviderBinaryAssociationData CLIENT = new CLIENTAssociationData();
			public static readonly ProviderBinaryAssociationData SUPPLIER = new SUPPLIERAssociationData();
		}

		#endregion

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type Link = typeof (Link);
		}

		#endregion
	}
}
