/*
 * Names the SD20_InteractionOperand metaclass, with SD20_Int_Frame as its generalization;
 * SD20_CombinedFragment aggregates it under the name interactionOperand.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_InteractionOperand {
		public const System.String METACLASS = "SD20_InteractionOperand";
		
		public class properties  {
		}
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_Frame = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_Frame);
		}
	}
}
