/*
 * Names the SD20_Int_LifelineBracket metaclass and records two generalizations,
 * SD20_Int_LifelineElement and SD20_Int_LifelineBracketContainer. Execution specifications,
 * invocation specifications and mounting regions all list this bracket as theirs.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_LifelineBracket {
		public const System.String METACLASS = "SD20_Int_LifelineBracket";
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_LifelineElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_LifelineElement);
			public static readonly System.Type SD20_Int_LifelineBracketContainer = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_LifelineBracketContainer);
		}
	}
}
