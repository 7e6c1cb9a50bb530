/*
 * Records the SD20_CombinedFragment metaclass with two aggregations, an operator holder and
 * interaction operands, and SD20_Int_Frame as its generalization. SD20_InteractionOperand also
 * generalizes SD20_Int_Frame, so a combined fragment's operands are frames too. Its properties and
 * associations classes are empty.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_CombinedFragment {
		public const System.String METACLASS = "SD20_CombinedFragment";
		
		public class properties  {
		}
		
		/// <summary>
		/// "SD20_Int_OperatorHolder" must stay equal to SD20_Int_OperatorHolder.METACLASS, because
		/// a wrong string is not caught at compile time.
		/// </summary>
		private class OPERATORHOLDERAggregationData : ProviderAggregationData {
			internal OPERATORHOLDERAggregationData() : 
				base("SD20_Int_OperatorHolder", "operatorHolder") {
			}
		}
		
		private class INTERACTIONOPERANDAggregationData : ProviderAggregationData {
			internal INTERACTIONOPERANDAggregationData() : 
				base("SD20_InteractionOperand", "interactionOperand") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData OPERATOR_HOLDER = new SD20_CombinedFragment.OPERATORHOLDERAggregationData();
			public static readonly ProviderAggregationData INTERACTION_OPERAND = new SD20_CombinedFragment.INTERACTIONOPERANDAggregationData();
		}
		
		public class associations  {
		}
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_Frame = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_Frame);
		}
	}
}
