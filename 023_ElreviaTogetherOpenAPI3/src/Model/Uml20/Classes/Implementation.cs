/*
 * Declares the Implementation20 metaclass, a Realization subtype with an empty aggregations class
 * and two binary associations. "clientClassifier" points to a Uml20 Kernel Classifier and is
 * mapped onto BinaryLink's CLIENT association. "supplierInterface" points to a Uml20 Components
 * Interface and is mapped onto its SUPPLIER association. Each association has a private subclass
 * and one shared public instance.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Classes
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class Implementation
	{
		#region METACLASS
		
		public const String METACLASS = "Implementation20";
		
		#endregion

		public Implementation()
		{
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
		

			#region CLIENT_CLASSIFIER

			private class CLIENTCLASSIFIERAssociationData : ProviderBinaryAssociationData
			{
				/// <summary>
				/// The argument layout matches ActivityEdge's SOURCE, except that the fourth
				/// argument is true where the edge associations pass false.
				/// </summary>
				internal CLIENTCLASSIFIERAssociationData() : base(
						typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Classifier), 
						"clientClassifier", 
						"clientClassifier", 
						true, 
						Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT) 
				{
				}
			}	
		
			public static readonly ProviderBinaryAssociationData CLIENT_CLASSIFIER = new CLIENTCLASSIFIERAssociationData();

			#endregion
			
			#region SUPPLIER_INTERFACE

			private class SUPPLIERINTERFACEAssociationData : ProviderBinaryAssociationData
			{
				/// <summary>
				/// This is the supplier end of the pair. Its target type and name differ from
				/// CLIENT_CLASSIFIER, while the true flag is the same.
				/// </summary>
				internal SUPPLIERINTERFACEAssociationData() : base(
						typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Components.Interface), 
						"supplierInterface", 
						"supplierInterface", 
						true, 
						Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER) 
				{
				}
			}	
		
			public static readonly ProviderBinaryAssociationData SUPPLIER_INTERFACE = new SUPPLIERINTERFACEAssociationData();

			#endregion
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type Realization = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Components.Realization);
		}
	}
}
