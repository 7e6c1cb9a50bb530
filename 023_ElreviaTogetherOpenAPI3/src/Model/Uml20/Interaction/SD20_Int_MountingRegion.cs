/*
 * Records the SD20_Int_MountingRegion metaclass, which has the most aggregations among these
 * interaction types. Its six aggregations cover mounting regions, mounting links, interaction
 * constraints, state invariants, invocations and executions, and SD20_Int_LifelineBracket is its
 * generalization. Each private data class binds one element metaclass string to an aggregation
 * name, and the aggregations class holds one shared instance of each. Its properties and
 * associations classes are empty.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_MountingRegion {
		public const System.String METACLASS = "SD20_Int_MountingRegion";
		
		public class properties  {
		}
		
		/// <summary>
		/// "SD20_Int_MountingRegion" equals this class's METACLASS, so regions nest inside regions
		/// with no depth limit in this metadata.
		/// </summary>
		private class MOUNTINGREGIONAggregationData : ProviderAggregationData {
			internal MOUNTINGREGIONAggregationData() : 
				base("SD20_Int_MountingRegion", "mountingRegion") {
			}
		}
		
		private class MOUNTINGLINKAggregationData : ProviderAggregationData {
			internal MOUNTINGLINKAggregationData() : 
				base("SD20_Int_MountingLink", "mountingLink") {
			}
		}
		
		private class INTERACTIONCONSTRAINTAggregationData : ProviderAggregationData {
			internal INTERACTIONCONSTRAINTAggregationData() : 
				base("SD20_InteractionConstraint", "interactionConstraint") {
			}
		}
		
		private class STATEINVARIANTAggregationData : ProviderAggregationData {
			internal STATEINVARIANTAggregationData() : 
				base("SD20_StateInvariant", "stateInvariant") {
			}
		}
		
		private class INVOCATIONAggregationData : ProviderAggregationData {
			internal INVOCATIONAggregationData() : 
				base("SD20_Int_InvocationSpecification", "invocation") {
			}
		}
		
		/// <summary>
		/// The element type matches the executionSpecification aggregation in
		/// SD20_Int_InvocationSpecification, but here the aggregation name is "execution", so
		/// lookups by name must use this exact string.
		/// </summary>
		private class EXECUTIONAggregationData : ProviderAggregationData {
			internal EXECUTIONAggregationData() : 
				base("SD20_ExecutionSpecification", "execution") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData MOUNTING_REGION = new SD20_Int_MountingRegion.MOUNTINGREGIONAggregationData();
			public static readonly ProviderAggregationData MOUNTING_LINK = new SD20_Int_MountingRegion.MOUNTINGLINKAggregationData();
			public static readonly ProviderAggregationData INTERACTION_CONSTRAINT = new SD20_Int_MountingRegion.INTERACTIONCONSTRAINTAggregationData();
			public static readonly ProviderAggregationData STATE_INVARIANT = new SD20_Int_MountingRegion.STATEINVARIANTAggregationData();
			public static readonly ProviderAggregationData INVOCATION = new SD20_Int_MountingRegion.INVOCATIONAggregationData();
			public static readonly ProviderAggregationData EXECUTION = new SD20_Int_MountingRegion.EXECUTIONAggregationData();
		}
		
		public class associations  {
		}
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_LifelineBracket = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_LifelineBracket);
		}
	}
}
