/*
 * Declares the metadata for the Action20 metaclass. It has one string-typed property keyed
 * "@effect", two aggregations holding InputPin20 and OutputPin20 children under the "input" and
 * "output" roles, and the parents ActivityNode and TopLevelElement. Each descriptor is a private
 * subclass whose constructor fixes the arguments for a metainfo base class, and each is exposed
 * through one public static readonly instance.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class Action
	{
		#region METACLASS
		
		public const String METACLASS = "Action20";
		
		#endregion

		#region @effect

		/// <summary>
		/// The key text is repeated as a literal in EFFECTPropertyData, so the two must be changed
		/// together.
		/// </summary>
		public const String EFFECT = "@effect";			
		
		private class EFFECTPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
			
			/// <summary>
			/// The default is passed as the four-character text "null", not a null reference.
			/// </summary>
			internal EFFECTPropertyData() : base(
					"@effect", 
					TYPE, 
					false, 
					false, 
					"null", 
					false)
			{
			}
		}

		#endregion

		public Action()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region EFFECT

			public static readonly PropertyData EFFECT = new EFFECTPropertyData();
			
			#endregion
		}
		
		public class aggregations
		{
			public aggregations()
			{
			}
		

			#region INPUT

			private class INPUTAggregationData : ProviderAggregationData
			{
				internal INPUTAggregationData() : base(
						"InputPin20", 
						"input")
				{
				}
			}
			
			/// <summary>
			/// The metaclass name is a literal equal to InputPin.METACLASS and does not follow that
			/// constant if it is renamed.
			/// </summary>
			public static readonly ProviderAggregationData INPUT = new INPUTAggregationData();

			#endregion
			
			#region OUTPUT

			private class OUTPUTAggregationData : ProviderAggregationData
			{
				internal OUTPUTAggregationData() : base(
						"OutputPin20", 
						"output")
				{
				}
			}
			
			public static readonly ProviderAggregationData OUTPUT = new OUTPUTAggregationData();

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
			public static readonly Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
		}
	}
}
