/*
 * Declares the metadata for the ActivityEdge20 metaclass. It has a string property "@guard"
 * defaulting to the text "null", an empty aggregations class, and two binary associations whose
 * far end is ActivityNode: "source" and "target". The source is mapped onto BinaryLink's CLIENT
 * association and the target onto its SUPPLIER. BinaryLink is also listed as a parent, alongside
 * UML20Element.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ActivityEdge
	{
		#region METACLASS
		
		public const String METACLASS = "ActivityEdge20";
		
		#endregion

		#region @guard

		public const String GUARD = "@guard";			
		
		private class GUARDPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
			
			internal GUARDPropertyData() : base(
					"@guard", 
					TYPE, 
					false, 
					false, 
					"null", 
					false)
			{
			}
		}

		#endregion

		public ActivityEdge()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region GUARD

			public static readonly PropertyData GUARD = new GUARDPropertyData();
			
			#endregion
		}
		
		public class aggregations
		{
			public aggregations()
			{
			}
		}
		
		public class associations
		{
			public associations()
			{
			}
		

			#region SOURCE

			private class SOURCEAssociationData : ProviderBinaryAssociationData
			{
				/// <summary>
				/// The arguments are the end type, the same name given twice, a false flag, and the
				/// BinaryLink association this end is mapped onto.
				/// </summary>
				internal SOURCEAssociationData() : base(
						typeof(ActivityNode), 
						"source", 
						"source", 
						false, 
						Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT) 
				{
				}
			}	
		
			public static readonly ProviderBinaryAssociationData SOURCE = new SOURCEAssociationData();

			#endregion
			
			#region TARGET

			private class TARGETAssociationData : ProviderBinaryAssociationData
			{
				/// <summary>
				/// This is identical to SOURCE except for the names and the SUPPLIER association it
				/// maps to.
				/// </summary>
				internal TARGETAssociationData() : base(
						typeof(ActivityNode), 
						"target", 
						"target", 
						false, 
						Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER) 
				{
				}
			}	
		
			public static readonly ProviderBinaryAssociationData TARGET = new TARGETAssociationData();

			#endregion
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
			public static readonly Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);
		}
	}
}
