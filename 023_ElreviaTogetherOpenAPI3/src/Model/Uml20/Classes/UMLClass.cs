/*
 * Declares the Class20 metaclass for the UMLClass type. It has three aggregations, for nested
 * classifiers, owned attributes and owned operations, and three parents: TogetherNode,
 * EncapsulatedClassifier and AutosynchronizedPackageableElement. The type name UMLClass differs
 * from the metaclass string, so the string cannot be derived from the type name.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Classes
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class UMLClass
	{
		#region METACLASS
		
		public const String METACLASS = "Class20";
		
		#endregion

		public UMLClass()
		{
		}
		
		public class aggregations
		{
			public aggregations()
			{
			}
		

			#region NESTED_CLASSIFIER

			private class NESTEDCLASSIFIERAggregationData : ProviderAggregationData
			{
				/// <summary>
				/// The child metaclass is Classifier20, in the role nestedClassifier. Role names
				/// and metaclass names are independent strings.
				/// </summary>
				internal NESTEDCLASSIFIERAggregationData() : base(
						"Classifier20", 
						"nestedClassifier")
				{
				}
			}
			
			public static readonly ProviderAggregationData NESTED_CLASSIFIER = new NESTEDCLASSIFIERAggregationData();

			#endregion
			
			#region CLASS_OWNED_ATTRIBUTE

			private class CLASSOWNEDATTRIBUTEAggregationData : ProviderAggregationData
			{
				/// <summary>
				/// Owned attributes are Property20 children under the role "classOwnedAttribute".
				/// </summary>
				internal CLASSOWNEDATTRIBUTEAggregationData() : base(
						"Property20", 
						"classOwnedAttribute")
				{
				}
			}
			
			public static readonly ProviderAggregationData CLASS_OWNED_ATTRIBUTE = new CLASSOWNEDATTRIBUTEAggregationData();

			#endregion
			
			#region OWNED_OPERATION

			private class OWNEDOPERATIONAggregationData : ProviderAggregationData
			{
				/// <summary>
				/// Operation20 children go under "ownedOperation". Like the other two descriptors,
				/// this one is built once during static initialisation of aggregations.
				/// </summary>
				internal OWNEDOPERATIONAggregationData() : base(
						"Operation20", 
						"ownedOperation")
				{
				}
			}
			
			public static readonly ProviderAggregationData OWNED_OPERATION = new OWNEDOPERATIONAggregationData();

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


			/// <summary>
			/// Three parents are listed. Their field order is the only order the code gives them.
			/// </summary>
			public static readonly Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
			public static readonly Type EncapsulatedClassifier = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Compositestructures.EncapsulatedClassifier);
			public static readonly Type AutosynchronizedPackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.AutosynchronizedPackageableElement);
		}
	}
}
