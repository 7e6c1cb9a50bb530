/*
 * Declares static metadata for the SendSignalAction20 metaclass. It has a metaclass name, one
 * aggregation whose children are InputPin20 elements in the "target" role, and the two parent
 * types it generalizes. No instance state is kept, and the empty constructors do nothing.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Actions
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class SendSignalAction
	{
		#region METACLASS
		
		public const String METACLASS = "SendSignalAction20";
		
		#endregion
		
		public SendSignalAction()
		{
		}
		
		public class aggregations
		{
			public aggregations()
			{
			}


			#region TARGET

			private class TARGETAggregationData : ProviderAggregationData
			{
				internal TARGETAggregationData() : base(
						"InputPin20", 
						"target")
				{
				}
			}
			
			/// <summary>
			/// This is the one shared descriptor, created during static initialisation of
			/// aggregations. The private subclass exists only to fix the child metaclass and the
			/// role name passed to the base.
			/// </summary>
			public static readonly ProviderAggregationData TARGET = new TARGETAggregationData();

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
			
			public static readonly Type InvocationAction = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Actions.InvocationAction);
			public static readonly Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
		}
	}
}
