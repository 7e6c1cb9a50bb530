/*
 * Declares the CompleteActivities_ObjectNode20 metaclass, which adds two properties to ObjectNode.
 * "@ordering" is restricted to the four ObjectNodeOrderingKind values, and "@upperBound" is a free
 * string. Each property has a public key constant on the class and a descriptor in the properties
 * class.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities.Completeactivities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class CompleteActivities_ObjectNode
	{
		#region METACLASS
		
		public const String METACLASS = "CompleteActivities_ObjectNode20";
		
		#endregion

		#region @ordering

		public const String ORDERING = "@ordering";			
		
		private class ORDERINGPropertyData : PropertyData
		{
			/// <summary>
			/// Builds an enumerated type from the ObjectNodeOrderingKind constants in the order
			/// ordered, unordered, fifo, lifo. A new kind added there has no effect until it is
			/// also listed here.
			/// </summary>
			private static readonly PropertyType TYPE = new PropertyType(new String[] {
					Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectNodeOrderingKind.ORDERED,
					Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectNodeOrderingKind.UNORDERED,
					Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectNodeOrderingKind.FIFO,
					Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectNodeOrderingKind.LIFO});
			
			/// <summary>
			/// The default "ordered" equals ObjectNodeOrderingKind.ORDERED, so it is one of the
			/// allowed values. It is a separate literal and must be kept in step by hand.
			/// </summary>
			internal ORDERINGPropertyData() : base(
					"@ordering", 
					TYPE, 
					false, 
					false, 
					"ordered", 
					false)
			{
			}
		}

		#endregion
		#region @upperBound

		public const String UPPER_BOUND = "@upperBound";			
		
		private class UPPER_BOUNDPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
			
			/// <summary>
			/// The upper bound is a plain string, so a bound of 5 is kept as the text "5". It
			/// defaults to the text "null".
			/// </summary>
			internal UPPER_BOUNDPropertyData() : base(
					"@upperBound", 
					TYPE, 
					false, 
					false, 
					"null", 
					false)
			{
			}
		}

		#endregion

		public CompleteActivities_ObjectNode()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region ORDERING

			public static readonly PropertyData ORDERING = new ORDERINGPropertyData();
			
			#endregion
			#region UPPER_BOUND

			public static readonly PropertyData UPPER_BOUND = new UPPER_BOUNDPropertyData();
			
			#endregion
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type ObjectNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectNode);
		}
	}
}
