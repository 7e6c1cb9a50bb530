/*
 * Declares the metadata for the Activity20 metaclass. It has two boolean properties,
 * "@isReadOnlyActivity" and "@isSingleExecution", each with the default text "false". It
 * aggregates Action20 children in the "action" role and ActivityNode20 children in the "node"
 * role, and its only parent is Behavior. Public constants hold the property keys, while the nested
 * properties class holds the full descriptors built from private subclasses.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class Activity
	{
		#region METACLASS
		
		public const String METACLASS = "Activity20";
		
		#endregion

		#region @isReadOnlyActivity

		public const String IS_READ_ONLY_ACTIVITY = "@isReadOnlyActivity";			
		
		private class IS_READ_ONLY_ACTIVITYPropertyData : PropertyData
		{
			/// <summary>
			/// TYPE is a static of the nested class, so it is already set when the constructor
			/// hands it to the base.
			/// </summary>
			private static readonly PropertyType TYPE = PropertyType.BOOLEAN_TYPE;
			
			/// <summary>
			/// The default is given as the string "false", not a bool, in the same text form the
			/// string properties use for "null".
			/// </summary>
			internal IS_READ_ONLY_ACTIVITYPropertyData() : base(
					"@isReadOnlyActivity", 
					TYPE, 
					false, 
					false, 
					"false", 
					false)
			{
			}
		}

		#endregion
		#region @isSingleExecution

		public const String IS_SINGLE_EXECUTION = "@isSingleExecution";			
		
		private class IS_SINGLE_EXECUTIONPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.BOOLEAN_TYPE;
			
			internal IS_SINGLE_EXECUTIONPropertyData() : base(
					"@isSingleExecution", 
					TYPE, 
					false, 
					false, 
					"false", 
					false)
			{
			}
		}

		#endregion

		public Activity()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region IS_READ_ONLY_ACTIVITY

			public static readonly PropertyData IS_READ_ONLY_ACTIVITY = new IS_READ_ONLY_ACTIVITYPropertyData();
			
			#endregion
			#region IS_SINGLE_EXECUTION

			public static readonly PropertyData IS_SINGLE_EXECUTION = new IS_SINGLE_EXECUTIONPropertyData();
			
			#endregion
		}
		
		public class aggregations
		{
			public aggregations()
			{
			}
		

			#region ACTION

			private class ACTIONAggregationData : ProviderAggregationData
			{
				internal ACTIONAggregationData() : base(
						"Action20", 
						"action")
				{
				}
			}
			
			/// <summary>
			/// "Action20" matches Action.METACLASS but is written out, so renaming that constant
			/// would not update it.
			/// </summary>
			public static readonly ProviderAggregationData ACTION = new ACTIONAggregationData();

			#endregion
			
			#region NODE

			private class NODEAggregationData : ProviderAggregationData
			{
				internal NODEAggregationData() : base(
						"ActivityNode20", 
						"node")
				{
				}
			}
			
			/// <summary>
			/// The "node" role accepts ActivityNode20, the metaclass that the other node types in
			/// this namespace list as a parent.
			/// </summary>
			public static readonly ProviderAggregationData NODE = new NODEAggregationData();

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


			public static readonly Type Behavior = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Commonbehaviors.Basicbehaviors.Behavior);
		}
	}
}
