/*
 * Declares the CompleteStructuredActivities_ActivityNode20 metaclass, which adds the boolean
 * property "@mustIsolate" to ActivityNode, its only parent.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities.Completestructuredactivities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class CompleteStructuredActivities_ActivityNode
	{
		#region METACLASS
		
		public const String METACLASS = "CompleteStructuredActivities_ActivityNode20";
		
		#endregion

		#region @mustIsolate

		/// <summary>
		/// This is the public key for the property. The descriptor's constructor repeats the
		/// literal instead of using this constant.
		/// </summary>
		public const String MUST_ISOLATE = "@mustIsolate";			
		
		private class MUST_ISOLATEPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.BOOLEAN_TYPE;
			
			internal MUST_ISOLATEPropertyData() : base(
					"@mustIsolate", 
					TYPE, 
					false, 
					false, 
					"false", 
					false)
			{
			}
		}

		#endregion

		public CompleteStructuredActivities_ActivityNode()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region MUST_ISOLATE

			public static readonly PropertyData MUST_ISOLATE = new MUST_ISOLATEPropertyData();
			
			#endregion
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
