/*
 * Declares the StructuredActivityNode20 metaclass, an ActivityNode subtype. It aggregates
 * ActivityNode20 children under "containedNode" and ActivityEdge20 children under "containedEdge".
 * ExpansionRegion lists it as its parent.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class StructuredActivityNode
	{
		#region METACLASS
		
		public const String METACLASS = "StructuredActivityNode20";
		
		#endregion

		public StructuredActivityNode()
		{
		}
		
		public class aggregations
		{
			public aggregations()
			{
			}
		

			#region CONTAINED_NODE

			private class CONTAINEDNODEAggregationData : ProviderAggregationData
			{
				internal CONTAINEDNODEAggregationData() : base(
						"ActivityNode20", 
						"containedNode")
				{
				}
			}
			
			/// <summary>
			/// The child metaclass strings here equal ActivityNode.METACLASS and
			/// ActivityEdge.METACLASS but are literals, so they do not follow those constants if
			/// renamed.
			/// </summary>
			public static readonly ProviderAggregationData CONTAINED_NODE = new CONTAINEDNODEAggregationData();

			#endregion
			
			#region CONTAINED_EDGE

			private class CONTAINEDEDGEAggregationData : ProviderAggregationData
			{
				internal CONTAINEDEDGEAggregationData() : base(
						"ActivityEdge20", 
						"containedEdge")
				{
				}
			}
			
			/// <summary>
			/// Edges get their own aggregation, separate from nodes, each with its own role name.
			/// </summary>
			public static readonly ProviderAggregationData CONTAINED_EDGE = new CONTAINEDEDGEAggregationData();

			#endregion
		}
		
		public class associations
		{
			public associations()
			{
			}
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type ActivityNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ActivityNode);
		}
	}
}
