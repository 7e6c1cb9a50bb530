/*
 * Declares the ActivityNode20 metaclass. It has one aggregation that holds ActivityEdge20 children
 * in the "edge" role, an empty associations class, and the parents TogetherNode and NamedElement.
 * Several activity types name ActivityNode20 as a child metaclass or list this type as a parent.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ActivityNode
	{
		#region METACLASS
		
		public const String METACLASS = "ActivityNode20";
		
		#endregion

		public ActivityNode()
		{
		}
		
		public class aggregations
		{
			public aggregations()
			{
			}
		

			#region EDGE

			private class EDGEAggregationData : ProviderAggregationData
			{
				internal EDGEAggregationData() : base(
						"ActivityEdge20", 
						"edge")
				{
				}
			}
			
			/// <summary>
			/// This single instance is built during static initialisation of aggregations and
			/// shared by every reader of EDGE.
			/// </summary>
			public static readonly ProviderAggregationData EDGE = new EDGEAggregationData();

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


			public static readonly Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
			public static readonly Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
		}
	}
}
