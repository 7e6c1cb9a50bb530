/*
 * Constants for the Package metaclass: four aggregations that name by metaclass string what a
 * package may own, and PackageableElement as its parent. Each aggregation is a private subclass
 * with fixed arguments, exposed once as a static readonly field of aggregations.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel.Packages
{
    public class Package
	{
		public const string METACLASS = "Package";

		#region Nested type: NESTEDPACKAGEAggregationData

		private class NESTEDPACKAGEAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// Nested packages are aggregated under the "Package" metaclass name, which is this
			/// class's own METACLASS.
			/// </summary>
			internal NESTEDPACKAGEAggregationData()
				: base("Package", "nestedPackage")
			{
			}
		}

		#endregion

		#region Nested type: OWNEDMEMBERAggregationData

		private class OWNEDMEMBERAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// "PackageableElement" matches PackageableElement.METACLASS.
			/// </summary>
			internal OWNEDMEMBERAggregationData()
				: base("PackageableElement", "ownedMember")
			{
			}
		}

		#endregion

		#region Nested type: PACKAGE_DIAGRAMAggregationData

		private class PACKAGE_DIAGRAMAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// The first argument is the aggregated metaclass, so "diagram" matches
			/// DesignDiagram.METACLASS and "Package_diagram" is the aggregation name.
			/// </summary>
			internal PACKAGE_DIAGRAMAggregationData()
				: base("diagram", "Package_diagram")
			{
			}
		}

		#endregion

		#region Nested type: OWNEDTOPLEVELELEMENTAggregationData

		private class OWNEDTOPLEVELELEMENTAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// "TopLevelElement" matches TopLevelElement.METACLASS.
			/// </summary>
			internal OWNEDTOPLEVELELEMENTAggregationData()
				: base("TopLevelElement", "ownedTopLevelElement")
			{
			}
		}

		#endregion

		#region Nested type: aggregations

		public class aggregations
		{
			public static readonly ProviderAggregationData NESTED_PACKAGE = new NESTEDPACKAGEAggregationData();
			public static readonly ProviderAggregationData OWNED_MEMBER = new OWNEDMEMBERAggregationData();
			public static readonly ProviderAggregationData PACKAGE_DIAGRAM = new PACKAGE_DIAGRAMAggregationData();
			public static readonly ProviderAggregationData OWNED_TOP_LEVEL_ELEMENT = new OWNEDTOPLEVELELEMENTAggregationData();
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
			public static readonly System.Type PackageableElement = typeof (PackageableElement);
		}

		#endregion
	}
}
