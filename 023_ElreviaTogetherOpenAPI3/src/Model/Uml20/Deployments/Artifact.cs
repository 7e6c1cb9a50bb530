/*
 * Describes the Artifact20 metaclass as static metadata: its name, one string property, four owned
 * aggregations and its Classifier generalization. Each private data class fixes its constructor
 * arguments. The public properties and aggregations classes each hold one shared instance of those
 * classes in static readonly fields, so callers read Artifact.properties.FILENAME or
 * Artifact.aggregations.MANIFESTATION instead of building the data themselves.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class Artifact {
		public const System.String METACLASS = "Artifact20";
		public const System.String FILENAME = "@filename";

		private class FILENAMEPropertyData : PropertyData {
			internal FILENAMEPropertyData() : 
				base(Artifact.FILENAME, _impl, false, false, "null", false) {
			}
			
			/// <summary>
			/// Because this field is static, it is set before the base constructor call above reads
			/// it, even though it is declared after that call.
			/// </summary>
			private static readonly PropertyType _impl = PropertyType.STRING_TYPE;
		}
		
		public class properties  {
			public static readonly PropertyData FILENAME = new Artifact.FILENAMEPropertyData();
		}
		
		private class NESTEDARTIFACTAggregationData : ProviderAggregationData {
			internal NESTEDARTIFACTAggregationData() : 
				base("Artifact20", "nestedArtifact") {
			}
		}
		
		private class OWNEDOPERATIONAggregationData : ProviderAggregationData {
			internal OWNEDOPERATIONAggregationData() : 
				base("Operation20", "ownedOperation") {
			}
		}
		
		private class OWNEDATTRIBUTEAggregationData : ProviderAggregationData {
			internal OWNEDATTRIBUTEAggregationData() : 
				base("Property20", "ownedAttribute") {
			}
		}
		
		private class MANIFESTATIONAggregationData : ProviderAggregationData {
			internal MANIFESTATIONAggregationData() : 
				base("Manifestation20", "manifestation") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData NESTED_ARTIFACT = new Artifact.NESTEDARTIFACTAggregationData();
			public static readonly ProviderAggregationData OWNED_OPERATION = new Artifact.OWNEDOPERATIONAggregationData();
			public static readonly ProviderAggregationData OWNED_ATTRIBUTE = new Artifact.OWNEDATTRIBUTEAggregationData();
			public static readonly ProviderAggregationData MANIFESTATION = new Artifact.MANIFESTATIONAggregationData();
		}
		
		public class associations  {
		}
		
		public class generalizations  {
			public static readonly System.Type Classifier = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Classifier);
		}
	}
}
