/*
 * Declares the CompleteActivities_ActivityEdge20 metaclass, which adds one property, "@weight", to
 * ActivityEdge, its only parent.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities.Completeactivities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class CompleteActivities_ActivityEdge
	{
		#region METACLASS
		
		public const String METACLASS = "CompleteActivities_ActivityEdge20";
		
		#endregion

		#region @weight

		public const String WEIGHT = "@weight";			
		
		private class WEIGHTPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
			
			/// <summary>
			/// The weight is typed as a string, not a number, and defaults to the text "null".
			/// Nothing here parses it.
			/// </summary>
			internal WEIGHTPropertyData() : base(
					"@weight", 
					TYPE, 
					false, 
					false, 
					"null", 
					false)
			{
			}
		}

		#endregion

		public CompleteActivities_ActivityEdge()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region WEIGHT

			public static readonly PropertyData WEIGHT = new WEIGHTPropertyData();
			
			#endregion
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type ActivityEdge = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ActivityEdge);
		}
	}
}
