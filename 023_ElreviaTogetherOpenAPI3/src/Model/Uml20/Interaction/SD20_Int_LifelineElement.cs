/*
 * Names the SD20_Int_LifelineElement metaclass and records TogetherNode as its generalization;
 * lifeline brackets and interaction constraints build on it.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_LifelineElement {
		public const System.String METACLASS = "SD20_Int_LifelineElement";
		
		public class generalizations  {
			public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
		}
	}
}
