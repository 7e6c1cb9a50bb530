/*
 * Constants for the Signal Receipt metaclass: one "Transition" aggregation named "transitionLink"
 * and the parent types TogetherNode, UMLElement and PackageableElement, matching Decision.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Kernel;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;
using Elrevia.Together.OpenAPI3.Model.Uml14.Kernel;


namespace Elrevia.Together.OpenAPI3.Model.Uml14.Activities
{
    public class Signal_Receipt
	{
		public const string METACLASS = "Signal Receipt";

		#region Nested type: TRANSITIONLINKAggregationData

		private class TRANSITIONLINKAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// Uses the same arguments as the transition aggregations of Decision and Activity, but
			/// with a separate private class and its own instance.
			/// </summary>
			internal TRANSITIONLINKAggregationData()
				: base("Transition", "transitionLink")
			{
			}
		}

		#endregion

		#region Nested type: aggregations

		public class aggregations
		{
			public static readonly ProviderAggregationData TRANSITION_LINK = new TRANSITIONLINKAggregationData();
		}

		#endregion

		#region Nested type: associations

		public class associations
		{
		}

		#endregion

		#region Nested type: generalizations

		/// <summary>
		/// The parents are listed in the same order as in Activity and Decision.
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
