/*
 * Constants for the NamedElement metaclass: the visibility and name properties, an aggregation of
 * CoreDependency elements, and Element as its parent. Visibility uses an enumeration type built
 * from the VisibilityKind strings, and name uses the plain string type.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel
{
    public class NamedElement
	{
		public const string METACLASS = "NamedElement";
		public const string VISIBILITY = "@visibility";
		public const string NAME = "$name";

		#region Nested type: VISIBILITYPropertyData

		private class VISIBILITYPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE;

			/// <summary>
			/// The static constructor builds TYPE before any instance constructor passes it to
			/// base; PropertyType sorts the four values, so getValues yields package, private,
			/// protected, public.
			/// </summary>
			static VISIBILITYPropertyData()
			{
				string[] vis = new string[]
				               	{
				               		VisibilityKind.PUBLIC, VisibilityKind.PRIVATE, VisibilityKind.PROTECTED,
				               		VisibilityKind.PACKAGE
				               	};
				TYPE = new PropertyType(vis);
			}

			/// <summary>
			/// The default is VisibilityKind.PUBLIC, which is one of the allowed values.
			/// </summary>
			internal VISIBILITYPropertyData()
				: base(VISIBILITY, TYPE, false, false, VisibilityKind.PUBLIC, false)
			{
			}
		}

		#endregion

		#region Nested type: NAMEPropertyData

		private class NAMEPropertyData : PropertyData
		{
			internal NAMEPropertyData()
				: base(NAME, TYPE, false, false, "null", false)
			{
			}
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
		}

		#endregion

		#region Nested type: properties

		public class properties
		{
			public static readonly PropertyData VISIBILITY = new VISIBILITYPropertyData();
			public static readonly PropertyData NAME = new NAMEPropertyData();
		}

		#endregion

		#region Nested type: DEPENDENCYAggregationData

		private class DEPENDENCYAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// "CoreDependency" matches CoreDependency.METACLASS, and "dependency" is the
			/// aggregation name.
			/// </summary>
			internal DEPENDENCYAggregationData()
				: base("CoreDependency", "dependency")
			{
			}
		}

		#endregion

		#region Nested type: aggregations

		public class aggregations
		{
			public static readonly ProviderAggregationData DEPENDENCY = new DEPENDENCYAggregationData();
		}

		#endregion

		#region Nested type: associations

		public class associations
		{
		}

		#endregion

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type Element = typeof (Element);
		}

		#endregion
	}
}
