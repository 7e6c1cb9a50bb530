/*
 * Records the SD20_Interaction metaclass: aggregations of lifelines, invocation specifications and
 * frames. It lists four generalizations: Behavior, NamedElement, TogetherNode and
 * PackageableElement. The frame aggregation takes "SD20_Int_Frame", the metaclass that
 * SD20_CombinedFragment and SD20_InteractionOperand generalize.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Kernel;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;
using Elrevia.Together.OpenAPI3.Model.Uml20.Commonbehaviors.Basicbehaviors;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Interaction {
		public const System.String METACLASS = "SD20_Interaction";
		
		public class properties  {
		}
		
		/// <summary>
		/// "SD20_Lifeline" is named only by string, and no type reference ties it to a class, so a
		/// spelling change will not be caught at compile time.
		/// </summary>
		private class LIFELINEAggregationData : ProviderAggregationData {
			internal LIFELINEAggregationData() : 
				base("SD20_Lifeline", "lifeline") {
			}
		}
		
		/// <summary>
		/// SD20_ExecutionSpecification and SD20_Int_MountingRegion aggregate the same metaclass
		/// under the name "invocation".
		/// </summary>
		private class INVOCATIONSPECIFICATIONAggregationData : ProviderAggregationData {
			internal INVOCATIONSPECIFICATIONAggregationData() : 
				base("SD20_Int_InvocationSpecification", "invocationSpecification") {
			}
		}
		
		private class FRAMEAggregationData : ProviderAggregationData {
			internal FRAMEAggregationData() : 
				base("SD20_Int_Frame", "frame") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData LIFELINE = new SD20_Interaction.LIFELINEAggregationData();
			public static readonly ProviderAggregationData INVOCATION_SPECIFICATION = new SD20_Interaction.INVOCATIONSPECIFICATIONAggregationData();
			public static readonly ProviderAggregationData FRAME = new SD20_Interaction.FRAMEAggregationData();
		}
		
		public class associations  {
		}
		
		public class generalizations  {
			public static readonly System.Type Behavior = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Commonbehaviors.Basicbehaviors.Behavior);
			public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
			public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
			public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
		}
	}
}
