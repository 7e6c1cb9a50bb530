/*
 * Records the SD20_ExecutionSpecification metaclass: three aggregations (invocations, mounting
 * regions and state invariants) plus generalizations to SD20_Int_LifelineBracket and NamedElement.
 * Execution and invocation specifications aggregate each other, here and in
 * SD20_Int_InvocationSpecification. Both also aggregate SD20_Int_MountingRegion, which in turn
 * aggregates both, so these element kinds can nest to any depth in the metadata.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_ExecutionSpecification {
		public const System.String METACLASS = "SD20_ExecutionSpecification";
		
		public class properties  {
		}
		
		/// <summary>
		/// Named "invocation" here, while SD20_Interaction uses "invocationSpecification" for the
		/// same metaclass; the second argument differs from owner to owner.
		/// </summary>
		private class INVOCATIONAggregationData : ProviderAggregationData {
			internal INVOCATIONAggregationData() : 
				base("SD20_Int_InvocationSpecification", "invocation") {
			}
		}
		
		private class MOUNTINGREGIONAggregationData : ProviderAggregationData {
			internal MOUNTINGREGIONAggregationData() : 
				base("SD20_Int_MountingRegion", "mountingRegion") {
			}
		}
		
		private class STATEINVARIANTAggregationData : ProviderAggregationData {
			internal STATEINVARIANTAggregationData() : 
				base("SD20_StateInvariant", "stateInvariant") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData INVOCATION = new SD20_ExecutionSpecification.INVOCATIONAggregationData();
			public static readonly ProviderAggregationData MOUNTING_REGION = new SD20_ExecutionSpecification.MOUNTINGREGIONAggregationData();
			public static readonly ProviderAggregationData STATE_INVARIANT = new SD20_ExecutionSpecification.STATEINVARIANTAggregationData();
		}
		
		public class associations  {
		}
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_LifelineBracket = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_LifelineBracket);
			public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
		}
	}
}
