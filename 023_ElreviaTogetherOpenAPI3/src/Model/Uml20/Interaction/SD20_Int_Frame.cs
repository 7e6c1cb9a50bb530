/*
 * Names the SD20_Int_Frame metaclass and records TogetherNode as its generalization;
 * SD20_CombinedFragment and SD20_InteractionOperand both list this frame as theirs.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;
using Elrevia.Together.OpenAPI3.Model.Uml20.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_Frame {
		public const System.String METACLASS = "SD20_Int_Frame";
		
		public class generalizations  {
			public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
		}
	}
}
