/*
 * Holds only the SD20_Int_LifelineBracketContainer metaclass name, one of
 * SD20_Int_LifelineBracket's two generalizations.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Uml20.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_LifelineBracketContainer {
		public const System.String METACLASS = "SD20_Int_LifelineBracketContainer";
	}
}
