/*
 * Records the SD20_Int_InvocationSpecification metaclass, with aggregations of execution
 * specifications and mounting regions. Its generalizations are SD20_Int_LifelineBracket and
 * NamedElement, the same pair SD20_ExecutionSpecification lists. Its properties and associations
 * classes are empty.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_InvocationSpecification {
		public const System.String METACLASS = "SD20_Int_InvocationSpecification";
		
		public class properties  {
		}
		
		/// <summary>
		/// "SD20_ExecutionSpecification" matches that class's METACLASS. The aggregation is named
		/// "executionSpecification" here but "execution" in SD20_Int_MountingRegion.
		/// </summary>
		private class EXECUTIONSPECIFICATIONAggregationData : ProviderAggregationData {
			internal EXECUTIONSPECIFICATIONAggregationData() : 
				base("SD20_ExecutionSpecification", "executionSpecification") {
			}
		}
		
		/// <summary>
		/// Same element type and name as the mounting region aggregation in
		/// SD20_ExecutionSpecification and SD20_Int_MountingRegion.
		/// </summary>
		private class MOUNTINGREGIONAggregationData : ProviderAggregationData {
			internal MOUNTINGREGIONAggregationData() : 
				base("SD20_Int_MountingRegion", "mountingRegion") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData EXECUTION_SPECIFICATION = new SD20_Int_InvocationSpecification.EXECUTIONSPECIFICATIONAggregationData();
			public static readonly ProviderAggregationData MOUNTING_REGION = new SD20_Int_InvocationSpecification.MOUNTINGREGIONAggregationData();
		}
		
		public class associations  {
		}
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_LifelineBracket = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_LifelineBracket);
			public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
		}
	}
}
