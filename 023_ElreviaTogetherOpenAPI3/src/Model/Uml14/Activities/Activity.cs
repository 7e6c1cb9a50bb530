/*
 * Constants for the Activity metaclass: four aggregations, naming by metaclass string the
 * transitions, deferred events, internal transitions and object flows that an activity owns, plus
 * three parent types. Each aggregation is a private subclass with fixed constructor arguments,
 * exposed once as a static readonly field; associations is empty.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Kernel;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;
using Elrevia.Together.OpenAPI3.Model.Uml14.Kernel;


namespace Elrevia.Together.OpenAPI3.Model.Uml14.Activities
{
    public class Activity
	{
		public const string METACLASS = "Activity";

		#region Nested type: TRANSITIONLINKAggregationData

		private class TRANSITIONLINKAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// The first argument is the aggregated metaclass name and the second is the
			/// aggregation name; Decision and Signal_Receipt declare the same pair.
			/// </summary>
			internal TRANSITIONLINKAggregationData()
				: base("Transition", "transitionLink")
			{
			}
		}

		#endregion

		#region Nested type: DEFERREDEVENTAggregationData

		private class DEFERREDEVENTAggregationData : ProviderAggregationData
		{
			internal DEFERREDEVENTAggregationData()
				: base("Deferred Event", "deferredEvent")
			{
			}
		}

		#endregion

		#region Nested type: INTERNALTRANSITIONAggregationData

		private class INTERNALTRANSITIONAggregationData : ProviderAggregationData
		{
			internal INTERNALTRANSITIONAggregationData()
				: base("Internal Transition", "internalTransition")
			{
			}
		}

		#endregion

		#region Nested type: OBJECTFLOWLINKAggregationData

		private class OBJECTFLOWLINKAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// "Object Flow" matches Object_Flow.METACLASS.
			/// </summary>
			internal OBJECTFLOWLINKAggregationData()
				: base("Object Flow", "objectFlowLink")
			{
			}
		}

		#endregion

		#region Nested type: aggregations

		public class aggregations
		{
			public static readonly ProviderAggregationData TRANSITION_LINK = new TRANSITIONLINKAggregationData();

			public static readonly ProviderAggregationData DEFERRED_EVENT = new DEFERREDEVENTAggregationData();

			public static readonly ProviderAggregationData INTERNAL_TRANSITION =
				new INTERNALTRANSITIONAggregationData();

			public static readonly ProviderAggregationData OBJECT_FLOW_LINK = new OBJECTFLOWLINKAggregationData();
		}

		#endregion

		#region Nested type: associations

		public class associations
		{
		}

		#endregion

		#region Nested type: generalizations

		/// <summary>
		/// Three parents: the Together node type, UMLElement from Uml14.Kernel, and Kernel's
		/// PackageableElement.
		/// </summary>
		public class generalizations
		{
			public static readonly System.Type TogetherNode = typeof (TogetherNode);
			public static readonly System.Type UMLElement = typeof (UMLElement);
			public static readonly System.Type PackageableElement = typeof (PackageableElement);
		}

		#endregion
	}
}
