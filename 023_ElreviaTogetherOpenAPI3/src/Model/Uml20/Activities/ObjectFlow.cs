/*
 * Declares the ObjectFlow20 metaclass, an ActivityEdge subtype with three properties. The booleans
 * "@isMulticast" and "@isMultireceive" both default to the text "false". "@effect" is limited to
 * the four ObjectFlowEffectKind values and defaults to "create". Keys are public constants on the
 * class, and descriptors live in the properties class.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ObjectFlow
	{
		#region METACLASS
		
		public const String METACLASS = "ObjectFlow20";
		
		#endregion

		#region @isMulticast

		public const String IS_MULTICAST = "@isMulticast";			
		
		private class IS_MULTICASTPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.BOOLEAN_TYPE;
			
			internal IS_MULTICASTPropertyData() : base(
					"@isMulticast", 
					TYPE, 
					false, 
					false, 
					"false", 
					false)
			{
			}
		}

		#endregion
		#region @isMultireceive

		public const String IS_MULTIRECEIVE = "@isMultireceive";			
		
		private class IS_MULTIRECEIVEPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.BOOLEAN_TYPE;
			
			internal IS_MULTIRECEIVEPropertyData() : base(
					"@isMultireceive", 
					TYPE, 
					false, 
					false, 
					"false", 
					false)
			{
			}
		}

		#endregion
		#region @effect

		/// <summary>
		/// This has the same key text as Action's EFFECT but is a separate constant, and here the
		/// property is enumerated rather than a plain string.
		/// </summary>
		public const String EFFECT = "@effect";			
		
		private class EFFECTPropertyData : PropertyData
		{
			/// <summary>
			/// Builds an enumerated type from the ObjectFlowEffectKind constants in the order
			/// create, read, update, delete.
			/// </summary>
			private static readonly PropertyType TYPE = new PropertyType(new String[] {
					Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectFlowEffectKind.CREATE,
					Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectFlowEffectKind.READ,
					Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectFlowEffectKind.UPDATE,
					Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectFlowEffectKind.DELETE});
			
			/// <summary>
			/// Unlike the two boolean properties here, the last argument is true. The default
			/// "create" equals ObjectFlowEffectKind.CREATE but is a separate literal.
			/// </summary>
			internal EFFECTPropertyData() : base(
					"@effect", 
					TYPE, 
					false, 
					false, 
					"create", 
					true)
			{
			}
		}

		#endregion

		public ObjectFlow()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region IS_MULTICAST

			public static readonly PropertyData IS_MULTICAST = new IS_MULTICASTPropertyData();
			
			#endregion
			#region IS_MULTIRECEIVE

			public static readonly PropertyData IS_MULTIRECEIVE = new IS_MULTIRECEIVEPropertyData();
			
			#endregion
			#region EFFECT

			public static readonly PropertyData EFFECT = new EFFECTPropertyData();
			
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
