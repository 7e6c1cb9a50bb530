/*
 * Names the SD20_InteractionConstraint metaclass and records SD20_Int_LifelineElement as its
 * generalization; SD20_Int_MountingRegion aggregates it as interactionConstraint.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_InteractionConstraint {
		public const System.String METACLASS = "SD20_InteractionConstraint";
		
		public class properties  {
		}
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_LifelineElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_LifelineElement);
		}
	}
}
