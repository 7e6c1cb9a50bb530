/*
 * Constants for the Note Link metaclass. It inherits from BinaryLink and has one derived
 * association to Comment, named "comment", which subsets BinaryLink's client association.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel
{
    public class NoteLink
	{
		public const string METACLASS = "Note Link";

		#region Nested type: aggregations

		public class aggregations
		{
		}

		#endregion

		#region Nested type: COMMENTAssociationData

		private class COMMENTAssociationData : ProviderBinaryAssociationData
		{
			/// <summary>
			/// The role name serves as both end name and association name; derived is true.
			/// </summary>
			internal COMMENTAssociationData() : base(ROLE_TYPE, rolename, rolename, true, BinaryLink.associations.CLIENT)
			{
			}

			/// <summary>
			/// Set by the type initializer before the constructor above reads it.
			/// </summary>
			private static readonly string rolename = "comment";
			private static readonly System.Type ROLE_TYPE = typeof (Comment);
		}

		#endregion

		#region Nested type: associations

		public class associations
		{
			public static readonly ProviderBinaryAssociationData COMMENT = new COMMENTAssociationData();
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
